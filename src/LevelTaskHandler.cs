/*
 * Drives a reach-the-spot task with the progress bar images that Start takes from
 * Gameplay_Script_Handler. When a car enters, the bar appears and fills step by step; when the car
 * leaves, the bar resets. When the bar is full, a final spot hides it and opens the level-complete
 * dialog after 2 s. An intermediate spot reports the task, enables spawnNextTrigger and
 * deactivates itself. A third-person character entering the trigger reports the task at once
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public class LevelTaskHandler : MonoBehaviour
{
    public Image imageParent;
    public Image imageFiller;
    public bool inParkingSpot;
    public bool levelCompleted;
    public bool finalSpot;
    public GameObject spawnNextTrigger;

    public GameObject OnFireObject;

	// Use this for initialization
	void Start ()
    {
        imageParent = Gameplay_Script_Handler.gsh.imageParent;
        imageFiller = Gameplay_Script_Handler.gsh.imageFiller;
	}

    IEnumerator delayedUpdateHandler()
    {
        // At 0.005 per step, 200 steps fill the bar, and each step waits 0.01 s, so a fill takes
        // at least about 2 s.
        if (imageFiller.fillAmount < 1 && inParkingSpot && !levelCompleted)
        {
            imageFiller.fillAmount += 0.005f;
            yield return new WaitForSeconds(0.01f);
            // Each step starts a fresh coroutine by name rather than looping, so leaving the spot
            // stops the chain by that name.
            StartCoroutine("delayedUpdateHandler");
        }
        if (imageFiller.fillAmount == 1 && finalSpot && inParkingSpot && !levelCompleted)
        {
            imageFiller.fillAmount = 0f;
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            StopCoroutine(delayedUpdateHandler());
            // deleyedLevelComplete sets levelCompleted, which blocks any further fill step and a
            // second completion.
            StartCoroutine(deleyedLevelComplete());
        }
        else if (imageFiller.fillAmount == 1 && !finalSpot && inParkingSpot && !levelCompleted)
        {
            if (!finalSpot)
            {
                imageFiller.fillAmount = 0f;
                imageParent.gameObject.SetActive(false);
                imageFiller.gameObject.SetActive(false);
                Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
                if(spawnNextTrigger)
                {
                    spawnNextTrigger.SetActive(true);
                }
                // Deactivating this object stops its coroutines, so this spot ends here once the
                // next trigger is on.
                gameObject.SetActive(false);
            }
        }
        else if(inParkingSpot && !levelCompleted)
        {
            yield return null;
        }
    }

    IEnumerator deleyedLevelComplete()
    {
        levelCompleted = true;
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        yield return new WaitForSeconds(2.0f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1.0f);
    }

    void OnTriggerEnter(Collider col)
    {
        // The collider's root decides who entered: a car controller starts the fill, and a
        // third-person controller completes the task on contact.
        if(col.transform.root.GetComponent<RCC_CarControllerV3>())
        {
            inParkingSpot = true;
            imageParent.gameObject.SetActive(true);
            imageFiller.gameObject.SetActive(true);
            StartCoroutine("delayedUpdateHandler");
        }else if(col.transform.root.GetComponent<vThirdPersonController>())
        {
            // The collider is switched off first, so the same character cannot report the task
            // twice; a final spot stays active but no longer reacts.
            GetComponent<BoxCollider>().enabled = false;
            Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
            if(!finalSpot){
                gameObject.SetActive(false);
                if (spawnNextTrigger)
                {
                    spawnNextTrigger.SetActive(true);
                }
                if (OnFireObject)
                {
                    OnFireObject.SetActive(true);
                }
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.GetComponent<RCC_CarControllerV3>())
        {
            inParkingSpot = false;
            imageFiller.fillAmount = 0;
            imageParent.gameObject.SetActive(false);
            imageFiller.gameObject.SetActive(false);
            // Stopping by name matches the coroutines started by name, and the fill goes back to
            // 0, so re-entering starts from empty.
            StopCoroutine("delayedUpdateHandler");
        }else if (col.transform.root.GetComponent<vThirdPersonController>())
        {

        }
    }

}
