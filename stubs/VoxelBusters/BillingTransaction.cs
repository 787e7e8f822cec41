// Stand-in for Voxel Busters' BillingTransaction (Native Plugins): the store's answer to a purchase.
namespace VoxelBusters.NativePlugins
{
    public class BillingTransaction
    {
        public string ProductIdentifier { get; set; }
        public eBillingTransactionState TransactionState { get; set; }
        public eBillingTransactionVerificationState VerificationState { get; set; }
    }
}
