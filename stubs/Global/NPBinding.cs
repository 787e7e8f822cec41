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
                billing = new GameObject("NPBinding").AddComponent<Billing>();
            return billing;
        }
    }
}
