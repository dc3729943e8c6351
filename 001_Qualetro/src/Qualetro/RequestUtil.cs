/*
 * Wraps RequestManager's callback requests and UnityWebRequest's awaitable requests in small
 * static helpers for JSON, bytes, text and textures. The callback helpers never pass an error on
 * to the caller: a failure reaches it as null, or as false for textures. The text and texture
 * helpers keep a disk cache, one file per URL, named by the MD5 of the URL under
 * Application.persistentDataPath. They check for that file first and, on a hit, read it and invoke
 * the callback before returning. On a miss they request the data, and the cache-writing paths save
 * it before calling back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UniRx.Async;
using UnityEngine.Networking;


namespace Qualetro
{
	public sealed class RequestUtil
	{

		// url をキャッシュしておくファイル名・パスを取得
		public static string GetCacheFilepath(string url, string path="")
		{
			// Path.Combine skips an empty segment, so with the default path "" the file sits
			// directly in persistentDataPath. The same URL always maps to the same name, and
			// nothing here expires or refreshes a cached file.
			return Path.Combine(Application.persistentDataPath, path, ConvertUtil.MD5(url));
		}

		// url がキャッシュされているか確認
		public static bool IsCached(string url) { return IsCachedFile(GetCacheFilepath(url)); }

		// キャッシュファイルが存在するか確認
		public static bool IsCachedFile(string filename) { return File.Exists(filename); }


		// [api] ----------------------------------------------------------

		// レスポンスが返ってきたらjsonに変換して、callbackに返す
		public static void Api(string url, WWWForm data, Action<Dictionary<string, object>> callback = null)
		{
			// The error value is discarded, so a null dictionary is the only sign of failure the
			// caller gets.
			RequestManager.GetJson(url, data,
				json => {
					callback?.Invoke(json);
				},
				error => {
					callback?.Invoke(null);
				});
		}
		public static void Api(string url, WWWForm data, bool secure, Action<Dictionary<string, object>> callback = null)
		{
			RequestManager.GetJson(url, data, secure,
				json => {
					callback?.Invoke(json);
				},
				error => {
					callback?.Invoke(null);
				});
		}

		// レスポンスが返ってきたらjsonに変換して、callbackに返す
		// APIリクエスト用
		public static void Api(string url, WWWForm data, Dictionary<string, string> headers, Action<Dictionary<string, object>> callback = null)
		{
			// This overload always passes true for secure; use the next overload to choose the
			// value.
			RequestManager.GetJson(url, data, headers, true,
				json => {
					callback?.Invoke(json);
				},
				error => {
					callback?.Invoke(null);
				});
		}
		public static void Api(string url, WWWForm data, Dictionary<string, string> headers, bool secure, Action<Dictionary<string, object>> callback = null)
		{
			RequestManager.GetJson(url, data, headers, secure,
				json => {
					callback?.Invoke(json);
				},
				error => {
					callback?.Invoke(null);
				});
		}



		// [非同期] byte 取得 -----------------------------------------------

		public static async UniTask<byte[]> ByteAsync(string url)
		{
			using (var req = UnityWebRequest.Get(url))
			{
				await req.SendWebRequest();
				// The data is read inside the using block because disposing the request also
				// disposes its download handler.
				return req.downloadHandler.data;
			}
		}
		public static async UniTask<byte[]> ByteAsync(string url, System.Threading.CancellationToken ct)
		{
			using (var req = UnityWebRequest.Get(url))
            {
				// Cancelling ct ends the wait without returning a body, and the using block still
				// disposes the request.
				await req.SendWebRequest().ToUniTask(null, PlayerLoopTiming.Update, ct);
				return req.downloadHandler.data;
			}
		}
		public static async UniTask<byte[]> ByteAsync(string url, WWWForm form)
		{
			using (var req = UnityWebRequest.Post(url, form))
            {
				await req.SendWebRequest();
				return req.downloadHandler.data;
			}
		}
		public static async UniTask<byte[]> ByteAsync(string url, System.Threading.CancellationToken ct, WWWForm form)
		{
			using (var req = UnityWebRequest.Post(url, form))
            {
				await req.SendWebRequest().ToUniTask(null, PlayerLoopTiming.Update, ct);
				return req.downloadHandler.data;
			}
		}


		// [byte] ----------------------------------------------------------

		public static void Byte(string url, Action<byte[]> callback = null)
		{
			// As with Api, a failed download reaches the callback as null.
			RequestManager.GetByte(url,
				bytes => {
					callback?.Invoke(bytes);
				},
				error => {
					callback?.Invoke(null);
				});
		}


		////////////////////////////////////////////////////////////////////
		///  TEXT
		////////////////////////////////////////////////////////////////////

		public static void Text(string url, Action<string> callback = null)
		{
			// Uses the default cache path, so the first successful download is written to disk and
			// later calls for the same URL read that file instead of making a request.
			Text(url, GetCacheFilepath(url), callback);
		}

		public static void TextWithoutCache(string url, Action<string> callback = null)
		{
			// Neither reads nor writes the cache.
			_Text_Request(url, callback);
		}



		// filepath が指定されていたらキャッシュしてくれる
		public static void Text(string url, string cacheFilepath, Action<string> callback = null)
		{
			// filepath が指定されている場合、キャッシュの存在を確認します
			if (IsCachedFile(cacheFilepath))
			{
				// A cache hit is read synchronously, so the callback runs before Text returns. On
				// a miss, it runs whenever RequestManager calls back.
				_Text_LoadCache(cacheFilepath, callback);
			}
			else
			{
				_Text_RequestAndMakeCache(url, cacheFilepath, callback);
			}
		}


		// Private ------------------------------

		private static void _Text_Request(string url, Action<string> callback = null)
		{
			RequestManager.GetText(url,
				data =>
				{
					callback?.Invoke(data);
				},
				error =>
				{
					callback?.Invoke(null);
				});
		}

		// filepath が指定されていたらキャッシュしてくれる
		private static void _Text_RequestAndMakeCache(string url, string filepath, Action<string> callback = null)
		{
			RequestManager.GetText(url,
				data =>
				{
					// CreateDirectory creates a missing subfolder in filepath and does nothing if
					// the folder already exists. The file is written before the callback, so a
					// write exception skips the callback.
					Directory.CreateDirectory(Path.GetDirectoryName(filepath));
					File.WriteAllText(filepath, data);
					callback?.Invoke(data);
				},
				error =>
				{
					callback?.Invoke(null);
				});
		}

		private static void _Text_LoadCache(string filepath, Action<string> callback = null)
		{
			// データの読み込み
			try
			{
				callback?.Invoke(File.ReadAllText(filepath));
			}
			catch (Exception e)
			{
				// Any read failure, such as a file removed after the existence check, is reported
				// as null.
				callback?.Invoke(null);
			}
		}







		////////////////////////////////////////////////////////////////////
		///  TEXTURE
		////////////////////////////////////////////////////////////////////


		public static void Texture(string url, UITexture uiTexture, Action<bool> callback = null)
		{
			// filepath が指定されている場合、キャッシュの存在を確認します
			var cacheFilepath = GetCacheFilepath(url);

			if (IsCachedFile(cacheFilepath))
			{
				_Texture_LoadCache(cacheFilepath, uiTexture, callback);
			}
			else
			{
				// This overload never writes the cache, so a miss downloads the texture every
				// time. Only a file saved by the overload that takes cacheFilepath, with this same
				// default path, is ever read here.
				_Texture_Request(url, uiTexture, callback);
			}
		}

		public static void Texture(string url, string cacheFilepath, UITexture uiTexture, Action<bool> callback = null)
		{
			// filepath が指定されている場合、キャッシュの存在を確認します
			if (IsCachedFile(cacheFilepath))
			{
				_Texture_LoadCache(cacheFilepath, uiTexture, callback);
			}
			else
			{
				_Texture_RequestAndMakeCache(url, cacheFilepath, uiTexture, callback);
			}
		}




		// Private ------------------------

		private static void _Texture_Request(string url, UITexture uiTexture, Action<bool> callback = null)
		{
			RequestManager.GetTexture(url,
				texture =>
				{
					// On failure the UITexture keeps whatever it showed before.
					uiTexture.mainTexture = texture;
					callback?.Invoke(true);
				},
				error =>
				{
					callback?.Invoke(false);
				});
		}


		private static void _Texture_RequestAndMakeCache(string url, string filepath, UITexture uiTexture, Action<bool> callback = null)
		{
			RequestManager.GetTexture(url,
				texture =>
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filepath));
					// The cache always holds PNG data, whatever format was downloaded, and
					// LoadImage in _Texture_LoadCache decodes it.
					File.WriteAllBytes(filepath, texture.EncodeToPNG());
					uiTexture.mainTexture = texture;
					callback?.Invoke(true);
				},
				error =>
				{
					callback?.Invoke(false);
				});
		}


		private static void _Texture_LoadCache(string filepath, UITexture uiTexture, Action<bool> callback = null)
		{
			// データの読み込み
			try
			{
				var bytes = File.ReadAllBytes(filepath);
				// The 0 by 0 size is only a starting point, because LoadImage resizes the texture
				// to the decoded image. An exception while reading is reported as false.
				var texture = new Texture2D(0, 0);
				texture.LoadImage(bytes);
				uiTexture.mainTexture = texture;
				callback?.Invoke(true);
			}
			catch (Exception e)
			{
				callback?.Invoke(false);
			}
		}
	}
}
