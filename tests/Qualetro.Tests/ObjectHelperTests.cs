/*
 * Exercises the engine helper extensions on game objects, transforms, renderers, coroutines,
 * animators and player prefs, each test building its own objects and advancing frames or time
 * through EngineHost. Hierarchy queries, activation toggles, naming and pivot scaling share one
 * test, while material swaps, coroutine waits, animator queries and prefs booleans each get their
 * own. Unity's Destroy is deferred, so a frame runs before its effect is checked.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OrbitnProject.UI;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ObjectHelperTests : EngineTest
    {
        /// <summary>
        /// Empty component that only gives the coroutine tests a MonoBehaviour to run on.
        /// </summary>
        private sealed class Runner : MonoBehaviour
        {
        }

        [Fact]
        public void ObjectsAreQueriedToggledNamedAndScaled()
        {
            var root = new GameObject("Root");
            var panel = new GameObject("Panel");
            var button = new GameObject("Button", typeof(BoxCollider));
            panel.transform.SetParent(root.transform);
            button.transform.SetParent(panel.transform);
            var items = Enumerable.Range(0, 4).Select(i => new GameObject("Item" + i)).ToList();

            // The GameObject form joins ancestor names with slashes and the Transform form joins
            // them with dots, both reading from the root down.
            Assert.Equal("Root/Panel/Button", button.GetFullName());
            Assert.Equal("Root.Panel.Button", button.transform.GetFullName());
            Assert.Same(button, root.FindGameObject("Button"));
            Assert.Same(button.GetComponent<BoxCollider>(), root.transform.GetFirst<BoxCollider>());
            // The collider already exists, so GetOrAddComponent must return it rather than add a
            // second one.
            Assert.Same(button.GetComponent<BoxCollider>(), button.GetOrAddComponent<BoxCollider>());
            root.SetLayer(5);
            Assert.Equal(5, button.layer);
            panel.transform.position = new Vector3(2f, 1f, 0f);
            // Worked example: the offset from pivot (0,1,0) to (2,1,0) is (2,0,0), which becomes
            // (6,0,0) when scaled per axis by (3,1,2), and adding the pivot back gives (6,1,0).
            // localScale starts at one, so it ends equal to the factor.
            panel.transform.ScaleAround(new Vector3(0f, 1f, 0f), new Vector3(3f, 1f, 2f));
            Assert.Equal(new Vector3(6f, 1f, 0f), panel.transform.position);
            Assert.Equal(new Vector3(3f, 1f, 2f), panel.transform.localScale);

            items.ToggleItems(1);
            Assert.Equal(new[] { true, true, false, false }, items.Select(g => g.activeSelf));
            items.ToggleItems(2, true, true);
            Assert.Equal(new[] { true, true, false, true }, items.Select(g => g.activeSelf));
            items.Select(g => g.transform).ToList().ToggleItems(2);
            Assert.Equal(new[] { false, false, true, true }, items.Select(g => g.activeSelf));

            // a LockAnimation above keeps the button from showing, never from hiding
            var lockAnimation = panel.AddComponent<LockAnimation>();
            // With no argument the call flips the current state. The button is active, so hiding
            // it is allowed despite the lock on Panel.
            button.transform.ToggleActive();
            Assert.False(button.activeSelf);
            button.transform.ToggleActive(true);
            Assert.False(button.activeSelf);
            // Unity removes destroyed components at the end of the frame, so a frame must run
            // before the lock stops applying.
            Object.Destroy(lockAnimation);
            EngineHost.RunFrame();
            button.transform.ToggleActive();
            Assert.True(button.activeSelf);
            // a hidden object's own LockAnimation keeps it hidden
            button.SetActive(false);
            button.AddComponent<LockAnimation>();
            button.transform.ToggleActive(true);
            Assert.False(button.activeSelf);
        }

        [Fact]
        public void MaterialCacheManagerSwapsAndRevertsMaterials()
        {
            var card = new GameObject("Card");
            var icon = new GameObject("Icon");
            icon.transform.SetParent(card.transform);
            var cardRenderer = card.AddComponent<MeshRenderer>();
            var iconRenderer = icon.AddComponent<MeshRenderer>();
            var texture = new Texture2D(4, 4);
            cardRenderer.sharedMaterial = new Material(Shader.Find("Mobile/Diffuse")) { mainTexture = texture };
            MaterialCacheManager cache = MaterialCacheManager.Instance;

            // SetAlpha puts one shared material on the card and on its child, and that material
            // keeps the original texture.
            cache.SetAlpha(card, 0.5f);
            Material swapped = cardRenderer.sharedMaterial;
            Assert.Equal(MaterialCacheManager.SHADER_UNLIT_ALPHA, swapped.shader.name);
            Assert.Equal(0.5f, swapped.GetFloat("_AlphaMask"));
            Assert.Same(texture, swapped.mainTexture);
            Assert.Same(swapped, iconRenderer.sharedMaterial);
            cache.SetTint(card, Color.red);
            Assert.Equal(Color.red, swapped.GetColor("_Color"));
            Assert.Equal(MaterialCacheManager.SHADER_TINT, cardRenderer.sharedMaterial.shader.name);

            cache.RevertMaterial(card);
            Assert.Equal("Mobile/Diffuse", cardRenderer.sharedMaterial.shader.name);
            Assert.Same(cardRenderer.sharedMaterial, iconRenderer.sharedMaterial);
            cache.SetWhite(card, 0.3f);
            Assert.Equal(MaterialCacheManager.SHADER_WHITE, iconRenderer.sharedMaterial.shader.name);
            var errors = new List<string>();
            Application.logMessageReceived += (message, trace, type) => errors.Add(message);
            // Reverting through the child, instead of the card that SetWhite was given, is
            // expected to log exactly one message. Only this message is caught, because the
            // handler was attached just before.
            cache.RevertMaterial(icon);
            Assert.Single(errors);
        }

        [Fact]
        public void CoroutineUtilWaitsForObjectsConditionsAndTime()
        {
            var runner = new GameObject("Runner").AddComponent<Runner>();
            var target = new GameObject("Target");
            var log = new List<string>();
            var progress = new List<float>();
            int counter = 0;
            IEnumerator Routine()
            {
                yield return new CoroutineUtil.WaitForNull(target);
                log.Add("destroyed");
                yield return new CoroutineUtil.WaitForFunc<int>(n => n < 3, () => counter);
                log.Add("counted");
                // The assertions below expect the callback to get a value that starts at 1, never
                // rises, and is still above 0 on its last call.
                yield return new CoroutineUtil.ExecuteForSeconds(0.1f, progress.Add);
                log.Add("executed");
                yield return CoroutineUtil.waitForMilliseconds100;
                yield return CoroutineUtil.waitForMilliseconds50RT;
                yield return CoroutineUtil.waitForMilliseconds50RT;
                log.Add("waited");
            }

            runner.StartCoroutine(Routine());
            EngineHost.RunFrames(3);
            Assert.Empty(log);
            Object.Destroy(target);
            EngineHost.RunFrames(2);
            counter = 3;
            EngineHost.RunFrames(2);
            Assert.Equal(new[] { "destroyed", "counted" }, log);
            EngineHost.RunSeconds(0.2f);
            Assert.Equal(3, log.Count);
            Assert.Equal(1f, progress[0]);
            Assert.True(progress.Count >= 6 && progress.Last() > 0f);
            Assert.Equal(progress.OrderByDescending(p => p), progress);
            // This game time covers the 100 ms wait. The two 50 ms waits after it pass only with
            // the wall-clock time that Thread.Sleep adds.
            EngineHost.RunSeconds(0.1f);
            System.Threading.Thread.Sleep(60);
            EngineHost.RunFrames(2);
            // One 60 ms sleep completes only the first 50 ms wait, so "waited" is not logged yet.
            Assert.Equal(3, log.Count);
            System.Threading.Thread.Sleep(60);
            EngineHost.RunFrames(2);
            Assert.Equal("waited", log.Last());
        }

        [Fact]
        public void AnimatorHelpersFollowTheCurrentState()
        {
            var idle = new AnimationClip { name = "idle", length = 2f };
            var jump = new AnimationClip { name = "jump", length = 0.5f };
            var animator = new GameObject("Hero").AddComponent<Animator>();
            animator.runtimeAnimatorController = new RuntimeAnimatorController { clips = new[] { idle, jump } };
            var runner = animator.gameObject.AddComponent<Runner>();
            bool changed = false;
            IEnumerator Routine()
            {
                yield return new CoroutineUtil.WaitForAnimator(animator);
                changed = true;
            }
            runner.StartCoroutine(Routine());

            EngineHost.RunSeconds(1f);
            Assert.True(animator.IsPlaying());
            Assert.True(animator.IsPlaying("idle"));
            Assert.False(animator.IsPlaying("jump"));
            // Idle lasts 2 s, so after 1 s the normalized time is about 1 / 2 = 0.5 and the raw
            // time is about 1.
            Assert.InRange(animator.GetNormalizedTime(), 0.48f, 0.52f);
            Assert.InRange(animator.GetTime(), 0.96f, 1.04f);
            Assert.Equal(2f, animator.GetAnimationClipLengh());
            Assert.Equal(2f, animator.GetAnimatorStateLength());
            animator.SetTime(0.5f);
            // Setting 0.5 s on a 2 s clip gives a normalized time of 0.5 / 2 = 0.25.
            Assert.InRange(animator.GetNormalizedTime(), 0.24f, 0.26f);
            EngineHost.RunSeconds(2f);
            Assert.False(animator.IsPlaying());
            Assert.InRange(animator.GetNormalizedTime(), 0.23f, 0.27f);
            Assert.False(changed);
            animator.Play(Animator.Hash("jump"), 0, 0f);
            EngineHost.RunFrame();
            Assert.True(changed);
        }

        [Fact]
        public void PlayerPrefsKeepBooleansAsOneOrZero()
        {
            var prefs = new PlayerPrefs();
            prefs.SetBool("sound", true);
            PlayerPrefs.SetInt("music", 2);

            Assert.Equal(1, PlayerPrefs.GetInt("sound"));
            Assert.True(prefs.GetBool("sound"));
            // A stored 2 reads as false despite the true default, whereas a missing key returns
            // the default.
            Assert.False(prefs.GetBool("music", true));
            Assert.True(prefs.GetBool("missing", true));
        }
    }
}
