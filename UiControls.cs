using UnityEngine;

/// <summary>
/// Base of the page controls: a screen rect that is drawn while visible.
/// </summary>
[System.Serializable]
public class UiControl
{
    public Rect mRect;

    private bool mVisible = true;

    public void Show()
    {
        mVisible = true;
    }

    public void Hide()
    {
        mVisible = false;
    }

    public bool IsVisible()
    {
        return mVisible;
    }

    public virtual void Draw()
    {
    }
}

[System.Serializable]
public class UiBox : UiControl
{
    public Texture2D mTexture;

    public override void Draw()
    {
        GUI.DrawTexture(mRect, mTexture);
    }
}

/// <summary>
/// A control the page hands clicks to.
/// </summary>
[System.Serializable]
public class UiButton : UiControl
{
}

[System.Serializable]
public class UiBoxButton : UiButton
{
    public Texture2D mTexture;

    public override void Draw()
    {
        GUI.DrawTexture(mRect, mTexture);
    }
}

[System.Serializable]
public class UiNumber : UiControl
{
    private int mCurValue;

    public void SetCurValue(int value)
    {
        mCurValue = value;
    }

    public override void Draw()
    {
        GUI.Label(mRect, mCurValue.ToString());
    }
}

/// <summary>
/// Shows a value that counts toward its target frame by frame.
/// </summary>
[System.Serializable]
public class UiFloatNumber : UiControl
{
    // Each frame covers a fifth of the gap, and at least 1.
    private const float COUNT_RATE = 0.2f;

    private float mCurValue;
    private float mTargetValue;

    public void SetTargetNum(float value)
    {
        mTargetValue = value;
    }

    public float GetTargetValue()
    {
        return mTargetValue;
    }

    public override void Draw()
    {
        float gap = mTargetValue - mCurValue;
        float step = System.Math.Max(Mathf.Abs(gap) * COUNT_RATE, 1f);
        mCurValue = Mathf.Abs(gap) <= step ? mTargetValue : mCurValue + Mathf.Sign(gap) * step;
        GUI.Label(mRect, ((int)mCurValue).ToString());
    }
}
