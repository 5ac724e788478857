/*
 * On level 6, each LateUpdate casts a ray forward from this object. While the ray hits a collider
 * tagged water, the shared fire slider drains by 0.004 per frame. Once the slider reads exactly 0,
 * it hides, the controls and spray hide, and the level complete dialog opens after one second.
 */
using UnityEngine;
using System.Collections;

public class ValueOfSlider : MonoBehaviour {
	public float rayDistance;
	
	// Update is called once per frame
	void LateUpdate () {
		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6)
		{
			RaycastHit hit;
			Vector3 fwd= transform.TransformDirection(Vector3.forward);
			// The ray length is rayDistance; a value of 0 finds nothing, so the slider never
			// drains.
			if(Physics.Raycast(transform.position,fwd,out hit,rayDistance)){
					Debug.Log(hit.collider.name);
				if(hit.collider.CompareTag("water"))
				{
					Debug.Log("machartun");
					// A slider running from 1 to 0 empties after 250 hit frames; Unity clamps the
					// value at minValue, so the == 0 test only passes when the minimum is 0.
					Gameplay_Script_Handler.gsh.fireSlider.value -= 0.004f;
					
					if(Gameplay_Script_Handler.gsh.fireSlider.value == 0)
					{
						Gameplay_Script_Handler.gsh.fireSlider.gameObject.SetActive(false);
						if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6)
						{
						
							StartCoroutine(delayedLevelComplete());
							// Turned off so that the next frames start no second completion.
							enabled = false;
							
						}
					}
				}
			}
			// Draws the ray in the Scene view only, whether or not it hits.
			Debug.DrawRay(transform.position, fwd*rayDistance , Color.red);
		}
	}
	IEnumerator delayedLevelComplete()
	{
		Gameplay_Script_Handler.gsh.hideAllControls();
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
		Gameplay_Script_Handler.gsh.sprayWater.SetActive(false);
		yield return new WaitForSeconds(1f);
		Gameplay_Script_Handler.gsh.level_complete_dailoug(1f);
	}
}
