/*
 * Extension methods on Vector3, plus one on Plane, for approximate checks, plane projection, axis
 * flattening, direction and 90-degree snapping, rounding, text encoding, and conversion to
 * Quaternion and Vector2. The direction helpers hand the XZ part to the Vector2 ToDirIndex. To90,
 * ToQuaternion and LookRotationY snap Y angles to multiples of 90 by truncating integer division.
 */
using UnityEngine;

namespace Qualetro
{
	public static class Vector3Extension
	{
		/// 全要素がゼロかを判定する
		public static bool IsZero(this Vector3 v)
		{
			return Mathf.Approximately(v.x, 0f) && Mathf.Approximately(v.y, 0f) && Mathf.Approximately(v.z, 0f);
		}

		/// 各要素が閾値内で等しいかどうかをチェックする
		public static bool SafeEquals(this Vector3 a, Vector3 b, float threshold = 0.001f)
		{
			return Mathf.Abs(a.x - b.x) < threshold && Mathf.Abs(a.y - b.y) < threshold && Mathf.Abs(a.z - b.z) < threshold;
		}

		/// Rayとの交点を検出する
		public static bool RayIntersectionPoint(this Plane plane, Ray ray, out Vector3 intersectionPos)
		{
			float dist;
			// intersectionPos is filled in even when Raycast reports no hit, so it only has
			// meaning when the method returns true.
			var b = plane.Raycast(ray, out dist);
			intersectionPos = ray.origin + ray.direction * dist;
			return b;
		}

		/// 与えられたベクトルの平面に平行なベクトル成分を返す
		public static Vector3 Flattened(this Vector3 v, Vector3 planeNormal)
		{
			// Subtracts the part of v that lies along the unit normal. For example, v (1, 2, 3)
			// with normal (0, 2, 0) gives p (0, 1, 0) and a dot of 2, so the result is (1, 0, 3).
			var p = planeNormal.normalized;
			return (v - Vector3.Dot(v, p) * p);
		}

		/// YZ情報を削除する
		public static Vector3 FlatX(this Vector3 v)
		{
			var ret = v; ret.y = ret.z = 0; return ret;
		}

		/// XZ情報を削除する
		public static Vector3 FlatY(this Vector3 v)
		{
			var ret = v; ret.x = ret.z = 0; return ret;
		}

		/// XY情報を削除する
		public static Vector3 FlatZ(this Vector3 v)
		{
			var ret = v; ret.x = ret.y = 0; return ret;
		}

		/// Zを特定値に置き換える
		public static Vector3 WithZ(this Vector3 v, float z)
		{
			return new Vector3(v.x, v.y, z);
		}

		/// XZ軸のベクトルでYの角度値を8方向のいずれかの方向に丸めて返す
		public static int ToDirIndex(this Vector3 v)
		{
			// Y is dropped after normalizing, so a vector along Y alone leaves (0, 0), which Atan2
			// maps to index 0.
			return v.normalized.XZ().ToDirIndex();
		}

		/// XZ軸のベクトルでYの角度値を8方向のいずれかの方向に丸めて返す
		public static int ToDirIndex(this Vector3 v, Vector3 towards)
		{
			// The direction runs from v to towards, and equal points give a zero vector and so
			// index 0.
			var dir = (towards - v).normalized;
			return dir.ToDirIndex();
		}

		/// XZ軸のベクトルで、Y要素から90度単位の角度値を算出する
		public static int To90Y(this Vector3 v)
		{
			return (Mathf.RoundToInt(v.y) / 90) * 90;
		}

		/// XZ軸のベクトルで、Y要素から90度単位の角度値を算出する
		public static Quaternion To90(this Vector3 v)
		{
			var ret = Quaternion.Euler(0, v.To90Y(), 0);
			Debug.Assert(ret.y == ret.y.ToInt());
			return ret;
		}

		/// Vector3で渡されたデータをint精度に四捨五入して返す
		public static Vector3 ToRound(this Vector3 v)
		{
			// Each component works on its magnitude and then reapplies the sign, so -2.6 is
			// handled like 2.6. Mathf.Sign gives 1 for 0.
			var v_x = (Mathf.Abs(v.x) + 0.5f).ToInt() * (int)Mathf.Sign(v.x);
			var v_y = (Mathf.Abs(v.y) + 0.5f).ToInt() * (int)Mathf.Sign(v.y);
			var v_z = (Mathf.Abs(v.z) + 0.5f).ToInt() * (int)Mathf.Sign(v.z);

			return new Vector3(v_x, v_y, v_z);
		}

