using System.Collections;
using UnityEngine;

public class DisableAfterTime : MonoBehaviour
{
    /// <summary>
    /// This is rescheduled on every enable, so each activation lasts 0.2 scaled seconds.
    /// </summary>
    private void OnEnable()
    {
        //To avoid using IEnumerator and then using coroutines and then switching off some other object
        Invoke("Disable", 0.2f);
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }
}
