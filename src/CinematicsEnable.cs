/*
 * Turns this object into a cinematic segment while it is enabled. Enabling hides the listed
 * objects, shows the canvas, pauses gameplay audio and starts a timer. Disabling restores the
 * objects, hides the canvas, reports a completed task and resumes the audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CinematicsEnable : MonoBehaviour
{ 
    public GameObject[] DeactiveOnEnable;
    public GameObject[] ActiveOnDisable;
    public AudioSource Gameplay;
    public GameObject Canvas;
    public double DirectorTime = 58f;

    void OnEnable()
    {
        StartCoroutine(DeactiveAfterDelay(DirectorTime));

        foreach(GameObject i in DeactiveOnEnable)
        {
            i.SetActive(false);
        }

        Canvas.SetActive(true);
        Gameplay.Pause();
    }

    private void OnDisable()
    {
        foreach(GameObject i in ActiveOnDisable){
            i.SetActive(true);
        }
        Canvas.SetActive(false);
        GameManager.Instance.TaskComplete();
        Gameplay.Play();
    }

    IEnumerator DeactiveAfterDelay(double time)
    {
        yield return new WaitForSeconds((float) time);

       
        // After DirectorTime seconds (58 by default), the fade callback deactivates this object,
        // so the cinematic ends through OnDisable.
        ScreenFader.Instance.FadeInOut(5f, 1f, () => { gameObject.SetActive(false); }, null);
    }
}