		/// 負になる成分に1を足す
		public static Vector3 ToPositive(this Vector3 v)
		{
			var ret = new Vector3(v.x, v.y, v.z);
			if (ret.x < 0) ret.x += 1;
			if (ret.y < 0) ret.y += 1;
			if (ret.z < 0) ret.z += 1;

			return ret;
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCode(this Vector3 v, string separator = ",")
		{
			return v.x.ToStr() + separator + v.y + separator + v.z.ToStr();
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCode(this Vector3 v, int precision, string separator = ",")
		{
			var x = v.x.ToDecUnit(precision).ToStr();
			var y = v.y.ToDecUnit(precision).ToStr();
			var z = v.z.ToDecUnit(precision).ToStr();

			return x + separator + y + separator + z;
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeRound(this Vector3 v, string separator = ",")
		{
			return v.x.ToInt().ToStr() + separator + v.y.ToInt() + separator + v.z.ToInt().ToStr();
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeRound(this Vector3 v, int x, int y, int z, string separator = ",")
		{
			return v.x.ToInt().ToStr() + separator + v.y.ToInt() + separator + v.z.ToInt().ToStr();
		}

		/// カンマ区切りの文字列に変換して返す
		public static string ToStringCodeCompact(this Vector3 v, string separator = ",", bool zeroIsNull = true)
		{
			var s_xz
				= (zeroIsNull && v.x.IsZero() && v.z.IsZero())
				? string.Empty
				: v.x.IsZero() ? v.z.ToInt().ToStr() : v.x.ToInt().ToStr() + separator + v.z.ToInt();
			// Y goes last: a non-empty XZ part gets one separator and an empty one gets two. So
			// (2, 5, 3) gives "2,3,5", (0, 5, 3) gives "3,5" and (0, 5, 0) gives ",,5". A zero y
			// with zeroIsNull adds nothing.
			var s_y
				= (zeroIsNull && v.y.IsZero())
				? string.Empty
				: ((string.IsNullOrEmpty(s_xz)) ? separator + separator : separator)
				+ v.y.ToInt().ToStr();
			return s_xz + s_y;
		}

		/// Vector3で渡されたデータをint精度に四捨五入して返す
		public static Vector3 ToIntVector3(this Vector3 v)
		{
			return new Vector3(v.x.ToInt(), v.y.ToInt(), v.z.ToInt());
		}

		/// yを指定すると90度の方向を計算して結果を返す
		public static Vector3 LookRotationY(this Vector3 pos, Vector3 rot, Vector3 lookPos)
		{
			// The direction points from lookPos to pos, so the result faces away from lookPos. Its
			// Y Euler angle, from 0 to 360, is snapped to a multiple of 90 by integer division,
			// while rot's X and Z are kept.
			var n_rot = (pos - lookPos).normalized;
			return new Vector3(rot.x, (Quaternion.LookRotation(n_rot).eulerAngles.y.ToInt() / 90) * 90, rot.z);
		}

		/// yを指定すると90度の方向を計算して結果を返す
		public static Quaternion ToQuaternion(this Vector3 v)
		{
			return Quaternion.Euler(0, v.To90Y(), 0);
		}

		/// 角度情報を詰めてQuaternionで出す
		public static Quaternion ToQuaternion(this Vector3 v, COORDINATE_SYSTEM type)
		{
			var ret = default(Quaternion);
			switch (type)
			{
				// toQualetro negates Z, normal passes all three angles through, and any other type
				// logs an error and returns default(Quaternion).
				case COORDINATE_SYSTEM.toQualetro: ret = Quaternion.Euler(v.x, v.y, -v.z); break;
				case COORDINATE_SYSTEM.normal: ret = Quaternion.Euler(v.x, v.y, v.z); break;
				default: Debug.LogError("指定された座標軸では機能しません:" + type); break;
			}
			return ret;
		}

		/// Yを0にしてXZ平面に落とす
		public static Vector3 ToVector3xz(this Vector3 v)
		{
			return new Vector3(v.x, 0, v.z);
		}

		/// ベクトルをVector2に変換
		public static Vector2 XY(this Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		/// ベクトルをVector2に変換
		public static Vector2 XZ(this Vector3 v)
		{
			return new Vector2(v.x, v.z);
		}
	}
}
