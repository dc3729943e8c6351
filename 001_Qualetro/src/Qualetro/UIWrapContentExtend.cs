/*
 * Wrap content that, on its first wrap, locates the cascade window owning its children before the
 * usual wrapping runs.
 */
using System;
using Essential.CascadeWindow;

namespace Qualetro
{
	public class UIWrapContentExtend : UIWrapContent
	{
		public bool firstTime
		{
			get
			{
				return this.mFirstTime;
			}
		}

		public override void WrapContent()
		{
			if (this.mFirstTime)
			{
				// Without a CascadeObjectExtend below this transform the first wrap throws;
				// otherwise the window is taken from that object's parents.
				CascadeObjectExtend componentInChildrenExtend = base.transform.GetComponentInChildrenExtend<CascadeObjectExtend>();
				if (componentInChildrenExtend == null)
				{
					throw new ArgumentNullException("you most attach to CascadeObject before using it");
				}
				this.mCascadeWindow = componentInChildrenExtend.GetComponentInParent<CascadeWindow>();
			}
			base.WrapContent();
		}
	}
}
