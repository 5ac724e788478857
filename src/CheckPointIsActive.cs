/*
 * When any collider enters this trigger, the parent checkPointManger's checkpoint count goes up by
 * one and this object deactivates, so it fires once.
 */
using UnityEngine;

public class CheckPointIsActive : MonoBehaviour 
{
	private checkPointManger man;

	// Use this for initialization
	void Awake () 
{
	// GetComponentInParent returns null if no parent holds a manager, and the trigger call would
	// then fail.
	man = GetComponentInParent<checkPointManger>();
}

	void OnTriggerEnter()
	{
		Debug.Log("Trigger");
		man.NextCheckpoint();
		gameObject.SetActive(false);
	}

	

}
