using System;
using System.Collections.Generic;
using UnityEngine;
using Qualetro;

public sealed class UnitItem : ScrollViewItemBase
{
    [SerializeField, Space(16f)]
    private UnitItemCol[] columns = null;

    private Data realData = null;

    public override void SetData(DataBase data)
    {
        realData = (Data)data;

        base.SetData(data);

        var length = System.Math.Min(columns.Length, realData.columns.Count);

        for (var i = 0; i < length; i++)
        {
            var value = realData.columns[i];
            columns[i].SetData(value);
        }
    }

    public sealed class Data : DataBase
    {
        public List<int> columns = null;
        public Action onChanged = null;
    }
}
