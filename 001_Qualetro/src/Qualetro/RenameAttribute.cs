using UnityEngine;

namespace Qualetro {
    /// <summary>
    /// Unity3D Simple Editor Attribute Renamer for fixing Attribute
    /// Variable Names.
    /// 
    /// Using a 'Rename' attribute you can change the names of
    /// field attributes before they are sent to the inspector. This
    /// allows for clean, proper, easy to parse through values.
    /// 
    /// INITIALIZING:
    /// Simply place the drawer in an editor folder with the
    /// 'ReorderableAttribute' drawer and use it like so:
    /// 
    /// [Rename("Clean Name")] 
    /// public string reallydumb_name;
    /// </summary>
    public class RenameAttribute : PropertyAttribute {
        public string name { get; private set; }

        public RenameAttribute(string name) {
            this.name = name;
        }
    }
}
