/*
 * Sets up a level's playable body from its type flags and places it at the Player transform: the
 * FPS player for shooting levels, the mother with her controls for person levels, or the police
 * vehicle for vehicle levels. Awake does this on load, and SwitchEngine repeats the person or
 * vehicle setup later. StartTransform swaps the simple mother for a clone of FighterMom through a
 * timed sequence, then restores the gameplay buttons and shows the fight buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class LevelHandler : MonoBehaviour
{
    public Transform Player;
    public int TotalTargets;
    public int RemainingTargets;

    public GameObject FighterMom;
    public GameObject SimpleMom;
    public GameObject policeVehicle;

    public GameObject MomControls;
    public GameObject vehicleControls;
    public GameObject FPSPlayer;
    public GameObject FPSControls;
    public GameObject TransformationButton;

    public bool personLevel;
    public bool vehicleLevel;
    public bool shootingLevel;

    public bool hasTransformButton;
    public bool hasWeapon;
    public bool hasCutScene;

    void OnEnable()
    {
        if (shootingLevel)
        {
            FPSPlayer.SetActive(true);
        }
    }

    void Awake(){
        // The flags are checked in the order shooting, person, vehicle, so if several are set only
        // the first one counts.
        if (shootingLevel)
        {
            FPSControls.SetActive(true);
            // RemainingTargets is reset only on shooting and person levels; vehicle levels keep
            // the inspector value.
            RemainingTargets = TotalTargets;
            FPSPlayer.transform.position = Player.position;
            FPSPlayer.transform.rotation = Player.rotation;
        }else if  (personLevel)
        {
            SimpleMom.transform.parent.gameObject.SetActive(true);
            MomControls.SetActive(true);
            vehicleControls.SetActive(false);
            RemainingTargets = TotalTargets;
            SimpleMom.transform.position = Player.position;
            SimpleMom.transform.rotation = Player.rotation;

            if (hasTransformButton)
            {
                ShowTransformationbutton();
            }
        }else if (vehicleLevel)
        {
            MomControls.SetActive(false);
            policeVehicle.transform.GetChild(0).position = Player.position;
            policeVehicle.transform.GetChild(0).rotation = Player.rotation;
            policeVehicle.SetActive(true);
            vehicleControls.SetActive(true);
        }
    }
    void Start()
    {
    }
    /// <summary>
    /// Unlike Awake, the person branch here also turns off the police vehicle and its controls, and
    /// the vehicle branch leaves MomControls as they are.
    /// </summary>
    public void SwitchEngine()
    {
        if (personLevel)
        {
            SimpleMom.transform.parent.gameObject.SetActive(true);
            MomControls.SetActive(true);
            policeVehicle.SetActive(false);
            vehicleControls.SetActive(false);
            RemainingTargets = TotalTargets;
            SimpleMom.transform.position = Player.position;
            SimpleMom.transform.rotation = Player.rotation;

            if(hasTransformButton)
            {
                ShowTransformationbutton();
            }
        }else if (vehicleLevel)
        {
            policeVehicle.transform.GetChild(0).position = Player.position;
            policeVehicle.transform.GetChild(0).rotation = Player.rotation;
            policeVehicle.SetActive(true);
            vehicleControls.SetActive(true);
        }
    }
    public void ShowTransformationbutton()
    {
        TransformationButton.SetActive(true);
    }
    public void StartTransform()
    {
        StartCoroutine(Transformation());
    }
    IEnumerator Transformation()
    {
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        GameObject temp = SimpleMom.transform.parent.gameObject;
        // The FighterMom template is posed 0.3 units above the simple mother with her rotation
        // before she is destroyed. Instantiate copies the template's transform, so the clone made
        // later appears in this pose.
        FighterMom.transform.position = new Vector3(SimpleMom.transform.position.x,SimpleMom.transform.position.y + 0.3f,SimpleMom.transform.position.z);
        FighterMom.transform.rotation = SimpleMom.transform.rotation;
        temp.transform.GetChild(2).position = SimpleMom.transform.position;
        temp.transform.GetChild(2).rotation = SimpleMom.transform.rotation;
        temp.transform.GetChild(2).gameObject.SetActive(true);
        // StartTransform needs SimpleMom to exist; once she is destroyed here, the transformation
        // cannot run again in this scene.
        Destroy(SimpleMom);
        yield return new WaitForSeconds(1.0f);
        temp.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        temp.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(0.1f);
        Destroy(temp.transform.GetChild(1).gameObject);
        GameObject fM = Instantiate(FighterMom);
        fM.transform.parent = temp.transform;
        // The camera follows the clone that is played, not the FighterMom template.
        temp.transform.GetChild(0).GetComponent<v3rdPersonCamera>().target=fM.transform;
        yield return new WaitForSeconds(0.2f);
        // The buttons hidden at the start come back about 3.8 s later (1 + 1 + 1.5 + 0.1 + 0.2).
        Gameplay_Script_Handler.gsh.show_all_game_play_buttons();
        DisplayFightButton();
    }

    void Update()
    {
        
    }

    public void EnemyKilled()
    {
        // The count goes down with no lower bound, and nothing in this class reacts when it
        // reaches zero.
        RemainingTargets--;
    }

    public void InnocentDied()
    {

    }

    public void DisplayFightButton()
    {
        // Children 2 and 3 of MomControls' first child are the buttons switched on once the
        // fighter clone is in play.
        MomControls.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        MomControls.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
    }

    public void DisableFightButton()
    {
    }

}
