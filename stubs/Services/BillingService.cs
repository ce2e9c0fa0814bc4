// Stand-in for the store's billing service, which is not rebuilt here. Every purchase answers
// unpaid; only a test's own call to ApproveNextPurchase lets the next one through.
public class BillingService
{
    private static BillingService mInstance = null;
    public static BillingService Instance()
    {
        if (null == mInstance)
            mInstance = new BillingService();

        return mInstance;
    }

    private bool mApproveNext = false;

    /// <summary>True when the product was paid for.</summary>
    public bool Purchase(string product)
    {
        bool paid = mApproveNext;
        mApproveNext = false;
        return paid;
    }

    public void ApproveNextPurchase()
    {
        mApproveNext = true;
    }
}
