/// <summary>
/// In the order of the attack Dropdown that PlayerController.UpdateEnum reads.
/// </summary>
public enum AttackType
{
    Melee,
    Shoot,
    Sword
}
