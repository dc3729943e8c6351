/*
 * Plays a coin particle burst and counts a label up from a starting total to that total plus an
 * amount as the burst advances. Init stores both values and shows the start. Play hooks the
 * burst's step, progress and finish callbacks, and the serialized update mode picks which callback
 * drives the label. On finish the final total is shown and the caller's callback fires after a
 * delay; Stop can end early, jumping to the final total.
 */
using System;
using UnityEngine;

public class WidgetCoinBurst : MonoBehaviour
{
	[Space]
	[SerializeField]
	private UILabel lblCoin;

	[Space]
	[SerializeField]
	private ParticleBurstControl coinBurst;

	[SerializeField]
	[Space]
	private Qualetro.RenderQueueModifier[] rqModifiers;

	public void Init(int coinBefore, int amount)
	{
		this.coinBefore = coinBefore;
		this.amount = amount;
		this.SetCoinTotal(coinBefore);
	}

	public void SetFormatter(Func<int, string> formatter)
	{
		this.formatter = formatter;
	}

	public void SetCoinTotal(int amount)
	{
		this.lblCoin.text = (this.formatter != null) ? this.formatter(amount) : amount.ToString();
	}

	public void ResetVacuumTarget(Transform target = null)
	{
		// A null target sends the particles to the coin label itself.
		this.coinBurst.vacuumTarget = (target != null) ? target : this.lblCoin.transform;
	}

	public void ResetRenderQueueModifierTarget(UIWidget target = null)
	{
		foreach (Qualetro.RenderQueueModifier renderQueueModifier in this.rqModifiers)
		{
			renderQueueModifier.SetTarget((target != null) ? target : this.rqTarget);
		}
	}

	public void Play(Action onFinished)
	{
		// Cancels any running burst and pending end delay without calling the previous callback,
		// which is replaced next.
		this.Stop(false);
		this.onFinished = onFinished;
		this.isPlaying = true;
		this.coinBurst.onStep = this.OnBurstStep;
		this.coinBurst.onProgress = this.OnBurstProgress;
		this.coinBurst.onFinish = this.OnBurstFinish;
		this.coinBurst.Play();
	}

	public void Stop(bool forceEnd = true)
	{
		this.coinBurst.Stop();
		if (this.delayCall != null)
		{
			this.delayCall.Stop();
			this.delayCall = null;
		}
		if (forceEnd && this.isPlaying)
		{
			this.SetCoinTotal(this.coinBefore + this.amount);
			this.OnBurstFinished();
		}
	}

	private void OnBurstStep(int step)
	{
		this.animCoin.Stop();
		this.animCoin.Play();
		if (this.updateMode == WidgetCoinBurst.UpdateMode.Step)
		{
			// Multiplying before the integer division keeps precision: before 100, amount 50,
			// stepCount 4, step 3 gives 100 + 150/4 = 137.
			this.SetCoinTotal(this.coinBefore + this.amount * step / this.coinBurst.stepCount);
		}
	}

	private void OnBurstProgress(float progress)
	{
		if (this.updateMode == WidgetCoinBurst.UpdateMode.Progress)
		{
			// Floors the partial gain: amount 7 at progress 0.5 adds 3.
			this.SetCoinTotal(this.coinBefore + Mathf.FloorToInt(this.amount * progress));
		}
	}

	private void OnBurstFinish()
	{
		this.SetCoinTotal(this.coinBefore + this.amount);
		// Kept so Stop can cancel the delay and finish at once.
		this.delayCall = Qualetro.Task.Delay(this.burstEndDelay, this.OnBurstFinished);
	}

	private void OnBurstFinished()
	{
		this.delayCall = null;
		this.isPlaying = false;
		// Cleared before invoking so the callback runs once, and a Play started inside it keeps
		// its new callback.
		Action action = this.onFinished;
		this.onFinished = null;
		if (action != null)
		{
			action();
		}
	}

	public bool isPlaying { get; protected set; }

	[SerializeField]
	private Animation animCoin;

	[SerializeField]
	private WidgetCoinBurst.UpdateMode updateMode;

	[SerializeField]
	private float burstEndDelay;

	[SerializeField]
	private UIWidget rqTarget;

	private Func<int, string> formatter;

	private int coinBefore;

	private int amount;

	private Qualetro.Task delayCall;

	private Action onFinished;

	private Qualetro.Task forceKillTween;

	public enum UpdateMode
	{
		Progress,
		Step
	}
}
