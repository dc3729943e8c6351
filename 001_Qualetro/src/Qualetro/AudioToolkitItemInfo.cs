using System;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// Identifies one audio item by category name and item id.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x200011E")]
  [Serializable]
  public sealed class AudioToolkitItemInfo {
    [global::Il2CppDummyDll.Token(Token = "0x4000A36")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string categoryName;

    [global::Il2CppDummyDll.Token(Token = "0x4000A37")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public string itemId;

    /// <summary>
    /// Defaults to false, so an item counts as non-music unless set.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x4000A38")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    public bool isMusic;

    [SerializeField]
    private AudioToolkitClip.Type clipType;

    [SerializeField]
    private float clipVolume = 1f;

    /// <summary>
    /// The database's item of this id; this info itself where the database has none.
    /// </summary>
    private AudioToolkitItemInfo entry {
      get { return AudioToolkitManager.Instance.database.GetInfo(itemId) ?? this; }
    }

    public AudioToolkitClip.Type sfxType {
      get { return entry.clipType; }
    }

    /// <summary>
    /// The item's volume; a change also reaches its clip if that is playing.
    /// </summary>
    public float volume {
      get { return entry.clipVolume; }
      set {
        entry.clipVolume = value;
        var clip = AudioToolkit.Find(category, itemId);
        if (clip != null) clip.volume = value;
      }
    }

    /// <summary>
    /// The name of the clip playing this item; empty while none plays.
    /// </summary>
    public string name {
      get {
        var clip = AudioToolkit.Find(category, itemId);
        return clip != null ? clip.name : string.Empty;
      }
    }

    private string category {
      get { return sfxType.Equals(AudioToolkitClip.Type.Music) ? AudioToolkit.Category.Music : AudioToolkit.Category.SFX; }
    }
  }
}
