/*
 * Extends an NGUI label so that a style check runs right after the base label's own setup, in both
 * Awake and OnInit.
 */
using UnityEngine;

namespace Qualetro
{
    [RequireComponent(typeof(UIStylizedLabel))]
    [AddComponentMenu("NGUI/UI/Stylized Label")]
    public class UIStylizedLabel : UILabel
    {
        protected override void Awake()
        {
            base.Awake();
            this.CheckStyle();
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.CheckStyle();
        }

        private void CheckStyle()
        {
        }
    }
}
