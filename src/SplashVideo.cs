/*
 * Plays at most one full-screen splash movie, chosen by the first true flag in the order
 * vitalSplash, pelderixSplash, titanSplash, whiplashSplash, tFGSplash. It then loads the scene at
 * build index 1. With every flag false, that scene loads straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour
{
    public bool vitalSplash;
    public bool pelderixSplash;
    public bool titanSplash;
    public bool whiplashSplash;
    public bool tFGSplash;

    private void Start()
    {
        if (vitalSplash)
        {

            // Unity pauses while a full-screen movie plays, and CancelOnInput lets a tap end it
            // early.
            Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if (pelderixSplash)
        {

            Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

        }
        else if (titanSplash)
        {

            Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

        }
        else if (whiplashSplash)
        {

            Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }

        else if (tFGSplash)
        {

            Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }


        // Runs after the movie branch, so the next scene follows playback.
        SceneManager.LoadScene(1);



    }
}
