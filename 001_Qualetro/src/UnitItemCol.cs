/*
 * Shows one skin cell in the unit list. Init reads ownership, selection and the new flag from
 * PlayerData, then sets the lock, selection, new-mark and texture widgets, and marks a new skin as
 * seen. Clicking an owned skin that is not yet selected makes it the default through PlayerData,
 * redraws the cell and invokes the onChanged callback given to Init. Init must run before any
 * click, because the click uses the stored id.
 */
using System;
using System.Collections.Generic;
using Qualetro;
using UnityEngine;

public sealed partial class UnitItemCol : MonoBehaviour
{
    [Space]
    [SerializeField]
    private List<UITexture> texUnit;
    [SerializeField]
    private List<UIWidget> widNewMark;

    [Space]
    [SerializeField]
    private UIWidget widLocked;
    [SerializeField]
    private UIWidget widNormal;
    [SerializeField]
    private UIWidget widSelected;

    [Space]
    [SerializeField]
    private UIButton btnAction;

    private int unitId;
    private bool isUnlocked;
    private bool isSelected;
    private bool isNew;
    private bool hasTexture;
    private Action onChanged;

    private void Start()
    {
        if (btnAction != null)
        {
            EventDelegate.Set(btnAction.onClick, OnClick_Action);
        }
    }

    public void Init(int unitId, Action onChanged)
    {
        this.unitId = unitId;
        this.isUnlocked = PlayerData.IsUnitOwned(unitId);
        this.isSelected = PlayerData.DefaultUnit == unitId;
        this.isNew = PlayerData.IsNew(unitId);
        this.hasTexture = false;
        this.onChanged = onChanged;

        UpdateState();
        // The new mark was set from the state read before SetUnitSeen, so it still shows this time
        // and clears on the next Init.
        if (isNew)
        {
            PlayerData.SetUnitSeen(unitId);
        }
    }

    private void UpdateState()
    {
        widLocked.gameObject.SetActive(!isUnlocked);
        widSelected.gameObject.SetActive(isSelected);
        widNormal.gameObject.SetActive(!isSelected);
        widNewMark.ForEach(w => w.gameObject.SetActive(isNew));

        UpdateTexture();
    }

    private void OnClick_Action()
    {
        if (isUnlocked == false)
        {
            return;
        }

        if (isSelected)
        {
            return;
        }

        PlayerData.SelectUnit(unitId);
        // Only this cell changes. Other cells keep isSelected true until their own Init runs
        // again.
        isSelected = true;
        UpdateState();
        onChanged?.Invoke();
    }

    // No skin pictures ship: the textures show only for owned skins.
    private void UpdateTexture()
    {
        texUnit.ForEach(t => t.gameObject.SetActive(isUnlocked));
        hasTexture = isUnlocked;
    }
}
