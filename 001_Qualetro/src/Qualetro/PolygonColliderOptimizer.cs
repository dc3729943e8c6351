using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// Component that keeps a serialized PolygonCollider2D reference, a list of stored paths and a
  /// tolerance.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x2000131")]
  [global::Il2CppDummyDll.Attribute(Name = "AddComponentMenu", RVA = "0x7781E0", Offset = "0x7781E0")]
  [global::Il2CppDummyDll.Attribute(Name = "RequireComponent", RVA = "0x7781E0", Offset = "0x7781E0")]
  public class PolygonColliderOptimizer : MonoBehaviour {
    [global::Il2CppDummyDll.Token(Token = "0x4000A74")]
    [SerializeField]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    private PolygonCollider2D coll;

    [global::Il2CppDummyDll.Token(Token = "0x4000A75")]
    [SerializeField]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    private List<Vector2List> paths;

    /// <summary>
    /// Stored as a double. A tolerance left at 0 is the unset default.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x4000A76")]
    [SerializeField]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x28")]
    private double tolerance;

    /// <summary>
    /// Run by the editor when a value changes in the inspector. The first run keeps the collider's
    /// paths in paths; every run then sets the collider to them reduced by tolerance, or to them
    /// unchanged when tolerance is 0 or less.
    /// </summary>
    private void OnValidate() {
      if (coll == null) {
        coll = GetComponent<PolygonCollider2D>();
      }
      if (paths == null || paths.Count == 0) {
        paths = new List<Vector2List>();
        for (int i = 0; i < coll.pathCount; i++) {
          paths.Add(new Vector2List { points = new List<Vector2>(coll.GetPath(i)) });
        }
      }
      for (int i = 0; i < paths.Count; i++) {
        List<Vector2> path = paths[i].points;
        if (tolerance > 0) {
          path = ShapeOptimizationHelper.DouglasPeuckerReduction(path, tolerance);
        }
        coll.SetPath(i, path.ToArray());
      }
    }
  }
}
