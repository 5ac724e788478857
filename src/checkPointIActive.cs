/*
 * Once a collider whose object is tagged Player enters, advances the parent checkPointManger by
 * one checkpoint and deactivates this object, so later entries do nothing.
 */
using UnityEngine;

public class checkPointIActive : MonoBehaviour 
{

	private checkPointManger man;
	

	// Use this for initialization
	void Awake ()
	{
		man = GetComponentInParent<checkPointManger>();
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag =="Player")
		{
			Debug.Log("Trigger");
			man.NextCheckpoint();
			gameObject.SetActive(false);
		}
	}
}
