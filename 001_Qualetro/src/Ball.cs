/*
 * Gives a physics ball a level, a size and callbacks, and decides what happens when it touches
 * another ball. Init must run first: it sets the level and the scale, derives the radius and
 * stores the hit and merge callbacks. A first contact with a same-level Ball below the maximum
 * level holds a merge delay, and any other contact reports a hit. While such a contact lasts, each
 * ball counts its delay down, and the merge callback fires once both delays are spent. Freeze and
 * Unfreeze pause and restore the rigidbody's motion.
 */
using System;
using UnityEngine;
using Qualetro;

public sealed class Ball : MonoBehaviour
{
	/// <summary>
	/// Rigidbody state saved by Freeze and put back by Unfreeze; isEnabled records whether the body
	/// was non-kinematic.
	/// </summary>
	internal class FreezedRigidBodyData
	{
		public Vector3 velocity;

		public Vector3 angularVelocity;

		public bool isEnabled;
	}

	public const string ANIM_STATE_IDLE = "LAni_ball_idle";

	public const string ANIM_STATE_SPAWN = "LAni_ball_spawn";

	public const string ANIM_STATE_DROP_INITIAL = "LAni_ball_dropinit";

	public const string ANIM_STATE_DROP = "LAni_ball_drop";

	public const string ANIM_STATE_MERGE = "LAni_ball_merge";

	[Space]
	[SerializeField]
	private UnitType _type;

	[Space]
	[SerializeField]
	private MeshRenderer[] decals;

	[Space]
	[SerializeField]
	private Rigidbody rb;

	[SerializeField]
	private Collider[] colliders;

	[Space]
	[SerializeField]
	private AnimationEndListener anim;

	[Space]
	[SerializeField]
	private int mergeStayDelay;

	[Space]
	[SerializeField]
	private FixedRotation fixedRotation;

	[Space]
	[SerializeField]
	private float angularVelocityDecrScale;

	[NonSerialized]
	public bool willRemove;

	[NonSerialized]
	public UnitState state;

	[NonSerialized]
	public int delay;

	[NonSerialized]
	public bool onFirstSpot;

	private Action<Ball, Ball> onHitted;

	private Action<Ball, Ball> onMerged;

	private bool isCustomMass;

	private FreezedRigidBodyData freezedRigidBodyData;

	private bool freezed;

	private bool isInside;

	public int level { get; private set; }

	public float radius { get; private set; }

	public float size { get; private set; }

	public float massHalf { get; private set; }

	public bool canHit { get; private set; }

	public UnitType type => _type;

	public Rigidbody body => rb;

	public float x => transform.position.x;

	public float z => transform.position.z;

	public float speed => rb.velocity.magnitude;

	public bool SetInside(bool inside)
	{
		return isInside = inside;
	}

	public void Init(int level, Action<Ball, Ball> onHitted, Action<Ball, Ball> onMerged, int delay = 0)
	{
		this.level = level;
		this.onHitted = onHitted;
		this.onMerged = onMerged;
		this.delay = delay;
		size = Game.unitStyle.GetUnitScale(_type, level);
		transform.localScale = Vector3.one * size;
		// The collider radius is scaled by size because localScale is set to size on every axis,
		// e.g. 0.5 * 2 gives 1.
		radius = GetComponent<SphereCollider>().radius * size;
		foreach (MeshRenderer decal in decals)
		{
			// Constants.UNITS is indexed by level, so level must be a valid index.
			decal.sharedMaterial = Resources.Load<Material>(Constants.UNITS[level].numberMaterial);
		}
		state = UnitState.Spawned;
		canHit = true;
	}

	public void PlayAnim(string state, Action onEnd = null)
	{
		anim.Play(state, onEnd);
	}

	public void Freeze()
	{
		// Returning early on a repeat call keeps the first snapshot from being overwritten by the
		// zeroed motion.
		if (freezed)
		{
			return;
		}
		freezed = true;
		freezedRigidBodyData = new FreezedRigidBodyData
		{
			velocity = rb.velocity,
			angularVelocity = rb.angularVelocity,
			isEnabled = !rb.isKinematic
		};
		rb.velocity = Vector3.zero;
		rb.angularVelocity = Vector3.zero;
		rb.isKinematic = true;
	}

	public void Unfreeze()
	{
		// Without an earlier Freeze there is no snapshot to restore.
		if (!freezed)
		{
			return;
		}
		freezed = false;
		rb.isKinematic = !freezedRigidBodyData.isEnabled;
		rb.velocity = freezedRigidBodyData.velocity;
		rb.angularVelocity = freezedRigidBodyData.angularVelocity;
	}

	public void BecomePreviewMode()
	{
		Freeze();
		foreach (Collider collider in colliders)
		{
			collider.enabled = false;
		}
	}

	private bool CanMergeWith(Ball other)
	{
		// Example: two Ball units at level 3, below the maximum and neither on the first spot, can
		// merge.
		return _type == UnitType.Ball && other._type == UnitType.Ball && other.level == level && level < Constants.UNIT_LEVEL_MAX && !onFirstSpot && !other.onFirstSpot;
	}

	private Ball GetOther(Collision collision)
	{
		Ball other = collision.gameObject.GetComponent<Ball>();
		// Balls marked for removal and frozen balls are ignored, so they neither hit nor merge.
		return (other == null || willRemove || other.willRemove || freezed) ? null : other;
	}

	private void OnCollisionEnter(Collision collision)
	{
		Ball other = GetOther(collision);
		if (other == null)
		{
			return;
		}
		if (CanMergeWith(other))
		{
			// Max keeps a longer delay that is already running.
			delay = Mathf.Max(delay, mergeStayDelay);
		}
		else if (canHit && onHitted != null)
		{
			onHitted(this, other);
		}
	}

	private void OnCollisionStay(Collision collision)
	{
		Ball other = GetOther(collision);
		// The decrement runs only once the earlier checks pass, and each ball lowers only its own
		// delay in its own callback.
		if (other != null && CanMergeWith(other) && --delay <= 0 && other.delay <= 0 && onMerged != null)
		{
			onMerged(this, other);
		}
	}
}
