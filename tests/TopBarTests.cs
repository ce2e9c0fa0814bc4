/*
 * Drives the menu top bar through MenuScene; the constructor builds the scene and runs 20 frames.
 * The tests check that the money, gem and car-count labels match WalletManager and GarageManager.
 * They check that labels count toward new values over several frames and follow changes only while
 * the bar is shown. They also check that the buttons move between pages with a history that Back
 * unwinds, and that purchases need approval from BillingService.
 */
using UnityEngine;
using Xunit;

public class TopBarTests
{
    readonly UipTopBar mBar;

    public TopBarTests()
    {
        mBar = MenuScene.Build();
        MenuScene.Frames(20);
    }

    /// <summary>
    /// Both values are cast to int before ToString, so they compare with the whole-number text of
    /// the labels.
    /// </summary>
    static string Money() { return ((int)WalletManager.Instance().GetCurrMoney()).ToString(); }
    static string Gems() { return ((int)WalletManager.Instance().GetCurrentGem()).ToString(); }
    static string Page() { return Singleton<UiManager>.Instance().GetCurrentShowPageName(); }

    [Fact]
    public void ShowsWalletAndGarageAndFollowsTheirChangesWhileShown()
    {
        Assert.Equal(Money(), MenuScene.Text(mBar.mUserMoney));
        Assert.Equal(Gems(), MenuScene.Text(mBar.mUserDiamond));
        Assert.Equal(GarageManager.Instance().GetOwnCarCount().ToString(), MenuScene.Text(mBar.mUserCarCount));
        Assert.Equal("8", MenuScene.Text(mBar.mTotalCarCount));

        string money = Money();
        MenuScene.Click(mBar.mAddMoneyBtn, 0);
        BillingService.Instance().ApproveNextPurchase();
        MenuScene.Click(mBar.mAddMoneyBtn, 0);
        Assert.NotEqual(money, Money());
        // One frame after the purchase, the label still differs from the new money. After 60
        // frames it has caught up, so the text counts toward the value instead of jumping to it.
        MenuScene.Frames(1);
        Assert.NotEqual(Money(), MenuScene.Text(mBar.mUserMoney));
        MenuScene.Frames(60);
        Assert.Equal(Money(), MenuScene.Text(mBar.mUserMoney));

        BillingService.Instance().ApproveNextPurchase();
        MenuScene.Click(mBar.mAddDiamondBtn, 0);
        GarageManager.Instance().UnlockCar(EItemID.Item_Car5);
        MenuScene.Frames(60);
        Assert.Equal(Gems(), MenuScene.Text(mBar.mUserDiamond));
        Assert.Equal(GarageManager.Instance().GetOwnCarCount().ToString(), MenuScene.Text(mBar.mUserCarCount));

        // Changes made while the bar is hidden must appear once it is shown again.
        mBar.Hide();
        BillingService.Instance().ApproveNextPurchase();
        WalletManager.Instance().PurchaseMoney();
        GarageManager.Instance().UnlockCar(EItemID.Item_Car4);
        mBar.Show();
        MenuScene.Frames(60);
        Assert.Equal(Money(), MenuScene.Text(mBar.mUserMoney));
        // While hidden, the label's target ignores new purchases, and one frame later its text is
        // null.
        mBar.Hide();
        float target = mBar.mUserMoney.GetTargetValue();
        BillingService.Instance().ApproveNextPurchase();
        WalletManager.Instance().PurchaseMoney();
        GarageManager.Instance().UnlockCar(EItemID.Item_Car3);
        Assert.Equal(target, mBar.mUserMoney.GetTargetValue());
        MenuScene.Frames(1);
        Assert.Null(MenuScene.Text(mBar.mUserMoney));
    }

    [Fact]
    public void ButtonsNavigateAndBackOrExitFollowsTheHistory()
    {
        Assert.True(mBar.mExitBtn.IsVisible());
        Assert.False(mBar.mGoBackBtn.IsVisible());

        MenuScene.Click(mBar.mSettingBtn, 1);
        Assert.NotEqual("UipSetting", Page());

        MenuScene.Click(mBar.mSettingBtn, 0);
        UiPage setting = Singleton<UiManager>.Instance().GetUiPage("UipSetting");
        UiPage home = Singleton<UiManager>.Instance().GetUiPage(typeof(UipHome));
        Assert.Equal("UipSetting", Page());
        Assert.True(setting.IsVisible());
        Assert.False(home.IsVisible());
        Assert.Same(home, Singleton<UiManager>.Instance().GetPrePage());
        Assert.True(mBar.mGoBackBtn.IsVisible());
        Assert.False(mBar.mExitBtn.IsVisible());

        // Settings on the setting page goes back, as Back does.
        MenuScene.Click(mBar.mSettingBtn, 0);
        Assert.Equal("UipHome", Page());
        Assert.True(home.IsVisible());
        Assert.False(setting.IsVisible());
        Assert.True(mBar.mExitBtn.IsVisible());

        MenuScene.Click(mBar.mSettingBtn, 0);
        MenuScene.Click(mBar.mGoBackBtn, 1);
        Assert.Equal("UipSetting", Page());
        MenuScene.Click(mBar.mGoBackBtn, 0);
        Assert.Equal("UipHome", Page());
        // Going Back from settings must empty the history and leave home visible. Exit on the home
        // page must quit exactly once.
        Assert.Equal(0, Singleton<UiManager>.Instance().GetHistoryCount());
        Assert.True(home.IsVisible() && !setting.IsVisible());

        int quits = Application.QuitCount;
        MenuScene.Click(mBar.mExitBtn, 0);
        Assert.Equal(quits + 1, Application.QuitCount);
    }

    [Fact]
    public void ManagerRules()
    {
        // Without approval, PurchaseMoney leaves the money unchanged. Unlocking the same car twice
        // counts it once. Hiding and then showing the bar clears the career-finish reminder.
        float money = WalletManager.Instance().GetCurrMoney();
        WalletManager.Instance().PurchaseMoney();
        Assert.Equal(money, WalletManager.Instance().GetCurrMoney());
        BillingService.Instance().ApproveNextPurchase();
        WalletManager.Instance().PurchaseMoney();
        Assert.True(WalletManager.Instance().GetCurrMoney() > money);

        int cars = GarageManager.Instance().GetOwnCarCount();
        GarageManager.Instance().UnlockCar(EItemID.Item_Car6);
        GarageManager.Instance().UnlockCar(EItemID.Item_Car6);
        Assert.Equal(cars + 1, GarageManager.Instance().GetOwnCarCount());

        CareerManager.Instance().FinishCareer();
        Assert.True(CareerManager.Instance().IsNeedRemindFinish());
        mBar.Hide();
        mBar.Show();
        Assert.False(CareerManager.Instance().IsNeedRemindFinish());
    }
}
