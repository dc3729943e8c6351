/*
 * Button wrapper that loads the scene named by sceneType when clicked. It can also be triggered
 * from code through Click. isEnabled reads and writes the wrapped button's enabled state directly.
 */
using Qualetro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WidgetChangeScene : MonoBehaviour
{
	public bool isEnabled
	{
		get
		{
			return this.btnChange.isEnabled;
		}
		set
		{
			this.btnChange.isEnabled = value;
		}
	}

	private void Awake()
	{
		UIEventListener.Get(this.btnChange.gameObject).onClick += delegate(GameObject _)
		{
			this.OnClick_Change();
		};
	}

	public void Click()
	{
		this.OnClick_Change();
	}

	private void OnClick_Change()
	{
		// Loading by name replaces the open scenes under Unity's default single load mode.
		SceneManager.LoadScene(this.sceneType);
	}

	[Space(10f)]
	[SerializeField]
	private UIButton btnChange;

	[Space(10f)]
	[SerializeField]
	[PopupConstants(typeof(SceneType))]
	private string sceneType;
}
