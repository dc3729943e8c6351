/*
 * Slides a tween and flips two sets of objects whenever the bound toggle value changes.
 */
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
		// If the tween object is still at the origin, it is pushed 300 units left and the tween
		// start is set equal to its end. The iterator has no yield before this point, so
		// StartCoroutine runs it at once, inside Awake.
		if (this.uiTween.transform.localPosition == Vector3.zero)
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
			// The tween plays forward when the value turns false and in reverse when it turns
			// true.
			this.uiTween.Play(!newValue);
		}
		GameObject[] shownObjects = base.gameObjects;
		for (int i = 0; i < shownObjects.Length; i++)
		{
			GameObject shown = shownObjects[i];
			shown.SetActive(newValue);
		}
		GameObject[] hiddenObjects = base.reversedGameObjects;
		for (int j = 0; j < hiddenObjects.Length; j++)
		{
			GameObject hidden = hiddenObjects[j];
			hidden.SetActive(!newValue);
		}
	}

	[SerializeField]
	private TweenPosition uiTween;
}
