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
        this.isUnlocked = UserDataManager.UnitManager.IsUnlocked(unitId);
        this.isSelected = UserDataManager.UnitManager.IsSelected(unitId);
        this.isNew = UserDataManager.UnitManager.IsNew(unitId);
        this.hasTexture = false;
        this.onChanged = onChanged;

        UpdateState();
    }

    private void UpdateState()
    {
        widLocked.SetActive(!isUnlocked);
        widSelected.SetActive(isSelected);
        widNormal.SetActive(!isSelected);
        widNewMark.ForEach(w => w.SetActive(isNew));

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

        if (UserDataManager.UnitManager.SelectUnit(unitId))
        {
            DataManager.Instance.SetStageUnitData();

            onChanged?.Invoke();
        }
    }
}
