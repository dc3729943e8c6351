/*
 * Holds a serialized list of scene entries plus the title scene type. Each SceneInfo gives a
 * scene's back target and loading flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public class SceneInfos : SingletonSO<SceneInfos>
	{
		[SerializeField]
		private List<SceneInfo> scenes;
		[SerializeField]
		private string titleSceneType;
	}

	[Serializable]
	public class SceneInfo
	{
		public string name;
		public string sceneName;
		public bool canGoBack;
		public string backScene;
		public bool useLoading;
	}
}
