using UnityEngine;

public class checkPointIActive : MonoBehaviour 
{

	private checkPointManger CAR;
	

	// Use this for initialization
	void Awake ()
	{
		CAR = GetComponentInParent<checkPointManger>();
	}

	/// <summary>
	/// Advances the parent manager once, then disables itself so the same checkpoint cannot count
	/// twice.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag =="Player")
		{
			Debug.Log("Trigger");
			CAR.NextCheckpoint();
			gameObject.SetActive(false);
		}
	}
}
