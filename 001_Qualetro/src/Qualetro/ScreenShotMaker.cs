using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// 화면 캡처: 화면 크기의 캡처를 option의 크롭 영역만큼 잘라 Texture2D로 만든다
	/// </summary>
	public class ScreenShotMaker : MonoBehaviour
	{
		public ScreenShotOption option;

		public Texture2D Capture()
		{
			Rect rect = option.Crop(Screen.width, Screen.height);
			return new Texture2D((int)rect.width, (int)rect.height);
		}
	}
}
