// Stands in for Unity's networking: WWW, WWWForm and UnityEngine.Networking's UnityWebRequest make real
// requests (http and https through HttpClient, file:// from disk, and jar:file://A!/B as the file B in the
// folder A, for Application.dataPath is a folder standing for the app package). The host of a URL is
// first looked up in EngineHost.HostMap, which points the game's placeholder hosts at an address on this
// machine ("http://127.0.0.1:port"). A request starts when it is created or sent. A sent UnityWebRequest
// runs over frames: from the frame after it was sent, each frame's first check of isDone (or of its result,
// or a coroutine frame waiting on it) waits, up to 10 seconds, for the response's next 1 KB of body (the
// headers come with the first), so downloadProgress rises as the body arrives and the request ends at a
// set frame however fast the simulated clock runs. A WWW waits for the whole response at its first check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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

    /// <summary>One request in flight: it starts at once; Advance waits (up to 10 s) for its headers and its body's next block; Wait for all of it.</summary>
    internal sealed class WebCall
    {
        const int Block = 1024;
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<Stream> opening;
        readonly MemoryStream received = new MemoryStream();
        Stream stream;
        long? length;
        internal byte[] body;
        internal int code;
        internal string status, failure;
        internal bool done;

        internal WebCall(string url, HttpMethod method, byte[] form)
        {
            opening = Task.Run(() => Open(url, method, form));
        }

        /// <summary>The share of the body received: 1 once it is all there, 0 until the headers have come or while its length is unknown.</summary>
        internal float progress => body != null ? 1f : stream != null && length > 0 ? (float)received.Length / length.Value : 0f;

        internal void Wait() { while (!done) Advance(); }

        /// <summary>Reads the body's next block (a short one is its end); the call ends with its last block or on a failure.</summary>
        internal void Advance()
        {
            if (done) return;
            try
            {
                stream ??= opening.GetAwaiter().GetResult();
                var block = new byte[Block];
                using var timeout = new CancellationTokenSource(client.Timeout);
                int read = stream.ReadAtLeastAsync(block, Block, false, timeout.Token).AsTask().GetAwaiter().GetResult();
                received.Write(block, 0, read);
                if (read == Block && received.Length != length) return;
                body = received.ToArray();
            }
            catch (OperationCanceledException) { failure = "No answer within 10 s"; }
            catch (HttpRequestException e) when (e.InnerException is SocketException s && s.SocketErrorCode == SocketError.HostNotFound) { failure = "Host not found"; }
            catch (HttpRequestException) { failure = "Could not connect"; }
            catch (Exception e) { failure = e.Message; }
            stream?.Dispose();
            done = true;
        }

        async Task<Stream> Open(string url, HttpMethod method, byte[] form)
        {
            if (url.StartsWith("jar:file://")) url = url.Substring(4).Replace("!/", "/");
            var uri = Map(new Uri(url));
            if (uri.IsFile)
            {
                if (!File.Exists(uri.LocalPath)) throw new FileNotFoundException("No file at " + uri.LocalPath);
                code = 200;
                length = new FileInfo(uri.LocalPath).Length;
                return File.OpenRead(uri.LocalPath);
            }
            var request = new HttpRequestMessage(method, uri);
            if (form != null) request.Content = new ByteArrayContent(form) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
            var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
            code = (int)response.StatusCode;
            status = code + " " + response.ReasonPhrase;
            length = response.Content.Headers.ContentLength;
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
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
        int checkedFrame;
        bool delivered;
        public DownloadHandler downloadHandler;

        public UnityWebRequest(string url) : this(url, HttpMethod.Get, null) { }
        UnityWebRequest(string url, HttpMethod method, byte[] form) { this.url = url; this.method = method; this.form = form; }

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, HttpMethod.Post, formData.data) { downloadHandler = new DownloadHandler() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            call = new WebCall(url, method, form);
            checkedFrame = Time.frameCount;
            return new UnityWebRequestAsyncOperation { request = this };
        }

        /// <summary>From the frame after sending, once a frame: waits for the next block; at the end hands the body to the download handler.</summary>
        public bool isDone
        {
            get
            {
                if (call == null) return false;
                if (checkedFrame < Time.frameCount) { checkedFrame = Time.frameCount; call.Advance(); }
                if (!call.done) return false;
                if (!delivered && call.body != null) downloadHandler?.Receive(call.body);
                delivered = true;
                return true;
            }
        }
        public float downloadProgress => call?.progress ?? 0f;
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
