using UnityEngine;

namespace Qualetro {
    /// <summary>
    /// http://wiki.unity3d.com/index.php/SetProperty
    /// 
    /// //[_usage example]
    /// [SetProperty("Test")]
    /// public int test;
    /// </summary>
    public class SetPropertyAttribute : PropertyAttribute {
        public string name { get; private set; }
        public bool isDirty { get; set; }
    }
}
