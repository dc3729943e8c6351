using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// Prefabs that stand in for the ones at their resource paths (the key).
  /// </summary>
  public class PostprocessPrefabList : ScriptableObject {
    public List<StringKeyValuePair<GameObject>> list;
  }
}
