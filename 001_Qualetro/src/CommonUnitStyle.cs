/*
 * Holds the editor-set settings for one unit type: its prefab name, a scale range, stage-limit and
 * base-scale options, and optional custom scale and mass tables that map a level to a scale or a
 * scale back to an index.
 */
using System;
using UnityEngine;
using Qualetro;

[System.Serializable]
public sealed class CommonUnitStyle : ScriptableObject
{
    [SerializeField, Space]
    UnitType _type;


    [SerializeField, Space(20f), Header("Unit")]
    string _prefab;

    [SerializeField, Space]
    FloatRange _scaleRange;


    [SerializeField, Space(20f)]
    bool _applyStageLimitTo;

    [SerializeField, Space]
    bool _useBaseUnitScale;

    [SerializeField, Rename("Offset")]
    int _baseUnitScaleOffset;

    [SerializeField, Rename("Stage Limit")]
    int _unitScaleIndexLimit;


    [SerializeField, Space(10f)]
    bool _useCustomScale;

    [SerializeField]
    float[] _customScales;

    [SerializeField]
    int[] _customMass;


    public UnitType type => _type;

    public string prefab => _prefab;

    public FloatRange scaleRange => _scaleRange;

    public bool applyStageLimitTo => _applyStageLimitTo;

    public bool useBaseUnitScale => _useBaseUnitScale;

    public int baseUnitScaleOffset => _baseUnitScaleOffset;

    public int unitScaleIndexLimit => _unitScaleIndexLimit;

    public bool useCustomScale => _useCustomScale;


    /// <summary>
    /// Returns 0 when the table is missing or has no entry for this level, and a negative level
    /// reads element 0 because of the clamp.
    /// </summary>
    public float GetCustomScale(int level)
    {
        return (_customScales?.Length > level) ? _customScales[Mathf.Clamp(level, 0, _customScales.Length - 1)] : default;
    }

    /// <summary>
    /// Returns the first index whose entry is at least scale, or the last index when scale exceeds
    /// every entry, so with {1, 1.5, 2} a scale of 1.2 gives 1 and 3 gives 2; a missing or empty
    /// table gives 0.
    /// </summary>
    public System.Int32 GetCustomScaleIndex(float scale)
    {
        if (_customScales != null && _customScales.Length > 0)
        {
            for (var i = 0; i < _customScales.Length; ++i)
            {
                if (scale <= _customScales[i])
                    return i;
            }
            return _customScales.Length - 1;
        }
        return default;
    }

    /// <summary>
    /// Runs the same search as GetCustomScaleIndex over the integer mass table.
    /// </summary>
    public System.Int32 GetCustomMassIndex(float scale)
    {
        if (_customMass != null && _customMass.Length > 0)
        {
            for (var i = 0; i < _customMass.Length; ++i)
            {
                if (scale <= _customMass[i])
                    return i;
            }
            return _customMass.Length - 1;
        }
        return default;
    }
}
