/*
 * Base for self-removing particle effects. The setters return this so calls can be chained after
 * Init. Update counts remain down and, at zero, releases the object and then raises both finish
 * hooks.
 */
using System;
using UnityEngine;

public abstract class VfxParticleBase : MonoBehaviour
{
	public bool IsLive()
	{
		return base.enabled;
	}

	/// <summary>
	/// Unregisters from the environment first, when asked, then destroys the GameObject at once.
	/// </summary>
	public virtual void Release(bool removeFromEnv = true)
	{
		if (removeFromEnv && this.env != null)
		{
			this.env.RemoveVfx(this);
		}
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	public virtual VfxParticleBase Init(GameEnvironment env)
	{
		this.env = env;
		return this;
	}

	public virtual VfxParticleBase SetScale(float scale = 1f)
	{
		base.transform.localScale = Vector3.one * scale;
		return this;
	}

	public virtual VfxParticleBase SetSize(int size = 1)
	{
		return this;
	}

	public virtual VfxParticleBase SetColor(Color color)
	{
		this.color = color;
		return this;
	}

	public VfxParticleBase SetPos(Vector3 pos)
	{
		base.transform.position = pos;
		return this;
	}

	/// <summary>
	/// A negative delay falls back to the serialized duration. The countdown only runs when the
	/// result is above 0, so a duration of 0 leaves the effect alive.
	/// </summary>
	public virtual VfxParticleBase DestroyAfter(float delay = -1f)
	{
		if (delay < 0f)
		{
			delay = this.duration;
		}
		this.remain = delay;
		return this;
	}

	public virtual VfxParticleBase SetOnFinished(Action onFinished)
	{
		this.onFinished = onFinished;
		return this;
	}

	protected virtual void OnFinished()
	{
	}

	private void Update()
	{
		// remain starts at -1, so nothing counts down until DestroyAfter sets a positive value.
		if (this.remain > 0f)
		{
			this.remain -= Time.deltaTime;
			if (this.remain <= 0f)
			{
				// The callbacks run after Release, within the same frame, so they must not rely on
				// the destroyed GameObject.
				this.Release(true);
				if (this.onFinished != null)
				{
					this.onFinished();
				}
				this.OnFinished();
			}
		}
	}

	[Space(10f)]
	[SerializeField]
	protected ParticleSystem ps;

	[Space(10f)]
	[SerializeField]
	private float duration;

	protected GameEnvironment env;

	protected float remain = -1f;

	protected Action onFinished;

	protected Color color = Color.white;
}
