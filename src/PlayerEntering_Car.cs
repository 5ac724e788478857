/*
 * When a character carrying a vThirdPersonController enters this trigger, the box collider
 * switches off so the trigger fires only once. A fade to black then starts on
 * Gameplay_Script_Handler. Two seconds later control passes either to the car or to the
 * third-person controls. With neither flag set, only the fade runs. The car hand-off enables the
 * RCC car controller, switches cameras, hides the walking character and the car-entry object,
 * enables the level-complete trigger and loads the car controls. Which cameras and which character
 * are involved depends on the selected level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class PlayerEntering_Car : MonoBehaviour
{
    /// <summary>
    /// Checked before enableThirdPersonControl, so it takes precedence when both flags are true.
    /// </summary>
    public bool enableCarControls;
    public bool enableThirdPersonControl;


    private void OnTriggerEnter(Collider col)
    {
        print(" Triggeringggg");
        // Matches on the presence of the controller component rather than on a tag.
        if (col.transform.GetComponent<vThirdPersonController>())
        {
            GetComponent<BoxCollider>().enabled = false;
            print(" condition");
            // The fade coroutine runs alongside the delayed switch started below.
            StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1.0f));
            if (enableCarControls)
            {
                StartCoroutine(delayedEnableCarControls());
            }
            else if (enableThirdPersonControl)
            {
                StartCoroutine(delayedEnableThirdPersonControls());
            }

        }

    }

    IEnumerator delayedEnableCarControls()
    {
        yield return new WaitForSeconds(2f);

        // Level 3 shows vehicleCam, carcam and gp_2 and hides the father character.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 3) //Son Sicks(Child Problems)
        {

            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.carcam.SetActive(true);
            Gameplay_Script_Handler.gsh.gp_2.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer_father.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            // Every branch ends with these two calls, after the cameras and characters have been
            // switched.
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
            Gameplay_Script_Handler.gsh.loadCarControls();

        }
        // Levels 3, 10 and 6 each take their own block; any other level takes the final else.
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10) //Get You In Mother-In-Laws Car(Wedding)
        {

            // Same as level 3, except that the mother character is hidden instead of the father.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.carcam.SetActive(true);
            Gameplay_Script_Handler.gsh.gp_2.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer_Mother.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
            Gameplay_Script_Handler.gsh.loadCarControls();

        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6)//When Child Got Lost
        {
            
            // Level 6 turns vehicleCam off rather than on and leaves gp_2 untouched.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(false);
            Gameplay_Script_Handler.gsh.carcam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer_father.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
            Gameplay_Script_Handler.gsh.loadCarControls();
        }
        else
        {

            // Any other level shows vehicleCam only, leaves carcam and gp_2 as they are, and hides
            // the mother character.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer_Mother.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
            Gameplay_Script_Handler.gsh.loadCarControls();

        }
    }
    IEnumerator delayedEnableThirdPersonControls()
    {
        // Uses the same two-second delay as the car hand-off.
        yield return new WaitForSeconds(2f); 
        Gameplay_Script_Handler.gsh.loadThirdPersonControls();
    }




}
