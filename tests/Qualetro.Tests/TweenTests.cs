/*
 * Checks the project's tweeners over simulated frames: position tweens along X and Y, a label
 * counter that writes whole numbers into a UILabel, and the play styles, directions, delay and
 * easing they take from UITweener. Each test drives time through EngineHost and checks values
 * partway through and at the end, along with the finished and change callbacks.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class TweenTests : EngineTest
    {
        [Fact]
        public void ProjectTweensRunToTheirEndOverFramesAndReportIt()
        {
            GameObject mover = new GameObject("Mover");
            mover.transform.localPosition = new Vector3(10f, 5f, 0f);
            int moved = 0;
            // The tween runs from the current x of 10 to 110 in 0.5 s. A quarter second in, linear
            // progress gives 60, and the range of 40 to 80 allows for frame steps.
            TweenPositionX tween = TweenPositionX.Begin(mover, 0.5f, 110f);
            EventDelegate.Add(tween.onFinished, () => moved++);

            GameObject counter = new GameObject("Counter");
            int counted = 0;
            TweenLabelCounter count = counter.AddComponent<TweenLabelCounter>();
            EventDelegate.Add(count.onChange, () => counted++);
            // The component is added first, so Begin works on the same component whose onChange
            // handler is set above, as the later from check of 40 confirms.
            TweenLabelCounter.Begin(counter, 1f, 0, 40);

            EngineHost.RunSeconds(0.25f);
            float x = mover.transform.localPosition.x;
            Assert.InRange(x, 40f, 80f);
            Assert.Equal(0, moved);
            Assert.InRange(int.Parse(counter.GetComponent<UILabel>().text), 1, 39);

            EngineHost.RunSeconds(1f);
            // Only x reaches the target, while y and z keep 5 and 0. The tween disabled itself
            // after raising onFinished once.
            Assert.Equal(new Vector3(110f, 5f, 0f), mover.transform.localPosition);
            Assert.Equal(1, moved);
            Assert.False(tween.enabled);
            // in world space a child of an offset parent goes to the world position asked
            GameObject child = new GameObject("Child");
            child.transform.SetParent(mover.transform, false);
            TweenPositionX.Begin(child, 0f, 30f, true);
            TweenPositionY.Begin(child, 0f, 20f, true);
            // A duration of 0 applies the end values on the Begin call itself, with no frame run
            // in between.
            Assert.Equal(new Vector3(30f, 20f, 0f), child.transform.position);
            Assert.Equal("40", counter.GetComponent<UILabel>().text);
            // Over the whole count from 0 to 40, onChange has run only once.
            Assert.Equal(1, counted);

            // The next count starts where the last one ended; no duration shows the end at once.
            TweenLabelCounter.Begin(counter, 0f, 25);
            Assert.Equal("25", counter.GetComponent<UILabel>().text);
            Assert.Equal(40, count.from);
        }

        [Fact]
        public void CounterRoundsTowardItsStartAndStaysBetweenTheEnds()
        {
            GameObject go = new GameObject("Counter");
            TweenLabelCounter down = TweenLabelCounter.Begin(go, 1f, 10, 0);
            UILabel label = go.GetComponent<UILabel>();

            // Counting down from 10 to 0, the exact value at 0.55 is 4.5. It shows as 5, which is
            // rounded toward the start value of 10.
            down.Sample(0.55f, false);
            Assert.Equal("5", label.text);
            down.Sample(1f, true);
            Assert.Equal("0", label.text);

            TweenLabelCounter up = TweenLabelCounter.Begin(go, 1f, 0, 10);
            // Counting up from 0 to 10, the exact value at 0.55 is 5.5. It also shows as 5, so
            // rounding goes toward the start whichever way the count runs.
            up.Sample(0.55f, false);
            Assert.Equal("5", label.text);

            // IncrCount jumps by the amount and keeps the target.
            up.IncrCount(3);
            // The label was showing 5, and adding 3 gives 8. The tween is left disabled, with its
            // target still at 10.
            Assert.Equal("8", label.text);
            Assert.Equal(10, up.to);
            Assert.False(up.enabled);
        }

        [Fact]
        public void StylesAndDirectionsOfAPlay()
        {
            GameObject go = new GameObject("Mover");
            int finished = 0;
            TweenPositionY tween = TweenPositionY.Begin(go, 0.5f, 100f);
            EventDelegate.Add(tween.onFinished, () => finished++);
            // 0.6 s is more than the 0.5 s duration, so y rests exactly on 100.
            EngineHost.RunSeconds(0.6f);
            Assert.Equal(100f, go.transform.localPosition.y);

            // Reverse goes back to from and reports the end again.
            tween.PlayReverse();
            EngineHost.RunSeconds(0.6f);
            Assert.Equal(0f, go.transform.localPosition.y);
            Assert.Equal(2, finished);

            // PingPong turns at the end and never finishes; Loop starts over.
            tween.style = UITweener.Style.PingPong;
            tween.PlayForward();
            EngineHost.RunSeconds(0.75f);
            // PingPong at 0.75 s into a 0.5 s run has reached 100 and come back a quarter second,
            // which is about 50.
            Assert.InRange(go.transform.localPosition.y, 40f, 60f);
            Assert.True(tween.enabled);
            tween.style = UITweener.Style.Loop;
            tween.PlayForward();
            EngineHost.RunSeconds(0.5f);
            Assert.True(tween.enabled);
            // Neither the PingPong play nor the Loop play raised onFinished. The count is still
            // the 2 from the forward and reverse plays.
            Assert.Equal(2, finished);

            // A delay holds the start; EaseIn is slower than linear at first.
            TweenPositionX late = TweenPositionX.Begin(go, 1f, 100f);
            late.delay = 0.5f;
            late.method = UITweener.Method.EaseIn;
            EngineHost.RunSeconds(0.4f);
            // At 0.4 s the 0.5 s delay has not yet passed, so x has not moved from 0.
            Assert.Equal(0f, go.transform.localPosition.x);
            EngineHost.RunSeconds(0.6f);
            // At 1.0 s the tween is half a second into a one-second run. Linear easing would give
            // 50, and EaseIn keeps it under 40.
            Assert.InRange(go.transform.localPosition.x, 1f, 40f);
        }
    }
}
