/*
 * Enables the shutter's Animator when a Player-tagged collider enters, letting its animation run.
 */
using UnityEngine;
using System.Collections;

public class shutterup : MonoBehaviour 
{

    public GameObject shutter;
   
  
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            shutter.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Would disable the Animator again six seconds after it starts.
    /// </summary>
    IEnumerator delayedBoxOff()
    {
        yield return new WaitForSeconds(6f);

        shutter.GetComponent<Animator>().enabled = false;
    }
}
