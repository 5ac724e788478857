/*
 * When the Player enters, the pickup button shows at once, and 1.8 seconds later gift2 and
 * Itemtohide are hidden while Itemtoshow and Footpair are shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomTask2 : MonoBehaviour

{
    public GameObject Footpair, Itemtohide, pickup_btn, gift2;

    public GameObject Itemtoshow;

   

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // The collider is disabled on entry, so a second entry cannot start the swap again.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(delayedBoxOff());
            pickup_btn.SetActive(true);

        }
    }

    IEnumerator delayedBoxOff()
    {
        // The three waits run one after another, 0.7 + 0.3 + 0.8 seconds, so changing any one of
        // them shifts the whole swap.
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(0.8f);       
        gift2.SetActive(false);        
        Itemtoshow.SetActive(true);        
        Footpair.SetActive(true);       
        Itemtohide.SetActive(false);


    }
}
