// Stand-in for Voxel Busters' BillingProduct (Native Plugins): one store product.
namespace VoxelBusters.NativePlugins
{
    public class BillingProduct
    {
        public string ProductIdentifier { get; set; }
    }
}
