using System;
using UnityEngine;
using Qualetro;

public sealed class Ball : MonoBehaviour
{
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
}
