using System;
using UnityEngine;

namespace Qualetro
{
	public class LoadingController : LoadingControllerBase
	{
		[SerializeField]
		private UITweener animMask;
		[SerializeField]
		private UIWidget widLoading;
		private Action callback;
	}
}
