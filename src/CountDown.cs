/*
 * StartTimer stores the duration, shows the fill image and locks SpecialButton, then the TimeStart
 * coroutine advances CurrentTime in steps of delay and shrinks the fill from 1 toward 0. When
 * CurrentTime reaches MaxTime it is reset to zero, the image is hidden and refilled, and the
 * button is unlocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour
{
    public float delay;
    public Image FillImage;
    
    private float MaxTime;

    [Header("Debug Value")]
    [SerializeField] private float CurrentTime;
    public Button SpecialButton;
    
    public void StartTimer(float time)
    {
        MaxTime = time;
        FillImage.enabled = true;
        SpecialButton.interactable = false;
        StartCoroutine(this.TimeStart(delay));
    }

    private IEnumerator TimeStart(float delay)
    {
        while (CurrentTime < MaxTime)
        {
            yield return new WaitForSeconds(delay);
            CurrentTime += delay;
            FillImage.fillAmount = 1 - (CurrentTime / MaxTime);
        }

        if (CurrentTime >= MaxTime)
        {
            CurrentTime = 0f;
            FillImage.enabled = false;
            FillImage.fillAmount = 1f;
            this.SpecialButton.interactable = true;
        }
    }
}
