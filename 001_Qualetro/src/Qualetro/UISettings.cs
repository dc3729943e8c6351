namespace Qualetro
{
	/// <summary>
	/// Settings of the UI as laid out: screen pixels per UI unit.
	/// </summary>
	public static class UISettings
	{
		public static int PixelSize = 1;
	}
}
