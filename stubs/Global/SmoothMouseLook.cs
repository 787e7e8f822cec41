// Stand-in for the SmoothMouseLook camera script: only its reset of the camera's look is kept.
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour
{
    public void ResetCam()
    {
        transform.localRotation = Quaternion.identity;
    }
}
