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
	}

	public void SetFormatter(Func<int, string> formatter)
	{
	}

	public void SetCoinTotal(int amount)
	{
	}

	public void ResetVacuumTarget(Transform target = null)
	{
	}

	public void ResetRenderQueueModifierTarget(UIWidget target = null)
	{
	}

	public void Play(Action onFinished)
	{
	}

	public void Stop(bool forceEnd = true)
	{
	}

	private void OnBurstStep(int step)
	{
	}

	private void OnBurstProgress(float progress)
	{
	}

	private void OnBurstFinish()
	{
	}

	private void OnBurstFinished()
	{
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
