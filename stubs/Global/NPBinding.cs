// Stand-in for Voxel Busters' NPBinding: the entry point to the native plugins, here only Billing.
using UnityEngine;
using VoxelBusters.NativePlugins;

public static class NPBinding
{
    static Billing billing;

    public static Billing Billing
    {
        get
        {
            if (billing == null)
            {
                // The store and its purchases live across scene loads, as on a device.
                billing = new GameObject("NPBinding").AddComponent<Billing>();
                Object.DontDestroyOnLoad(billing.gameObject);
            }
            return billing;
        }
    }
}
