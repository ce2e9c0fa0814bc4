/*
 * Keeps money and gem totals as floats. PurchaseMoney and PurchaseGem ask BillingService to buy
 * one fixed item each. Only when that call returns true do they add 10000 money or 60 gems. They
 * then pass the new total, cut to int, to every registered IWallet. No method here lowers a total,
 * and a failed purchase leaves it and the listeners untouched.
 */
using System.Collections.Generic;

/// <summary>
/// The player's money and gems. Listeners hear each change; purchases go through the billing
/// service and add their meal only when paid.
/// </summary>
public class WalletManager
{
    private const float COIN_MEAL_A = 10000f;
    private const float GEM_MEAL_A = 60f;

    public static WalletManager Instance()
    {
        return Singleton<WalletManager>.Instance();
    }

    private float mMoney = 0f;
    private float mGem = 0f;
    private List<IWallet> mNotifyList = new List<IWallet>();

    public float GetCurrMoney()
    {
        return mMoney;
    }

    public float GetCurrentGem()
    {
        return mGem;
    }

    public void RegisterNotify(IWallet notify)
    {
        mNotifyList.Add(notify);
    }

    public void UnRegisterNotify(IWallet notify)
    {
        mNotifyList.Remove(notify);
    }

    public void PurchaseMoney()
    {
        if (BillingService.Instance().Purchase(EIAPAction.PurchaseCoin_Meal_A.ToString()))
        {
            mMoney += COIN_MEAL_A;
            // The loop runs over a copy, so a listener may register or unregister during its
            // callback without breaking the iteration.
            foreach (IWallet notify in mNotifyList.ToArray())
            {
                notify.OnChangeWallet((int)mMoney);
            }
        }
    }

    public void PurchaseGem()
    {
        if (BillingService.Instance().Purchase(EIAPAction.PurchaseGem_Meal_A.ToString()))
        {
            mGem += GEM_MEAL_A;
            foreach (IWallet notify in mNotifyList.ToArray())
            {
                notify.OnChangeGem((int)mGem);
            }
        }
    }
}
