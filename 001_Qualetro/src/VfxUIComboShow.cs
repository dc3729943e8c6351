/*
 * Combo pop-up that starts its animation in Init and hands Release to the player as the callback,
 * so the object is destroyed through that callback.
 */
using System;
using Qualetro;
using UnityEngine;

public sealed class VfxUIComboShow : MonoBehaviour
{
	public bool IsLive()
	{
		return base.enabled;
	}

	public void Release()
	{
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	public void Init()
	{
		this.animComboMessage.Play(this.Release);
	}

	[Space(10f)]
	[SerializeField]
	private AnimationEndListener animComboMessage;

	[SerializeField]
	private UISprite sprComboMessage;
}
