/*
 * Each fixed step, copies the render queue of the target widget's draw call, shifted by an offset,
 * onto every material of the child renderers collected at Start. The work is skipped while the
 * computed queue equals the last one applied.
 */
using UnityEngine;

namespace Qualetro
{
	// Token: 0x020001F8 RID: 504
	public sealed class RenderQueueModifier : MonoBehaviour
	{
		private void Start()
		{
			this.renderers = base.GetComponentsInChildren<Renderer>();
		}

		public void SetTarget(UIWidget target)
		{
			this.target = target;
		}

		private void FixedUpdate()
		{
			if (this.target == null || this.target.drawCall == null)
			{
				return;
			}
			if (this.queueOffset <= 0 && this.renderers == null)
			{
				return;
			}
			// Back places the renderers one below the widget's queue and ignores queueOffset,
			// while Front adds queueOffset; a draw call at 3000 with offset 2 gives 3002.
			int queue = this.target.drawCall.renderQueue + ((this.type == RenderQueueModifier.RenderType.Back) ? -1 : this.queueOffset);
			if (queue == this.lastQueue)
			{
				return;
			}
			this.lastQueue = queue;
			int rendererCount = this.renderers.Length;
			for (int i = 0; i < rendererCount; i++)
			{
				// Renderers flagged DontSaveInBuild are skipped only in Back mode, and inactive
				// renderers are skipped in either mode.
				if ((this.renderers[i].hideFlags != HideFlags.DontSaveInBuild || this.type != RenderQueueModifier.RenderType.Back) && this.renderers[i].gameObject.activeInHierarchy)
				{
					if (this.renderers[i].sharedMaterial != null)
					{
						this.renderers[i].sharedMaterial.renderQueue = queue;
					}
					Material[] sharedMaterials = this.renderers[i].sharedMaterials;
					for (int j = 0; j < sharedMaterials.Length; j++)
					{
						sharedMaterials[j].renderQueue = queue;
					}
				}
			}
		}

		[SerializeField]
		private UIWidget target;

		[SerializeField]
		private RenderQueueModifier.RenderType type;

		[SerializeField]
		private int queueOffset;

		private Renderer[] renderers;

		private int lastQueue;

		// Token: 0x02000485 RID: 1157
		public enum RenderType
		{
			// Token: 0x040016A1 RID: 5793
			Front,
			// Token: 0x040016A2 RID: 5794
			Back
		}
	}
}
