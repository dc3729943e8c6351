/*
 * A VfxParticleBase holding three particle systems; SetSize, given a size from 1 to 3, activates
 * the effect itself and the child systems that size selects.
 */
using UnityEngine;

public sealed class VfxDummyExplode : VfxParticleBase
{
    [Space, SerializeField]
    ParticleSystem ps_s;

    [SerializeField]
    ParticleSystem ps_m;

    [SerializeField]
    ParticleSystem ps_b;


    public override VfxParticleBase SetSize(System.Int32 size = 1)
    {
        // A size such as 0 or 4 returns at once, activating nothing and changing no child.
        if (size < 1 || size > 3)
            return this;
        else
        {
            gameObject.SetActive(true);
            ps_s.gameObject.SetActive((size == 1));
            ps_m.gameObject.SetActive((size == 2));
            ps_b.gameObject.SetActive((size == 3));
            var ps = (size == 3) ? ps_b : ps_m;
            ps.gameObject.SetActive(true);
            return this;
        }
    }
}
