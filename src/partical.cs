/*
 * Activates the assigned particle object when a Player-tagged collider enters; nothing in this
 * class deactivates it again.
 */
using UnityEngine;

public class partical : MonoBehaviour
{

    public GameObject particals;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            particals.SetActive(true);
        }
    }    
}
