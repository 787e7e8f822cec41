// Stand-in for Voxel Busters' BillingSettings (Native Plugins): the settings asset's product list.
namespace VoxelBusters.NativePlugins
{
    public class BillingSettings
    {
        public BillingProduct[] Products = new BillingProduct[0];
    }
}
