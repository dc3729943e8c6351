/*
 * Tests of EventBus delivery by value type and optional tag, duplicate and in-dispatch
 * subscriptions, and the GameObject bindings that end when the object is disabled or destroyed.
 */
using System;
using System.Collections.Generic;
using Qualetro.EventBusSystem;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class EventBusTests : EngineTest
    {
        [Fact]
        public void DispatchReachesListenersOfTheTypeAndTag()
        {
            var got = new List<string>();
            Action<int> plain = v => got.Add("plain " + v);
            Action<int, object> withParam = (v, p) => got.Add("param " + v + " " + p);
            Action<int> tagged = v => got.Add("tagged " + v);
            EventBus.Subscribe(plain);
            // The second Subscribe of the same delegate adds nothing: plain hears each event once.
            EventBus.Subscribe(plain);
            EventBus.Subscribe(withParam);
            EventBus.Subscribe("hud", tagged);

            // The parameter listener runs before the plain one and gets an empty parameter; tagged
            // dispatches reach only listeners of that tag, and a string reaches no int listener.
            EventBus.Dispatch(1);
            EventBus.Dispatch(2, "x");
            EventBus.Dispatch("hud", 3, null);
            EventBus.Dispatch("other", 4, null);
            EventBus.Dispatch("five");
            // One Unsubscribe removes plain despite the two Subscribes; after it only the
            // parameter listener hears 6, and the tagged 7 reaches nobody.
            EventBus.Unsubscribe(plain);
            EventBus.Unsubscribe("hud", tagged);
            EventBus.Dispatch(6);
            EventBus.Dispatch("hud", 7, null);

            Assert.Equal(new[] { "param 1 ", "plain 1", "param 2 x", "plain 2", "tagged 3", "param 6 " }, got);

            // a listener may subscribe another and leave while an event is handed out
            got.Clear();
            Action<string> late = v => got.Add("late " + v);
            Action<string> once = null;
            // During "a", once subscribes late and removes itself; late does not hear the event
            // already being handed out.
            once = v => { got.Add("once " + v); EventBus.Subscribe(late); EventBus.Unsubscribe(once); };
            EventBus.Subscribe(once);
            EventBus.Dispatch("a");
            EventBus.Dispatch("b");
            Assert.Equal(new[] { "once a", "late b" }, got);
        }

        [Fact]
        public void BindingsFollowTheObjectsLife()
        {
            var hits = new List<int>();
            var go = new GameObject("Listener");
            var sleeping = new GameObject("Sleeping");
            sleeping.SetActive(false);
            // The disable binding hears 1 and 5 but not 3, sent while the object was inactive.
            go.BindUntilDisable<int>(v => hits.Add(v));
            // The destroy binding hears 2 and 4 (×10 gives 20 and 40) even while inactive, and
            // nothing once the object is gone.
            go.BindUntilDestroy<int>("life", (v, p) => hits.Add(v * 10));
            // Bound while inactive, it hears only 5 and 7, after activation.
            sleeping.BindUntilDestroy<int>(v => hits.Add(100 + v));

            EventBus.Dispatch(1);
            EventBus.Dispatch("life", 2, null);
            go.SetActive(false);
            EventBus.Dispatch(3);
            EventBus.Dispatch("life", 4, null);
            go.SetActive(true);
            sleeping.SetActive(true);
            EventBus.Dispatch(5);
            UnityEngine.Object.Destroy(go);
            // Destroy takes effect after the frame, so "life" 6 reaches no one.
            EngineHost.RunFrame();
            EventBus.Dispatch("life", 6, null);
            EventBus.Dispatch(7);

            Assert.Equal(new[] { 1, 20, 40, 5, 105, 107 }, hits);
        }
    }
}
