// Stand-in for the camera package's FollowCamera: the third-person camera, only switched on and off here.
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
}
