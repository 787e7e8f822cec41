// Stand-in for Malbers Animations' MalbersInput: the car form's input, only switched on and off here.
using UnityEngine;

namespace MalbersAnimations
{
    public class MalbersInput : MonoBehaviour
    {
    }
}
