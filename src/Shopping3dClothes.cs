/*
 * Runs one clothes stop. When the Player enters, the 2D clothes panel, the shopping scroll and the
 * bucket set appear. Once item1 and item2 are both inactive while the Player stays inside,
 * everything closes and NextTrigger appears.
 */
using UnityEngine;


public class Shopping3dClothes : MonoBehaviour
{
    public GameObject Clothes2D, item1, item2, ShoppingScroll, BucketSet, FP, NextTrigger;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            Clothes2D.SetActive(true);
            ShoppingScroll.SetActive(true);
            BucketSet.SetActive(true);


        }

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {


            // While either item is still active, the empty branch leaves everything as it is.
            if (item1.activeSelf || item2.activeSelf)
            {                             

              
            }
            else 
            {

                Clothes2D.SetActive(false);
                ShoppingScroll.SetActive(false);
                BucketSet.SetActive(false);
                // Only the renderer turns off, so the trigger stays live and this close-down
                // repeats on every step the Player stays inside.
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                FP.SetActive(false);
                NextTrigger.SetActive(true);

            }
        }

    }
}
