/*
 * Holds a traffic object still while the Player is inside its trigger. On entry, the splineMove
 * path follower pauses and the AutoMoveAndRotate scripts on children 4 to 7 switch off. On exit,
 * the path resumes and those scripts switch back on.
 */
using UnityEngine;

public class TrafficScript : MonoBehaviour
{
   

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<SWS.splineMove>().Pause(0f);
            // Children are reached by position, so the four moving parts must stay at child
            // indices 4 through 7.
            gameObject.transform.GetChild(4).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(5).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(6).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            gameObject.transform.GetChild(7).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;

        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Mirrors the entry step, so each Player exit undoes what its entry paused.
            gameObject.GetComponent<SWS.splineMove>().Resume();
            gameObject.transform.GetChild(4).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(5).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(6).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            gameObject.transform.GetChild(7).GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
        }
    }
}
