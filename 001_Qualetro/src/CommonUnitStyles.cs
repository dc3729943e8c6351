/*
 * Singleton asset that maps each unit type to its style from a serialized list, rebuilt when the
 * asset is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Qualetro;

[System.Serializable]
public sealed class CommonUnitStyles : SingletonSO<CommonUnitStyles>
{
    [SerializeField]
    List<CommonUnitStyle> items;

    Dictionary<UnitType, CommonUnitStyle> table;


    public CommonUnitStyle this[UnitType type] => (table.ContainsKey(type)) ? table[type] : default;


    private void OnEnable()
    {
        table = new Dictionary<UnitType, CommonUnitStyle>();
        // Null entries are skipped, and a later entry with the same type replaces an earlier one.
        items?.ForEach(s => { if (s != null) table[s.type] = s; });
    }

    public string[] prefabs => items?.Select(s => s?.prefab).ToArray();
}
