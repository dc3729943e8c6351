/*
 * Shows or hides target and targets once in Awake from the no-ads flag, or from its inverse when
 * reversed is set. Changes to the flag after Awake are not picked up here.
 */
using Qualetro;
using UnityEngine;

public class ToggleActive_IAP : MonoBehaviour
{
	private void Awake()
	{
		bool flag = this.target != null;
		if (flag)
		{
			bool active = this.reversed
				? !AdControl.isNoAds
				: AdControl.isNoAds;
			this.target.SetActive(active);
		}
		bool flag2 = this.targets != null;
		if (flag2)
		{
			bool active = this.reversed
				? !AdControl.isNoAds
				: AdControl.isNoAds;
			this.targets.ForEach(delegate(GameObject g)
			{
				g.SetActive(active);
			});
		}
	}

	[Space(10f)]
	[SerializeField]
	private GameObject target;

	[SerializeField]
	private GameObject[] targets;

	[Space(10f)]
	[SerializeField]
	private bool reversed;
}
