using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Qualetro;

public class SceneBase : MonoBehaviour, IBackButtonTarget
{
	// UI navigation.
	[SerializeField]
	protected UINavigationController navigationController;

	// Time when the application paused.
	protected float pausedAt;
	
	// Can back or not.
	public virtual bool CanGoBack()
	{
		return false;
	}
	
	// Back.
	public virtual void GoBack()
	{
		return;
	}
	
	// MonoBehaviour.Awake sequence.
	private void Awake()
	{
		// Make sure there is a navigator.
		AssertUINavigationController();

		OnAwake();
	}
	private void Start()
	{
		OnStart();
	}
	protected virtual void OnAwake() {}
	protected virtual void OnStart() {}
	protected virtual void OnBeforeChangeScene() {}
	protected virtual void OnDestroy() {}

	// Called when the application will pause or resume.
	private void OnApplicationPause(bool paused)
	{
		// Dispatch another method as a coroutine.
		StartCoroutine(WaitAndProc());

		IEnumerator WaitAndProc()
		{
			// Wait until the frame end.
			yield return new WaitForEndOfFrame();

			OnProc_ApplicationPause(paused);
		}
	}

	// OnProc_ApplicationPause.
	protected void OnProc_ApplicationPause(bool paused)
	{
		// If the application pased.
		if (paused) {
			// Proceed.
			ProcApplicationPause();
		} else {
			// Otherwise proceed.
			ProcApplicationResume();
		}
	}

	// ProcApplicationPause.
	protected virtual void ProcApplicationPause()
	{
		// Store the time the application pased.
		pausedAt = Time.time;
	}
	protected virtual void ProcApplicationResume()
	{
	}

	// Make sure there is a navigator.
	private void AssertUINavigationController()
	{
		// Make sure there is a navigator.
		// However, this may cause an error in the Unity editor.
		Debug.Assert(navigationController != null, "Please set a UINavigationController instance to the field View Manager.");
	}
}
