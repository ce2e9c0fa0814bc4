using UnityEngine;

/// <summary>
/// Takes the system keys: BACK goes back one page, and at the root quits the application.
/// </summary>
public class UiCommunicator
{
    public static UiCommunicator Instance()
    {
        return Singleton<UiCommunicator>.Instance();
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
