using System;
using UnityEngine;

namespace Qualetro
{
	public class ToastMessage : UnityEngine.MonoBehaviour
	{
		[UnityEngine.Space]
		[SerializeField]
		private UILabel lblMessage;
		[UnityEngine.Space]
		[SerializeField]
		private float _height;
		protected Action onEnded;

		public bool isEnded
		{
			get;
			protected set;
		}
	}
}
