// Stand-in for the ScreenFader asset: fades a full-screen black overlay in and out (alpha kept, not drawn).
using System;
using System.Collections;
using UnityEngine;

public class ScreenFader : MonoBehaviour
{
    public static ScreenFader Instance;

    public float alpha;

    void Awake()
    {
        Instance = this;
    }

    public void FadeInOut(float fadeTime, float waitTime, Action onBlack, Action onEnd)
    {
        StartCoroutine(Fade(fadeTime, waitTime, onBlack, onEnd));
    }

    IEnumerator Fade(float fadeTime, float waitTime, Action onBlack, Action onEnd)
    {
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            alpha = t / fadeTime;
            yield return null;
        }
        alpha = 1;
        if (onBlack != null) onBlack();
        for (float t = 0; t < waitTime; t += Time.deltaTime)
            yield return null;
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            alpha = 1 - t / fadeTime;
            yield return null;
        }
        alpha = 0;
        if (onEnd != null) onEnd();
    }
}
