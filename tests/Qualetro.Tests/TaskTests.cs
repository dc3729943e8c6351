/*
 * Checks the task helpers against the engine host's simulated clock: timed delays, stopping, a
 * task started by hand, and chains built with Concat from tween plays. Completion is seen through
 * the callbacks that CallWithoutBoxing attaches to a task.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class TaskTests : EngineTest
    {
        [Fact]
        public void DelayFiresAfterItsSecondsAndAStoppedOneNever()
        {
            EngineHost.RegisterScene("A", () => new GameObject("Root"));
            EngineHost.LoadScene("A");
            int fired = 0, ended = 0;
            // The third argument is a second callback. The asserts below count it once for the
            // stopped task and once for the finished delay, but never for the stopped task's
            // action.
            Task delay = Task.Delay(1f, () => fired++, () => ended++);
            Task stopped = Task.Delay(0.5f, () => fired += 10, () => ended++);
            Task manual = new Task(() => fired += 100);

            EngineHost.RunSeconds(0.25f);
            stopped.Stop();
            Assert.Equal(1, ended);
            // Scene A is reloaded while the delay is pending. The delay still fires at 0.25 + 0.6
            // + 0.2 = 1.05 seconds, and not by 0.85.
            EngineHost.LoadScene("A");
            EngineHost.RunSeconds(0.6f);
            Assert.Equal(0, fired);

            EngineHost.RunSeconds(0.2f);
            Assert.Equal(1, fired);
            Assert.Equal(2, ended);
            Assert.True(delay.isDone);
            Assert.False(stopped.isDone);

            // A task built with new runs its action at once on Start. After Stop, a second Start
            // does not run it again, so fired stays at 101.
            manual.Start();
            Assert.Equal(101, fired);
            manual.Stop();
            manual.Start();
            Assert.Equal(101, fired);
        }

        [Fact]
        public void ConcatOfTweenPlaysIsDoneWhenTheLastEnds()
        {
            GameObject go = new GameObject("Panel");
            TweenPositionX shortTween = TweenPositionX.Begin(go, 0.2f, 10f);
            TweenPositionY longTween = TweenPositionY.Begin(go, 0.5f, 10f);
            shortTween.enabled = false;
            longTween.enabled = false;
            bool opened = false, closed = false;

            // Null gives an empty head for the chain. With tweens of 0.2 s and 0.5 s, the chain is
            // done by 0.6 s, which is before the 0.7 s the two would take one after the other, so
            // it finishes when the longer tween ends.
            Task opening = UniTaskEx.Null().Concat(shortTween.PlayForwardTask()).Concat(longTween.PlayForwardTask());
            UniTaskEx.CallWithoutBoxing(opening, () => opened = true);
            EngineHost.RunSeconds(0.3f);
            Assert.False(opened);
            EngineHost.RunSeconds(0.3f);
            Assert.True(opened);

            shortTween.PlayReverse();
            Task closing = UniTaskEx.Null().Concat(shortTween.closingTask);
            // Stopping a task chained after closing leaves closing itself running. closed still
            // becomes true, while never stays not done.
            Task never = closing.Concat(Task.Delay(0.1f, () => { }));
            never.Stop();
            UniTaskEx.CallWithoutBoxing(closing, () => closed = true);
            EngineHost.RunSeconds(0.3f);
            Assert.True(closed);
            // The panel was made at the origin, so 0 is the x that the reversed short tween
            // returns to.
            Assert.Equal(0f, go.transform.localPosition.x);
            Assert.False(never.isDone);

            bool atOnce = false;
            // A callback attached to a task that is already done runs at once.
            UniTaskEx.CallWithoutBoxing(opening, () => atOnce = true);
            Assert.True(atOnce);
        }
    }
}
