/*
 * Works out rectangles for screenshot output from a ScreenShotOption: Crop gives the part of a w
 * by h capture to keep, and Place gives the size and offset of an image laid on a base. The
 * default path scales the source so it covers the requested size and clamps the result to the
 * source. It then offsets horizontally by anchor and centres vertically. The Stretch and
 * PreserveSize cases return the requested size at the origin, with -1 keeping the source value.
 */
using UnityEngine;

namespace Qualetro
{
	public static class ScreenShotOptionExtension
	{
		public static Rect Crop(this ScreenShotOption option, int w, int h)
		{
			float x = 0f;
			float y = 0f;
			float width = w;
			float height = h;
			float scaledWidth = w;
			float scaledHeight = h;
			switch (option.cropOption)
			{
			default:
			{
				float scale;
				float excessWidth;
				// With a width set, the larger ratio is used so both requested sides are covered:
				// a 1000 by 500 capture with 200 by 200 asked gives scale max(0.2, 0.4) = 0.4,
				// scaled 400 by 200, crop 200 by 200, excess width 200, and Center anchoring x =
				// 100, y = 0.
				if (option.width > 0f)
				{
					scale = ((option.height <= 0f) ? (option.width / (float)w) : Mathf.Max(option.width / (float)w, option.height / (float)h));
					// Scaled sizes are truncated to whole pixels, so 333 × 0.3 = 99.9 becomes 99.
					scaledWidth = (int)((float)w * scale);
					scaledHeight = (int)((float)h * scale);
					// Crop size never exceeds the capture size; an unset height takes the scaled one.
					width = ((option.width < (float)w) ? option.width : ((float)w));
					height = Mathf.Min((option.height <= 0f) ? scaledHeight : option.height, (float)h);
					excessWidth = scaledWidth - width;
				}
				else
				{
					// Only height drives the scale here; a height of 0 makes the scale and every
					// size zero.
					scale = option.height / (float)h;
					scaledWidth = (int)((float)w * scale);
					scaledHeight = (int)((float)h * scale);
					width = Mathf.Min(scaledWidth, (float)w);
					height = ((option.height < (float)h) ? option.height : ((float)h));
					excessWidth = scaledWidth - width;
				}
				switch (option.anchorX)
				{
				case AnchorHorizontal.Left:
					x = 0f;
					y = (scaledHeight - height) * 0.5f;
					break;
				case AnchorHorizontal.Center:
					x = (scaledWidth - width) * 0.5f;
					y = (scaledHeight - height) * 0.5f;
					break;
				// Any other align sets x to the scaled width minus the crop width; y is centred
				// for every align.
				default:
					x = excessWidth;
					y = (scaledHeight - height) * 0.5f;
					break;
				}
				break;
			}
			case ScreenShotOption.CropOption.Stretch:
				width = ((option.width == -1f) ? width : option.width);
				height = ((option.height == -1f) ? height : option.height);
				scaledWidth = width;
				scaledHeight = height;
				break;
			case ScreenShotOption.CropOption.PreserveSize:
				width = ((option.width == -1f) ? width : option.width);
				height = ((option.height == -1f) ? height : option.height);
				scaledWidth = w;
				scaledHeight = h;
				break;
			}
			// In the default case x and y are offsets inside the scaled image, not the original
			// capture.
			return new Rect(x, y, width, height);
		}

		/// <summary>
		/// Same layout math as Crop, applied to placing on a bw by bh base. Returns the
		/// placedWidth by placedHeight rectangle, not the scaled base size.
		/// </summary>
		public static Rect Place(this ScreenShotOption option, int bw, int bh, int iw, int ih)
		{
			float x = 0f;
			float y = 0f;
			float width = bw;
			float height = bh;
			float placedWidth = iw;
			float placedHeight = ih;
			switch (option.scaleOption)
			{
			default:
			{
				float scale;
				float w;
				if (option.width > 0f)
				{
					// Scaling is worked out from the base size bw by bh, while iw and ih only seed
					// placedWidth and placedHeight for Stretch.
					scale = ((option.height <= 0f) ? (option.width / (float)bw) : Mathf.Max(option.width / (float)bw, option.height / (float)bh));
					width = (int)((float)bw * scale);
					height = (int)((float)bh * scale);
					placedWidth = ((option.width < (float)bw) ? option.width : ((float)bw));
					placedHeight = Mathf.Min((option.height <= 0f) ? height : option.height, (float)bh);
					w = width - placedWidth;
				}
				else
				{
					scale = option.height / (float)bh;
					width = (int)((float)bw * scale);
					height = (int)((float)bh * scale);
					placedWidth = Mathf.Min(width, (float)bw);
					placedHeight = ((option.height < (float)bh) ? option.height : ((float)bh));
					w = width - placedWidth;
				}
				switch (option.anchorX)
				{
				case AnchorHorizontal.Left:
					x = 0f;
					y = (height - placedHeight) * 0.5f;
					break;
				case AnchorHorizontal.Center:
					x = (width - placedWidth) * 0.5f;
					y = (height - placedHeight) * 0.5f;
					break;
				default:
					x = w;
					y = (height - placedHeight) * 0.5f;
					break;
				}
				break;
			}
			case ScreenShotOption.ScaleOption.Stretch:
				placedWidth = ((option.width == -1f) ? placedWidth : option.width);
				placedHeight = ((option.height == -1f) ? placedHeight : option.height);
				width = placedWidth;
				height = placedHeight;
				break;
			}
			return new Rect(x, y, placedWidth, placedHeight);
		}
	}
}
