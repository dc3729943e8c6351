using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A burst of particles that fly on to the vacuum target: Play emits count particles, which arrive one after another over
/// flyTime; onStep gives how many have arrived, onProgress the share of them, and onFinish runs when the last has.
/// </summary>
public class ParticleBurstControl : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem particle;

	[SerializeField]
	private int count = 10;

	[SerializeField]
	private float flyTime = 1f;

	public Transform vacuumTarget;

	public Action<int> onStep;

	public Action<float> onProgress;

	public Action onFinish;

	private Coroutine burst;

	public int stepCount
	{
		get { return count; }
	}

	public void Play()
	{
		Stop();
		particle.Emit(count);
		particle.Play();
		burst = StartCoroutine(DoBurst());
	}

	public void Stop()
	{
		if (burst != null)
		{
			StopCoroutine(burst);
			burst = null;
		}
		particle.Stop();
		particle.Clear();
	}

	private IEnumerator DoBurst()
	{
		float elapsed = 0f;
		int arrived = 0;
		while (arrived < count)
		{
			yield return null;
			elapsed += Time.deltaTime;
			int now = Mathf.Min(count, Mathf.FloorToInt(elapsed / flyTime * count));
			for (; arrived < now; arrived++)
			{
				onStep?.Invoke(arrived + 1);
			}
			onProgress?.Invoke(Mathf.Clamp01(elapsed / flyTime));
		}
		burst = null;
		particle.Stop();
		particle.Clear();
		onFinish?.Invoke();
	}
}
