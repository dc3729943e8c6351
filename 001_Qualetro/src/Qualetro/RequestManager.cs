/*
 * Provides static entry points that create and configure Request components, plus a shared latency
 * log. Each Get* overload fills in defaults (GET method, no form data, a retry limit of 3, and
 * secure true for JSON) and forwards to the fullest overload of its kind. That overload builds
 * headers through RequestHeader, chains the Request setters and returns; the request itself starts
 * when Unity calls its Start. When useRecordRTT is set, Request appends one entry per send through
 * AddLatency, and GetLatency serializes and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

namespace Qualetro {
	public sealed class RequestManager : SingletonMB<RequestManager> {

		// ping(Request RTT) 시간계산
		public static bool useRecordRTT = false;

		/// <summary>
		/// Grows with every recorded send and is emptied only by GetLatency.
		/// </summary>
		static List<LatencyInfo> latencyList = new List<LatencyInfo>();

		/// <summary>
		/// Unlike the other helpers, this one returns the Request and sets no headers, form data or
		/// retry limit; it also does not pass the URL through appendUrl. With no headers the
		/// Request takes its GET path, so a version of 0 or more uses the bundle cache when it is
		/// ready, and a failed send is not resent.
		/// </summary>
		public static Request GetAssetBundle(string url, int version, [Optional] Action<AssetBundle> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback)
		{
			Request request = CreateRequest()
				.SetResponseType(Request.ResponseType.AssetBundle)
				.SetUrl(url)
				.SetCacheVersion(version)
				.SetSuccessCallback(successCallback)
				.SetFailureCallback(failureCallback)
				.SetRetryConfirmCallback(retryConfirmCallback);
			return request;
		}

		/// <summary>
		/// Omitted callbacks arrive as null, which Request stores and skips when invoking.
		/// </summary>
		public static void GetByte(string url, [Optional] Action<byte[]> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback)
		{
			GetByte(Request.HttpMethod.Get, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetByte(Request.HttpMethod method, string url, [Optional] Action<byte[]> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback)
		{
			GetByte(method, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetByte(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional] Action<byte[]> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback)
		{
			GetByte(method, url, data, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		/// <summary>
		/// The core byte overload passes the URL through RequestHeader.appendUrl and sends the
		/// default header dictionary. If that dictionary is non-null, Request sends its entries as
		/// POST form fields whatever method is given.
		/// </summary>
		public static void GetByte(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional, DefaultParameterValue(3)] int retry, [Optional] Action<byte[]> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback)
		{
			url = RequestHeader.appendUrl(url);
			var dic = RequestHeader.GetRequestHeader();

			var req = CreateRequest()
				.SetHttpMethod(method)
				.SetUrl(url)
				.SetResponseType(Request.ResponseType.Byte)
				.SetFormData(data)
				.SetRetryLimit(retry)
				.SetHeaders(dic)
				.SetSuccessCallback(successCallback)
				.SetFailureCallback(failureCallback)
				.SetRetryConfirmCallback(retryConfirmCallback);

		}
		
		/// <summary>
		/// 2D텍스처를 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetTexture(string url, [Optional] Action<Texture2D> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetTexture(Request.HttpMethod.Get, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		/// <summary>
		/// 2D텍스처를 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetTexture(Request.HttpMethod method, string url, [Optional] Action<Texture2D> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetTexture(method, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetTexture(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional] Action<Texture2D> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetTexture(method, url, data, 3, successCallback, failureCallback, retryConfirmCallback);
		}
		
		/// <summary>
		/// Same setup as the byte core, but with the Texture response type, so Request installs a
		/// texture download handler before sending.
		/// </summary>
		public static void GetTexture(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional, DefaultParameterValue(3)] int retry, [Optional] Action<Texture2D> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			url = RequestHeader.appendUrl(url);
			var dic = RequestHeader.GetRequestHeader();
			
			Request request = CreateRequest()
				.SetHttpMethod(method)
				.SetUrl(url)
				.SetResponseType(Request.ResponseType.Texture)
				.SetFormData(data)
				.SetRetryLimit(retry)
				.SetHeaders(dic)
				.SetSuccessCallback(successCallback)
				.SetFailureCallback(failureCallback)
				.SetRetryConfirmCallback(retryConfirmCallback);
		}

		/// <summary>
		/// 문자열을 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetText(string url, [Optional] Action<string> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetText(Request.HttpMethod.Get, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetText(Request.HttpMethod method, string url, [Optional] Action<string> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetText(method, url, null, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetText(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional] Action<string> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetText(method, url, data, 3, successCallback, failureCallback, retryConfirmCallback);
		}
		
		/// <summary>
		/// Unlike the byte and texture cores, this one uses the URL as given, without appendUrl.
		/// </summary>
		public static void GetText(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional, DefaultParameterValue(3)] int retry, [Optional] Action<string> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			var dic = RequestHeader.GetRequestHeader();
			var req = CreateRequest()
				.SetUrl(url)
				.SetHttpMethod(method)
				.SetResponseType(Request.ResponseType.Text)
				.SetFormData(data)
				.SetRetryLimit(retry)
				.SetHeaders(dic)
				.SetSuccessCallback(successCallback)
				.SetFailureCallback(failureCallback)
				.SetRetryConfirmCallback(retryConfirmCallback);
		}

		/// <summary>
		/// JSONString 데이터를 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetJson(string url, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			// The shorter GetJson overloads default to GET with secure set to true and a retry
			// limit of 3.
			GetJson(url, null, true, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetJson(string url, [Optional] WWWForm data, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetJson(url, data, true, successCallback, failureCallback, retryConfirmCallback);
		}
		
		public static void GetJson(string url, [Optional] WWWForm data, [Optional, DefaultParameterValue(true)] bool secure, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetJson(Request.HttpMethod.Get, url, data, secure, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		/// <summary>
		/// JSONString 데이터를 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetJson(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional, DefaultParameterValue(true)] bool secure, [Optional, DefaultParameterValue(3)] int retry, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			var dic = RequestHeader.GetRequestHeader();
			GetJson(method, url, data, dic, secure, retry, successCallback, failureCallback, retryConfirmCallback);
		}
		
		/// <summary>
		/// JSONString 데이터를 서버에서 다운로드 한다.
		/// </summary>
		/// <param name="url">"http" or "https" 로시작하는 웹호스트 페이지 URL(뒤끝에서 제공하는 웹호스트를 사용한다)</param>
		public static void GetJson(string url, [Optional] WWWForm data, [Optional] Dictionary<string, string> headers, [Optional, DefaultParameterValue(true)] bool secure, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			GetJson(Request.HttpMethod.Get, url, data, headers, secure, 3, successCallback, failureCallback, retryConfirmCallback);
		}

		public static void GetJson(Request.HttpMethod method, string url, [Optional] WWWForm data, [Optional] Dictionary<string, string> headers, [Optional, DefaultParameterValue(true)] bool secure, [Optional, DefaultParameterValue(3)] int retry, [Optional] Action<Dictionary<string, object>> successCallback, [Optional] Action<Request.HttpError> failureCallback, [Optional] Action<Request> retryConfirmCallback) {
			url = RequestHeader.appendUrl(url);
			// A nonce is generated on every call but is used only when the method is not GET.
			var nonce = NonceGenerator.Generate();

			var dic = RequestHeader.GetRequestHeader(headers);

			// For GET the caller's form data is sent unchanged; for any other method it is
			// replaced by RequestHeader.GetTSecurePostHeader, built from the nonce code, the
			// secure flag and that data. The secure flag is also stored on the Request.
			Request request = CreateRequest()
				.SetHttpMethod(method)
				.SetSecureMode(secure)
				.SetUrl(url)
				.SetResponseType(Request.ResponseType.Json)
				.SetFormData((method == Request.HttpMethod.Get ? data : RequestHeader.GetTSecurePostHeader(nonce.Code, secure, data)))
				.SetRetryLimit(retry)
				.SetHeaders(dic)
				.SetSuccessCallback(successCallback)
				.SetFailureCallback(failureCallback)
				.SetRetryConfirmCallback(retryConfirmCallback);
		}

		/// <summary>
		/// Latency is truncated to whole milliseconds, so 249.8 becomes 249. responseTime is taken
		/// at the moment of recording, and requestTimeServer stays 0 unless passed, which Request's
		/// call does not do.
		/// </summary>
		public static void AddLatency(string url, int reqTimeUTC, float latency, int reqTimeServerUTC = 0) {
			latencyList.Add(new LatencyInfo {
				url = url,
				requestTime = reqTimeUTC,
				requestTimeServer = reqTimeServerUTC,
				responseTime = Timestamp.now.seconds,
				latency = (int)latency,
			});
		}
		
		/// <summary>
		/// Wraps the list because JsonUtility does not serialize a bare list at the top level.
		/// Clearing afterwards means each entry is returned once, and an empty log gives an empty
		/// items array.
		/// </summary>
		public static string GetLatency() {
			string jsonStr = JsonUtility.ToJson(new ListWrapper<LatencyInfo> { items = latencyList });
			latencyList.Clear();

			return jsonStr;
		}
		
		/// <summary>
		/// 새로운 Request 객체를 생성한다
		/// </summary>
		static Request CreateRequest() {
			GameObject o = new GameObject("Thread");
			o.transform.SetParent(Instance.transform);
			o.hideFlags = HideFlags.HideAndDontSave;
			o.SetActive(true);

			// Request 컴포넌트 부착
			return o.AddComponent<Request>();
		}
	}
}
