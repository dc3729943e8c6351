/*
 * Checks the Safe value types and SafeData. Values must come back as stored, the plain value must
 * not sit in any private field, and stored data must survive each sync mode. Fields reads an
 * object's private instance fields by reflection, so the tests can look for the plain value there.
 */
using System.Linq;
using System.Numerics;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ProtectedValueTests : EngineTest
    {
        private static object[] Fields(object o) =>
            o.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(o)).ToArray();

        [Fact]
        public void SafeValuesGiveBackWhatTheyHoldWithoutKeepingItPlain()
        {
            SafeInt coins = 0x5EED1234;
            // Boxed so it compares against the field values as objects; boxed ints compare by
            // value.
            Assert.DoesNotContain((object)0x5EED1234, Fields(coins));
            Assert.Equal(0x5EED1234 + 6, coins.Incr(6));
            Assert.Equal(7, coins.Reset(7));
            Assert.Equal(7, (int)coins);

            var speed = new SafeFloat(1.25f);
            Assert.Equal(2f, speed.Incr(0.75f));
            // At the default precision, 2.0004 counts as equal to 2; after SetPrecision(4) it no
            // longer does.
            Assert.True(speed.Equal(2.0004f));
            speed.SetPrecision(4);
            Assert.False(speed.Equal(2.0004f));

            var gold = new SafeDouble(1e300);
            Assert.Equal(1e300 + 1e299, gold.Incr(1e299));
            Assert.True(new SafeDouble(-0.1).Equal(-0.1000001));

            var sound = new SafeBool(true);
            Assert.False(sound.Toggle());
            Assert.True(sound.Toggle());
            Assert.True(sound.Get());

            var name = new SafeString("Ann Lee");
            Assert.DoesNotContain(Fields(name), f => f is string s && s.Contains("Ann"));
            Assert.Equal("Bob", name.Reset("Bob"));
            Assert.Equal("Bob", name.Get());
        }

        [Fact]
        public void KeyedSafeValueKeepsItsValueEncryptedInPrefs()
        {
            // A keyed value writes to prefs when it changes. The lines below show that Encrypt
            // mode stores it only under the prefixed key.
            new SafeInt(0, "coins", SafeData.SyncMode.Encrypt).Incr(250);

            Assert.False(PlayerPrefs.HasKey("coins"));
            Assert.DoesNotContain("250", PlayerPrefs.GetString("Encrypted_coins"));
            // A new instance with the same key loads the stored 250 over its initial 0, while a
            // key with nothing saved keeps its initial value.
            Assert.Equal(250, new SafeInt(0, "coins", SafeData.SyncMode.Encrypt).Get());
            Assert.Equal(3, new SafeInt(3, "gems", SafeData.SyncMode.Normal).Get());
        }

        [Theory]
        [InlineData(SafeData.SyncMode.None)]
        [InlineData(SafeData.SyncMode.Normal)]
        [InlineData(SafeData.SyncMode.Encrypt)]
        public void SafeDataStoresEachTypeUnderEachMode(SafeData.SyncMode mode)
        {
            // 10^30 + 7 is beyond the range of long, so the BigInteger must round-trip without
            // loss.
            BigInteger big = BigInteger.Pow(10, 30) + 7;
            SafeData.Set("i", -42, mode);
            SafeData.Set("b", big, mode);
            SafeData.Set("f", 0.1f, mode);
            SafeData.Set("d", 1.0 / 3, mode);
            SafeData.Set("t", true, mode);
            // The non-ASCII character checks that strings round-trip under each mode.
            SafeData.Set("s", "héllo", mode);

            Assert.Equal(-42, SafeData.Get("i", 0, mode));
            Assert.Equal(big, SafeData.Get("b", BigInteger.Zero, mode));
            Assert.Equal(0.1f, SafeData.Get("f", 0f, mode));
            Assert.Equal(1.0 / 3, SafeData.Get("d", 0.0, mode));
            Assert.True(SafeData.Get("t", false, mode));
            Assert.Equal("héllo", SafeData.Get("s", "", mode));

            // Wrong key and wrong type give the default back.
            Assert.Equal(9, SafeData.Get("missing", 9, mode));
            Assert.Equal(5, SafeData.Get("s", 5, mode));
            Assert.Equal(2.5, SafeData.Get("s", 2.5, mode));
        }
    }
}
