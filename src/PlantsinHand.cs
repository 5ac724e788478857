using UnityEngine;

/// <summary>
/// Shows the plants object when this component starts.
/// </summary>
public class PlantsinHand : MonoBehaviour

{
    public GameObject Plants;

    // Start is called before the first frame update
    void Start()
    {
        // Runs once on Start, so the plants appear as soon as the scene loads.
        Plants.SetActive(true);
    }

   
}
