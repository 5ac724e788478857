/*
 * Piano key handlers. A key's button passes in its GameObject, whose AudioSource plays and is
 * stopped 0.04 seconds later by a coroutine. Black and white keys keep separate stored sources, so
 * a stop for one colour never cuts off the other's note.
 */
using UnityEngine;
using System.Collections;

public class piano : MonoBehaviour 
{
    public GameObject[] Blackkeys;
    public GameObject[] Whitekeys;

    public AudioSource audioSource;
    public AudioSource audioSource1;

   

    public void blackkeyspressed(GameObject bbutton)
    {
        bbutton.GetComponent<AudioSource>().Play();
        // The coroutine stops whatever source is stored here. If a second black key is pressed
        // within 0.04 seconds, it replaces the stored source, and both coroutines act on the newer
        // one.
        audioSource = bbutton.GetComponent<AudioSource>();
        StartCoroutine(StopSoundBlack());
    }
   
    public void Whitekeyspressed(GameObject wbutton)
    {
        wbutton.GetComponent<AudioSource>().Play();
        audioSource1 = wbutton.GetComponent<AudioSource>();
        StartCoroutine(StopSoundWhite());
    }
    
    public IEnumerator StopSoundBlack()
    {
        yield return new WaitForSeconds(.04f);
        if (audioSource.isPlaying)
        {
            audioSource.Stop();        
        }
    }
    public IEnumerator StopSoundWhite()
    {
        yield return new WaitForSeconds(.04f);
        if (audioSource1.isPlaying)
        {
            audioSource1.Stop();        
        }
    }


}
