/*
 * Counts a level timer down from TimerVal one second at a time and shows it as plain seconds or as
 * mm:ss, turning the text red below 30. OnEnable starts two self-restarting coroutines. One
 * decrements and redraws the timer each second unless Stop is set. The other checks every half
 * second and calls the level-fail dialog while TimerVal is at or below 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{

    float minutes;
    float seconds;
    float temp;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    float val = 1;
    public bool Stop;
    public bool initalized;


    void Start()
    {
        val = 1 / TimerVal;

        TimerText.text = TimerVal.ToString();

        
       
    }

    private void OnEnable()
    {
        StartCoroutine(TimeCounter());
        StartCoroutine(delayedLevelFail());
    }

    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(TimeCounter());
    }
    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1);

        if (!Stop)
        {
            TimerVal -= 1;
            
        }

       

        if (mm_ss)
        {
            // For example, 125 seconds gives minutes 2 and seconds 5, shown as 02:05.
            minutes = Mathf.Floor(TimerVal / 60);
            seconds = TimerVal % 60;
            if (!Stop)
            {
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        else
        {
            if (!Stop)
            {
                TimerText.text = TimerVal.ToString();
            }
        }
      

        if (TimerVal < 30)
        {
            TimerText.color = Color.red;
            print("ye chalata" + TimerVal);
        }
      
        // Each run starts the next, so the countdown keeps going below zero unless Stop is set.
        StartCoroutine(TimeCounter());      

    }

    IEnumerator delayedLevelFail()
    {
        yield return new WaitForSeconds(0.5f);
        // This check repeats without end, so the fail dialog is requested again every half second
        // while the time stays at or below zero.
        if(TimerVal <= 0)
        {
            Gameplay_Script_Handler.gsh.level_fail_dailoug();
        }
        StartCoroutine(delayedLevelFail());
    }
}
