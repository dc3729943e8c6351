using Candlelight.UI;
using UnityEngine;

public class PanelRewardUnit : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    private UIButton btnSelect;

    [Space]
    [SerializeField]
    private Transform widPivot;

    private int unitId;
    private Ball unit;
    
    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init((int) product.Data);
    }

    public void Init(int unitId)
    {
        this.unitId = unitId;

        unit = Main.Unit.CreateUnit(this.unitId, 0);
        unit.transform.parent = widPivot;
        unit.transform.localPosition = Vector3.zero;
        unit.transform.localScale = Vector3.one * 2.0f;
        unit.transform.localEulerAngles = new Vector3(20f, 20f, 0);
        unit.BecomePreviewMode();
    }

    #region Candlelight Functions

    protected override void OnStart()
    {
        EventDelegate.Add(btnSelect.onClick, OnClick_Select);
    }

    protected override void OnBeforeClosing()
    {
        Main.Unit.DeleteUnit(unit);
    }

    #endregion Candlelight Functions

    private void OnClick_Select()
    {
        Main.Data.Inventory.defaultUnit = unitId;
        Main.Data.Save();
        Main.Game.RefreshDefaultUnit();
        Close();
    }
}
