// Stand-in for Voxel Busters' NPSettings (Native Plugins): the settings asset, here only billing.
namespace VoxelBusters.NativePlugins
{
    public static class NPSettings
    {
        public static BillingSettings Billing = new BillingSettings();
    }
}
