// Stand-in for Voxel Busters' transaction state enum (Native Plugins).
namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionState
    {
        PURCHASED,
        FAILED
    }
}
