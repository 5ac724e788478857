/*
 * At Start the footprints are shown. When a Player enters, autoAction is set on this object's
 * vTriggerAction, and the yellow trigger and the plants in hand are hidden. Half a second later,
 * autoAction is cleared, the footprints are hidden and the next trigger is activated.
 */
using UnityEngine;
using System.Collections;

public class pianoplay : MonoBehaviour
{
    public GameObject pianopanel;
    public GameObject pianotrigger;
    public GameObject thirdpersoncontrol;
    public GameObject completepanel;

    public GameObject Nexttrigger;
    public GameObject triggeryellow;
	public GameObject Plantsinhand;
	public GameObject Footprints;
    // Use this for initialization

	void Start()
	{
		Footprints.SetActive(true);
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // autoAction stays on only for the 0.5-second wait in delayedBoxOff.
            gameObject.GetComponent<vTriggerAction>().autoAction = true;
            StartCoroutine(delayedBoxOff());       
        }
    }

    IEnumerator delayedBoxOff()
    {
        triggeryellow.SetActive(false);
        Plantsinhand.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<vTriggerAction>().autoAction = false;
		Footprints.SetActive(false);
		Nexttrigger.SetActive(true);
		yield return new WaitForSeconds(1f);
    }
}
