/// <summary>
/// The hit boxes an attack strikes with.
/// </summary>
public enum ColliderType
{
    RightHand,
    LeftHand,
    RightLeg,
    LeftLeg,
    Sword
}
