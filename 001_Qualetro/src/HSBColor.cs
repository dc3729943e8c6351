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

	public static HSBColor FromColor(Color color)
	{
		HSBColor result = new HSBColor(0f, 0f, 0f, color.a);
		float r = color.r;
		float g = color.g;
		float b = color.b;
		float num = Mathf.Max(r, Mathf.Max(g, b));
		bool flag = num <= 0f;
		HSBColor result2;
		if (flag)
		{
			result2 = result;
		}
		else
		{
			float num2 = Mathf.Min(r, Mathf.Min(g, b));
			float num3 = num - num2;
			bool flag2 = num > 0f;
			if (flag2)
			{
				result.s = num3 / num;
				bool flag3 = num3 > 0f;
				if (flag3)
				{
					bool flag4 = r == num;
					if (flag4)
					{
						result.h = (g - b) / num3;
					}
					else
					{
						bool flag5 = g == num;
						if (flag5)
						{
							result.h = 2f + (b - r) / num3;
						}
						else
						{
							result.h = 4f + (r - g) / num3;
						}
					}
					result.h /= 6f;
					bool flag6 = result.h < 0f;
					if (flag6)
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
			result.b = num;
			result2 = result;
		}
		return result2;
	}

	public static Color ToColor(HSBColor hsbColor)
	{
		int num = (int)(hsbColor.h * 6f);
		float f = hsbColor.h * 6f - (float)num;
		float num2 = hsbColor.b * (1f - hsbColor.s);
		float num3 = hsbColor.b * (1f - f * hsbColor.s);
		float num4 = hsbColor.b * (1f - (1f - f) * hsbColor.s);
		float r;
		float g;
		float g2;
		switch (num % 6)
		{
		case 0:
			r = hsbColor.b;
			g = num4;
			g2 = num2;
			break;
		case 1:
			r = num3;
			g = hsbColor.b;
			g2 = num2;
			break;
		case 2:
			r = num2;
			g = hsbColor.b;
			g2 = num4;
			break;
		case 3:
			r = num2;
			g = num3;
			g2 = hsbColor.b;
			break;
		case 4:
			r = num4;
			g = num2;
			g2 = hsbColor.b;
			break;
		default:
			r = hsbColor.b;
			g = num2;
			g2 = num3;
			break;
		}
		return new Color(r, g, g2, hsbColor.a);
	}

	public Color ToColor()
	{
		return HSBColor.ToColor(this);
	}

	public override string ToString()
	{
		return "H:" + this.h + " S:" + this.s + " B:" + this.b;
	}

	public static HSBColor Lerp(HSBColor a, HSBColor b, float t)
	{
		float h;
		bool flag = a.b == 0f;
		if (flag)
		{
			h = b.h;
		}
		else
		{
			bool flag2 = b.b == 0f;
			if (flag2)
			{
				h = a.h;
			}
			else
			{
				float num = b.h - a.h;
				float num2 = b.h - a.h;
				float num3 = num + 1f;
				float num4 = num - 1f;
				float num5;
				bool flag3 = num2 > 0.5f || num2 < -0.5f;
				if (flag3)
				{
					bool flag4 = 0f < num;
					if (flag4)
					{
						num5 = num4;
					}
					else
					{
						num5 = num3;
					}
				}
				else
				{
					num5 = num;
				}
				h = Mathf.Repeat(a.h + num5 * t, 1f);
			}
		}
		return new HSBColor(h, Mathf.Lerp(a.s, b.s, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
	}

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
