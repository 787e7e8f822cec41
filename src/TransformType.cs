/// <summary>
/// The player's form. Robot, named by HealthManager's death check, is the robot form's other
/// name: Manager and Transformation set that form as Transformer.
/// </summary>
public enum TransformType
{
    Transformer,
    Car,
    Robot = Transformer
}
