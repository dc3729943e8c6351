/*
 * Holds a colour as hue, saturation, brightness and alpha, each expected in 0..1. It converts to
 * and from Unity's Color and interpolates between two values. Hue is stored as a fraction of the
 * colour wheel, not in degrees.
 */
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
	public HSBColor(float h, float s, float b, float a)
	{
		this.h = h;
		this.s = s;
		this.b = b;
		this.a = a;
	}

	public HSBColor(float h, float s, float b)
	{
		this.h = h;
		this.s = s;
		this.b = b;
		this.a = 1f;
	}

	public HSBColor(Color col)
	{
		this = HSBColor.FromColor(col);
	}

	/// <summary>
	/// Black (max channel 0) returns all zeros except alpha. For grey, delta is 0, so hue and
	/// saturation stay 0. For pure green (0,1,0), green is the max and delta is 1, so h = 2/6 ≈
	/// 0.333.
	/// </summary>
	public static HSBColor FromColor(Color color)
	{
		HSBColor result = new HSBColor(0f, 0f, 0f, color.a);
		float r = color.r;
		float g = color.g;
		float b = color.b;
		float max = Mathf.Max(r, Mathf.Max(g, b));
		HSBColor result2;
		if (max <= 0f)
		{
			result2 = result;
		}
		else
		{
			float min = Mathf.Min(r, Mathf.Min(g, b));
			float delta = max - min;
			if (max > 0f)
			{
				result.s = delta / max;
				if (delta > 0f)
				{
					if (r == max)
					{
						result.h = (g - b) / delta;
					}
					else
					{
						if (g == max)
						{
							result.h = 2f + (b - r) / delta;
						}
						else
						{
							result.h = 4f + (r - g) / delta;
						}
					}
					result.h /= 6f;
					// Negative hues wrap: (1,0,0.5) gives -0.5/6 ≈ -0.083, which becomes ≈ 0.917.
					if (result.h < 0f)
					{
						result.h += 1f;
					}
				}
			}
			else
			{
				result.s = 0f;
				result.h = 0f;
			}
			result.b = max;
			result2 = result;
		}
		return result2;
	}

	/// <summary>
	/// Hue is split into six sectors, and f is the position inside the current sector. For h = 0.5,
	/// s = 1, b = 1: sector 3, f = 0, so r = low = 0, g = falling = 1 and blue = 1, giving cyan.
	/// </summary>
	public static Color ToColor(HSBColor hsbColor)
	{
		int sector = (int)(hsbColor.h * 6f);
		float f = hsbColor.h * 6f - (float)sector;
		float low = hsbColor.b * (1f - hsbColor.s);
		float falling = hsbColor.b * (1f - f * hsbColor.s);
		float rising = hsbColor.b * (1f - (1f - f) * hsbColor.s);
		float r;
		float g;
		float blue;
		// The modulo maps h = 1 (sector 6) back to sector 0, so it gives the same red as h = 0.
		switch (sector % 6)
		{
		case 0:
			r = hsbColor.b;
			g = rising;
			blue = low;
			break;
		case 1:
			r = falling;
			g = hsbColor.b;
			blue = low;
			break;
		case 2:
			r = low;
			g = hsbColor.b;
			blue = rising;
			break;
		case 3:
			r = low;
			g = falling;
			blue = hsbColor.b;
			break;
		case 4:
			r = rising;
			g = low;
			blue = hsbColor.b;
			break;
		default:
			r = hsbColor.b;
			g = low;
			blue = falling;
			break;
		}
		return new Color(r, g, blue, hsbColor.a);
	}

	public Color ToColor()
	{
		return HSBColor.ToColor(this);
	}

	public override string ToString()
	{
		return "H:" + this.h + " S:" + this.s + " B:" + this.b;
	}

	/// <summary>
	/// Hue moves the short way round the wheel. For a.h = 0.9, b.h = 0.1 and t = 0.5, delta is
	/// -0.8, so step becomes 0.2 and 0.9 + 0.1 wraps to 0. A black endpoint has no meaningful hue,
	/// so the other endpoint's hue is used unchanged.
	/// </summary>
	public static HSBColor Lerp(HSBColor a, HSBColor b, float t)
	{
		float h;
		if (a.b == 0f)
		{
			h = b.h;
		}
		else
		{
			if (b.b == 0f)
			{
				h = a.h;
			}
			else
			{
				float delta = b.h - a.h;
				float deltaUp = delta + 1f;
				float deltaDown = delta - 1f;
				float step;
				if (delta > 0.5f || delta < -0.5f)
				{
					if (0f < delta)
					{
						step = deltaDown;
					}
					else
					{
						step = deltaUp;
					}
				}
				else
				{
					step = delta;
				}
				h = Mathf.Repeat(a.h + step * t, 1f);
			}
		}
		return new HSBColor(h, Mathf.Lerp(a.s, b.s, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
	}

	/// <summary>
	/// Logs 100 round trips through ToColor and FromColor, stepping the hue by 0.01 each time.
	/// </summary>
	public static void Test()
	{
		HSBColor hsbcolor = new HSBColor(0f, 1f, 1f);
		for (int i = 0; i < 100; i++)
		{
			Debug.Log(hsbcolor.ToString());
			Color col = HSBColor.ToColor(hsbcolor);
			Debug.Log(col.ToString());
			hsbcolor = HSBColor.FromColor(col);
			Debug.Log(hsbcolor.ToString());
			hsbcolor.h += 0.01f;
		}
	}

	public float h;

	public float s;

	public float b;

	public float a;
}
