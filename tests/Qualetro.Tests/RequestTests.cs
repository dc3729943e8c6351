/*
 * Runs the request layer against a real HTTP server on the loopback address. LocalServer records
 * each incoming request as one line and answers it through a handler chosen by path; Answer maps
 * fixed paths to text, JSON, an image, a server error, a first-call failure and a slow reply. Each
 * test starts requests through RequestManager, RequestUtil or a component, pumps engine frames
 * with RunUntil until the callbacks have fired, then asserts on the values handed back and on the
 * recorded lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    /// A server on 127.0.0.1 and a free port: each request (method, path and query, body) is recorded and answered by the handler.
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Written by the server task and read by tests on another thread, so every access takes a
        /// lock on the list.
        /// </summary>
        private readonly List<string> requests = new List<string>();
        public readonly string Url;

        public LocalServer(Func<string, (int status, byte[] body)> handler)
        {
            // Binding a TcpListener to port 0 lets the system pick a free port; the probe is
            // stopped so the HttpListener can take that port as its prefix.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            System.Threading.Tasks.Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        // When the wait fails, as after Dispose closes the listener, the loop ends
                        // and nothing answers on the port any more.
                        return;
                    }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Recorded as method, path with query and body, separated by spaces; headers
                    // are not captured.
                    string request = context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body;
                    lock (requests)
                    {
                        requests.Add(request);
                    }
                    (int status, byte[] answer) = handler(context.Request.Url.AbsolutePath);
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
        }

        public string[] Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToArray();
                }
            }
        }

        public static (int, byte[]) Text(int status, string text) => (status, Encoding.UTF8.GetBytes(text));

        public void Dispose() => listener.Close();
    }

    public class RequestTests : EngineTest
    {
        /// <summary>
        /// Counts /flaky hits; incremented with Interlocked because the handler runs on the
        /// server's thread.
        /// </summary>
        private int flakyCalls;

        private (int, byte[]) Answer(string path)
        {
            switch (path)
            {
                case "/text": return LocalServer.Text(200, "hello");
                case "/json": return LocalServer.Text(200, "{\"code\":200,\"message\":\"ok\",\"n\":7}");
                case "/denied": return LocalServer.Text(200, "{\"code\":401,\"message\":\"login\"}");
                case "/image": return (200, new Texture2D(3, 2).EncodeToPNG());
                case "/fail": return LocalServer.Text(500, "");
                // The first /flaky call gets 503 and every later one 200 "late", so one retry is
                // enough to succeed.
                case "/flaky": return Interlocked.Increment(ref flakyCalls) == 1 ? LocalServer.Text(503, "") : LocalServer.Text(200, "late");
                // The 800 ms sleep keeps the reply pending long enough for the kill test to act
                // before it arrives.
                case "/slow": Thread.Sleep(800); return LocalServer.Text(200, "slow");
                default: return LocalServer.Text(404, "");
            }
        }

        /// Runs frames until the condition holds (the answers come in on the wall clock), at most ten seconds.
        internal static void RunUntil(Func<bool> done)
        {
            // The check after the loop turns a timeout into a test failure; the 2 ms sleep gives
            // the server thread time to answer between frames.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.RunFrame();
                Thread.Sleep(2);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Looks up an instance field of any visibility by name on the runtime type; an unknown
        /// name makes GetField return null and SetValue throw NullReferenceException.
        /// </summary>
        internal static void SetField(object target, string name, object value)
            => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

        [Fact]
        public void GetTextJsonByteAndTextureCallBackWithWhatTheServerSent()
        {
            using LocalServer server = new LocalServer(Answer);
            string text = null;
            Dictionary<string, object> json = null;
            byte[] bytes = null;
            Texture2D texture = null;

            RequestManager.GetText(server.Url + "text", s => text = s);
            RequestManager.GetJson(server.Url + "json", j => json = j);
            RequestManager.GetByte(server.Url + "text", b => bytes = b);
            RequestManager.GetTexture(server.Url + "image", t => texture = t);
            // The four requests run at the same time, and the loop waits until every callback has
            // set its value.
            RunUntil(() => text != null && json != null && bytes != null && texture != null);

            Assert.Equal("hello", text);
            // JSON whole numbers come back as long, hence 7L.
            Assert.Equal(7L, json["n"]);
            Assert.Equal("hello", Encoding.UTF8.GetString(bytes));
            Assert.Equal((3, 2), (texture.width, texture.height));
            Assert.All(server.Requests, r => Assert.StartsWith("GET ", r));
        }

        [Fact]
        public void PostSendsTheFormFieldsAndTheGivenHeaders()
        {
            using LocalServer server = new LocalServer(Answer);
            WWWForm form = new WWWForm();
            form.AddField("score", 42);
            Dictionary<string, object> json = null;

            // Sends a POST with zero retries; the dictionary argument must reach the server in the
            // body, since the recorded line holds no headers and its path ends before the space.
            RequestManager.GetJson(Request.HttpMethod.Post, server.Url + "json", form, new Dictionary<string, string> { ["token"] = "abc" }, true, 0, j => json = j);
            RunUntil(() => json != null);

            string request = Assert.Single(server.Requests);
            // The "v=1.0.0" query is added by the request layer; the URL passed in has none.
            Assert.StartsWith("POST /json?v=1.0.0 ", request);
            Assert.Contains("score=42", request);
            Assert.Contains("token=abc", request);
            Assert.Matches("nonce=[0-9a-f]{32}", request);

            // the API helper and a posted texture request
            Dictionary<string, object> api = null;
            Texture2D texture = null;
            RequestUtil.Api(server.Url + "json", form, j => api = j);
            RequestManager.GetTexture(Request.HttpMethod.Post, server.Url + "image", form, t => texture = t);
            RunUntil(() => api != null && texture != null);
            Assert.Equal(7L, api["n"]);
            Assert.Equal((3, 2), (texture.width, texture.height));
            // Skip(1) leaves the API call and the texture post, and both carry the form fields.
            Assert.All(server.Requests.Skip(1), r => Assert.Contains("score=42", r));
        }

        [Fact]
        public void FailedRequestIsRetriedThenReportsTheHttpError()
        {
            using LocalServer server = new LocalServer(Answer);
            Request.HttpError? error = null;
            string late = null;
            bool succeeded = false;

            // With 2 retries, /fail is sent 3 times (one try plus two retries) before the 500 is
            // reported as InternalServerError; the success callback never runs.
            RequestManager.GetText(Request.HttpMethod.Get, server.Url + "fail", null, 2, s => succeeded = true, e => error = e);
            // This call has no error callback; its first 503 is retried and the second attempt
            // returns "late".
            RequestManager.GetText(Request.HttpMethod.Get, server.Url + "flaky", null, 2, s => late = s);
            RunUntil(() => error != null && late != null);

            Assert.Equal(Request.HttpError.InternalServerError, error);
            Assert.False(succeeded);
            Assert.Equal(3, server.Requests.Count(r => r.StartsWith("GET /fail")));
            Assert.Equal("late", late);
            Assert.Equal(2, server.Requests.Count(r => r.StartsWith("GET /flaky")));
        }

        [Fact]
        public void AJsonReplyThatDoesNotParseOrCarriesAServerErrorCodeFailsAndAnUnreachableHostIsOffline()
        {
            using LocalServer server = new LocalServer(Answer);
            List<Request.HttpError> errors = new List<Request.HttpError>();
            bool succeeded = false;

            // "hello" is not JSON, so parsing fails and the error is reported as Unknown.
            RequestManager.GetJson(Request.HttpMethod.Get, server.Url + "text", null, false, 0, j => succeeded = true, errors.Add);
            RunUntil(() => errors.Count == 1);
            // A few extra frames let the finished Request be destroyed; Unity's null comparison
            // then finds none under the manager.
            EngineHost.RunFrames(3);
            Assert.True(RequestManager.Instance.GetComponentInChildren<Request>() == null);
            // /denied answers HTTP 200 but carries code 401 in its JSON, which is reported as
            // Unauthorized.
            RequestManager.GetJson(Request.HttpMethod.Get, server.Url + "denied", null, false, 0, j => succeeded = true, errors.Add);
            RunUntil(() => errors.Count == 2);
            server.Dispose();
            // After Dispose nothing answers on the port, so even with zero retries the request
            // fails as Offline.
            RequestManager.GetText(Request.HttpMethod.Get, server.Url + "text", null, 0, s => succeeded = true, errors.Add);
            RunUntil(() => errors.Count == 3);

            Assert.False(succeeded);
            Assert.Equal(new[] { Request.HttpError.Unknown, Request.HttpError.Unauthorized, Request.HttpError.Offline }, errors);
        }

        [Fact]
        public void KillAbortsTheRequest()
        {
            using LocalServer server = new LocalServer(Answer);
            bool called = false;

            RequestManager.GetText(Request.HttpMethod.Get, server.Url + "slow", null, 3, s => called = true, e => called = true);
            // The server records a request before its handler sleeps, so one recorded line means
            // the slow request is in flight.
            RunUntil(() => server.Requests.Length == 1);
            Request request = RequestManager.Instance.GetComponentInChildren<Request>();
            request.Kill();
            // Kill destroys the component; the captured reference compares equal to null once that
            // has happened.
            RunUntil(() => request == null);
            // Waiting past the 800 ms reply and running more frames shows that neither callback
            // fires and no retry is sent despite the three allowed.
            Thread.Sleep(900);
            EngineHost.RunFrames(5);

            Assert.False(called);
            Assert.Single(server.Requests);
        }

        [Fact]
        public void TextIsCachedOnceThenServedFromTheCache()
        {
            using LocalServer server = new LocalServer(Answer);
            string url = server.Url + "text";
            List<string> texts = new List<string>();

            RequestUtil.Text(url, texts.Add);
            RunUntil(() => texts.Count == 1);
            Assert.True(RequestUtil.IsCached(url));
            // No frames run between this call and the assert, so a cached URL is answered
            // synchronously from the cache without a second request.
            RequestUtil.Text(url, texts.Add);

            Assert.Equal(new[] { "hello", "hello" }, texts);
            Assert.Single(server.Requests);
            Assert.StartsWith(DataPath, RequestUtil.GetCacheFilepath(url));
        }

        [Fact]
        public void GetAssetBundleHandsBackTheDownloadedBundle()
        {
            using LocalServer server = new LocalServer(Answer);
            List<AssetBundle> bundles = new List<AssetBundle>();
            Request.HttpError? missing = null;

            RequestManager.GetAssetBundle(server.Url + "text", 1, bundles.Add);
            RequestManager.GetAssetBundle(server.Url + "text", -1, bundles.Add);
            RequestManager.GetAssetBundle(server.Url + "none", 1, bundles.Add, e => missing = e);
            RunUntil(() => bundles.Count == 2 && missing != null);

            Assert.All(bundles, Assert.NotNull);
            // The HTTP status of a missing path is reported as the HttpError with the same number,
            // 404.
            Assert.Equal((Request.HttpError)404, missing);
        }

        [Fact]
        public void ReportPostsTheTextAndTheCaptureAndTellsWhetherItArrived()
        {
            using LocalServer server = new LocalServer(path => LocalServer.Text(200, "ok"));
            GameObject go = new GameObject("Debug", typeof(DebugControl), typeof(ScreenShotMaker));
            DebugControl control = go.GetComponent<DebugControl>();
            // url and gameId are private fields set by reflection, pointing the report at /report
            // on the local server.
            SetField(control, "url", server.Url + "report");
            SetField(control, "gameId", "balls");
            ScreenShotMaker maker = go.GetComponent<ScreenShotMaker>();
            maker.option = new ScreenShotOption { width = 540, height = 960 };
            control.SetCaptureTool(maker);
            List<bool> results = new List<bool>();

            // The true argument adds a capture; after the first report arrives the server is
            // closed, so the second report's callback gets false and only one request is recorded.
            DebugControl.instance.Report("it broke", true, results.Add);
            RunUntil(() => results.Count == 1);
            server.Dispose();
            control.Report("again", false, results.Add);
            RunUntil(() => results.Count == 2);

            Assert.Equal(new[] { true, false }, results);
            string request = Assert.Single(server.Requests);
            // Searching for a space from index 5 skips the one after "POST" and finds the one
            // after the path; in "POST /report gameId=..." it is at index 12, so the form starts
            // at 13 and is split into unescaped name=value pairs.
            Dictionary<string, string> form = request.Substring(request.IndexOf(' ', 5) + 1).Split('&')
                .Select(f => f.Split('=')).ToDictionary(f => f[0], f => Uri.UnescapeDataString(f[1]));
            Assert.Equal(("balls", "report", "it broke"), (form["gameId"], form["type"], form["data"]));
            Texture2D capture = new Texture2D(1, 1);
            // The screen field is a base64 image that must decode to the 540 by 960 size set in
            // the capture option.
            Assert.True(capture.LoadImage(Convert.FromBase64String(form["screen"])));
            Assert.Equal((540, 960), (capture.width, capture.height));
        }
        [Theory]
        [InlineData("image")]
        [InlineData("video")]
        public void CrossPromotionShowsTheServedPromotionAndOpensItsLink(string media)
        {
            string folder = AppContext.BaseDirectory;
            // Walks up from the output folder until one contains stubs/PromotionServer, whose
            // files the server returns by request path.
            while (!Directory.Exists(Path.Combine(folder, "stubs", "PromotionServer")))
            {
                folder = Path.GetDirectoryName(folder);
            }
            folder = Path.Combine(folder, "stubs", "PromotionServer");
            using LocalServer server = new LocalServer(path => (200, File.ReadAllBytes(Path.Combine(folder, path.TrimStart('/')))));
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            List<string> log = new List<string>();
            Application.LogCallback record = (message, trace, type) => log.Add(message);
            Application.logMessageReceived += record;
            object uri = typeof(GameSettings).GetField("_crossPromotionDataUri", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameSettings.Instance);
            // The original value is read first so that finally can restore it; the widget then
            // fetches promotion.json from the local server.
            SetField(GameSettings.Instance, "_crossPromotionDataUri", server.Url + "promotion.json");
            try
            {
                GameObject go = new GameObject("Promotion");
                // The object stays inactive while its child components are assigned, so the
                // widget's startup callbacks run with the fields already filled when it is
                // activated.
                go.SetActive(false);
                WidgetCrossPromotion widget = go.AddComponent<WidgetCrossPromotion>();
                foreach ((string field, Type kind) in new[] { ("lblTitle", typeof(UILabel)), ("btnOpen", typeof(UIButton)), ("texVideo", typeof(UITexture)), ("video", typeof(UnityEngine.Video.VideoPlayer)) })
                {
                    GameObject child = new GameObject(field, kind, typeof(BoxCollider));
                    child.transform.SetParent(go.transform, false);
                    SetField(widget, field, child.GetComponent(kind));
                }
                go.SetActive(true);
                // The private nested MediaType enum is parsed from "image" or "video" and written
                // to the widget's type field.
                SetField(widget, "type", Enum.Parse(typeof(WidgetCrossPromotion).GetNestedType("MediaType", BindingFlags.NonPublic), media));
                List<bool> results = new List<bool>();

                widget.Init(AnalyticHelper.CrossPromotionLocations.title, results.Add);
                RunUntil(() => results.Count == 1);
                widget.Show(results.Add, true);
                RunUntil(() => results.Count == 2);
                UICamera.Notify(widget.GetComponentInChildren<UIButton>().gameObject, "OnClick", null);

                Assert.Equal(new[] { true, true }, results);
                Assert.Equal("Try our other game", widget.GetComponentInChildren<UILabel>().text);
                Assert.Equal(media == "image", widget.GetComponentInChildren<UITexture>().mainTexture != null);
                Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] CROSSPROMOTION_VIEW location=title, app=sample_app"));
                Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] CROSSPROMOTION_CLICK location=title, app=sample_app"));
                Assert.Contains("OpenURL: market://details?id=com.qualetro.sample", log);
            }
            finally
            {
                // Removing the log handler and restoring the URI in finally keeps a failed assert
                // from leaking into other tests.
                Application.logMessageReceived -= record;
                SetField(GameSettings.Instance, "_crossPromotionDataUri", uri);
            }
        }
    }
}
