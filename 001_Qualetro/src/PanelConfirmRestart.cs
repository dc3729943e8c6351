/*
 * Asks the player to confirm a restart and passes the answer to the callback given to Init as the
 * panel closes: Yes closes with true, the close button with false.
 */
using System;
using UnityEngine;

public sealed class PanelConfirmRestart : PanelBase
{
    [SerializeField]
    private UIButton btnClose;

    [SerializeField]
    private UIButton btnYes;

    private bool canRestart;

    private Action<bool> onClosePanel;

    public void Init(Action<bool> onClosePanel)
    {
        this.onClosePanel = onClosePanel;
    }

    protected override void OnAwake()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
        EventDelegate.Set(btnYes.onClick, OnClick_Yes);
    }

    protected override void OnStart()
    {
        canRestart = false;
    }

    protected override void OnBeforeClosing()
    {
        if (onClosePanel != null)
        {
            onClosePanel(canRestart);
        }
    }

    private void OnClick_Close()
    {
        canRestart = false;
        Close();
    }

    private void OnClick_Yes()
    {
        // The flag is set before Close, so it already holds true when OnBeforeClosing passes it
        // on.
        canRestart = true;
        Close();
    }
}
