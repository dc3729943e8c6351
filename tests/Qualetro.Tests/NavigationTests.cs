/*
 * Checks the panel stack of UINavigationController in a bare Menu scene. The tests cover opening
 * panels by id, by type and through a WidgetOpenPanel button, panel depth and scaling in and out,
 * closing and destruction, and where the Escape key goes. LoadMenu lets a test add objects under
 * the navigation root while the scene is built, then caches the scene and the controller in
 * fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class NavigationTests : EngineTest
    {
        /// <summary>
        /// Set by LoadMenu; each test has its own instance, so these never carry over between
        /// tests.
        /// </summary>
        private UINavigationController navigation;
        private RecordingScene scene;

        // A scene object (scene class and back-button controller) whose navigation child is the UI root the panels go under.
        private void LoadMenu(System.Action<Transform> build = null)
        {
            EngineHost.RegisterScene("Menu", () =>
            {
                // RecordingScene keeps its calls in scene.calls, which the back-key test checks.
                GameObject sceneObject = new GameObject("Scene", typeof(RecordingScene), typeof(BackButtonController));
                GameObject root = new GameObject("navigationController", typeof(UINavigationController));
                root.transform.SetParent(sceneObject.transform, false);
                // The callback runs inside the scene builder, so objects it adds exist before the
                // first frame.
                build?.Invoke(root.transform);
            });
            EngineHost.LoadScene("Menu");
            EngineHost.RunFrame();
            scene = Object.FindObjectOfType<RecordingScene>();
            navigation = Object.FindObjectOfType<UINavigationController>();
        }

        [Fact]
        public void PressOpensThePanelOfItsIdOnTopOfTheStack()
        {
            GameObject button = null;
            LoadMenu(root =>
            {
                GameObject widget = new GameObject("OpenStoreLoading");
                widget.transform.SetParent(root, false);
                button = new GameObject("btnOpen", typeof(BoxCollider), typeof(UIButton));
                button.transform.SetParent(widget.transform, false);
                // The widget's panelType is set to STORE_LOADING through JsonUtility; clicking the
                // child button then opens that panel.
                JsonUtility.FromJsonOverwrite("{\"panelType\":\"" + PanelType.STORE_LOADING + "\"}", widget.AddComponent<WidgetOpenPanel>());
            });

            UICamera.Notify(button, "OnClick", null);
            PanelStoreLoading panel = navigation.GetPanel<PanelStoreLoading>();
            Assert.Same(panel, navigation.topPanel);
            Assert.Equal(PanelType.STORE_LOADING, panel.name);
            Assert.Same(navigation.transform, panel.transform.parent);
            // The first panel gets depth 10 and z = -10. Its Gray backdrop sits one depth lower
            // inside the same UIPanel, and the panel starts at zero scale before its opening
            // tween.
            Assert.Equal(10, panel.GetComponent<UIPanel>().depth);
            Assert.Equal(-10f, panel.transform.localPosition.z);
            UIWidget backdrop = panel.transform.Find("Gray").GetComponent<UIWidget>();
            Assert.Equal(-1, backdrop.depth);
            Assert.Same(panel.GetComponent<UIPanel>(), backdrop.panel);
            Assert.Equal(Vector3.zero, panel.transform.localScale);

            // The opening tween runs, the panel is found by type, and its OnStart has set the store timeout.
            EngineHost.RunSeconds(0.5f);
            Assert.True(panel.isOpened);
            Assert.Equal(Vector3.one, panel.transform.localScale);
            Assert.Same(panel, navigation.GetPanel<PanelStoreLoading>());
            Assert.True(navigation.ExistsPanel(typeof(PanelStoreLoading)));
            Assert.True(navigation.IsOpenedAtNow(typeof(PanelStoreLoading)));
            Assert.False(navigation.ExistsPanel(typeof(PanelTitle)));
            Assert.False(panel.transform.Find("widFailed").gameObject.activeSelf);
            // Thirty seconds later the store timeout switches the panel from loading to failed.
            EngineHost.RunSeconds(30f);
            Assert.True(panel.transform.Find("widFailed").gameObject.activeSelf);
            Assert.False(panel.transform.Find("widLoading").gameObject.activeSelf);
        }

        [Fact]
        public void PanelWithoutPrefabIsNotOpened()
        {
            LoadMenu();
            List<string> errors = new List<string>();
            Application.logMessageReceived += (message, trace, type) => errors.Add(message);

            // Neither panel has a prefab: each call returns null and logs one message, and nothing
            // becomes top.
            Assert.Null(navigation.OpenPanel(PanelType.ATTEND));
            Assert.Null(navigation.OpenPanel<VPanelRelicUnlock>());
            Assert.Null(navigation.topPanel);
            Assert.Equal(2, errors.Count);
        }

        [Fact]
        public void ClosedTopPanelIsDestroyedAndThePanelBelowBecomesTop()
        {
            LoadMenu();
            PanelStoreLoading below = navigation.OpenPanel<PanelStoreLoading>();
            EngineHost.RunSeconds(0.5f);
            PanelTitle top = navigation.OpenPanel<PanelTitle>();
            // A second panel gets depth 20, and the panel below it is hidden with alpha 0.
            Assert.Equal(20, top.panelDepth);
            Assert.Equal(0f, below.GetComponent<UIPanel>().alpha);
            EngineHost.RunSeconds(0.5f);
            int closed = 0;
            EventDelegate.Add(top.onClosed, () => closed++);

            // The second CloseSelf is a repeat, and the single onClosed count below shows it
            // closes only once. The panel leaves the lookup at once but shrinks over several
            // frames before it is destroyed.
            top.CloseSelf();
            top.CloseSelf();
            Assert.False(navigation.ExistsPanel(typeof(PanelTitle)));
            EngineHost.RunFrames(3);
            Assert.InRange(top.transform.localScale.x, 0.01f, 0.99f);
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(1, closed);
            Assert.True(top == null);
            Assert.Same(below, navigation.topPanel);
            Assert.Equal(1f, below.GetComponent<UIPanel>().alpha);
            // Reopening gets depth 20 again, so depth follows the panel's stack position, not a
            // running count.
            Assert.Equal(20, navigation.OpenPanel<PanelTitle>().panelDepth);
        }

        [Fact]
        public void DelayedCallsOfAClosedPanelNeverFire()
        {
            LoadMenu();
            PanelStoreLoading panel = navigation.OpenPanel<PanelStoreLoading>();
            GameObject failed = panel.transform.Find("widFailed").gameObject;
            // Closing before the 30 s timeout means the delayed call never runs: the panel is
            // destroyed and widFailed stays inactive.
            panel.CloseSelf();

            EngineHost.RunSeconds(31f);
            Assert.True(panel == null);
            Assert.False(failed.activeSelf);
        }

        [Fact]
        public void BackKeyGoesToTheTopPanelOrElseTheScene()
        {
            LoadMenu();
            // With no panel open, the key reaches the scene, which records "back" after "awake".
            EngineHost.PressKey(KeyCode.Escape);
            EngineHost.RunFrame();
            Assert.Equal(new[] { "awake", "back" }, scene.calls);

            // The store wait blocks the back key; the restored notice closes on it; the HUD and the title, without a back
            // action of their own, stay.
            PanelStoreLoading loading = navigation.OpenPanel<PanelStoreLoading>();
            EngineHost.RunSeconds(0.5f);
            EngineHost.PressKey(KeyCode.Escape);
            EngineHost.RunSeconds(0.5f);
            Assert.Same(loading, navigation.topPanel);
            navigation.OpenPanel(PanelType.PRODUCT_RESTORED);
            EngineHost.RunSeconds(0.5f);
            EngineHost.PressKey(KeyCode.Escape);
            EngineHost.RunSeconds(0.5f);
            Assert.Same(loading, navigation.topPanel);
            // GetPanel opens the HUD and then the title, since neither is open yet. Each stays top
            // through Escape and is closed before the next.
            foreach (System.Type type in new[] { typeof(PanelGame), typeof(PanelTitle) })
            {
                UIPanelController panel = navigation.GetPanel(type);
                EngineHost.RunSeconds(0.5f);
                EngineHost.PressKey(KeyCode.Escape);
                EngineHost.RunSeconds(0.5f);
                Assert.Same(panel, navigation.topPanel);
                panel.CloseSelf();
            }
            EngineHost.RunSeconds(0.5f);
            Assert.Same(loading, navigation.topPanel);
            Assert.Equal(new[] { "awake", "back" }, scene.calls);

            // Its own close button closes the store wait; then the key reaches the scene again.
            UICamera.Notify(loading.transform.Find("btnClose").gameObject, "OnClick", null);
            EngineHost.RunSeconds(0.5f);
            Assert.Null(navigation.topPanel);
            EngineHost.PressKey(KeyCode.Escape);
            EngineHost.RunFrame();
            Assert.Equal(new[] { "awake", "back", "back" }, scene.calls);
        }
    }
}
