/*
 * When an object tagged Player enters, hides this object's mesh, turns off third-person control
 * and activates the assigned water spray.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour {
	public GameObject SprayWater;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			Gameplay_Script_Handler.gsh.thirdPersonControl.SetActive(false);
			SprayWater.SetActive(true);
        }
    }
}
