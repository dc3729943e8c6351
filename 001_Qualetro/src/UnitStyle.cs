/*
 * Resolves prefab names and scales per unit type and level: garbage and ball use tables kept here,
 * while other types defer to the shared CommonUnitStyles entry for that type. GetUnitScaleIndex
 * and GetGarbgeSize go the other way, turning a scale back into a level or size index.
 */
using System;
using UnityEngine;
using Qualetro;

public sealed class UnitStyle : ScriptableObject
{
    [SerializeField, Space(20f), Header("Garbge")]
    string _garbgePrefab;

    [SerializeField, Space]
    float[] _garbgeScales;


    [SerializeField, Space(20f), Header("Ball")]
    string _ballPrefabPrefix;

    [SerializeField, Tooltip("If false, Ball shares GameData CURRENT_LEVEL.")]
    bool _hasLevel;

    [SerializeField, Space]
    bool _useBallScale;

    [SerializeField]
    float[] _ballScales;


    [SerializeField, Space(20f), Header("Use Ball Rotation")]
    bool _useRotationX;

    [SerializeField]
    bool _useRotationY;

    [SerializeField]
    bool _useRotationZ;


    public string GetUnitPrefab(UnitType type, int level)
    {
        switch (type)
        {
            case UnitType.Garbge:
                return _garbgePrefab;
            case UnitType.Ball:
                // With _hasLevel false, every level maps to the prefix followed by 0.
                return (_ballPrefabPrefix + (_hasLevel ? level : 0));
        }
        return GetCommonUnitPrefab(type);
    }

    public float GetUnitScale(UnitType type, int level, System.Int32 offset = 0, FloatRange range = default(FloatRange))
    {
        switch (type)
        {
            case UnitType.Garbge:
                // The guard checks level alone, then level plus offset is clamped into the table,
                // so with 5 entries, level 3 and offset 4 read index 4.
                return _garbgeScales?.Length > level ? _garbgeScales[Mathf.Clamp(level + offset, 0, _garbgeScales.Length - 1)] : default;
            case UnitType.Ball:
                return _ballScales?.Length > level ? _ballScales[Mathf.Clamp(level + (_hasLevel ? offset : 0), 0, _ballScales.Length - 1)] : default;
        }
        return GetCommonUnitScale(type, level, range);
    }

    private string GetCommonUnitPrefab(UnitType type)
    {
        var s = CommonUnitStyles.Instance[type];
        return s?.prefab;
    }

    private float GetCommonUnitScale(UnitType type, int level, FloatRange range = default(FloatRange))
    {
        var s = CommonUnitStyles.Instance[type];
        if (s == null)
            return default;
        else
        {
            // A custom table comes first; otherwise a positive base offset with useBaseUnitScale
            // borrows the ball scale at level plus that offset, and if neither applies the scale
            // is level + 1.
            var value = (s.useCustomScale) ? s.GetCustomScale(level) :
                ((s.baseUnitScaleOffset > 0 && s.useBaseUnitScale) ? GetUnitScale(UnitType.Ball, level, s.baseUnitScaleOffset) : (level + 1));

            return (range == null || range.empty) ? value : range.Clamp(value);
        }
    }

    public System.Int32 GetUnitScaleIndex(UnitType type, int level, float scale)
    {
        var s = CommonUnitStyles.Instance[type];
        if (s == null)
            return default;
        else
        {
            // Mirrors GetCommonUnitScale, and the plain case undoes level + 1, so scale 3.0 gives
            // index 2.
            return (s.useCustomScale) ? s.GetCustomScaleIndex(scale) :
                ((s.baseUnitScaleOffset > 0 && s.useBaseUnitScale) ? (level + s.baseUnitScaleOffset) : ((int)scale - 1));
        }
    }


    /// <summary>
    /// Expects _garbgeScales to be set; an empty table returns -1, and a scale beyond every entry
    /// returns the last index.
    /// </summary>
    public System.Int32 GetGarbgeSize(float scale)
    {
        for (var i = 0; i < _garbgeScales.Length; ++i)
        {
            if (scale <= _garbgeScales[i])
                return i;
        }
        return _garbgeScales.Length - 1;
    }


    public bool useRotationX => _useRotationX;

    public bool useRotationY => _useRotationY;

    public bool useRotationZ => _useRotationZ;
}
