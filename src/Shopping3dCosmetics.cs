/*
 * Runs one cosmetics stop. When the Player enters, the 2D cosmetics panel, the scroll and the
 * bucket set appear. They close once item1 and item2 are both inactive while the Player is inside,
 * and NextTrigger then appears.
 */
using UnityEngine;


public class Shopping3dCosmetics : MonoBehaviour
{
    public GameObject Cosmetics2D, item1, item2, ShoppingScroll, BucketSet, FP, NextTrigger;
   

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
          Cosmetics2D.SetActive(true);
          ShoppingScroll.SetActive(true);
            BucketSet.SetActive(true);


        }
      
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {

           
            // Nothing happens while either item is still active.
            if (item1.activeSelf || item2.activeSelf)
            {
            
            }
            else
            {
                Cosmetics2D.SetActive(false);
                ShoppingScroll.SetActive(false);
                BucketSet.SetActive(false);
                // The collider and this script stay enabled, so the close-down runs again on each
                // physics step the Player remains inside.
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                FP.SetActive(false);
                NextTrigger.SetActive(true);

            }


        }
    }
}
