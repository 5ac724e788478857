/*
 * When the Player enters, a timed swap runs: after 1 s Itemtohide disappears, and 0.8 s later the
 * footprint marker and Itemtoshow appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomTask1 : MonoBehaviour
{
    public GameObject Footpair;
    public GameObject Itemtohide;
    public GameObject Itemtoshow;
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // The collider is disabled on entry, so a second entry cannot start the sequence again.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(delayedBoxOff());
        }
    }
    IEnumerator delayedBoxOff()
    {
        // These two waits total 1 s before the item is hidden.
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(0.3f);
        Itemtohide.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        Footpair.SetActive(true);
        Itemtoshow.SetActive(true);
    }
}
