/*
 * Static facade that forwards share requests to one shared SocialShareImpl, whose virtual methods
 * call ShareSheet.Show with the message, the title and, for image shares, the path of the image
 * saved as a PNG file.
 */
using System.Runtime.InteropServices;
using UnityEngine;

namespace Qualetro
{
	public sealed class SocialShare
	{
		private static readonly SocialShareImpl impl = new SocialShareImpl();

		public static void Share(Texture2D image, string message, [Optional] string title)
		{
			impl.Share(image, message, title);
		}

		public static void Share(string message, string title)
		{
			impl.Share(message, title);
		}
	}
	public class SocialShareImpl
	{
		public virtual void Share(Texture2D image, string message, string title)
		{
			ShareSheet.Show(message, title, WriteImage(image));
		}

		public virtual void Share(string message, string title)
		{
			ShareSheet.Show(message, title, null);
		}

		protected string WriteImage(Texture2D image, string filepath = "screenshot.png")
		{
			// Uses the same default file name on each call, so File.WriteAllBytes overwrites the
			// previous image.
			string path = System.IO.Path.Combine(Application.persistentDataPath, filepath);
			System.IO.File.WriteAllBytes(path, image.EncodeToPNG());
			return path;
		}
	}
}
