/*
 * Drives the top bar on UI pages, which shows money, gems and the owned-versus-total car count and
 * switches between an exit button and a back button. When the bar is shown, it loads current
 * values from WalletManager and GarageManager and registers for their change notifications. Those
 * notifications arrive through the IWallet and IOwnCar callbacks at the bottom of the file. When
 * the bar is hidden, it unregisters, so show and hide must stay paired. Clicks pass through
 * OnButtonClick to DoButtonAction, which routes back, exit, settings and purchase requests.
 */
using UnityEngine;

[System.Serializable]
public class UipTopBar : UiPageIReadyGo, IWallet, IOwnCar {

    public UiBox mMoneyBg; //背景
    public UiBox mDiamondBg; //背景
    public UiBox mCarCountBg; //背景
    public UiBox mDiamondLogo; //logo
    public UiBox mMoneyLogo; //logo
    public UiBox mCarCountLogo; //logo
    public UiBox mDecoration1; //背景
    /// <summary>
    /// Money and gems are updated through SetTargetNum and checked against GetTargetValue, while
    /// the two car counts use SetCurValue.
    /// </summary>
    public UiFloatNumber mUserMoney;    //金钱
    public UiFloatNumber mUserDiamond;  //钻石
    public UiNumber mUserCarCount;  //拥有的车数量
    public UiNumber mTotalCarCount; //总数量
    //添加和返回按钮
    public UiBoxButton mGoBackBtn;  //返回按钮
    public UiBoxButton mExitBtn;    //退出按钮
    public UiBoxButton mAddDiamondBtn;  //添加宝石按钮
    public UiBoxButton mAddMoneyBtn;  //添加金钱按钮
    public UiBoxButton mSettingBtn;   //设置按钮
    //按钮贴图
    public Texture2D[] mGoBackTex;

    public override void CreateChild()
    {
        AddControl(mMoneyBg);
        AddControl(mDiamondBg);
        AddControl(mCarCountBg);
        AddControl(mDiamondLogo);
        AddControl(mMoneyLogo);
        AddControl(mCarCountLogo);
        AddControl(mDecoration1);
        AddControl(mExitBtn);
        AddControl(mGoBackBtn);
        AddControl(mAddDiamondBtn);
        AddControl(mAddMoneyBtn);
        AddControl(mSettingBtn);
        AddControl(mUserDiamond);
        AddControl(mUserMoney);
        AddControl(mUserCarCount);
        AddControl(mTotalCarCount);
    }

    public override void Init()
    {
        // The total comes from a GarageManager constant and is set only once here. Only the owned
        // count is refreshed later, through OnChangeCarCount.
        mTotalCarCount.SetCurValue(GarageManager.TOTAL_CAR_COUNT);
    }

    public override void OnPageHistoryPush()
    {
        // Pushing or popping the page history can make it empty or non-empty, so the choice
        // between exit and back is made again each time.
        RefreshTopButton();
    }

    public override void OnPageHistoryPop()
    {
        RefreshTopButton();
    }

    public override void OnButtonClick(UiButton button, int type)
    {
        // Only a left click is handled; any other type is ignored.
        if (type == (int)EUM_BtnClickType.LeftClick)
        {
            DoButtonAction(button);
            return;
        }
    }

    public override void OnShow()
    {
        // Current values are read before registering, so the bar is already up to date before the
        // first change callback.
        mUserMoney.SetTargetNum((int)WalletManager.Instance().GetCurrMoney());
        mUserDiamond.SetTargetNum((int)WalletManager.Instance().GetCurrentGem());
        mUserCarCount.SetCurValue(GarageManager.Instance().GetOwnCarCount());
        WalletManager.Instance().RegisterNotify(this);
        GarageManager.Instance().RegisterNotify(this);
        RefreshTopButton();

        //首次完成提示
        if (CareerManager.Instance().IsNeedRemindFinish())
        {
            CareerManager.Instance().RemindFirstFinish();
        }
    }

