using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro {
  /// <summary>
  /// Serializable name and value pair for one request header.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x2000186")]
  [Serializable]
  public struct RequestHeader {
    [global::Il2CppDummyDll.Token(Token = "0x4000B5D")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
    public string key;

    [global::Il2CppDummyDll.Token(Token = "0x4000B5E")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x8")]
    public string value;

    /// <summary>
    /// Appends the app version as the query parameter v.
    /// </summary>
    public static string appendUrl(string url) {
      return url + (url.Contains("?") ? "&" : "?") + "v=" + Uri.EscapeDataString(Application.version);
    }

    /// <summary>
    /// The headers to send: a copy of the given ones, or null when none are given.
    /// </summary>
    public static Dictionary<string, string> GetRequestHeader(Dictionary<string, string> headers = null) {
      return headers == null ? null : new Dictionary<string, string>(headers);
    }

    /// <summary>
    /// The POST form; in secure mode it carries the request's nonce.
    /// </summary>
    public static WWWForm GetTSecurePostHeader(string nonce, bool secure, WWWForm data) {
      WWWForm form = data ?? new WWWForm();
      if (secure) {
        form.AddField("nonce", nonce);
      }
      return form;
    }
  }
}
