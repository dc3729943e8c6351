/*
 * Base component for a spherical force field that acts on rigidbodies: subclasses supply direction
 * and size through CalcForce, and Apply passes that to AddForce, lifting weak forces to a floor.
 * Settings are chained through SetPos, SetField, SetForceScale and DestroyAfter, each returning
 * the same instance. A positive remain counts down each frame and destroys the GameObject on
 * reaching zero, and the serialized fields can be copied to and from JSON.
 */
using UnityEngine;

public abstract class ForceEffector : MonoBehaviour
{
    [ Space ]
    [ SerializeField ] protected bool isDynamic;
    [ Space ]
    public float radius;
    [ Space ]
    public float force;
    [ Space ]
    [ SerializeField ] protected bool isUniformForce;
    [ SerializeField ] protected float forceScaleMin;
    [ SerializeField ] protected float forceScaleMax;
    
    // duration 
    [ SerializeField ] float remain;

    public virtual string effectorType => null;

    public string GetSerializedData()
    {
        var json = JsonUtility.ToJson( this );

        return json;
    }

    public void SetSerializedData( string data )
    {
        JsonUtility.FromJsonOverwrite( data, this );
    }

    public bool IsLive()
    {
        // Unity's overloaded null check makes a destroyed component fail here; a remain of zero
        // still counts as live, since only positive values count down.
        return this != null && remain >= 0.0f;
    }

    public void Release()
    {
        Destroy( this.gameObject );
    }

    public bool IsDynamic()
    {
        return isDynamic;
    }

    public ForceEffector SetPos( Vector3 pos )
    {
        transform.position = pos;
        return this;
    }

    public ForceEffector SetField( float radius, float force = 10.0f )
    {
        this.radius = radius;
        this.force = force;
        return this;
    }

    public ForceEffector SetForceScale( float forceScaleMax, float forceScaleMin = 1.0f, bool isUniformForce = false )
    {
        this.forceScaleMin = forceScaleMin;
        this.forceScaleMax = forceScaleMax;
        this.isUniformForce = isUniformForce;

        return this;
    }

    public ForceEffector DestroyAfter( float delay )
    {
        remain = delay;

        return this;
    }

    public virtual void Apply( Transform targetTransform, Rigidbody targetRigidbody, float scale = 1.0f, float min = 0.0f )
    {
        var f = CalcForce( targetTransform, scale );
        var magnitude = f.magnitude;
        // A nonzero force weaker than min is rescaled to exactly min, e.g. magnitude 2 with min 5
        // is multiplied by 2.5; a zero force stays zero.
        if( magnitude > 0.0f && magnitude < min )
        {
            f *= min / magnitude;
        }
        targetRigidbody.AddForce( f );
    }
    public virtual Vector3 CalcForce( Transform targetTransform, float scale = 1.0f ) { return Vector3.zero; }

    void Update()
    {
        if( remain > 0.0f )
        {
            remain -= Time.deltaTime;
            if( remain <= 0.0f )
            {
                Destroy( this.gameObject );
            }
        }
    }

    // helper method
    public override string ToString()
    {
        return "position : " + transform.position
            + ", radius : " + radius
            + ", forceScaleMin : " + forceScaleMin
            + ", forceScaleMax : " + forceScaleMax
            + ( ( remain > 0.0f ) ? ", duration : " + remain : "" );
    }
}
