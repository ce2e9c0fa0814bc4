using UnityEngine;

/// <summary>
/// Whether the career is finished, and whether the player was reminded of it.
/// </summary>
public class CareerManager
{
    private static CareerManager mInstance = null;
    public static CareerManager Instance()
    {
        if (null == mInstance)
            mInstance = new CareerManager();

        return mInstance;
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
