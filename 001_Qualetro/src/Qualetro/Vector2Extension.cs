/*
 * Extension methods on Vector2 for approximate checks, rounding, angle snapping, text encoding,
 * and conversion to Vector3 and Quaternion. Several of them read (x, y) as a point on the XZ
 * plane, while To90Y reads y as an angle in degrees.
 */
using UnityEngine;

namespace Qualetro
{
	public static class Vector2Extension
	{
		/// 各要素がゼロかどうかをチェックする
		public static bool IsZero(this Vector2 v)
		{
			return Mathf.Approximately(v.x, 0f) && Mathf.Approximately(v.y, 0f);
		}

		/// 各要素が閾値内で等しいかどうかをチェックする
		public static bool SafeEquals(this Vector2 a, Vector2 b, float threshold = 0.001f)
		{
			return Mathf.Abs(a.x - b.x) < threshold && Mathf.Abs(a.y - b.y) < threshold;
		}

		/// Zを指定してVector3に変換する
		public static Vector3 WithZ(this Vector2 v, float z)
		{
			return new Vector3(v.x, v.y, z);
		}

		/// XZ軸のベクトル(x, z)でYの角度値を8方向のいずれかの方向に丸めて返す: +zが0、+xが2
		public static int ToDirIndex(this Vector2 v)
		{
			// Atan2(x, y) measures from +y toward +x, so +y gives 0 and +x gives 2. Adding 8
			// before % 8 brings negative results into 0 to 7. For example, (-1, 0) gives -90 / 45
			// = -2 and (-2 + 8) % 8 = 6, and (0, -1) gives 180 / 45 = 4.
			var angle = Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg;
			return (Mathf.RoundToInt(angle / 45f) + 8) % 8;
		}

		/// XZ軸のベクトルで、Y要素から90度単位の角度値を算出する
		public static int To90Y(this Vector2 v)
		{
			// Integer division truncates toward zero after rounding, so 170 gives 90 and -100
			// gives -90.
			return (Mathf.RoundToInt(v.y)/90)*90;
		}

		/// Vector2で渡されたデータをint精度に四捨五入して返す
		public static Vector2 ToRound(this Vector2 v)
		{
			var v_x
				= (Mathf.RoundToInt(v.x) == 0)
				? Mathf.RoundToInt(v.x)
				: (Mathf.Abs(v.x) + 0.5f).ToInt() * (int)Mathf.Sign(v.x);
			var v_y
				= (Mathf.RoundToInt(v.y) == 0)
				? Mathf.RoundToInt(v.y)
				: (Mathf.Abs(v.y) + 0.5f).ToInt() * (int)Mathf.Sign(v.y);

			return new Vector2(v_x, v_y);
		}

		/// 負になる成分に1を足す
		public static Vector2 ToPositive(this Vector2 v)
		{
			var ret = new Vector2(v.x, v.y);
			// Only a single 1 is added, so -0.25 becomes 0.75 but -3 becomes -2.
			if (ret.x < 0) ret.x += 1;
			if (ret.y < 0) ret.y += 1;

			return ret;
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCode(this Vector2 v, string separator = ",")
		{
			return v.x.ToStr() + separator + v.y;
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCode(this Vector2 v, int precision, string separator = ",")
		{
			var x = v.x.ToDecUnit(precision).ToStr();
			var y = v.y.ToDecUnit(precision).ToStr();

			return x + separator + y;
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeRound(this Vector2 v, string separator = ",")
		{
			return v.x.ToInt().ToStr() + separator + v.y.ToInt().ToStr();
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeRound(this Vector2 v, int x, int y, string separator = ",")
		{
			return v.x.ToInt().ToStr() + separator + v.y.ToInt().ToStr();
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeCompact(this Vector2 v, string separator = ",", bool zeroIsNull = true)
		{
			// With zeroIsNull, a vector whose two parts are both zero gives an empty string. A
			// zero x drops both x and the separator, so (0, 5) gives "5" while (2, 5) gives "2,5".
			var s_xz
				= (zeroIsNull && v.x.IsZero() && v.y.IsZero())
				? string.Empty
				: v.x.IsZero() ? v.y.ToInt().ToStr() : v.x.ToInt().ToStr() + separator + v.y.ToInt();
			return s_xz;
		}

		/// Vector2で渡されたデータをint精度に四捨五入して返す
		public static Vector2 ToIntVector2(this Vector2 v)
		{
			return new Vector2(v.x.ToInt(), v.y.ToInt());
		}

		/// 2D用
		public static Quaternion ToQuaternion(this Vector2 v)
		{
			return Quaternion.Euler(0, 0, v.To90Y());
		}

		/// 角度情報を詰めてQuaternionで出す
		public static Quaternion ToQuaternion(this Vector2 v, COORDINATE_SYSTEM type)
		{
			var ret = default(Quaternion);
			switch (type)
			{
				// The text of x and the text of y are joined and read back with ToInt as the Z
				// angle, so x reading "1" and y reading "80" give 180 degrees.
				case COORDINATE_SYSTEM.toQualetro: ret = Quaternion.Euler(0, 0, (v.x.ToStr() + v.y.ToStr()).ToInt()); break;// Gypを渡す
				case COORDINATE_SYSTEM.normal: ret = Quaternion.Euler(0, 0, v.To90Y()); break;// z軸だけ使用する X Y -Z
				default: Debug.LogError("指定された座標軸では機能しません:" + type); break;
			}
			return ret;
		}
	}
}
