using System.Collections;
using Qualetro;
using UnityEngine;

public partial class ButtonNoAds : BindGameObjectToggle
{
	protected override void Awake()
	{
		base.Awake();
		base.StartCoroutine(this.LazyAwake());
	}

	private IEnumerator LazyAwake()
	{
		bool flag = this.uiTween.transform.localPosition == Vector3.zero;
		if (flag)
		{
			this.uiTween.transform.localPosition = Vector3.left * 300f;
			this.uiTween.from = this.uiTween.to;
		}
		yield break;
	}

	protected override void OnValueChanged(bool newValue)
	{
		bool flag = this.uiTween != null;
		if (flag)
		{
			this.uiTween.Play(!newValue);
		}
		GameObject[] array = base.gameObjects;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject @object = array[i];
			@object.SetActive(newValue);
		}
		GameObject[] array2 = base.reversedGameObjects;
		for (int j = 0; j < array2.Length; j++)
		{
			GameObject object2 = array2[j];
			object2.SetActive(!newValue);
		}
	}

	[SerializeField]
	private TweenPosition uiTween;
}
