// Stand-in for Malbers Animations' Animal controller (the car form's mover): only its life is kept.
using UnityEngine;

namespace MalbersAnimations
{
    public class Animal : MonoBehaviour
    {
        public float life = 100;
    }
}
