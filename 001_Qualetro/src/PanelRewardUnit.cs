/*
 * Displays a unit that was just won. Init loads the unit's ball prefab from Resources through
 * UnitStyles and places it under widPivot at double scale with a fixed tilt. The select button
 * makes it the player's unit and closes the panel, and the instance is destroyed before closing.
 */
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
    private GameObject unit;
    
    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init(product.id);
    }

    public void Init(int unitId)
    {
        this.unitId = unitId;

        unit = Instantiate(Resources.Load<GameObject>(UnitStyles.Instance[this.unitId].GetUnitPrefab(UnitType.Ball, 0)), widPivot);
        unit.transform.localPosition = Vector3.zero;
        unit.transform.localScale = Vector3.one * 2.0f;
        unit.transform.localEulerAngles = new Vector3(20f, 20f, 0);
        // Kinematic, so physics does not move the preview model.
        unit.GetComponent<Rigidbody>().isKinematic = true;
    }

    #region Candlelight Functions

    protected override void OnStart()
    {
        base.OnStart();
        EventDelegate.Add(btnSelect.onClick, OnClick_Select);
    }

    protected override void OnBeforeClosing()
    {
        base.OnBeforeClosing();
        Destroy(unit);
    }

    #endregion Candlelight Functions

    private void OnClick_Select()
    {
        PlayerData.SelectUnit(unitId);
        CloseSelf();
    }
}
