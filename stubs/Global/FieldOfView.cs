// Stand-in for the field-of-view asset's FieldOfView: looked up by the player, no vision cone computed.
using UnityEngine;

public class FieldOfView : MonoBehaviour
{
}
