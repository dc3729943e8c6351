using UnityEngine;

namespace Qualetro
{
	public sealed class SinLookup
	{
		static readonly float[] SIN90;

		/// <summary>
		/// 0度から90度まで1度ごとのSIN テーブルを作る (90度は Sin で使われる)
		/// </summary>
		static SinLookup()
		{
			SIN90 = new float[91];
			for (int i = 0; i < SIN90.Length; i++)
			{
				SIN90[i] = Mathf.Sin(i * Mathf.Deg2Rad);
			}
		}

		/// <summary>
		/// ラジアンから角度を算出
		/// </summary>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static float SinWithRadian(float radian)
		{
			var d = ((180f / Mathf.PI) * radian) % (360f);
			if (d < 0) d += 360f;

			// 三角関数による判定
			return Sin(d);
		}

		/// <summary>
		/// ラジアンから角度を算出
		/// </summary>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static float CosWithRadian(float radian)
		{
			var d = ((180f / Mathf.PI) * radian) % (360f);
			if (d < 0) d += 360f;

			// 三角関数による判定
			return Cos(d);
		}

		/// <summary>
		/// ラジアンから角度を算出
		/// </summary>
		/// <param name="radian"></param>
		/// <returns></returns>
		public static float TanWithRadian(float radian)
		{
			var d = ((180f / Mathf.PI) * radian) % (360f);
			if (d < 0) d += 360f;

			// 三角関数による判定
			return Tan(d);
		}



		/// <summary>
		/// SIN テーブルを使った Sin を返す
		/// </summary>
		/// <param name="deg"></param>
		/// <returns></returns>
		public static float Sin(float deg)
		{
			while (deg < 0) deg += 360;
			deg %= 360 * 4;
			if (deg < 90)
			{
				return SIN90[(int)deg];
			}
			else if (deg < 180)
			{
				return SIN90[(int)(180 - deg)];
			}
			else
			{
				return -Sin(deg - 180);
			}
		}


		/// <summary>
		/// SIN テーブルを使った Cos を返す
		/// </summary>
		/// <param name="deg"></param>
		/// <returns></returns>
		public static float Cos(float deg)
		{
			return Sin(deg + 90);
		}


		/// <summary>
		/// SIN テーブルを使った Tan を返す
		/// </summary>
		/// <param name="deg"></param>
		/// <returns></returns>
		public static float Tan(float deg)
		{
			return Sin(deg) / Cos(deg);
		}
	}
}
