/*
 * Runs a vehicle selection screen. shownId indexes parallel arrays: camera z targets, stat panels,
 * engine sound objects and colour pickers. Left and Right events step shownId, refresh the arrow
 * and lock buttons, and tween the camera along z. Unlocking spends coins through MyStoreHandler
 * and stores Car<id> in PlayerPrefs. Selecting opens the colour picker on first use; on later use
 * it saves selectedCar and loads scene 2 after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VehicleSelection_Handler : MonoBehaviour {
	/// <summary>
	/// Index of the vehicle on show. Vehicle 0 always counts as unlocked, and the highest index is
	/// cameraLookAt_ZAxis.Length - 1.
	/// </summary>
	public int shownId;
	/// <summary>
	/// One camera z target per vehicle; its length sets how many vehicles can be browsed.
	/// </summary>
	public float[] cameraLookAt_ZAxis;
	public GameObject rightButton,leftButton,vehicleSelection_Cam,selectButton,carLocked,unlockButton,insufficientCoins,videoCoins,unlockCarsOnly;
	public GameObject coinBar;
	public GameObject vehicleSelectionObject;
	public bool showStats;
	/// <summary>
	/// Set when a colour picker opens; nothing in this class clears it.
	/// </summary>
	public bool inColorPicker;

	public GameObject[] vehicleStats,colorPicker;
		public GameObject[] vehicleRev;

	public GameObject mountains,City;

	public int selectedLevel_Prefs;

	public Material citySkybox,MountainSkybox;
	
	/// <summary>
	/// Call before browsing. It hides the banner, applies the button state for the current shownId
	/// and picks the scenery for the saved level.
	/// </summary>
	public void initializeData()
	{
		ConsoliGSSUtills.hideBanner();
		
		leftRight_Button_Activity();
		
		selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
		// Levels 6, 7, 9 and 10 get the city and its skybox; any other value, including the
		// default 1, gets the mountains.
		if(selectedLevel_Prefs == 6||selectedLevel_Prefs == 7||selectedLevel_Prefs == 9||selectedLevel_Prefs == 10)
		{
			City.SetActive(true);
			mountains.SetActive(false);
			RenderSettings.skybox = citySkybox;
		}
		else
		{
			mountains.SetActive(true);
			City.SetActive(false);
			RenderSettings.skybox = MountainSkybox;
		}
	}
	/// <summary>
	/// Shows or hides each arrow by shownId's place in the list. For example, with 3 z entries,
	/// shownId 2 hides the right arrow and shows the left.
	/// </summary>
	void leftRight_Button_Activity()
	{
		if(shownId==0)
		{
			leftButton.SetActive(false);
			carLocked.SetActive(false);
			selectButton.SetActive(true);
			unlockButton.SetActive(false);
		}
		else
		{
			leftButton.SetActive(true);
		}
		if(shownId == cameraLookAt_ZAxis.Length - 1)
		{
				rightButton.SetActive(false);

		}
		else
		{
				rightButton.SetActive(true);
		}
	
		if(showStats)
		{
			showVehicleStats(shownId);
		}
		
		// Vehicle 0 skips the PlayerPrefs lock check, because its buttons were already set above.
		if(shownId!=0)
		{
			checkCarUnlock();
		}
	
	}
	void checkCarUnlock()
		{
			// A Car<id> value of 0, or no key at all, means locked; the lock label's first child
			// text then shows the store cost for this id.
			if(PlayerPrefs.GetInt("Car"+shownId, 0) == 0)
			{
				carLocked.SetActive(true);
				unlockButton.SetActive(true);
				selectButton.SetActive(false);
			
				carLocked.transform.GetChild(0).GetComponent<Text>().text = MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId).ToString();
			}
			else
			{
				carLocked.SetActive(false);
				selectButton.SetActive(true);
				unlockButton.SetActive(false);
				
			}
	}
	/// <summary>
	/// Hides every stat panel, then shows the one at vehicleId, so the array needs an entry for
	/// each vehicle index.
	/// </summary>
	void showVehicleStats(int vehicleId)
	{
		for(int t=0;t<vehicleStats.Length;t++)
			vehicleStats[t].SetActive(false);
		
		vehicleStats[vehicleId].SetActive(true);
		
	}
	/// <summary>
	/// When the coins cover the cost, deducts it and saves Car&lt;id&gt; = 1. For example, 500
	/// coins against a cost of 300 leaves 200. Otherwise shows the insufficient coins panel.
	/// </summary>
	public void unlockCar()
	{
		if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		
		if(MyStoreHandler.myStoreInstance.getTotalCoins()>=MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId))
		{
			MyStoreHandler.myStoreInstance.setTotalCoins(MyStoreHandler.myStoreInstance.getTotalCoins()-MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId));
			carLocked.SetActive(false);
			selectButton.SetActive(true);
			unlockButton.SetActive(false);
			
			PlayerPrefs.SetInt("Car"+shownId, 1);
		}
		else
		{
			insufficientCoins.SetActive(true);
		}
	}
	/// <summary>
	/// Only plays the click sound and hides the insufficient coins panel.
	/// </summary>
	public void openStore()
	{
		if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		
		insufficientCoins.SetActive(false);
		
	}
	public void notOpenStore()
	{
		if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		insufficientCoins.SetActive(false);
		
	}

	/// <summary>
	/// temp is expected to be "Left" or "Right". The current vehicle's engine sound is switched off
	/// before shownId changes and the new one switched on after. Any other string just switches the
	/// same sound off and on.
	/// </summary>
	public void SelectionButtonEvent(string temp)
	{
				if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}

				vehicleRev[shownId].GetComponent<AudioSource>().enabled=false;
				if(temp.Equals("Left"))
				{
						shownId--;
						leftRight_Button_Activity();
			
						// Tweens only z, over 2 seconds, so the camera keeps its x and y.
						iTween.MoveTo(vehicleSelection_Cam,new Vector3(vehicleSelection_Cam.transform.position.x,vehicleSelection_Cam.transform.position.y,cameraLookAt_ZAxis[shownId]),2);
				
				}
				else if(temp.Equals("Right"))
				{
						shownId++;
						leftRight_Button_Activity(); 
			
						iTween.MoveTo(vehicleSelection_Cam,new Vector3(vehicleSelection_Cam.transform.position.x,vehicleSelection_Cam.transform.position.y,cameraLookAt_ZAxis[shownId]),2);
				
			
				}
				vehicleRev[shownId].GetComponent<AudioSource>().enabled=true;

	}
	public void backVehicleSelection()
	{
		if(SoundManager_Script._instance != null)
		{
			SoundManager_Script._instance.buttonClickSound();
		}
		
		vehicleSelectionObject.SetActive(false);
	
	}
	
	public void selectCurrentCar()
	{
		// Car<id> Color equal to 1 means the colour picker has already been shown. The first press
		// opens the picker and sets the key, so the next press saves selectedCar and starts the
		// scene.
		if(PlayerPrefs.GetInt("Car"+shownId+" Color", 0) == 1)
			{
				if(SoundManager_Script._instance != null)
				{
					SoundManager_Script._instance.buttonClickSound();
				}
				
				PlayerPrefs.SetInt("selectedCar", shownId);
				StartCoroutine(delayedSceneStart());
				
			}
			else
			{
				inColorPicker = true;
				leftButton.SetActive(false);
				rightButton.SetActive(false);
				
				videoCoins.SetActive(false);
				unlockCarsOnly.SetActive(false);
				coinBar.SetActive(false);
			
			
				selectButton.SetActive(true);
				
				
			
				colorPicker[shownId].SetActive(true);
				PlayerPrefs.SetInt("Car"+shownId+" Color", 1);
			}
	}
	/// <summary>
	/// Hides the select button for the two-second wait, then shows the loading screen and loads the
	/// scene at build index 2.
	/// </summary>
	IEnumerator delayedSceneStart()
	{
		selectButton.SetActive(false);
		yield return new WaitForSeconds(2);
		Menus_Script_Handler.msh.loadingScreenObject.SetActive(true);
		UnityEngine.SceneManagement.SceneManager.LoadScene(2);
	}
}
