using System;
using UnityEngine;

namespace Qualetro {
    /// <summary>
    /// ExposeMethodInEditor
    /// * Holds a Name that displays in the inspector,
    /// - Specificly usfeful when your using reflection to set your method name and you don't want to use the built in name. 
    /// 
    /// Details:
    /// This attribute when added to a method will make the method show in the editor.
    /// You can specify what mode the editor button is also, either animated or not.
    /// Additionaly add extra spacing above and/or below the method name, allowing
    /// these buttons to fit into your general inspector look.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExposeMethodInEditorAttribute : Attribute {
        public string name { get; private set; }
        public Mode mode { get; private set; }
        public Spacing spacing { get; private set; }

        #region Enums
        public enum Mode {
            AlwaysEnabled,
            EnabledInPlayMode,
            DisabledInPlayMode
        }

        [Flags]
        public enum Spacing {
            None = 0,
            Before = 1 << 0,
            After = 1 << 1
        }
        #endregion
    }
}
