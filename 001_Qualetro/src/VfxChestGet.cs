/*
 * A VfxParticleBase that scales only across X and Y, and whose DestroyAfter ignores its delay and
 * schedules nothing.
 */
using UnityEngine;
using Qualetro;

public sealed class VfxChestGet : VfxParticleBase
{
    [Space, SerializeField]
    AnimationEndListener anim;


    public override void Release(bool removeFromEnv = true)
    {
        base.Release(removeFromEnv);
    }

    public override VfxParticleBase SetScale(float scale = 1f)
    {
        // Z stays 1 whatever the scale, so a scale of 2 gives (2, 2, 1).
        transform.localScale = new Vector3(scale, scale, 1f);
        return this;
    }

    public override VfxParticleBase DestroyAfter(float delay = -1f)
    {
        return this;
    }
}
