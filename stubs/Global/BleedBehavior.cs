// Stand-in for the BleedBehavior screen effect: the blood overlay's amounts, kept but not drawn.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
    public static float BloodAmount;
    public static float minBloodAmount;
}
