/*
 * Runs one HTTP request as a self-destroying Unity component. Fluent setters fill in the method,
 * URL, form data, headers, response type, cache version, retry limit and callbacks, then Unity's
 * Start launches the ProcRequest coroutine. ProcRequest waits for network reachability, builds a
 * POST or GET UnityWebRequest and hands it to DispatchRequest. DispatchRequest sets the timeout,
 * sends, records latency, turns failures into the error property, and retries by restarting
 * ProcRequest until retryLimit is used up. If error is still Unknown afterwards, the ProcResponse
 * method for the response type passes the result to the success callback. LazyDestroy then reports
 * any remaining error to the failure callback and destroys the GameObject.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Qualetro {
	public sealed partial class Request : MonoBehaviour
	{
		public enum HttpMethod
		{
			Get, Post
		}

		/// <summary>
		/// Unknown (0) doubles as "no error": every success check in this class tests error ==
		/// Unknown. Codes from the HTTP status or the response body are cast straight in, so a
		/// value such as 404 or 200 yields an unnamed member.
		/// </summary>
		public enum HttpError
		{
			// < 400
			Unknown = 0,
			Offline = 1,  // 로컬 네트워크에서 인터넷 연결이 안되어 있거나 웹호스트과 통신할 수 없을 때 발생되는 에러
			Maintenance = 2, // 유지보수(웹호스트)
			Unauthorized = 401, // 인증 실패
			Forbidden = 403, // 접근 금지
			RequestTimeout = 408, // 요청 타임아웃

			// >= 500
			InternalServerError = 500, // 서버 내부 에러
			ServiceUnavailable = 503, // 서비스 이용 불가
		}

		/// <summary>
		/// Selects both the download handler DispatchRequest installs and the ProcResponse method
		/// that receives the payload.
		/// </summary>
		public enum ResponseType
		{
			AssetBundle,
			Byte,
			Texture,
			Text,
			Json
		}

		/// <summary>
		/// Request timeouts in seconds, chosen in DispatchRequest: TIME_OUT for every non-bundle
		/// type, and one of the other two for asset bundles depending on isFontBundle.
		/// </summary>
		const int TIME_OUT = 37;
		const int TIME_OUT_BUNDLE = 87;
		const int TIME_OUT_FONT_BUNDLE = 120; // 폰트번들
		
		/// <summary>
		/// Shared by every Request. DispatchRequest increments it before each send, retries
		/// included, so it holds the id of the latest send across all instances, and 0 before any
		/// send.
		/// </summary>
		static int REQ_ID = 0; // 요청 ID
		
		int reqId = -1;
		/// <summary>
		/// Number of resends allowed after the first failed send; 0 means a single attempt.
		/// </summary>
		int retryLimit = 0;

		int reqTimeUTC;
		float reqTime;

		HttpMethod method;
		bool secure;
		ResponseType responseType;
		string url;
		WWWForm formData = null; // POST 전송할 폼 데이터
		Dictionary<string, string> headers = null; // 헤더 파마미터
		/// <summary>
		/// Only a value of 0 or more on an AssetBundle GET, with Caching.ready, makes ProcRequest
		/// use the versioned cache.
		/// </summary>
		int cache = -1; // 캐시 버전(-1는 캐시 사용하지 않음)
		bool isFontBundle = false; // 폰트번들 여부
		
		/// <summary>
		/// Only the GET path stores its request here, so Kill can abort it; the POST path keeps its
		/// request in a local variable.
		/// </summary>
		UnityWebRequest www = null;
		/// <summary>
		/// Stored as Delegate and called with DynamicInvoke, so the argument passed must match the
		/// T given to the setter: onSuccess gets the payload of the response type, onFailure an
		/// HttpError, and onRetryConfirm this Request.
		/// </summary>
		Delegate onRetryConfirm;
		Delegate onFailure;
		Delegate onSuccess;

		public int retryCount { get; private set; }

		public HttpError error { get; private set; }

		public string errorDescription { get; private set; }

		bool success;

		/// <summary>
		/// 마지막 요청 ID 읽어오기
		/// (뒤끝 로그 연동에 사용)
		/// </summary>
		public static int getLastRequestID() {
			return REQ_ID;
		}

		/// <summary>
		/// 강제종료
		/// </summary>
		public void Kill() {
			// Stopping by name works because Start launched ProcRequest by name. After an
			// in-progress request is aborted and disposed, LazyDestroy still reports any error
			// already recorded and removes the object.
			StopCoroutine("ProcRequest");

			if (www != null)
			{
				if (www.result == UnityWebRequest.Result.InProgress)
					www.Abort();
				www.Dispose();
				www = null;
			}
			StartCoroutine(LazyDestroy());
		}
		
		/// <summary>
		/// Use this for initialization
		/// </summary>
		void Start()
		{
			// Start also runs again from Retry, so each manual retry re-checks the form data and
			// relaunches ProcRequest by name.
			CheckFormData();
			StartCoroutine("ProcRequest");
		}

		/// <summary>
		/// RequestThread에서 서버에 요청,응답을 처리하는 메쏘드
		/// </summary>
		IEnumerator ProcRequest() {
			// Polls once a second while the device reports no reachability; nothing is sent until
			// that changes.
			while (Application.internetReachability == NetworkReachability.NotReachable) {
				yield return new WaitForSeconds(1.0f);
			}

			bool verbose = Debug.isDebugBuild;

			// In debug builds only, merges the form headers and the custom header dictionary into
			// one JSON-like string for the log; for entries a=1 and b=2 the trailing comma is
			// trimmed to give "a":"1","b":"2".
			if (verbose) {
				string methodName = "GET";
				if (method == HttpMethod.Post) {
					methodName = "POST";
				}

				Dictionary<string, string> logHeaders;
				if (formData != null) {
					logHeaders= formData.headers;
					if (headers != null) {
						foreach (var header in headers) {
							logHeaders[header.Key] = header.Value;
						}
					}
				} else {
					logHeaders= headers;
				}

				var headersEncoded = "";
				if (logHeaders != null) {
					foreach (var key in logHeaders.Keys) {
						headersEncoded += $"\"{key}\":\"{logHeaders[key]}\",";
					}
					if (!string.IsNullOrEmpty(headersEncoded)) {
						headersEncoded = headersEncoded.Substring(0, headersEncoded.Length - 1);
					}
				}

				DebugControl.Log(
				$"request type={responseType}, method={methodName}, url={url}, headers={{{headersEncoded}}}");
				if (formData != null) {
					DebugControl.Log($"request headers: {{" + headersEncoded + "}}");
				}

			}

			www = null;
			// Any non-null headers or form data send the request as a POST, whatever method was
			// set. The header entries are added as form fields, not HTTP headers, and they are
			// added to the form given to SetFormData when there is one.
			if (headers != null || formData != null) {
				// POST
				WWWForm postRequest = formData == null ? new WWWForm() : formData;
				if (headers != null) {
					foreach (KeyValuePair<string, string> entry in headers) {
						postRequest.AddField(entry.Key, entry.Value);
					}
				}
				DebugControl.Log("**** POST");
				using (var request = UnityWebRequest.Post(url, postRequest)) {
					request.downloadHandler = new DownloadHandlerBuffer();
					// DispatchRequest may swap the download handler, so the handler is read back
					// only after it finishes. A failed attempt with retries left stops this
					// coroutine and restarts ProcRequest, so it never reaches the lines below.
					yield return this.StartCoroutine(DispatchRequest(request, responseType));
				
					var bufferHandler = request.downloadHandler as DownloadHandlerBuffer;
					var bundleHandler = request.downloadHandler as DownloadHandlerAssetBundle;
					// Error still Unknown means DispatchRequest saw success or an abort, so the
					// payload is routed by response type; a null asset bundle matches no branch
					// and no callback runs.
					if (error == HttpError.Unknown) {
						if (responseType == ResponseType.Text) {
							ProcResponseText(bufferHandler.text);
						} else if (responseType == ResponseType.Json) {
							// A body that is not a JSON object becomes null here, which
							// ProcResponseJson reports as a parse error.
							ProcResponseJson(MiniJSON.Json.Deserialize(bufferHandler.text) as Dictionary<string, object>);
						} else if (responseType == ResponseType.Byte) {
							ProcResponseByte(bufferHandler.data);
						} else if (responseType == ResponseType.AssetBundle && bundleHandler.assetBundle != null) {
							ProcResponseAssetBundle(bundleHandler.assetBundle);
						} else if (responseType == ResponseType.Texture) {
							ProcResponseTexture(((DownloadHandlerTexture)request.downloadHandler).texture);
						}
					}
				}
            } else {
				// Only an AssetBundle GET with a cache version of 0 or more and a ready cache uses
				// the versioned bundle handler; the CRC argument 0 skips the CRC check.
				bool cached = Caching.ready && responseType == ResponseType.AssetBundle && cache >= 0;
				using (www = cached ? UnityWebRequestAssetBundle.GetAssetBundle(url, (uint)cache, 0) : UnityWebRequest.Get(url))
				{
					if (!cached)
					{
						www.downloadHandler = new DownloadHandlerBuffer();
					}
					yield return StartCoroutine(DispatchRequest(www, responseType));
					var bufferHandler = www.downloadHandler as DownloadHandlerBuffer;
					var bundleHandler = www.downloadHandler as DownloadHandlerAssetBundle;
					if (error == HttpError.Unknown)
					{
						if (responseType == ResponseType.Text)
						{
							ProcResponseText(bufferHandler.text);
						}
						else if (responseType == ResponseType.Json)
						{
							ProcResponseJson(MiniJSON.Json.Deserialize(bufferHandler.text) as Dictionary<string, object>);
						}
						else if (responseType == ResponseType.Byte)
						{
							ProcResponseByte(bufferHandler.data);
						}
						else if (responseType == ResponseType.AssetBundle && bundleHandler.assetBundle != null)
						{
							ProcResponseAssetBundle(bundleHandler.assetBundle);
						}
						else if (responseType == ResponseType.Texture)
						{
							ProcResponseTexture(((DownloadHandlerTexture)www.downloadHandler).texture);
						}
					}
				}
			}

			// Reached after any outcome that was not retried: LazyDestroy reports a remaining
			// error and removes the GameObject.
			StartCoroutine(LazyDestroy());
		}

		/// <summary>
		/// 요청을 보내고 응답을 기다린다. 실패하면 retryLimit까지 요청을 처음부터 다시 보내고, 그래도 실패하면 error에 남긴다.
		/// </summary>
		IEnumerator DispatchRequest(UnityWebRequest req, ResponseType type) {
			// Incremented per send, so a retry gets a new id; error is cleared so each attempt is
			// judged on its own.
			reqId = ++REQ_ID;
			error = HttpError.Unknown;
			if (type == ResponseType.Texture) {
				req.downloadHandler = new DownloadHandlerTexture();
			} else if (type == ResponseType.AssetBundle && !(req.downloadHandler is DownloadHandlerAssetBundle)) {
				req.downloadHandler = new DownloadHandlerAssetBundle();
			}
			// Example: a Json request gets 37 s; an AssetBundle gets 87 s, or 120 s when
			// isFontBundle is set.
			req.timeout = type != ResponseType.AssetBundle ? TIME_OUT : isFontBundle ? TIME_OUT_FONT_BUNDLE : TIME_OUT_BUNDLE;
			reqTimeUTC = Timestamp.now.seconds;
			reqTime = Time.realtimeSinceStartup;

			yield return req.SendWebRequest();

			if (RequestManager.useRecordRTT) {
				// Latency in milliseconds from realtimeSinceStartup. For example, a send at 10.2 s
				// that finishes at 10.45 s gives 250, recorded with the URL and the UTC send time.
				RequestManager.AddLatency(url, reqTimeUTC, (Time.realtimeSinceStartup - reqTime) * 1000f);
			}
			// An abort ends the attempt with error left at Unknown and without a retry.
			if (req.result == UnityWebRequest.Result.Success || req.error == "Request aborted") {
				yield break;
			}

			// A protocol error is parsed from the body first; if that leaves Unknown, the status
			// code itself is used, so a 401 with an empty body becomes Unauthorized. Any other
			// failure is treated as Offline, with Unity's error text as the description.
			if (req.result == UnityWebRequest.Result.ProtocolError) {
				ProcError(req.downloadHandler.text, req.responseCode.ToString());
				if (error == HttpError.Unknown) {
					error = (HttpError)req.responseCode;
				}
			} else {
				error = HttpError.Offline;
				errorDescription = req.error;
			}

			// With retryLimit 3 a request is sent up to four times. A retry restarts ProcRequest
			// from its top, so it waits for reachability again and rebuilds the request; the
			// failed request is disposed first.
			if (retryCount < retryLimit) {
				retryCount++;
				StopCoroutine("ProcRequest");
				req.Dispose();
				StartCoroutine("ProcRequest");
			}
		}

		/// <summary>
		/// Only logs when form data is used with GET; the request still proceeds.
		/// </summary>
		void CheckFormData() {
			if (formData != null)
			{
				if (method == HttpMethod.Get) {
					DebugControl.LogError($"에러: 클라이언트에서는 GET 메쏘들에 데이터를 보낼 수 없습니다. 웹호스팅서버에서 보안 문제가 발생됩니다. CMiddleProcess가 에러를 출력합니다.\n메쏘드={method}, url={url}, data={formData.headers}");
				}
			}
		}
		
		/// <summary>
		/// HttpMethod을 설정한다.
		/// </summary>
		public Request SetHttpMethod(HttpMethod method) {
			this.method = method;
			return this;
		}

		/// <summary>
		/// 네트워크 보안모드 설정
		/// true, 내부키를 사용하여 클라이언트(Request)와 시스템(서버측)간에  암호를 체크한다.
		/// false, 네트워크 보안모드 미사용(Get일 경우 권장됨)
		/// </summary>
		public Request SetSecureMode(bool secure) {
			this.secure = secure;
			return this;
		}

		/// <summary>
		/// 네트워크 요청 실패처리 횟수를 설정
		/// </summary>
		public Request SetRetryLimit(int retryLimit) {
			this.retryLimit = retryLimit;
			return this;
		}
		
		public Request SetResponseType(ResponseType responseType) {
			this.responseType = responseType;
			return this;
		}
		
		public Request SetUrl(string url) {
			this.url = url;
			return this;
		}
		
		public Request SetFormData(WWWForm formData) {
			this.formData = formData;
			return this;
		}
		
		public Request SetHeaders(Dictionary<string, string> headers) {
			this.headers = headers;
			return this;
		}

		public Request SetCacheVersion(int version) {
			this.cache = version;
			return this;
		}
		
		/// <summary>
		/// A null action may be stored here; every invocation site checks for null.
		/// </summary>
		public Request SetRetryConfirmCallback<T>(Action<T> onRetryConfirm) {
			this.onRetryConfirm = onRetryConfirm;
			return this;
		}
		
		public Request SetFailureCallback<T>(Action<T> onFailure) {
			this.onFailure = onFailure;
			return this;
		}
		
		public Request SetSuccessCallback<T>(Action<T> onSuccess) {
			this.onSuccess = onSuccess;
			return this;
		}

		/// <summary>
		/// forceRetry: true (팝업창 무시하고 무조건 다시 요청)
		/// forceRetry: false (패치창을 표시한다. 요청에 대해 사용자 확인처리)
		/// </summary>
		public void Retry(bool forceRetry) {
			// Forced retries and Offline or Maintenance errors restart at once with a fresh retry
			// budget by calling Start again.
			if (forceRetry || error == HttpError.Offline || error == HttpError.Maintenance) { // DNS처리 안됨(인터넷 연결끊어짐), 유지보수(서버에서 먼저 패치페이지로 표시하게 된다) - 바로 패치창 띄우면 된다. (팝업창 확인처리 불필요)
				errorDescription = null;
				this.retryCount = 0; // retry 초기화
				Start();
				return;
			}

			// Otherwise a retry-confirm callback decides, receiving this Request so it can call
			// Retry(true) itself. Without one, only 500, 403, 503 and 401 are retried
			// automatically and every other error is left as is.
			Delegate del = onRetryConfirm; // 팝업창 버튼 처리가 되지 않았다면 인터넷 연결에 대한 버튼 결과처리 구현되어 있지 않다.
			if (del != null) {
				del.DynamicInvoke(this);
			} else { // default
				switch (error) { // Dialog 오픈하기 : 네트워크 에러에 대한 사용자 확인처리 (네트워크 에러가 발생하면 항상 팝업창이 출력이 된다)
					case HttpError.InternalServerError:
					case HttpError.Forbidden:
					case HttpError.ServiceUnavailable:

					case HttpError.Unauthorized:
						Retry(true); // 강제로 재시도
						break;
					}
			}
		}

		/// <summary>
		/// Only a non-Unknown error reaches onFailure here, so a successful or parse-failed request
		/// gets no call from this method.
		/// </summary>
		IEnumerator LazyDestroy() {
			yield return new WaitForEndOfFrame();

			if (error != HttpError.Unknown) {
				if (onFailure != null) {
					onFailure.DynamicInvoke(error);
				}
			}

			GameObject.Destroy(gameObject);
		}

		/// <summary>
		/// Turns an error body into error and errorDescription. Empty or non-object bodies leave
		/// error Unknown, so DispatchRequest falls back to the HTTP status. The body's code must be
		/// present and parsed as an integer, because it is unboxed to long.
		/// </summary>
		void ProcError(string response, string errorCode) {
			bool verbose = Debug.isDebugBuild;
			if (verbose) {
				DebugControl.Log("ProcError: ");
				DebugControl.Log("response: " + response);
			}

			if (string.IsNullOrEmpty(response)) {
				error = HttpError.Unknown;
				errorDescription = $" 네트워크 응답 오류입니다.(code: {errorCode})";
				return;
			}

			var json = MiniJSON.Json.Deserialize(response) as Dictionary<string, object>;
			if (json == null) {
				error = HttpError.Unknown;
				errorDescription = $" 네트워크 응답 오류입니다.(code: {errorCode})";
			} else {
				long code = (long)json["code"];
				// The body code -2004 is mapped to Offline with a connection-check message, and
				// the HTTP status is not consulted.
				if (code == -2004L) {
					errorDescription = @" 서버를 불러올 수 없습니다.
인터넷 접속 상태를 확인해 주세요.";

					error = HttpError.Offline;
					return;
				}

				// Both branches cast the body code unchanged, so 403 becomes Forbidden, while 0
				// leaves Unknown and triggers the status fallback.
				error = HttpError.Unknown;
				if (code < 500) {
					error = (HttpError)code;
				}
				else if (500 <= code) {
					error = (HttpError)code;
				}

				// A code of 200 takes its text from description and any other code from message; a
				// missing key throws, and a non-string value gives an empty string.
				if (code == 200L) {
					errorDescription = json["description"] as string ?? string.Empty;
				}
				else {
					errorDescription = json["message"] as string ?? string.Empty;
				}
			}

			if (verbose) {
				DebugControl.Log("에러 발생: 메쏘드=\"" + method + "\", url=\"" + url + "\", errorCode=" + error + ", retryCount=" + retryCount + "");
			}
		}

		/// <summary>
		/// Calls onFailure directly because error stays Unknown here, which LazyDestroy treats as
		/// success and so would not report.
		/// </summary>
		void ProcParseError(string response) {
			bool verbose = Debug.isDebugBuild;
			if (verbose) {
				DebugControl.Log("ProcParseError: ");
				DebugControl.Log("response: " + response);
			}
			
            error = HttpError.Unknown;
			errorDescription = " 네트워크 데이터 파일 오류입니다.";

			if (verbose) {
				DebugControl.Log("데이터 파일 오류 발생: 메쏘드=\"" + method + "\", url=\"" + url + "\", errorCode=" + error + ", retryCount=" + retryCount + "");
            }
			if (onFailure != null) {
				onFailure.DynamicInvoke(error);
			}
        }

		void ProcResponseAssetBundle(AssetBundle bundle) {
			bool verbose = Debug.isDebugBuild;
			// reqId and REQ_ID differ in the log when another send started after this one.
			int currReqId = REQ_ID;
			if (verbose) {
				DebugControl.Log("응답 AssetBundle: reqId=" + reqId + ", 현재 요청ID=" + currReqId + " url=" + url);
			}

			success = true;
			if (onSuccess != null) {
				onSuccess.DynamicInvoke(bundle);
			}
		}
		
		void ProcResponseByte(byte[] bytes) {
			success = true;
			if (onSuccess != null) {
				onSuccess.DynamicInvoke(bytes);
			}
		}

		void ProcResponseTexture(Texture2D texture) {
			bool verbose = Debug.isDebugBuild;
			int currReqId = REQ_ID;
			if (verbose) {
				DebugControl.Log("응답 Texture: reqId=" + reqId + ", 현재 요청ID=" + currReqId + " url=" + url);
			}

			success = true;
			if (onSuccess != null) {
				onSuccess.DynamicInvoke(texture);
			}
		}

		void ProcResponseText(string text) {
			success = true;
			if (onSuccess != null) {
				onSuccess.DynamicInvoke(text);
			}
		}

		void ProcResponseJson(Dictionary<string, object> json) {
			bool verbose = Debug.isDebugBuild;
			int currReqId = REQ_ID;
			if (verbose) {
				DebugControl.Log("응답 json: reqId=" + reqId + ", 현재 요청ID=" + currReqId + " url=" + url + ", json=" + MiniJSON.Json.Serialize(json));
			}

			if (error != HttpError.Unknown) { // 에러가 이미 발생했다.
				return;
			}

			// A null dictionary means the body was not a JSON object.
			if (json == null) {
				ProcParseError(null);
				return;
			}

            // Both code and message keys must exist, because the indexer throws on a missing key;
            // code must unbox to long and message to string.
            long code = (long)json["code"];
            string message = json["message"] == null ? null : (string)json["message"];

            if (code == 200L) { // result ok. return value has description
                if (verbose) {
                    DebugControl.Log("서버 응답: " + message);
                }
            } else {
                if (verbose) {
                    if (message == null) {
                        DebugControl.LogWarning("report is null. body=" + json);
                    } else {
                        DebugControl.LogWarning("networkError: code=" + code + ", message=" + message);
                    }
                }

                // A body code other than 200 becomes the error as is, so an HTTP 200 response
                // whose body says 401 ends as Unauthorized. This path never retries, and
                // LazyDestroy reports it to onFailure.
                error = HttpError.Unknown;
				if (code < 500) { // 4xx 클라이언트
					error = (HttpError)code;
                } else if (500 <= code) { // 5xx 서버
                    error = (HttpError)code;
                }
            }

            // Codes 200 and 0 leave Unknown and deliver the whole dictionary to onSuccess.
            if (error == HttpError.Unknown) { // 정상처리
                success = true;
				if (onSuccess != null) {
					onSuccess.DynamicInvoke(json);
				}
			}
		}
	}
}
