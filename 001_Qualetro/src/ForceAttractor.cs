/*
 * Attractor form of the force field: CalcForce points from the target toward this object, with
 * strength fading linearly to zero at the radius.
 */
using UnityEngine;

public sealed class ForceAttractor : ForceEffector
{
    public const string TYPE_FORCE_ATTRACTOR = "[ A ]";

    public override string effectorType => TYPE_FORCE_ATTRACTOR;

    public override void Apply( Transform targetTransform, Rigidbody targetRigidbody, float scale = 1f, float min = 0f )
    {
        base.Apply( targetTransform, targetRigidbody, scale, min );
    }

    public override Vector3 CalcForce( Transform targetTransform, float scale = 1f )
    {
        if( isUniformForce )
        {
            // Uniform mode returns the raw offset, so its magnitude equals the distance and force,
            // radius and scale are ignored.
            return transform.position - targetTransform.position;
        }
        else
        {
            var vec = transform.position - targetTransform.position;
            var distance = vec.magnitude;
            var rate = 1 - ( distance / radius );
            
            if( rate <= 0f )
            {
                return new Vector3( 0, 0, 0 );
            }

            if( distance > 0 && distance > 0.05f )
            {
                if( forceScaleMin > 0 )
                {
                    // Example: radius 10 and distance 4 give rate 0.6; with min 0.5 and max 2 that
                    // becomes 1.4, so force 10 yields magnitude 14.
                    rate = Mathf.Lerp( forceScaleMin, forceScaleMax, rate) ;
                }
                else
                {
                    rate *= forceScaleMax;
                }
                return vec.normalized * ( scale * force * rate );
            }
            else
            {
                return vec;
            }
        }
    }
}
