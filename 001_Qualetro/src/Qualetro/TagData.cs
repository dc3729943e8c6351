/*
 * ScriptableObject holding a serialized array of tag names, with a static instance, a
 * non-serialized read-only list field, string enumeration, serialization callbacks and a Constants
 * class of tag strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public sealed class TagData : ScriptableObject, ISerializationCallbackReceiver, IEnumerable<string>, IEnumerable
	{
		public class EditorHelper
		{
			private TagData data;

			public TagData Target
			{
				get
				{
					return null;
				}
			}

			public IList<string> Tags
			{
				get
				{
					return null;
				}
			}

			public void UpdateTags(IEnumerable<string> tags)
			{
			}
		}

		/// <summary>
		/// Repeats Unity's default tag names, with Root as the one extra entry.
		/// </summary>
		public class Constants
		{
			public const string UNTAGGED = "Untagged";

			public const string RESPAWN = "Respawn";

			public const string FINISH = "Finish";

			public const string EDITORONLY = "EditorOnly";

			public const string MAINCAMERA = "MainCamera";

			public const string GAMECONTROLLER = "GameController";

			public const string PLAYER = "Player";

			public const string ROOT = "Root";
		}

		private static TagData instance;

		private static bool loaded;

		/// <summary>
		/// Serialized by Unity as part of the asset, so this array is the field that persists.
		/// </summary>
		[SerializeField]
		private string[] tags;

		/// <summary>
		/// Marked NonSerialized, so Unity leaves it out of the asset and only the tags array is
		/// stored.
		/// </summary>
		[NonSerialized]
		private IList<string> readonlyTags;

		public static IList<string> Tags => null;

		public static bool IsValidTag(string tag)
		{
			return default(bool);
		}

		public static bool IsDefaultUnityTag(string tag)
		{
			return default(bool);
		}

		void ISerializationCallbackReceiver.OnAfterDeserialize()
		{
		}

		void ISerializationCallbackReceiver.OnBeforeSerialize()
		{
		}

		public IEnumerator<string> GetEnumerator()
		{
			return null;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return null;
		}
	}
}
