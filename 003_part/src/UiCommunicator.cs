using UnityEngine;

/// <summary>
/// Takes the system keys: BACK goes back one page, and at the root quits the application.
/// </summary>
public class UiCommunicator
{
    private static UiCommunicator mInstance = null;
    public static UiCommunicator Instance()
    {
        if (null == mInstance)
            mInstance = new UiCommunicator();

        return mInstance;
    }

    public void OnSystemKeyPress(string key)
    {
        if (key != "BACK")
        {
            return;
        }

        if (Singleton<UiManager>.Instance().GetHistoryCount() > 0)
        {
            Singleton<UiManager>.Instance().ShowPrePage();
        }
        else
        {
            Application.Quit();
        }
    }
}
