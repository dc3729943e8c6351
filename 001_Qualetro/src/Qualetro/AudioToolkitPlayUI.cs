/*
 * Plays this component's sound when the event chosen by the serialized trigger occurs. Lifecycle
 * triggers call Play directly, and OnStart plays a frame late from a coroutine that also attaches
 * Toggle or Slider change listeners. The private OnHover, OnPress, OnClick and OnSelect handlers
 * have no callers in this class, so they run only when invoked by name as Unity messages. Each
 * UI-driven sound goes through PlayDelay with one shared delay rule. The isOver flag is set on
 * hover and lets OnClick drop clicks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Qualetro
{
    [AddComponentMenu("Audio Toolkit/UI - Play SFX")]
    public class AudioToolkitPlayUI : AudioToolkitPlayBase
    {
        [SerializeField]
        private Trigger trigger;

        /// <summary>
        /// When true and UICamera.EnabledCount is zero, UI-driven sounds wait eventDelay; otherwise
        /// they play with no delay.
        /// </summary>
        [SerializeField]
        private bool passCheckEnabled;

        [SerializeField]
        private float eventDelay;

        /// <summary>
        /// Turns on value matching in the change handlers, and also makes OnPress ignore releases
        /// and OnClick ignore clicks while hovered.
        /// </summary>
        [SerializeField]
        private bool checkChangedValue;

        [SerializeField]
        private bool changedValueBool;

        [SerializeField]
        private float changedValueFloat;

        private bool isOver;

        protected override bool canPlay
        {
            get { return base.canPlay; }
        }

        private void Awake()
        {
            if (Trigger.OnAwake.Equals(trigger))
            {
                this.Play();
            }
        }

        private void Start()
        {
            StartCoroutine(DoLazyStart());
        }

        private System.Collections.IEnumerator DoLazyStart()
        {
            // The OnStart sound and the change listeners both come one frame after Start.
            yield return null;
            if (Trigger.OnStart.Equals(trigger))
            {
                this.Play();
            }

            if (Trigger.OnChange.Equals(trigger))
            {
                // Only a Toggle or a Slider gets a listener; any other Selectable, or none, leaves
                // OnChange silent.
                switch (GetComponent<Selectable>())
                {
                    case Toggle toggle:
                        toggle.onValueChanged.AddListener((_) => OnChangeBool());
                        break;

                    case Slider sldr:
                        sldr.onValueChanged.AddListener((_) => OnChangeFloat());
                        break;
                }
            }
        }

        private void OnEnable()
        {
            if (Trigger.OnEnable.Equals(trigger))
            {
                this.Play();
            }
        }

        private void OnDisable()
        {
            if (Trigger.OnDisable.Equals(trigger))
            {
                this.Play();
            }
        }

        private void OnHover(bool isOver)
        {
            // Hover-out only clears isOver and plays nothing.
            if (!isOver)
            {
                this.isOver = isOver;
                return;
            }

            if (Trigger.OnMouseOver.Equals(trigger))
            {
                // Example: passCheckEnabled true, eventDelay 0.2 and no enabled UICamera give
                // PlayDelay(0.2); any enabled UICamera, or passCheckEnabled false, gives 0.
                this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
            }

            this.isOver = isOver;
        }

        private void OnPress(bool isPressed)
        {
            // With checkChangedValue set, releases return here, so an OnRelease trigger then never
            // plays.
            if (!isPressed && checkChangedValue) return;

            if (Trigger.OnPress.Equals(trigger) && isPressed)
            {
                this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
            }
            else if (Trigger.OnRelease.Equals(trigger) && !isPressed)
            {
                this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
            }
        }

        private void OnClick()
        {
            // isOver is only set by OnHover, so without hover events this check never drops a
            // click.
            if (checkChangedValue && isOver) return;

            if (Trigger.OnClick.Equals(trigger))
            {
                this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
            }
        }

        private void OnSelect(bool isSelected)
        {
            // An OnClick trigger also plays when the object becomes selected.
            if (!isSelected) return;

            if (Trigger.OnClick.Equals(trigger) && isSelected)
            {
                this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
            }
        }

        private void OnChangeBool()
        {
            // Unity's overloaded == is true for a destroyed component, so a listener still left on
            // the Toggle does nothing.
            if (this == null) return;

            var toggle = this.GetComponent<Toggle>();
            if (toggle == null) return;

            var result = false;
            if (changedValueBool && this.isActiveAndEnabled)
            {
                // ActiveToggles yields the toggles that are on. The first one becomes
                // non-interactable, so clicking cannot turn it off, and every later one is
                // switched off. This leaves at most one on, with result true.
                if (toggle.group != null)
                {
                    var toggles = toggle.group.ActiveToggles();
                    foreach (var t in toggles)
                    {
                        if (result)
                        {
                            t.isOn = false;
                            continue;
                        }

                        if (t.isOn)
                        {
                            result = true;
                            t.interactable = false;
                        }
                        else
                        {
                            t.interactable = true;
                        }
                    }
                }
                else
                {
                    var ison = toggle.isOn;
                    result = ison;
                }
            }

            // Example: with checkChangedValue and changedValueBool both true, only a change that
            // leaves a toggle on plays. With changedValueBool false, result stays false, so every
            // change plays.
            if (!checkChangedValue || result.Equals(changedValueBool))
            {
                if (Trigger.OnClick.Equals(trigger))
                {
                    this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
                }
                else if (Trigger.OnChange.Equals(trigger))
                {
                    this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
                }
            }
        }

        private void OnChangeFloat()
        {
            if (this == null) return;

            var slider = this.GetComponent<Slider>();
            if (slider == null) return;

            // This uses exact float equality: with changedValueFloat 1, a slider value of 1 plays
            // but 0.999 does not.
            if (!checkChangedValue || slider.value.Equals(changedValueFloat))
            {
                if (Trigger.OnClick.Equals(trigger))
                {
                    this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
                }
                else if (Trigger.OnChange.Equals(trigger))
                {
                    this.PlayDelay(!this.passCheckEnabled || UICamera.EnabledCount > 0 ? 0f : this.eventDelay);
                }
            }
        }

        public enum Trigger
        {
            None,
            OnClick,
            OnMouseOver,
            OnMouseOut,
            OnPress,
            OnRelease,
            OnChange,
            OnAwake,
            OnStart,
            OnEnable,
            OnDisable
        }
    }
}
