/*
 * On level 7 only, each LateUpdate casts a ray rayDistance ahead along this object's forward axis.
 * While the ray hits a collider tagged water, the shared fireSlider drops by 0.005. When the
 * slider reads exactly 0, it is hidden and this component disables itself. A coroutine then hides
 * the controls and the water spray and, one second later, shows the level-complete dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlantingScenario : MonoBehaviour
{
    public float rayDistance;
 
    void LateUpdate()
    {
        Debug.Log("machutun1");
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7)
        {
            Debug.Log("machutun2");
        // Physics Ray
            RaycastHit rayHit;
        
            Vector3 forward = transform.TransformDirection(Vector3.forward);
        
         // Casting Ray
            if (Physics.Raycast(transform.position, forward, out rayHit, rayDistance))
            {
                Debug.Log(rayHit.collider.name);
                Debug.Log("machutun3");
                if (rayHit.collider.CompareTag("water"))
                {
                    Debug.Log("machutun4");
                    // At 0.005 per frame, a slider starting at 1 needs 200 frames of hits to
                    // empty.
                    Gameplay_Script_Handler.gsh.fireSlider.value -= 0.005f;
                    Debug.Log(Gameplay_Script_Handler.gsh.fireSlider.value);
                    // A Slider clamps its value to minValue, so with a minimum of 0 this exact
                    // comparison can match.
                    if (Gameplay_Script_Handler.gsh.fireSlider.value == 0)
                    {
                        Gameplay_Script_Handler.gsh.fireSlider.gameObject.SetActive(false);
                        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7)
                        {
                            Debug.Log("alcomplete");
                            StartCoroutine(delayedLevelComplete());
                            // Turned off so that the next frames start no second completion.
                            enabled = false;
                        }
                    }

                }
            }
            // The debug ray is drawn every level-7 frame, whether or not the cast hit anything.
            Debug.DrawRay(transform.position, forward * rayDistance, Color.red);
        }
    }

    IEnumerator delayedLevelComplete()

    {
        Gameplay_Script_Handler.gsh.hideAllControls();
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        Gameplay_Script_Handler.gsh.sprayWater.SetActive(false);
        yield return new WaitForSeconds(1f);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1);
    }
}
