// Stand-in for the mini map asset's bl_MiniMapItem: the object's icon on the mini map.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool visible = true;
    public bool removed;

    public void HideItem()
    {
        visible = false;
    }

    public void DestroyItem(bool immediate)
    {
        visible = false;
        removed = true;
        Debug.Log("Mini map item removed: " + name + (immediate ? " (immediately)" : ""));
    }
}
