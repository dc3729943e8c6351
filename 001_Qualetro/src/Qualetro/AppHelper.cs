using UnityEngine;

namespace Qualetro
{
	public static class AppHelper
	{
		/// <summary>
		/// The store page of this app.
		/// </summary>
		public static string reviewUrl
		{
			get
			{
				return "market://details?id=" + Application.identifier;
			}
		}
	}
}
