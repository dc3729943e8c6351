using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// One collider path as a serializable object, since Unity does not serialize a list of lists.
  /// </summary>
  [Serializable]
  public class Vector2List {
    public List<Vector2> points;
  }
}
