// Stand-in for Unity Standard Assets' ThirdPersonUserControl: the robot's input component, only switched on and off here.
using UnityEngine;

public class ThirdPersonUserControl : MonoBehaviour
{
    public bool takeHorizontalInput = true;
}
