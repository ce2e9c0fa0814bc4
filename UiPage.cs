/*
 * A page builds its controls in CreateChild and Init and only then registers with UiManager. While
 * visible, it draws its controls on each Repaint, in the order they were added to mControls. On a
 * mouse press, the first visible button in that list whose rect holds the point takes the click,
 * and the rest never see it. SetVisible runs OnShow or OnHide only when the state really changes.
 * Show first checks UiManager's history and steps back instead when this page is the previous one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A menu page: registers with UiManager on Awake, draws its visible controls while shown and hands
/// clicks on its visible buttons to OnButtonClick.
/// </summary>
public class UiPage : MonoBehaviour
{
    private List<UiControl> mControls = new List<UiControl>();
    private bool mVisible = false;

    void Awake()
    {
        // Both hooks run before RegisterPage, so the manager only ever receives a page whose
        // controls and setup already exist.
        CreateChild();
        Init();
        Singleton<UiManager>.Instance().RegisterPage(this);
    }

    void OnGUI()
    {
        if (!mVisible)
        {
            return;
        }

        Event current = Event.current;
        foreach (UiControl control in mControls)
        {
            if (!control.IsVisible())
            {
                continue;
            }

            // Hidden controls neither draw nor take presses; the hit test compares the control's
            // mRect with Event.mousePosition in GUI coordinates.
            if (current.type == EventType.Repaint)
            {
                control.Draw();
            }
            else if (current.type == EventType.MouseDown && control is UiButton && control.mRect.Contains(current.mousePosition))
            {
                // The right button wins over the click count, so a right double press still gives
                // RightClick; a left press with clickCount 2 gives LeftDoubleClick, and any other
                // press gives LeftClick.
                EUM_BtnClickType type = EUM_BtnClickType.LeftClick;
                if (current.button == (int)EUM_MouseButton.Right)
                {
                    type = EUM_BtnClickType.RightClick;
                }
                else if (current.clickCount == 2)
                {
                    type = EUM_BtnClickType.LeftDoubleClick;
                }
                // Use marks the event as consumed, and the return stops a second, overlapping
                // button from getting the same press.
                current.Use();
                OnButtonClick((UiButton)control, (int)type);
                return;
            }
        }
    }

    public void AddControl(UiControl control)
    {
        mControls.Add(control);
    }

    /// <summary>
    /// Showing the page Back returns to goes back one step in the history.
    /// </summary>
    public void Show()
    {
        if (Singleton<UiManager>.Instance().GetPrePage() == this)
        {
            Singleton<UiManager>.Instance().ShowPrePage();
            return;
        }
        // When this page is not the previous one, it just turns visible and the history is left
        // alone.
        SetVisible(true);
    }

    public void Hide()
    {
        SetVisible(false);
    }

    public bool IsVisible()
    {
        return mVisible;
    }

    internal void SetVisible(bool visible)
    {
        // Setting the current state again does nothing, so OnShow and OnHide never fire twice in a
        // row.
        if (mVisible == visible)
        {
            return;
        }

        mVisible = visible;
        if (visible)
        {
            OnShow();
        }
        else
        {
            OnHide();
        }
    }

    public virtual void CreateChild()
    {
    }

    public virtual void Init()
    {
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnHide()
    {
    }

    public virtual void OnButtonClick(UiButton button, int type)
    {
    }

    public virtual void OnPageHistoryPush()
    {
    }

    public virtual void OnPageHistoryPop()
    {
    }
}
