/*
 * Keeps the first instance across scene loads and plays audio through child AudioSources chosen by
 * position: child 0 for music, child 2 for button clicks and child 3 for level fail or complete
 * clips. Master volume goes to AudioListener.volume and music volume goes to child 0. The slider
 * handlers also save their value to PlayerPrefs. The set_ methods apply a given value and move the
 * slider to match without saving it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager_Script : MonoBehaviour
{

    

    public static SoundManager_Script _instance;
    public Slider volumeSilder;
    public Slider musicSilder;


    public AudioClip mmSound;
    public AudioClip gpSound;
    public AudioClip buttonClick;
    public AudioClip levelFail;
    public AudioClip levelComplete;
    void Awake()
    {

        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            // A later copy removes its own GameObject, so the first manager's sliders and clips
            // stay in use.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

    }
    public void changeVolume()
    {
        // AudioListener.volume is global, so this slider scales every sound in the scene, music
        // included.
        AudioListener.volume = volumeSilder.value;
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
      
    }
    public void changeMusic_Vol()
    {
        // Music volume applies to child 0 only, on top of the global listener volume.
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
        PlayerPrefs.SetFloat("savedMusicVolume", musicSilder.value);
        

    }

    public void set_AudioListinerVolume(float temp)
    {
        AudioListener.volume = temp;
        volumeSilder.value = temp;
        

    }
   

    public void set_AudioListinerMusic(float temp)
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = temp;
        musicSilder.value = temp;
     

    }
    //Music Sound
    public void playMusic_Sound(AudioClip temp)

    {
        // Reordering this object's children changes which AudioSource each method drives.
        transform.GetChild(0).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    public void gp_Sound_Stop()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }
    public void gp_Sound_Resume()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
    //End


    //Button Clicking

    public void buttonClickSound()

    {
        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();

    }

    //End
    public void levelFail_Or_CompleteSound(AudioClip temp)
    {
        transform.GetChild(3).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(3).GetComponent<AudioSource>().Play();

    }

    public void Stop_levelFail_Or_CompleteSound()
    {
        // Stops the child 3 source, whichever of the fail or complete clips it is playing.
        transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }


}
