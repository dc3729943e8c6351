/*
 * Tests UI widgets by building each one in a registered scene and running simulated time. The
 * widgets are a toast, a screen fade, a loading mask, the fall-through input catcher, sprite
 * animations, randomly delayed players, a scroll sound, a coin burst, bars and sliders, a
 * formatted number, and a recycling scroll list. Load and Set give each widget its serialized
 * references by reflection. Assertions check labels, positions, alpha, play state, and how often
 * and in what order the callbacks run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Essential.CascadeWindow;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class WidgetTests : EngineTest
    {
        /// Loads a scene of one object carrying T; setup sets its fields before Awake, as a scene file would.
        private static T Load<T>(Action<T> setup = null) where T : Component
        {
            T comp = null;
            // comp is captured by the scene builder and assigned when LoadScene runs it, so it is
            // read only after the load.
            EngineHost.RegisterScene("Widgets", () => setup?.Invoke(comp = new GameObject(typeof(T).Name).AddComponent<T>()));
            EngineHost.LoadScene("Widgets");
            return comp;
        }

        private static void Set(object target, string field, object value)
        {
            Type type = target.GetType();
            // The loop walks up the base types until one declares the field. GetField with
            // NonPublic does not return private fields that belong to a base class.
            while (type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void ToastShowsItsMessageWithAnimationAndSoundAndStopRestoresIt()
        {
            // The SFX setting is turned on before the toast plays its sound.
            DataContext.Instance.SetData(BindingDataType.SETTING_USE_SFX, true);
            ToastMessageAnim toast = Load<ToastMessageAnim>(t =>
            {
                AnimationClip clip = Resources.Load<AnimationClip>("toast");
                // Gives the clip a length of 0.5 s. The end callback below is timed against this
                // length.
                Set(clip, "<length>k__BackingField", 0.5f);
                Animation animation = t.gameObject.AddComponent<Animation>();
                // Links the Animation, its end listener and the toast through their serialized
                // references, one after another.
                Set(animation, "m_Animation", clip);
                AnimationEndListener listener = t.gameObject.AddComponent<AnimationEndListener>();
                Set(listener, "anim", animation);
                Set(t, "anim", listener);
                Set(t, "sound", "ui_toast");
            });
            Animation animation = toast.GetComponent<Animation>();
            toast.transform.localPosition = new Vector3(0f, 300f, 0f);
            int ended = 0;

            toast.SetMessage("Saved");
            toast.Show(() => ended++);
            EngineHost.RunFrame();
            Assert.Equal("Saved", toast.transform.Find("lblMessage").GetComponent<UILabel>().text);
            Assert.True(animation.IsPlaying("toast"));
            // The sound is looked for as a playing AudioSource named ui_toast under the audio
            // manager.
            Assert.Contains(AudioToolkitManager.Instance.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.name == "ui_toast");
            EngineHost.RunSeconds(0.5f);
            // The end callback ran once, when the 0.5 s clip ended.
            Assert.Equal(1, ended);
            Assert.False(animation.IsPlaying("toast"));

            // Stopped halfway, it is back where it was shown, unscaled, and calls nobody.
            toast.Show(() => ended++);
            // The toast is moved and scaled after Show, so the check after Stop can see both of
            // them reset.
            toast.transform.localPosition = new Vector3(40f, 320f, 0f);
            toast.transform.localScale = new Vector3(2f, 2f, 1f);
            toast.Stop();
            EngineHost.RunSeconds(1f);
            Assert.Equal(new Vector3(0f, 300f, 0f), toast.transform.localPosition);
            Assert.Equal(Vector3.one, toast.transform.localScale);
            Assert.False(animation.IsPlaying("toast"));
            // ended is still 1, because Stop does not call the callback given to the second Show.
            Assert.Equal(1, ended);
        }

        [Fact]
        public void TransitionFadesOverItsDurationsAndLoadingMaskCallsBack()
        {
            TranstionController fader = Load<TranstionController>(t =>
            {
                t.gameObject.AddComponent<UISprite>();
                Set(t, "tweenColor", t.gameObject.AddComponent<TweenColor>());
                Set(t, "enterDuration", 0.5f);
                Set(t, "exitDuration", 1f);
            });
            UISprite cover = fader.GetComponent<UISprite>();
            List<string> done = new List<string>();
            // The cover starts fully transparent.
            Assert.Equal(0f, cover.alpha);

            fader.Enter(() => done.Add("entered"));
            EngineHost.RunSeconds(0.25f);
            // Half of the 0.5 s enter duration has passed, so alpha is near 0.5.
            Assert.InRange(cover.alpha, 0.3f, 0.7f);
            Assert.Empty(done);
            EngineHost.RunSeconds(0.3f);
            Assert.Equal(1f, cover.alpha);
            fader.Exit(() => done.Add("exited"));
            EngineHost.RunSeconds(0.9f);
            // At 0.9 s into the 1 s exit, the exit callback has not run yet. It has run by 1.1 s.
            Assert.Equal(new[] { "entered" }, done);
            EngineHost.RunSeconds(0.2f);
            Assert.Equal(0f, cover.alpha);
            Assert.Equal(new[] { "entered", "exited" }, done);

            LoadingController loading = Load<LoadingController>(l => Set(l, "animMask", l.gameObject.AddComponent<TweenColor>()));
            GameObject spinner = loading.transform.Find("widLoading").gameObject;
            spinner.SetActive(false);
            loading.Open(() => done.Add("opened"));
            // Open does not finish at once. The state reads Opening right after the call, and
            // reads Opened with the spinner on after 1.1 s.
            Assert.Equal(LoadingState.Opening, loading.state);
            EngineHost.RunSeconds(1.1f);
            Assert.Equal(LoadingState.Opened, loading.state);
            Assert.True(spinner.activeSelf);
            loading.Close(() => done.Add("closed"));
            // Close hides the spinner at once, before the mask finishes closing.
            Assert.False(spinner.activeSelf);
            EngineHost.RunSeconds(1.1f);
            Assert.Equal(LoadingState.Closed, loading.state);
            // One list collects the callbacks of both widgets, so this also checks their order.
            Assert.Equal(new[] { "entered", "exited", "opened", "closed" }, done);
        }

        [Fact]
        public void FallThroughCatcherPassesPressDragAndReleaseOn()
        {
            FallThroughCatcher catcher = FallThroughCatcher.Instance;
            List<string> seen = new List<string>();
            // Each press or release is logged with the event position current at that moment.
            catcher.onPress += pressed => seen.Add((pressed ? "press " : "release ") + UICamera.lastEventPosition);
            catcher.onDrag += delta => seen.Add("drag " + delta);

            UICamera.lastEventPosition = new Vector2(100f, 200f);
            // Events sent to UICamera.fallThrough reach the catcher's singleton instance.
            UICamera.Notify(UICamera.fallThrough, "OnPress", true);
            Assert.True(catcher.isPressing);
            UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(5f, -3f));
            Assert.True(catcher.isRunningDrag);
            // OnDragEnd adds nothing to seen, which ends up holding only the press, the one drag
            // and the release.
            UICamera.Notify(UICamera.fallThrough, "OnDragEnd", null);
            UICamera.lastEventPosition = new Vector2(105f, 197f);
            UICamera.Notify(UICamera.fallThrough, "OnPress", false);

            Assert.False(catcher.isPressing);
            Assert.False(catcher.isRunningDrag);
            Assert.Equal(new[] { "press " + new Vector2(100f, 200f), "drag " + new Vector2(5f, -3f), "release " + new Vector2(105f, 197f) }, seen);
        }

        [Fact]
        public void SpriteAnimationPlaysItsFramesInOrderAndLoopsOrStops()
        {
            UISpriteAnimationEx anim = Load<UISpriteAnimationEx>(a =>
            {
                UISprite sprite = a.gameObject.AddComponent<UISprite>();
                sprite.spriteName = "a";
                Set(a, "sprTarget", sprite);
                Set(a, "fps", 10);
                Set(a, "frames", new[] { "a", "b", "c" }.Select(n => new UISpriteAnimationInfo { frame = n }).ToList());
            });
            UISprite target = anim.GetComponent<UISprite>();
            int completed = 0;
            anim.onComplete += () => completed++;
            List<string> names = new List<string>();

            anim.Play();
            // At 10 fps the frame changes every 0.1 s. Starting 0.05 s in puts each sample in the
            // middle of a frame, away from the boundaries.
            EngineHost.RunSeconds(0.05f);
            for (int i = 0; i < 4; i++)
            {
                EngineHost.RunSeconds(0.1f);
                names.Add(target.spriteName);
            }
            // Starting on a, the frames run b, c and back to a. Wrapping around raised onComplete
            // once, and play carries on.
            Assert.Equal(new[] { "b", "c", "a", "b" }, names);
            Assert.Equal(1, completed);
            Assert.True(anim.isPlaying);

            // Without looping it stops on the last frame.
            anim.loop = false;
            anim.Play();
            // 0.35 s at 10 fps runs past the last frame, so play stops on c and raises onComplete
            // a second time.
            EngineHost.RunSeconds(0.35f);
            Assert.False(anim.isPlaying);
            Assert.Equal("c", target.spriteName);
            Assert.Equal(2, completed);

            // With frame durations, a frame of none is passed at the next update.
            UISpriteAnimationEx timed = Load<UISpriteAnimationEx>(a =>
            {
                UISprite sprite = a.gameObject.AddComponent<UISprite>();
                Set(a, "sprTarget", sprite);
                Set(a, "useFrameDuration", true);
                Set(a, "useLoop", false);
                Set(a, "frames", new List<UISpriteAnimationInfo> { new UISpriteAnimationInfo { frame = "a", duration = 0.1f }, new UISpriteAnimationInfo { frame = "b" }, new UISpriteAnimationInfo { frame = "c", duration = 0.1f } });
            });
            timed.Play();
            // 0.5 s covers a and c at 0.1 s each, plus the single update spent on b, so play has
            // ended on c.
            EngineHost.RunSeconds(0.5f);
            Assert.False(timed.isPlaying);
            Assert.Equal("c", timed.GetComponent<UISprite>().spriteName);
        }

        [Fact]
        public void RandomPlayersStartAfterADelayWithinTheirRange()
        {
            // Seeding Random makes the delays, picked between delayRangeMin and delayRangeMax, the
            // same on every run.
            UnityEngine.Random.InitState(1);
            Sprite first = Resources.Load<Sprite>("first"), last = Resources.Load<Sprite>("last");
            SpriteAnimationRandomPlay sprites = Load<SpriteAnimationRandomPlay>(r =>
            {
                SpriteAnimation anim = r.gameObject.AddComponent<SpriteAnimation>();
                Set(anim, "frames", new List<SpriteAnimationInfo> { new SpriteAnimationInfo { frame = first, duration = 0.6f }, new SpriteAnimationInfo { frame = last, duration = 0.6f } });
                Set(r, "anim", anim);
                Set(r, "delayRangeMin", 0.5f);
                Set(r, "delayRangeMax", 1f);
                Set(r, "disableOnEnd", true);
            });
            EngineHost.RunSeconds(0.45f);
            // Nothing shows before the minimum delay of 0.5 s.
            Assert.Null(sprites.target.sprite);
            EngineHost.RunSeconds(0.6f);
            // By 1.05 s the maximum delay of 1 s has passed, and the first frame shows.
            Assert.NotNull(sprites.target.sprite);
            // At the end the sprite hides until the next play, again after a delay in the range.
            EngineHost.RunSeconds(1.2f);
            // Play began by 1 s, and the two 0.6 s frames last 1.2 s. By 2.25 s play is over, and
            // disableOnEnd has hidden the renderer.
            Assert.False(sprites.target.enabled);
            EngineHost.RunSeconds(1f);
            // Play ended by 2.2 s at the latest, and the next delay is at most 1 s, so by 3.25 s
            // the sprite shows again.
            Assert.True(sprites.target.enabled);

            UITweenRandomPlay tweens = Load<UITweenRandomPlay>(r =>
            {
                Set(r, "tween", r.gameObject.AddComponent<TweenPositionX>());
                Set(r, "delayRangeMin", 0.5f);
                Set(r, "delayRangeMax", 1f);
            });
            UITweener tween = tweens.GetComponent<TweenPositionX>();
            // The tween's duration matches the 1.2 s of the two sprite frames, so the same timings
            // apply.
            tween.duration = 1.2f;
            EngineHost.RunSeconds(0.45f);
            Assert.False(tween.enabled);
            EngineHost.RunSeconds(0.6f);
            Assert.True(tween.enabled);
            EngineHost.RunSeconds(1.2f);
            Assert.False(tween.enabled);
            EngineHost.RunSeconds(1f);
            Assert.True(tween.enabled);

            // a looping tween starts after its delay and goes on
            UITweenRandomPlay loop = Load<UITweenRandomPlay>(r =>
            {
                TweenPositionX x = r.gameObject.AddComponent<TweenPositionX>();
                x.style = UITweener.Style.Loop;
                Set(r, "tween", x);
                Set(r, "delayRangeMin", 0.5f);
                Set(r, "delayRangeMax", 1f);
            });
            // 1.05 s is past the longest delay, so the looping tween must have started.
            EngineHost.RunSeconds(1.05f);
            Assert.True(loop.GetComponent<TweenPositionX>().enabled);
        }

        [Fact]
        public void ScrollSoundPlaysWhenTheNextItemReachesThePivot()
        {
            DataContext.Instance.SetData(BindingDataType.SETTING_USE_SFX, true);
            UIScrollViewSFX sfx = Load<UIScrollViewSFX>(s =>
            {
                Set(s, "target", new AudioToolkitItemInfo { itemId = "ui_scroll" });
                Set(s, "rangeH", 30f);
            });
            List<Transform> items = Enumerable.Range(0, 3).Select(i => new GameObject("Item" + i).transform).ToList();
            // The items sit at x = 0, 100 and 200, one spacing apart.
            items.ForEach(t => t.position = new Vector3(items.IndexOf(t) * 100f, 0f, 0f));
            bool Playing() => AudioToolkitManager.Instance.GetComponentsInChildren<AudioSource>().Any(a => a.isPlaying && a.name == "ui_scroll");

            sfx.Init(items, items[0]);
            // A shift of 50 is not enough to play the sound. A further 50, which makes one full
            // spacing, is enough.
            items.ForEach(t => t.position -= new Vector3(50f, 0f, 0f));
            EngineHost.RunFrame();
            Assert.False(Playing());
            items.ForEach(t => t.position -= new Vector3(50f, 0f, 0f));
            EngineHost.RunFrame();
            Assert.True(Playing());
        }

        [Fact]
        public void CoinBurstCountsUpAsTheCoinsFlyAndCallsBackAfterThem()
        {
            WidgetCoinBurst burst = Load<WidgetCoinBurst>(w =>
            {
                ParticleBurstControl coins = w.gameObject.AddComponent<ParticleBurstControl>();
                Set(coins, "particle", w.gameObject.AddComponent<ParticleSystem>());
                Set(w, "coinBurst", coins);
                Set(w, "burstEndDelay", 0.5f);
            });
            UILabel label = burst.transform.Find("lblCoin").GetComponent<UILabel>();
            int done = 0;
            burst.SetFormatter(n => n + " G");
            // Init shows 100 at once and holds 50 more to count up as the coins fly.
            burst.Init(100, 50);
            Assert.Equal("100 G", label.text);

            burst.Play(() => done++);
            EngineHost.RunSeconds(0.5f);
            // Partway through, the label is strictly between the start and the total.
            Assert.InRange(int.Parse(label.text.Split(' ')[0]), 101, 149);
            EngineHost.RunSeconds(0.6f);
            Assert.Equal("150 G", label.text);
            // The label is final by 1.1 s, yet done stays 0 until a further 0.5 s has run. This
            // matches burstEndDelay.
            Assert.Equal(0, done);
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(1, done);
            Assert.False(burst.isPlaying);

            // Stopped early, it shows the total and calls back at once.
            burst.Init(150, 10);
            burst.Play(() => done++);
            burst.Stop();
            // Stopping straight after Play jumps the label to 150 + 10 and calls back in the same
            // call.
            Assert.Equal("160 G", label.text);
            Assert.Equal(2, done);
        }

        [Fact]
        public void BarsMoveToTheirTargetAndNumbersFollowTheirTemplate()
        {
            UIProgressBar bar = new GameObject("Bar").AddComponent<UIProgressBar>();
            int finished = 0;
            bar.onDragFinished = () => finished++;
            // The bar is tweened from 0.2 to 0.8 over 0.5 s. At 0.25 s linear progress gives 0.5.
            TweenProgressBar.Begin(bar.gameObject, 0.5f, 0.2f, 0.8f);
            EngineHost.RunSeconds(0.25f);
            Assert.InRange(bar.value, 0.3f, 0.7f);
            EngineHost.RunSeconds(0.3f);
            Assert.Equal(0.8f, bar.value);
            // onDragFinished is raised once, when the tween ends.
            Assert.Equal(1, finished);

            // At a speed of 0.8 a second, 0.4 takes half a second.
            UISlider slider = new GameObject("Slider").AddComponent<UISlider>();
            slider.value = 0f;
            slider.onDragFinished = () => finished++;
            TweenSlider.Begin(slider, 0.4f, 0.8f, 2f);
            EngineHost.RunSeconds(0.4f);
            // At 0.4 s the speed gives 0.32, which is inside the range. 0.55 s is past the half
            // second, so the slider rests on 0.4.
            Assert.InRange(slider.value, 0.2f, 0.39f);
            EngineHost.RunSeconds(0.15f);
            Assert.Equal(0.4f, slider.value);
            Assert.Equal(2, finished);

            WidgetFormattedNumber number = Load<WidgetFormattedNumber>(w => Set(w, "template", "x{0}"));
            UILabel label = number.transform.Find("lblAmount").GetComponent<UILabel>();
            number.Set(1234567);
            // The template wraps the formatted amount, so {0} becomes 1.23M for 1234567.
            Assert.Equal("x1.23M", label.text);
            number.Init(999);
            Assert.Equal("x999", label.text);
        }

        /// <summary>
        /// The item subclass is bare and serves as the item template. The list subclass records the
        /// data id of each focused item so that focus can be asserted.
        /// </summary>
        private sealed class NumberItem : ScrollViewItemBase
        {
        }

        private sealed class NumberList : ScrollViewListBase
        {
            public int focused = -1;

            protected override void OnFocusItem(ScrollViewItemBase item) => focused = item.GetDataId();
        }

        /// <summary>
        /// Builds data entries with ids from 0 to count - 1.
        /// </summary>
        private static List<ScrollViewItemBase.DataBase> Numbers(int count) =>
            Enumerable.Range(0, count).Select(i => new ScrollViewItemBase.DataBase { dataId = i }).ToList<ScrollViewItemBase.DataBase>();

        [Fact]
        public void ScrollListSetsOneItemADataAndWrapsThemAsItMoves()
        {
            // The scene: a vertical scroll view (panel clip 300 x 200 around its origin) holding the wrap content, 100 a row.
            NumberList list = null;
            EngineHost.RegisterScene("List", () => list = new GameObject("List").AddComponent<NumberList>());
            EngineHost.LoadScene("List");
            Transform view = list.transform.Find("scrollView");
            view.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
            view.gameObject.AddComponent<UIPanel>();
            view.gameObject.AddComponent<CascadeWindow>();
            // The scroll view is given its panel and window components before the wrap content is
            // moved under it.
            list.transform.Find("wrapContent").SetParent(view, false);
            view.Find("wrapContent").gameObject.AddComponent<CascadeObjectExtend>();
            GameObject template = new GameObject("Item", typeof(NumberItem));
            UIScrollBar bar = list.transform.Find("scrollbar").GetComponent<UIScrollBar>();
            List<NumberItem> Items() => view.GetComponentsInChildren<NumberItem>().ToList();
            // Lists the item data ids from top to bottom, since a higher local y is nearer the
            // top.
            int[] Shown() => Items().OrderByDescending(i => i.transform.localPosition.y).Select(i => i.GetDataId()).ToArray();

            list.Init(Numbers(10), new ScrollViewListBase.Config { itemPrefabRef = template, initialFocusType = ScrollViewListBase.InitialFocusType.DirectMove });
            // Two frames let the list lay out before the first check.
            EngineHost.RunFrames(2);
            // Two rows show; one more at each end is kept for wrapping.
            Assert.Equal(new[] { 0, 1, 2, 3 }, Shown());
            Assert.Equal(0, list.focused);

            list.FocusItem(7);
            Assert.Equal(new[] { 5, 6, 7, 8 }, Shown());
            Assert.Equal(7, list.focused);
            // At 100 a row, item 7 starts 700 down, so the view has moved up by 700 to bring it to
            // the top.
            Assert.Equal(new Vector3(0f, 700f, 0f), view.localPosition);

            // The down button springs to the next item; at the end the bar is full.
            GameObject down = list.transform.Find("btnScrollDn").gameObject;
            down.AddComponent<BoxCollider>();
            UICamera.Notify(down, "OnClick", null);
            // Two seconds give the spring time to settle on item 8. With 9 as the last row, the
            // window holds 6 to 9.
            EngineHost.RunSeconds(2f);
            Assert.Equal(new[] { 6, 7, 8, 9 }, Shown());
            Assert.Equal(8, list.focused);
            Assert.Equal(1f, bar.value);

            // Removing the last row pulls the list back so the new last row ends at the bottom edge.
            list.RemoveData(9);
            Assert.Equal(750f, view.localPosition.y);
            Assert.Equal(new[] { 6, 7, 8 }, Shown());

            // A shorter list gets one item a row, from the top.
            list.SetDataList(Numbers(3), true);
            // One frame lets the list lay out the three entries again before checking.
            EngineHost.RunFrame();
            Assert.Equal(new[] { 0, 1, 2 }, Shown());
        }
    }
}
