using UnityEngine;

namespace Qualetro
{
	public static class ScreenShotOptionExtension
	{
		/// <summary>
		/// Returns the source rectangle to take from a w by h capture. For Stretch and
		/// PreserveSize, a width or height of -1 keeps the capture size.
		/// </summary>
		public static Rect Crop(this ScreenShotOption option, int w, int h)
		{
			float x = 0f;
			float y = 0f;
			float width = w;
			float height = h;
			float num = w;
			float num2 = h;
			switch (option.cropOption)
			{
			default:
			{
				float num4;
				float width2;
				if (option.width > 0f)
				{
					// With both sizes set the larger ratio wins, so the scaled capture covers the
					// target. E.g. 1080x1920 to 540x540: max(0.5, 0.28125) = 0.5 gives 540x960,
					// and Center crops 540x540 at x=0, y=210.
					num4 = ((option.height <= 0f) ? (option.width / (float)w) : Mathf.Max(option.width / (float)w, option.height / (float)h));
					num = (int)((float)w * num4);
					num2 = (int)((float)h * num4);
					// Crop size never exceeds the capture size; an unset height takes the scaled one.
					width = ((option.width < (float)w) ? option.width : ((float)w));
					height = Mathf.Min((option.height <= 0f) ? num2 : option.height, (float)h);
					width2 = num - width;
				}
				else
				{
					num4 = option.height / (float)h;
					num = (int)((float)w * num4);
					num2 = (int)((float)h * num4);
					width = Mathf.Min(num, (float)w);
					height = ((option.height < (float)h) ? option.height : ((float)h));
					width2 = num - width;
				}
				switch (option.anchorX)
				{
				case AnchorHorizontal.Left:
					x = 0f;
					y = (num2 - height) * 0.5f;
					break;
				case AnchorHorizontal.Center:
					x = (num - width) * 0.5f;
					y = (num2 - height) * 0.5f;
					break;
				// Any other align sets x to the scaled width minus the crop width; y is centred
				// for every align.
				default:
					x = width2;
					y = (num2 - height) * 0.5f;
					break;
				}
				break;
			}
			case ScreenShotOption.CropOption.Stretch:
				width = ((option.width == -1f) ? width : option.width);
				height = ((option.height == -1f) ? height : option.height);
				num = width;
				num2 = height;
				break;
			case ScreenShotOption.CropOption.PreserveSize:
				width = ((option.width == -1f) ? width : option.width);
				height = ((option.height == -1f) ? height : option.height);
				num = w;
				num2 = h;
				break;
			}
			return new Rect(x, y, width, height);
		}

		/// <summary>
		/// Same layout math as Crop, applied to placing on a bw by bh base. Returns the placed
		/// width2 by height2 rectangle, not the scaled base size.
		/// </summary>
		public static Rect Place(this ScreenShotOption option, int bw, int bh, int iw, int ih)
		{
			float x = 0f;
			float y = 0f;
			float width = bw;
			float height = bh;
			float width2 = iw;
			float height2 = ih;
			switch (option.scaleOption)
			{
			default:
			{
				float num4;
				float w;
				if (option.width > 0f)
				{
					num4 = ((option.height <= 0f) ? (option.width / (float)bw) : Mathf.Max(option.width / (float)bw, option.height / (float)bh));
					width = (int)((float)bw * num4);
					height = (int)((float)bh * num4);
					width2 = ((option.width < (float)bw) ? option.width : ((float)bw));
					height2 = Mathf.Min((option.height <= 0f) ? height : option.height, (float)bh);
					w = width - width2;
				}
				else
				{
					num4 = option.height / (float)bh;
					width = (int)((float)bw * num4);
					height = (int)((float)bh * num4);
					width2 = Mathf.Min(width, (float)bw);
					height2 = ((option.height < (float)bh) ? option.height : ((float)bh));
					w = width - width2;
				}
				switch (option.anchorX)
				{
				case AnchorHorizontal.Left:
					x = 0f;
					y = (height - height2) * 0.5f;
					break;
				case AnchorHorizontal.Center:
					x = (width - width2) * 0.5f;
					y = (height - height2) * 0.5f;
					break;
				default:
					x = w;
					y = (height - height2) * 0.5f;
					break;
				}
				break;
			}
			case ScreenShotOption.ScaleOption.Stretch:
				width2 = ((option.width == -1f) ? width2 : option.width);
				height2 = ((option.height == -1f) ? height2 : option.height);
				width = width2;
				height = height2;
				break;
			}
			return new Rect(x, y, width2, height2);
		}
	}
}
