/*
 * Runs one grocery stop. When the Player enters, the 2D grocery panel, the scroll and the bucket
 * set open. While the Player stays inside and item1 and item2 are both inactive, the stop closes,
 * its mesh and FP are hidden, and NextTrigger appears.
 */
using UnityEngine;


public class Shopping3dGrocery : MonoBehaviour
{
    public GameObject Grocery2D, item1, item2, ShoppingScroll, BucketSet,FP, NextTrigger;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            Grocery2D.SetActive(true);
            ShoppingScroll.SetActive(true);
            BucketSet.SetActive(true);

        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {

           
            // Either item still being active keeps the stop open.
            if (item1.activeSelf || item2.activeSelf)
            {
               
            }
            else 
            {

                Grocery2D.SetActive(false);
                ShoppingScroll.SetActive(false);
                BucketSet.SetActive(false);
                // Hiding only the mesh keeps the trigger working, so these calls repeat on each
                // step while the Player is inside.
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                FP.SetActive(false);
                NextTrigger.SetActive(true);

            }
        }
    }

}
