using UnityEngine;

/// <summary>
/// One robot: its robot and car forms with their cameras and controls, and the Transformation that
/// plays between them.
/// </summary>
[System.Serializable]
public class PlayerStuff
{
    public GameObject Player;
    public GameObject Camera;
    public GameObject TransformedObject;
    public GameObject TransformedCamera;
    public GameObject PlayerControls;
    public GameObject TransformedControls;
    public Transformation TransformScript;
    // Unlocked for the current level.
    public bool status;
    public bool useSpecial;
    // The attack button's sprite for this robot.
    public Sprite Attack;
}
