/*
 * Checks the relay types of zero to four arguments: listeners are added and removed through each
 * relay's link, a duplicate add is refused, a listener may remove itself while being dispatched,
 * and a binding switches one listener on and off.
 */
using System;
using System.Collections.Generic;
using Qualetro.Relays;
using Xunit;

namespace Qualetro.Tests
{
    public class RelayTests : EngineTest
    {
        [Fact]
        public void RelaysDispatchToListenersAddedThroughTheirLink()
        {
            var got = new List<string>();
            var r0 = new Relay();
            var r1 = new Relay<int>();
            var r2 = new Relay<int, string>();
            var r3 = new Relay<int, string, bool>();
            var r4 = new Relay<int, string, bool, char>();
            Action<int> a = v => got.Add("a" + v);
            Action<int> selfRemoving = null;
            // The listener removes itself during its own dispatch; the expected log shows "b1"
            // still runs after it, and the later dispatch of 5 reaches only b.
            selfRemoving = v => { got.Add("once" + v); r1.link.RemoveListener(selfRemoving); };

            Assert.True(r1.link.AddListener(a));
            Assert.False(r1.link.AddListener(a));
            r1.link.AddListener(selfRemoving);
            r1.link.AddListener(v => got.Add("b" + v));
            r0.link.AddListener(() => got.Add("zero"));
            r2.link.AddListener((i, s) => got.Add(s + i));
            r3.link.AddListener((i, s, b) => got.Add(s + i + b));
            r4.link.AddListener((i, s, b, c) => got.Add(s + i + b + c));
            r0.Dispatch();
            r1.Dispatch(1);
            r2.Dispatch(2, "two");
            r3.Dispatch(3, "three", true);
            r4.Dispatch(4, "four", false, 'x');
            Assert.True(r1.link.RemoveListener(a));
            r1.Dispatch(5);

            // The link is one object returned on every access, and its exact type is not
            // Relay<int>.
            Assert.Same(r1.link, r1.link);
            Assert.IsNotType<Relay<int>>(r1.link);
            Assert.Equal(1u, r1.link.listenerCount);
            Assert.Equal(new[] { "zero", "a1", "once1", "b1", "two2", "three3True", "four4Falsex", "b5" }, got);
        }

        [Fact]
        public void BindingEnablesAndDisablesItsListener()
        {
            var relay = new Relay<int>();
            var got = new List<int>();
            Action<int> shared = v => got.Add(-v);
            relay.link.AddListener(shared);
            IRelayBinding binding = relay.link.BindListener(v => got.Add(v));
            // shared is already a plain listener, so this second binding for it comes back
            // disabled and cannot be enabled.
            IRelayBinding late = relay.link.BindListener(shared);

            relay.Dispatch(1);
            Assert.True(binding.enabled);
            Assert.Equal(2u, binding.listenerCount);
            // Enable returns true only when the state changes, so a second Enable(false) returns
            // false.
            Assert.True(binding.Enable(false));
            Assert.False(binding.Enable(false));
            relay.Dispatch(2);
            Assert.True(binding.Enable(true));
            relay.Dispatch(3);
            Assert.False(late.enabled);
            Assert.False(late.Enable(true));

            // Listeners run in the order added, shared (-v) before the bound one, and dispatch 2
            // reaches only shared.
            Assert.Equal(new[] { -1, 1, -2, -3, 3 }, got);
        }
    }
}
