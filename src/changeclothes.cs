/*
 * Runs a clothes change. When a Player enters, the 2D change UI appears and the trigger's box
 * collider is disabled. ClothChangePressed hides the shirt and runs a two-second fade to black.
 * After the fade, the level complete trigger is enabled, boy_mat's main texture becomes DadDress,
 * and the UI and this object are hidden.
 */
using UnityEngine;
using System.Collections;

public class changeclothes : MonoBehaviour 
{

	public GameObject ClothChanging2d;
    public GameObject ClothChangingtrigger;
    public GameObject shirt;
    public GameObject FadeToBlack;
    public GameObject levelcompletetrigger;

    public Material boy_mat;
    public GameObject Dad;
    public Texture DadDress;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            ClothChanging2d.SetActive(true);
            ClothChangingtrigger.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void ClothChangePressed()
    {
        
        shirt.SetActive(false);
        StartCoroutine(ShirtchangeDelay());
        
        
    }
    public IEnumerator ShirtchangeDelay()
    {
        FadeToBlack.SetActive(true);
        yield return new WaitForSeconds(2);
        FadeToBlack.SetActive(false);
        levelcompletetrigger.SetActive(true);
       
        // Changes the material itself, so every renderer that uses boy_mat shows the new texture.
        boy_mat.SetTexture("_MainTex",DadDress);
        ClothChanging2d.SetActive(false);
        // Deactivating this object stops its coroutines, so this has to be the last step.
        gameObject.SetActive(false);
    }
}
