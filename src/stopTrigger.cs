/*
 * Pauses this object's SWS splineMove while a Player-tagged collider is inside the trigger and
 * resumes it when that collider leaves, logging both events.
 */
using UnityEngine;

public class stopTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
		if(other.CompareTag("Player"))
        {
			Debug.Log("in trigger");

			gameObject.GetComponent<SWS.splineMove>().Pause(0f);

			Debug.Log(gameObject.name);
			Debug.Log(other.gameObject.name);
		}
	}

	void OnTriggerExit(Collider other)
    {
		if(other.CompareTag("Player"))
        {
			Debug.Log("out trigger");
			gameObject.GetComponent<SWS.splineMove>().Resume();
        }
	}
}
