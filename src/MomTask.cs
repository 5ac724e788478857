/*
 * Plays a short scripted hand-over when the Player enters the trigger. It shows a dialogue box and
 * hides the first footprint marker; after 2.2 s it hides the pickup item and fades in for 1 s. It
 * then shows the next footprint marker on levels 5, 6, 8 and 10, and swaps to the second dialogue
 * box with the hand-over item for 2 s. On level 4 it finally shows the cooking footprint and the
 * cooking item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomTask : MonoBehaviour
{
    public GameObject Footpair;
    public GameObject Footpair1;
    public GameObject Dialoguebox;
    public GameObject Dialoguebox1;
    public GameObject fadein;
    public GameObject controls;
    public GameObject cookingItem1;
    public GameObject footPrintCook;
    public GameObject ItemTopick;
    public GameObject Handover_item;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // The collider is disabled on entry, so a second entry cannot start the sequence again.
            GetComponent<BoxCollider>().enabled = false;
            Dialoguebox.SetActive(true);
            StartCoroutine(delayedBoxOff());

            Footpair.SetActive(false);
        }
    }

    IEnumerator delayedBoxOff()
    {
        // The two waits add up to 2.2 s before the pickup item disappears.
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(1.5f);
        ItemTopick.SetActive(false);
        Dialoguebox.SetActive(true);
        fadein.SetActive(true);
        yield return new WaitForSeconds(1f);
        fadein.SetActive(false);
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6)
        {
            Footpair1.SetActive(true);
        }

        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 8)
        {
            Footpair1.SetActive(true);
        }
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 5)
        {
            Footpair1.SetActive(true);
        }
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10)
        {
            Footpair1.SetActive(true);
        }
        Dialoguebox.SetActive(false);
        Handover_item.SetActive(true);
        Dialoguebox1.SetActive(true);
        yield return new WaitForSeconds(2f);
        Dialoguebox1.SetActive(false);
        // Level 4 gets no next footprint marker; its cooking markers appear only after the second
        // dialogue closes.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4)
        {
            footPrintCook.SetActive(true);
            cookingItem1.SetActive(true);
        }
    }

}
