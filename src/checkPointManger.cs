/*
 * Counts checkpoints passed: each NextCheckpoint call adds one to currentCheckpoint; the
 * checkpoints array is not read here.
 */
using UnityEngine;

public class checkPointManger : MonoBehaviour {

	public int currentCheckpoint;
	public GameObject[] checkpoints;


	public void NextCheckpoint()
	{
		currentCheckpoint++;
		Debug.Log  ("Function called from the script Check Point Manager");
	}
		
	}
