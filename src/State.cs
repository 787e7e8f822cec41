/// <summary>
/// An enemy's state.
/// </summary>
public enum State
{
    Patrol,
    Attack,
    Dead
}
