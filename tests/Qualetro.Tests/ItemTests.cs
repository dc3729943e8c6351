using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ItemTests : EngineTest
    {
        [Fact]
        public void ExplosionSetsUpARepulsorThatPushesWithinItsRadiusAndDestroysItselfWhenItsTimeRunsOut()
        {
            ExplosionEffect explosion = ScriptableObject.CreateInstance<ExplosionEffect>();
            JsonUtility.FromJsonOverwrite("{\"radius\": 3, \"force\": 20, \"forceScaleMax\": 1, \"duration\": 0.5}", explosion);
            ForceEffector repulsor = explosion.Setup(new GameObject("Repulsor").AddComponent<ForceRepulsor>());

            Rigidbody near = new GameObject("Near").AddComponent<Rigidbody>();
            Rigidbody far = new GameObject("Far").AddComponent<Rigidbody>();
            near.transform.position = new Vector3(1, 0, 0);
            far.transform.position = new Vector3(4, 0, 0);
            repulsor.Apply(near.transform, near);
            repulsor.Apply(far.transform, far);
            EngineHost.RunFrames(2);
            Assert.True(near.velocity.x > 0f);
            Assert.Equal(Vector3.zero, far.velocity);
            EngineHost.RunSeconds(0.3f);
            Assert.True(repulsor.IsLive());
            EngineHost.RunSeconds(0.2f);
            Assert.False(repulsor.IsLive());
            Assert.True(repulsor == null);
        }
    }
}
