/*
 * Asset of explosion settings that Setup copies onto a given effector in one chain, making it
 * non-uniform and timed to self-destroy after a positive duration.
 */
using UnityEngine;

public sealed class ExplosionEffect : ScriptableObject
{
    [ Space ]
    [ SerializeField ] float radius;
    [ SerializeField ] float force;
    [ SerializeField ] float forceScaleMin;
    [ SerializeField ] float forceScaleMax;
    [ SerializeField ] float duration;

    public ForceEffector Setup( ForceEffector forceRepulsor )
    {
        return forceRepulsor.SetField( radius, force ).SetForceScale( forceScaleMax, forceScaleMin ).DestroyAfter( duration );
    }
}
