using UnityEngine;

/// <summary>
/// Shows the checkpoints when anything enters this trigger, with no tag check.
/// </summary>
public class OnCheckPoints : MonoBehaviour
{
    public GameObject checkPonts;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The parameterless form still receives trigger events; any collider counts.
    /// </summary>
    private void OnTriggerEnter()
    {
        checkPonts.SetActive(true);
    }
}
