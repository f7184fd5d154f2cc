// Stands in for Unity's networking: WWW, WWWForm and UnityEngine.Networking's UnityWebRequest make real
// requests (http and https through HttpClient, file:// from disk, and jar:file://A!/B as the file B in the
// folder A, for Application.dataPath is a folder standing for the app package). The host of a URL is
// first looked up in EngineHost.HostMap, which points the game's placeholder hosts at an address on this
// machine ("http://127.0.0.1:port"). A request starts when it is created or sent; the first check
// of isDone (or a read of its result, or a coroutine frame waiting on it) waits for the real response, up
// to 10 seconds, so it completes at a set frame however fast the simulated clock runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<(string name, string value)> fields = new List<(string, string)>();
        public void AddField(string fieldName, string value) => fields.Add((fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        /// <summary>The fields URL-encoded, as the body of a form post.</summary>
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(f.value))));
    }

    public class WWW : CustomYieldInstruction
    {
        readonly WebCall call;
        public WWW(string url) { call = new WebCall(url, HttpMethod.Get, null); }
        public bool isDone { get { call.Wait(); return true; } }
        public override bool keepWaiting => !isDone;
        public byte[] bytes => isDone ? call.body ?? new byte[0] : null;
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>Null on success; "404 Not Found" for an HTTP error; what failed for a network error.</summary>
        public string error => isDone ? call.failure ?? (call.code >= 400 ? call.status : null) : null;
    }

    /// <summary>One request in flight: it starts at once; Wait waits for its outcome (HttpClient times out at 10 s).</summary>
    internal sealed class WebCall
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        internal byte[] body;
        internal int code;
        internal string status, failure;

        internal WebCall(string url, HttpMethod method, byte[] form)
        {
            task = Task.Run(() => Send(url, method, form));
        }

        internal void Wait() => task.Wait();

        async Task Send(string url, HttpMethod method, byte[] form)
        {
            try
            {
                if (url.StartsWith("jar:file://")) url = url.Substring(4).Replace("!/", "/");
                var uri = Map(new Uri(url));
                if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) { body = File.ReadAllBytes(uri.LocalPath); code = 200; }
                    else failure = "No file at " + uri.LocalPath;
                    return;
                }
                var request = new HttpRequestMessage(method, uri);
                if (form != null) request.Content = new ByteArrayContent(form) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
                using var response = await client.SendAsync(request).ConfigureAwait(false);
                code = (int)response.StatusCode;
                status = code + " " + response.ReasonPhrase;
                body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
            catch (TaskCanceledException) { failure = "No answer within 10 s"; }
            catch (HttpRequestException e) when (e.InnerException is SocketException s && s.SocketErrorCode == SocketError.HostNotFound) { failure = "Host not found"; }
            catch (HttpRequestException) { failure = "Could not connect"; }
            catch (Exception e) { failure = e.Message; }
        }

        static Uri Map(Uri uri)
        {
            if (!EngineHost.HostMap.TryGetValue(uri.Host, out var to)) return uri;
            var target = new Uri(to);
            return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string url;
        readonly HttpMethod method;
        readonly byte[] form;
        WebCall call;
        bool delivered;
        public DownloadHandler downloadHandler;

        public UnityWebRequest(string url) : this(url, HttpMethod.Get, null) { }
        UnityWebRequest(string url, HttpMethod method, byte[] form) { this.url = url; this.method = method; this.form = form; }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, HttpMethod.Post, formData.data) { downloadHandler = new DownloadHandler() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            call = new WebCall(url, method, form);
            return new UnityWebRequestAsyncOperation { request = this };
        }

        /// <summary>Waits for the response of a sent request, then hands the body to the download handler.</summary>
        public bool isDone
        {
            get
            {
                if (call == null) return false;
                call.Wait();
                if (!delivered && call.body != null) downloadHandler?.Receive(call.body);
                delivered = true;
                return true;
            }
        }
        public float downloadProgress => call != null && isDone ? 1f : 0f;
        public bool isNetworkError => isDone && call.failure != null;
        public bool isHttpError => isDone && call.failure == null && call.code >= 400;
        public string error => !isDone ? null : call.failure ?? (isHttpError ? call.status : null);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest request;
        internal override bool Finished() => request.isDone;
    }

    /// <summary>Keeps the body in memory (Unity's DownloadHandlerBuffer, which Post uses).</summary>
    public class DownloadHandler
    {
        byte[] received = new byte[0];
        internal DownloadHandler() { }
        internal virtual void Receive(byte[] body) => received = body;
        public string text => Encoding.UTF8.GetString(received);
    }

    /// <summary>Writes the body to a file.</summary>
    public class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;
        public DownloadHandlerFile(string path) { this.path = path; }
        internal override void Receive(byte[] body) => File.WriteAllBytes(path, body);
    }
}
