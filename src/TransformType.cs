/// <summary>
/// The player's form. Robot is named by HealthManager's death check.
/// </summary>
public enum TransformType
{
    Transformer,
    Car,
    Robot
}
