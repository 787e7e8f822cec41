using UnityEngine;

/// <summary>
/// The giant: Manager fills its robot side from the current robot, and it has its own special and
/// attack swap buttons.
/// </summary>
[System.Serializable]
public class GiantStuff : PlayerStuff
{
    public GameObject SpecialButton;
    public GameObject SwapingAttack;
    public bool useSwapAttack;
}