    public override void OnHide()
    {
        WalletManager.Instance().UnRegisterNotify(this);
        GarageManager.Instance().UnRegisterNotify(this);
    }

    /// <summary>
    /// 刷新显示TopBar的按钮
    /// </summary>
    void RefreshTopButton()
    {
        // An empty page history means there is no page to return to, so exit is shown instead of
        // back.
        if (Singleton<UiManager>.Instance().GetHistoryCount() == 0)
        {
            mExitBtn.Show();
            mGoBackBtn.Hide();
        }
        else
        {
            mExitBtn.Hide();
            mGoBackBtn.Show();
        }
    }

    /// <summary>
    /// 处理按钮消息
    /// </summary>
    /// <param name="button"></param>
    void DoButtonAction(UiButton button)
    {
        if (button == mGoBackBtn)
        {
            UiPage prePage = Singleton<UiManager>.Instance().GetPrePage();
            // A previous page that exists but is hidden is shown again directly. Otherwise,
            // including when GetPrePage returns none, the back button takes the same system BACK
            // path as the exit button.
            if (prePage && !prePage.IsVisible())
            {
                prePage.Show(); //显示上一个页面
            }
            else
            {
                UiCommunicator.Instance().OnSystemKeyPress("BACK");
            }
        }
        else if (button == mExitBtn)
        {
            UiCommunicator.Instance().OnSystemKeyPress("BACK");
        }
        else if (button == mSettingBtn)
        {
            ShowSetting();
        }
        else if (button == mAddMoneyBtn)
        {
            new CallSysDialog();
            WalletManager.Instance().PurchaseMoney();
        }
        else if (button == mAddDiamondBtn)
        {
            WalletManager.Instance().PurchaseGem();
        }
    }


    void ShowSetting()
    {
        string curPageName = Singleton<UiManager>.Instance().GetCurrentShowPageName();
        // A null page name is treated as the home page, handled in the else branch below.
        if (curPageName != null)
        {
            //如果是在设置页面，则返回游戏
            if (curPageName == "UipSetting")
            {
                // Pressing settings while already on the settings page closes it and returns to
                // the previous page.
                Singleton<UiManager>.Instance().GetUiPage(typeof(UipSetting)).Hide();
                Singleton<UiManager>.Instance().ShowPrePage();
            }
            else if (curPageName == "UipAbout" || curPageName == "UipHelp")
            {
                //关于和帮助页面处理“返回”按钮
                DoButtonAction(mGoBackBtn);
            }
            else
            {
                //其他页面则跳转设置页面
                Singleton<UiManager>.Instance().ShowNextPage(Singleton<UiManager>.Instance().GetUiPage(curPageName).GetType(), "UipSetting");
            }
        }
        else
        {
            //如果当前没有在跳转的页面，则认为当前页面是主页
            Singleton<UiManager>.Instance().ShowNextPage(typeof(UipHome), "UipSetting");
        }
    }

    //-------------------------------------------------IWallet 接口 ----------------------------------------------------//
    //-------------------------------------------------IWallet 接口 ----------------------------------------------------//
    //-------------------------------------------------IWallet 接口 ----------------------------------------------------//

    public override void OnChangeGem(int curValue)
    {
        // The curValue argument is ignored; the wallet is read again, and the target is set only
        // when it differs.
        if (WalletManager.Instance().GetCurrentGem() != mUserDiamond.GetTargetValue())
        {
            mUserDiamond.SetTargetNum((int)WalletManager.Instance().GetCurrentGem());
        }
    }

    public override void OnChangeCarCount(int curValue)
    {
        mUserCarCount.SetCurValue(curValue);
    }

    public override void OnExchangeGoldSuccess(int curValue)
    {
    }

    public override void OnExchangeGoldFail()
    {
        
    }

    public override void OnChangeWallet(int curValue)
    {
        // Unlike OnChangeGem, this handler uses curValue directly and compares it with the
        // displayed target truncated to int.
        if (curValue != (int)mUserMoney.GetTargetValue())
        {
            mUserMoney.SetTargetNum(curValue);
        }
    }
}
