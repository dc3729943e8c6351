using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// UI settings shared by every panel: the backdrop colour (taken from the first button cursor
	/// when mouse cursors are set) and the extra margin around a panel.
	/// </summary>
	public class GlobalConfigManager
	{
		public MouseCursorSettings mouseCursorSettings;

		public BackdropSettings backdropSettings = new BackdropSettings();

		public float panelOffset;

		public class MouseCursorSettings
		{
			public ButtonCursor[] buttonCursors = new ButtonCursor[0];
		}

		public class ButtonCursor
		{
			public Color Backdrop;
		}

		public class BackdropSettings
		{
			public Color BackColor = new Color(0f, 0f, 0f, 0.5f);
		}
	}
}
