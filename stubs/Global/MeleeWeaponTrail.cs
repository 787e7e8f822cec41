// Stand-in for the MeleeWeaponTrail asset: the sword trail, only its Emit switch is kept.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit;
}
