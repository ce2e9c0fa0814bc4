using System;
using System.Collections.Generic;

/// <summary>
/// The menu pages by class name, the navigation history and the current page. Every registered
/// page is told each push and pop of the history.
/// </summary>
public class UiManager
{
    private Dictionary<string, UiPage> mPages = new Dictionary<string, UiPage>();
    private Stack<UiPage> mHistory = new Stack<UiPage>();
    private UiPage mCurrentPage = null;

    public void RegisterPage(UiPage page)
    {
        mPages[page.GetType().Name] = page;
    }

    public int GetHistoryCount()
    {
        return mHistory.Count;
    }

    /// <summary>
    /// The page Back returns to; null at the root.
    /// </summary>
    public UiPage GetPrePage()
    {
        return mHistory.Count > 0 ? mHistory.Peek() : null;
    }

    public string GetCurrentShowPageName()
    {
        return mCurrentPage == null ? null : mCurrentPage.GetType().Name;
    }

    public UiPage GetUiPage(Type type)
    {
        return GetUiPage(type.Name);
    }

    public UiPage GetUiPage(string name)
    {
        UiPage page;
        mPages.TryGetValue(name, out page);
        return page;
    }

    public void ShowNextPage(Type curPageType, string nextPageName)
    {
        UiPage curPage = GetUiPage(curPageType);
        curPage.Hide();
        mHistory.Push(curPage);
        mCurrentPage = GetUiPage(nextPageName);
        mCurrentPage.SetVisible(true);

        foreach (UiPage page in mPages.Values)
        {
            page.OnPageHistoryPush();
        }
    }

    public void ShowPrePage()
    {
        if (mHistory.Count == 0)
        {
            return;
        }

        if (mCurrentPage != null)
        {
            mCurrentPage.Hide();
        }
        mCurrentPage = mHistory.Pop();
        mCurrentPage.SetVisible(true);

        foreach (UiPage page in mPages.Values)
        {
            page.OnPageHistoryPop();
        }
    }
}
