// Stand-in for Voxel Busters' transaction verification state enum (Native Plugins).
namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionVerificationState
    {
        SUCCESS,
        FAILED
    }
}
