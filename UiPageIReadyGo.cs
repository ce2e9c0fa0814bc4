/// <summary>
/// A page that can hear wallet and garage changes; each does nothing until a page overrides it.
/// </summary>
public class UiPageIReadyGo : UiPage
{
    public virtual void OnChangeWallet(int curValue)
    {
    }

    public virtual void OnChangeGem(int curValue)
    {
    }

    public virtual void OnExchangeGoldSuccess(int curValue)
    {
    }

    public virtual void OnExchangeGoldFail()
    {
    }

    public virtual void OnChangeCarCount(int curValue)
    {
    }
}
