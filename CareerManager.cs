using UnityEngine;

/// <summary>
/// Whether the career is finished, and whether the player was reminded of it.
/// </summary>
public class CareerManager
{
    public static CareerManager Instance()
    {
        return Singleton<CareerManager>.Instance();
    }

    private bool mIsFinished = false;
    private bool mIsReminded = false;

    public void FinishCareer()
    {
        mIsFinished = true;
    }

    public bool IsNeedRemindFinish()
    {
        return mIsFinished && !mIsReminded;
    }

    public void RemindFirstFinish()
    {
        if (!IsNeedRemindFinish())
        {
            return;
        }

        mIsReminded = true;
        Debug.Log("Career finished for the first time");
    }
}
