/*
 * Tests of a UIButton2 wired to a toggle target: a press sent through UICamera.Notify flips the
 * target's active state, and a disabled or inactive button ignores it.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ButtonTests : EngineTest
    {
        /// <summary>
        /// One object carrying a collider, UIButton2 and UIButtonToggleTarget; after a frame it has
        /// the target, normalWidget and disabledWidget children the tests look up.
        /// </summary>
        private static GameObject LoadToggleButton()
        {
            GameObject button = null;
            EngineHost.RegisterScene("Buttons", () => button = new GameObject("Toggle", typeof(BoxCollider), typeof(UIButton2), typeof(UIButtonToggleTarget)));
            EngineHost.LoadScene("Buttons");
            EngineHost.RunFrame();
            return button;
        }

        [Fact]
        public void PressReachesTheHandlerTheComponentWired()
        {
            GameObject button = LoadToggleButton();
            GameObject target = button.transform.Find("target").gameObject;

            // The target starts active, so the first press hides it and the second shows it again.
            UICamera.Notify(button, "OnClick", null);
            Assert.False(target.activeSelf);
            UICamera.Notify(button, "OnClick", null);
            Assert.True(target.activeSelf);
        }

        [Fact]
        public void DisabledOrInactiveButtonIgnoresThePress()
        {
            GameObject button = LoadToggleButton();
            GameObject target = button.transform.Find("target").gameObject;
            UIButton2 uiButton = button.GetComponent<UIButton2>();

            // Disabling shows the disabled widget in place of the normal one.
            uiButton.isEnabled = false;
            Assert.False(button.transform.Find("normalWidget").gameObject.activeSelf);
            Assert.True(button.transform.Find("disabledWidget").gameObject.activeSelf);
            UICamera.Notify(button, "OnClick", null);
            Assert.True(target.activeSelf);

            uiButton.isEnabled = true;
            Assert.True(button.transform.Find("normalWidget").gameObject.activeSelf);
            // A press sent while the object is inactive is ignored too; once re-enabled and active
            // again, the next press hides the target.
            button.SetActive(false);
            UICamera.Notify(button, "OnClick", null);
            button.SetActive(true);
            Assert.True(target.activeSelf);

            UICamera.Notify(button, "OnClick", null);
            Assert.False(target.activeSelf);
        }
    }
}
