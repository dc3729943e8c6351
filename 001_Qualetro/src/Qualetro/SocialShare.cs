using System.Runtime.InteropServices;
using UnityEngine;

namespace Qualetro
{
	public sealed class SocialShare
	{
		private static readonly SocialShareImpl impl;

		/// <summary>
		/// Omitting title passes null.
		/// </summary>
		public static void Share(Texture2D image, string message, [Optional] string title)
		{
		}

		public static void Share(string message, string title)
		{
		}
	}
	public class SocialShareImpl
	{
		public virtual void Share(Texture2D image, string message, string title)
		{
		}

		public virtual void Share(string message, string title)
		{
		}

		/// <summary>
		/// Without a filepath argument the file name is "screenshot.png".
		/// </summary>
		protected string WriteImage(Texture2D image, string filepath = "screenshot.png")
		{
			return null;
		}
	}
}
