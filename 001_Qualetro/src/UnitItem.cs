using System;
using System.Collections.Generic;
using UnityEngine;
using Qualetro;

/// <summary>
/// A scroll-view row that fills its UnitItemCol slots from Data.columns. Each shown column gets
/// OnChanged as its callback, which refreshes the visible rows and then forwards to Data.onChanged.
/// </summary>
public sealed class UnitItem : ScrollViewItemBase
{
    [SerializeField, Space(16f)]
    private UnitItemCol[] columns = null;

    private Data realData = null;

    public override void SetData(DataBase data)
    {
        // The cast throws if data is not a UnitItem.Data.
        realData = (Data)data;

        base.SetData(data);

        // With 4 slots and 3 values, three columns are shown and the fourth is hidden. With 5
        // values, the fifth is ignored.
        var length = System.Math.Min(columns.Length, realData.columns.Count);

        for (var i = 0; i < length; i++)
        {
            var value = realData.columns[i];
            columns[i].gameObject.SetActive(true);
            columns[i].Init(value, OnChanged);
        }

        for (var i = length; i < columns.Length; i++)
        {
            columns[i].gameObject.SetActive(false);
        }
    }

    // A new selection changes the other rows' state too.
    private void OnChanged()
    {
        scrollView.UpdateVisibleItems();
        realData.onChanged?.Invoke();
    }

    public sealed class Data : DataBase
    {
        public List<int> columns = null;
        public Action onChanged = null;
    }
}
