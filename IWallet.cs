/// <summary>
/// Told by WalletManager when money or gems change.
/// </summary>
public interface IWallet
{
    void OnChangeWallet(int curValue);

    void OnChangeGem(int curValue);

    void OnExchangeGoldSuccess(int curValue);

    void OnExchangeGoldFail();
}
