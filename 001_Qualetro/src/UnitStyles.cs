/*
 * Singleton asset that lists unit styles by id, where an id is a list index, and gives an ordered
 * list of the ids the player does not own yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Qualetro;

[System.Serializable]
public sealed class UnitStyles : SingletonSO<UnitStyles>
{
    [SerializeField]
    List<UnitStyle> items;

    [SerializeField]
    List<System.Int32> orders;


    public UnitStyle this[System.Int32 id] => (id >= 0 && id < this.items.Count) ? this.items[id] : null;
    public List<System.Int32> ids => Enumerable.Range(0, items.Count).ToList();


    /// <summary>
    /// Valid ids from orders come first in their listed order, then the remaining ids in ascending
    /// order, so 4 items with orders {2, 5, 0} give {2, 0, 1, 3}.
    /// </summary>
    public List<System.Int32> sortedIds =>
        orders.Where(t => t >= 0 && t < items.Count).
               Concat(Enumerable.Range(0, items.Count).Except(orders.Where(t => t >= 0 && t < items.Count))).
               ToList();


    public List<System.Int32> GetBuyableIds()
    {
        return sortedIds.Where(t => !PlayerData.IsUnitOwned(t) && this[t] != null).ToList();
    }
}
