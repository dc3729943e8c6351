/*
 * Cycles the "_HColor" property of every material on this object's renderer through the hue wheel,
 * at fixed saturation and brightness.
 */
using System;
using UnityEngine;

public class HueShiftAnimator : MonoBehaviour
{
	private void Start()
	{
		this.rend = base.GetComponent<Renderer>();
	}

	private void Update()
	{
		if (this.rend != null)
		{
			// Time is built from wall-clock minutes, seconds and milliseconds, so it jumps back to
			// zero at the start of every hour. The sine maps it to a hue between 0 and 1.
			float time = (float)((DateTime.Now.Minute * 60 + DateTime.Now.Second) * 1000 + DateTime.Now.Millisecond) * 0.001f * this.Speed;
			float h = Mathf.Sin(time) * 0.5f + 0.5f;
			Color c = HSBColor.ToColor(new HSBColor(h, this.valueS, this.valueV));
			foreach (Material material in this.rend.materials)
			{
				material.SetColor("_HColor", c);
			}
		}
	}

	public float Speed = 1.5f;

	public float valueS = 1f;

	public float valueV = 1f;

	private Renderer rend;
}
