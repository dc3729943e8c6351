/*
 * Scroll list of skins laid out in rows. Init builds one data item per row from the sorted skin
 * ids and passes them, with the item prefab, to the base list, and OnAddedNewUnit rebuilds the
 * same data. A focus change raises onFocus once for each newly focused row id. A cell's state
 * change asks the drag panel to update its arrow scroll.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Qualetro;

public sealed class UnitList : ScrollViewListBase
{
    [NonSerialized]
    [HideInInspector]
    public Action<UnitItem.Data> onInitialize;
    [NonSerialized]
    [HideInInspector]
    public Action<UnitItem.Data> onFocus;

    [Space]
    [SerializeField]
    private GameObject itemPrefab;

    [Space]
    [SerializeField]
    private GameObject dragPanel;

    private int curFocusDataId;

    public void Init()
    {
        base.Init(GetUnitDataList(), new Config { itemPrefabRef = itemPrefab });
    }

    protected override void OnFocusItem(ScrollViewItemBase item)
    {
        if (item == null || item.data == null)
        {
            return;
        }

        // Refocusing the same row is ignored. curFocusDataId starts at 0, so row 0 is not reported
        // until another row has been focused first.
        if (curFocusDataId == item.data.dataId)
        {
            return;
        }

        curFocusDataId = item.data.dataId;
        if (item.data is UnitItem.Data)
        {
            onFocus?.Invoke(item.data as UnitItem.Data);
        }
    }

    private List<ScrollViewItemBase.DataBase> GetUnitDataList()
    {
        var dataList = new List<ScrollViewItemBase.DataBase>();

        // One row a data, of up to columns skins each.
        var unitIds = UnitStyles.Instance.sortedIds;
        // A columns value of 0 or less is treated as 1, so the loop always advances.
        var rowSize = System.Math.Max(columns, 1);
        for (var i = 0; i < unitIds.Count; i += rowSize)
        {
            UnitItem.Data data = new UnitItem.Data();
            // For example, 7 ids with 3 columns give rows 0, 1 and 2 holding 3, 3 and 1 ids; the
            // Min keeps GetRange inside the list.
            data.dataId = i / rowSize;
            data.columns = unitIds.GetRange(i, System.Math.Min(rowSize, unitIds.Count - i));

            data.onChanged = OnChanged_ItemState;

            dataList.Add(data);
        }

        return dataList;
    }

    private void OnChanged_ItemState()
    {
        // 변경이 일어난 경우(비밀 캐릭 획득 등)
        // 드래그 이동이 강제 종료 될 수 있으니(다른거 액션 한 것처럼 판단함), 스크롤을 강제 이동해서 방지하도록 한다
        dragPanel.SendMessage("UpdateArrowButtonScroll", this, SendMessageOptions.DontRequireReceiver);
    }
    

    public void OnAddedNewUnit()
    {
        SetDataList(GetUnitDataList());
    }
}
