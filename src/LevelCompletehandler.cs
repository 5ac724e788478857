/*
 * When the player enters this trigger, it freezes the player's rigidbody, hides this mesh and runs
 * a timed sequence. On levels 1 and 2 the arrow is hidden; after 2.5 s the first child shows and
 * gsh.gp_2 hides; 1.5 s later the child hides and the level-complete dialog opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelCompletehandler : MonoBehaviour
{
    public GameObject Arrow;
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            StartCoroutine(ShowParticles());
            // Making the rigidbody kinematic stops physics from moving the player while the
            // sequence plays.
            other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }
    IEnumerator ShowParticles()
    {
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1)
        {
            Arrow.SetActive(false);
        }
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1)
        {
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 2)
        {
            Arrow.SetActive(false);
        }
        yield return new WaitForSeconds(2.5f);
        transform.GetChild(0).gameObject.SetActive(true);
        Gameplay_Script_Handler.gsh.gp_2.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        transform.GetChild(0).gameObject.SetActive(false);
        Gameplay_Script_Handler.gsh.level_complete_dailoug(1.0f);
    }

}
