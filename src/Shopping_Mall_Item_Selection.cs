/*
 * Each OnClickItemN handler, for N from 1 to 8, hides the entries at index N in Bucket and
 * PurchasingItems, counts the click and calls CheckTotalAmount. Once eight clicks have been
 * counted, CheckTotalAmount deactivates this whole object. Index 0 of both arrays is never
 * touched, so each array needs at least nine entries.
 */
using UnityEngine;


public class Shopping_Mall_Item_Selection : MonoBehaviour
{
    
    public GameObject[] PurchasingItems;
    public GameObject[] Bucket;
    /// <summary>
    /// Holds the index of the most recent click; each handler sets it just before using it.
    /// </summary>
    public int i;
    /// <summary>
    /// Counts clicks rather than distinct items, so pressing one button twice adds two.
    /// </summary>
    public int count;


    

    public void OnClickItem1()
    {
        i = 1;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem2()
    {
        i = 2;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem3()
    {
        i = 3;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem4()
    {
        i = 4;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem5()
    {
        i = 5;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem6()
    {
        i = 6;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem7()
    {
        i = 7;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void OnClickItem8()
    {
        i = 8;
        Bucket[i].SetActive(false);
        PurchasingItems[i].SetActive(false);
        count++;
        CheckTotalAmount();
    }
    public void CheckTotalAmount()
    {   
        // Only exactly 8 matches, and nothing here resets count, so once it passes 8 the panel is
        // never closed by this check.
        if (count == 8)
        {
            this.gameObject.SetActive(false);
        }
    }
}
