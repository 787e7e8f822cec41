/*
 * Handles in-app purchases through the Voxel Busters billing plugin and keeps a single instance
 * across scene loads. Start requests the products configured in NPSettings, and callers use
 * BuyProduct or RestoreProduct. Results arrive through plugin events that are subscribed while the
 * component is enabled. A verified purchase or restored transaction matching PurchaseId[0] hides
 * the banner and sets ConsoliAds hideAds.
 */
using UnityEngine;
using VoxelBusters.Utility;


public class PurchaseController : MonoBehaviour
{
    private static PurchaseController _instance;

    /// <summary>
    /// Product identifiers compared against transactions; the entry at index 0 is the one that
    /// turns off ads, so it must equal the store identifier.
    /// </summary>
    public string[] PurchaseId;

    private PurchaseController() { }
    public static PurchaseController Instance
    {
        get
        {
            if (_instance == null)
            {
                // If Instance is read before any Awake, the getter finds a scene instance and
                // marks it persistent.
                _instance = FindObjectOfType<PurchaseController>();
                if (_instance && _instance.gameObject)
                {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }


    void Awake()
    {
        Debug.Log("Awake called !" + name);
        // The first instance to wake becomes the singleton, and any later copy destroys its own
        // GameObject, so only one persists.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        RequestBillingProducts();
    }

    public void BuyProduct(int num)
    {
        // num indexes the NPSettings product array, so it must be within that array's bounds.
        NPBinding.Billing.BuyProduct(VoxelBusters.NativePlugins.NPSettings.Billing.Products[num]);
    }

    public void RestoreProduct()
    {
        NPBinding.Billing.RestorePurchases();
    }

    public void RequestBillingProducts()
    {
        NPBinding.Billing.RequestForBillingProducts(VoxelBusters.NativePlugins.NPSettings.Billing.Products);
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops the static plugin events from
        // calling a disabled or destroyed component.
        VoxelBusters.NativePlugins.Billing.DidFinishRequestForBillingProductsEvent += OnDidFinishProductsRequest;
        VoxelBusters.NativePlugins.Billing.DidFinishProductPurchaseEvent += OnDidFinishTransaction;
        VoxelBusters.NativePlugins.Billing.DidFinishRestoringPurchasesEvent += OnDidFinishRestoringPurchases;
    }

    void OnDisable()
    {
        VoxelBusters.NativePlugins.Billing.DidFinishRequestForBillingProductsEvent -= OnDidFinishProductsRequest;
        VoxelBusters.NativePlugins.Billing.DidFinishProductPurchaseEvent -= OnDidFinishTransaction;
        VoxelBusters.NativePlugins.Billing.DidFinishRestoringPurchasesEvent -= OnDidFinishRestoringPurchases;
    }

    private void OnDidFinishRestoringPurchases(VoxelBusters.NativePlugins.BillingTransaction[] _transactions, string _error)
    {
        Debug.Log(string.Format("Received restore purchases response. Error = {0}.", _error.GetPrintableString()));

        //Checking if transactions information received are valid
        if (_transactions != null)
        {
            Debug.Log(string.Format("Count of transaction information received = {0}.", _transactions.Length));
            foreach (VoxelBusters.NativePlugins.BillingTransaction _currTransaction in _transactions)
            {
                Debug.Log("Product Identifier = " + _currTransaction.ProductIdentifier);

                // When the first identifier does not match, PurchaseId[1] is read, so the array
                // needs at least two entries.
                if (_currTransaction.ProductIdentifier == PurchaseId[0])
                {
                    //Hide banner ADS
                    ConsoliAds.Instance.HideBanner();
                    ConsoliAds.Instance.hideAds = true;
                   
                }
                else if (_currTransaction.ProductIdentifier == PurchaseId[1])
                {
                   
                }
            }
        }
    }

    private void OnDidFinishTransaction(VoxelBusters.NativePlugins.BillingTransaction _transaction)
    {
        // A transaction is acted on only if it is non-null, verified and in the purchased state;
        // all others are ignored.
        if (_transaction != null && _transaction.VerificationState == VoxelBusters.NativePlugins.eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == VoxelBusters.NativePlugins.eBillingTransactionState.PURCHASED)
        {
            if (_transaction.ProductIdentifier == PurchaseId[0])
            {
                ConsoliAds.Instance.HideBanner();
                ConsoliAds.Instance.hideAds = true;
            }
            else if (_transaction.ProductIdentifier == PurchaseId[1])
            {
            }
        }
    }

    private void OnDidFinishProductsRequest(VoxelBusters.NativePlugins.BillingProduct[] _regProductsList, string _error)
    {
        if (_error == null)
        {
        }
    }
}
