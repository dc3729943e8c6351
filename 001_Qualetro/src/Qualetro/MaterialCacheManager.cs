/*
 * Gives an object's renderers a cloned material that uses one of the listed effect shaders, sets
 * that shader's property, and can put the original material back. Every effect call first goes
 * through RegisterMaterial. On a target's first use it clones the first renderer's material,
 * records the original and the clone in two dictionaries keyed by the target, and assigns the
 * clone to every collected renderer. Later calls only switch the clone's shader, so the recorded
 * original stays the one from before the first effect until RevertMaterial restores it and drops
 * both entries.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Sprite・MeshRendererに簡単にエフェクトをかけるマネージャクラス
	/// </summary>
	public sealed class MaterialCacheManager : SingletonMB<MaterialCacheManager>
	{
		#region MATERIALS

		/// <summary>
		/// グレーシェーダー名
		/// </summary>
		public const string SHADER_GRAY_ALPHA = "QUALETRO/MobileGrayAlpha";
		/// <summary>
		/// グレーシェーダー名
		/// </summary>
		public const string SHADER_GRAY_SCALE_VERT = "QUALETRO/MobileGrayscaleVert";
		/// <summary>
		/// 白く描画するシェーダー
		/// </summary>
		public const string SHADER_WHITE = "QUALETRO/MobileWhite";
		/// <summary>
		/// カラーはそのままでアルファを操作するシェーダー
		/// </summary>
		public const string SHADER_UNLIT_ALPHA = "QUALETRO/UnlitAlpha";
		/// <summary>
		/// カラー操作もできるシェーダー
		/// </summary>
		public const string SHADER_TINT = "QUALETRO/UnlitTint";
#endregion

		/// <summary>
		/// The material the first renderer held before the target's first effect; entries are added
		/// and removed together with clonedMaterials.
		/// </summary>
		private Dictionary<GameObject, Material> originMaterials = new Dictionary<GameObject, Material>();
		private Dictionary<GameObject, Material> clonedMaterials = new Dictionary<GameObject, Material>();
		/// <summary>
		/// 指定されたオブジェクトの全レンダラーを把握しておく
		/// </summary>
		private Dictionary<GameObject, List<Renderer>> renderers = new Dictionary<GameObject, List<Renderer>>();

		/// <summary>
		/// グレー化する
		/// </summary>
		public void SetGray(GameObject target)
		{
			if (!RegisterMaterial(target, SHADER_GRAY_ALPHA))
			{
				return;
			}
		}

		/// <summary>
		/// 明るさを指定された%に変える
		/// </summary>
		public void SetBrightness(GameObject target, float rate)
		{
			if (!RegisterMaterial(target, SHADER_UNLIT_ALPHA))
			{
				return;
			}

			var mat = clonedMaterials[target];
			mat.SetFloat("_AlphaMask", rate);
		}

		/// <summary>
		/// 白い見た目にする
		/// </summary>
		public void SetWhite(GameObject target, float alpha)
		{
			if (!RegisterMaterial(target, SHADER_WHITE))
			{
				return;
			}

			var mat = clonedMaterials[target];
			mat.SetFloat("_AlphaMask", alpha);
		}

		/// <summary>
		/// 透明度を変える
		/// </summary>
		public void SetAlpha(GameObject target, float alpha)
		{
			if (!RegisterMaterial(target, SHADER_UNLIT_ALPHA))
			{
				return;
			}

			var mat = clonedMaterials[target];
			mat.SetFloat("_AlphaMask", alpha);
		}

		/// <summary>
		/// 色味を変える
		/// </summary>
		public void SetTint(GameObject target, Color color)
		{
			if (!RegisterMaterial(target, SHADER_TINT))
			{
				return;
			}

			var mat = clonedMaterials[target];
			mat.SetColor("_Color", color);
		}

		/// <summary>
		/// 元のマテリアルに戻す
		/// </summary>
		public void RevertMaterial(GameObject target)
		{
			// A target that was never registered or was already reverted has nothing to restore,
			// so the error is logged and nothing changes.
			if (!clonedMaterials.ContainsKey(target))
			{
				Debug.LogError(target + "はマテリアルが登録されていません");
				return;
			}

			var mat = originMaterials[target];
			originMaterials.Remove(target);
			clonedMaterials.Remove(target);

			// The renderer list stays cached after a revert, and the next first registration for
			// this target rebuilds it.
			var rens = renderers[target];
			for (int i = 0; i < rens.Count; i++)
			{
				rens[i].material = mat;
			}
		}

		/// <summary>
		/// マテリアル情報を登録する
		/// </summary>
		private bool RegisterMaterial(GameObject target, string shaderName)
		{
			// When the target is already registered, only the clone's shader changes: the
			// renderers already hold this clone, and the recorded original is kept.
			if (clonedMaterials.ContainsKey(target))
			{
				clonedMaterials[target].shader = Shader.Find(shaderName);
				return true;
			}

			renderers[target] = target.GetComponentsInChildrenWithoutAll<Renderer>().ToList();

			// First() throws when no renderer is found, and this one renderer's material is the
			// source for every renderer of the target.
			var renderer = renderers[target].First();
			var mat = renderer.material;
			var cloneMat = mat.Clone(shaderName);
			if (cloneMat == null)
			{
				Debug.LogError(shaderName + " というシェーダーが使われていますか？最初にそれを確認してください");
				return false;
			}

			originMaterials[target] = mat;
			clonedMaterials[target] = cloneMat;

			// The main texture is carried over so the clone still shows the source image.
			if (mat.mainTexture != null) cloneMat.mainTexture = mat.mainTexture;

			SetMaterial(target, cloneMat);
			return true;
		}

		/// <summary>
		/// マテリアルを差し替える
		/// </summary>
		private void SetMaterial(GameObject target, Material mat)
		{
			var rens = renderers[target];
			for (int i = 0; i < rens.Count; i++)
			{
				rens[i].material = mat;
			}
		}
	}
}
