using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ItemTests : EngineTest
    {
        [Fact]
        public void ExplosionSetsUpARepulsorThatDestroysItselfWhenItsTimeRunsOut()
        {
            ExplosionEffect explosion = ScriptableObject.CreateInstance<ExplosionEffect>();
            JsonUtility.FromJsonOverwrite("{\"radius\": 3, \"force\": 20, \"forceScaleMax\": 1, \"duration\": 0.5}", explosion);
            ForceEffector repulsor = explosion.Setup(new GameObject("Repulsor").AddComponent<ForceRepulsor>());

            Assert.Equal(3f, repulsor.radius);
            Assert.Equal(20f, repulsor.force);
            EngineHost.RunSeconds(0.4f);
            Assert.True(repulsor.IsLive());
            EngineHost.RunSeconds(0.2f);
            Assert.False(repulsor.IsLive());
            Assert.True(repulsor == null);
        }
    }
}
