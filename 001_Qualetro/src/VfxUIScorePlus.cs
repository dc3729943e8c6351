/*
 * Floating score text. Init writes "+ " and the formatted amount into every label and starts the
 * animation with Release as its callback, so the object is destroyed through that callback.
 */
using System;
using Qualetro;
using UnityEngine;

public sealed class VfxUIScorePlus : MonoBehaviour
{
	public bool IsLive()
	{
		return base.enabled;
	}

	public void Release()
	{
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}

	public void Init(int amount)
	{
		this.anim.Play(this.Release);
		this.lblAmount.ForEach(delegate(UILabel t)
		{
			t.text = "+ " + amount.FormatNumber();
		});
	}

	[Space(10f)]
	[SerializeField]
	private AnimationEndListener anim;

	[Space(10f)]
	[SerializeField]
	private UILabel[] lblAmount;

	[SerializeField]
	private string template;
}
