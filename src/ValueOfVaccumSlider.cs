using UnityEngine;
using System.Collections;

public class ValueOfVaccumSlider : MonoBehaviour {
	
	// Update is called once per frame
	void LateUpdate () {
		
		// Drains every frame with no condition, at twice the water rate, so a 0 to 1 slider
		// empties in 125 frames.
		Gameplay_Script_Handler.gsh.fireSlider.value -= 0.008f;
		
		if(Gameplay_Script_Handler.gsh.fireSlider.value == 0)
		{
			Gameplay_Script_Handler.gsh.fireSlider.gameObject.SetActive(false);
			// Only level 9 completes here; in other levels the empty slider is just hidden.
			if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 9)
			{
				
				StartCoroutine(delayedLevelComplete());
				// Turned off so that the next frames start no second completion.
				enabled = false;
				
			}
		}
	}
	IEnumerator delayedLevelComplete()
	{
		Gameplay_Script_Handler.gsh.hideAllControls();
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
		Gameplay_Script_Handler.gsh.vaccumbutton.SetActive(false);
		yield return new WaitForSeconds(1f);
		Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
	}
}
