using UnityEngine;

namespace Qualetro {
    /// <summary>
    /// Unity3D Simple Attribute/PropertyDrawer for reorderable lists inside
    /// other lists, just set it as an attribute for your list to be
    /// re-orderable.
    /// 
    /// INITIALIZING:
    /// Place the provided 'Reorderable' drawer in a folder called Editor,
    /// and use the attribute like so:
    /// 
    /// [Reorderable] public List<MyList> myListOfLists;
    /// </summary>
    public class ReorderableAttribute : PropertyAttribute {
        public string header { get; protected set; }
        public bool isZeroIndex { get; protected set; }
        public bool isSingleLine { get; protected set; }
        public bool showIndexOnly { get; protected set; }
    }
}
