// Stand-in for UnityEngine.Networking.UnityWebRequest (engine not available outside Unity): real HTTP through System.Net.Http.
// The request runs in the background; its operation is done in the first frame update after the answer (or the failure) came.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using UniRx.Async;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError
        }

        private static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };

        private readonly string url;
        private readonly string method;
        private readonly WWWForm form;
        private CancellationTokenSource cancel;
        private bool aborted;

        private UnityWebRequest(string url, string method, WWWForm form)
        {
            this.url = url;
            this.method = method;
            this.form = form;
            downloadHandler = new DownloadHandlerBuffer();
        }

        public DownloadHandler downloadHandler { get; set; }

        /// Seconds; 0 waits for ever.
        public int timeout { get; set; }

        public Result result { get; private set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", null);

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST", formData);

        /// <summary>
        /// Unity refuses to send the same request a second time; this stub has no such check and
        /// starts a new send with a fresh token source.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation operation = new UnityWebRequestAsyncOperation();
            cancel = new CancellationTokenSource();
            if (timeout > 0)
            {
                cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            }
            Task<(long, byte[])> task = Send(cancel.Token);
            PlayerLoopHelper.AddContinuation(() => task.IsCompleted, () =>
            {
                if (task.IsCompletedSuccessfully)
                {
                    (responseCode, downloadHandler.received) = task.Result;
                    result = responseCode >= 400 ? Result.ProtocolError : Result.Success;
                    // Unity's text for a protocol error also carries the reason phrase after the
                    // code, as in HTTP/1.1 404 Not Found; here only the code follows.
                    error = responseCode >= 400 ? "HTTP/1.1 " + responseCode : null;
                }
                else
                {
                    result = Result.ConnectionError;
                    error = aborted ? "Request aborted" : task.IsCanceled ? "Request timeout" : "Cannot connect to destination host";
                }
                cancel.Dispose();
                cancel = null;
                operation.Complete();
            });
            return operation;
        }

        private async Task<(long, byte[])> Send(CancellationToken token)
        {
            using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url))
            {
                if (form != null)
                {
                    message.Content = new ByteArrayContent(form.data);
                    message.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(form.headers["Content-Type"]);
                }
                using (HttpResponseMessage response = await client.SendAsync(message, token))
                {
                    return ((long)response.StatusCode, await response.Content.ReadAsByteArrayAsync(token));
                }
            }
        }

        public void Abort()
        {
            aborted = true;
            cancel?.Cancel();
        }

        public void Dispose()
        {
            if (result == Result.InProgress)
            {
                Abort();
            }
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }
}
