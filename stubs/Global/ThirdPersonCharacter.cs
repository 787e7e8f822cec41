// Stand-in for Unity Standard Assets' ThirdPersonCharacter: the robot's movement component, only switched on and off here.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
}
