/*
 * Starts a screen fade with arguments 5 and 1 and no callbacks.
 */
using UnityEngine;

public class Fader : MonoBehaviour
{

    public void StartFader()
    {
        ScreenFader.Instance.FadeInOut(5f, 1f, null, null);
    }
}
