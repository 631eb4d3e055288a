// Stand-in for the Unity engine's WWW and WWWForm (UnityEngine): real HTTP requests through
// System.Net.Http, filling text, bytes, error and isDone; a picture gives a blank texture. An asset
// bundle (LoadFromCacheOrDownload) comes from the cache, from this machine (file://) or over HTTP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value ?? ""));
        public void AddField(string name, int value) => AddField(name, value.ToString());
        /// <summary>
        /// Binary data is sent as a base64 text field of the url-encoded form, whereas Unity's
        /// WWWForm sends it as a multipart/form-data part.
        /// </summary>
        public void AddBinaryData(string name, byte[] data) => AddField(name, Convert.ToBase64String(data));
        public void AddBinaryData(string name, byte[] data, string fileName, string mimeType) => AddBinaryData(name, data);
        public byte[] data => new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result;
        internal IReadOnlyList<KeyValuePair<string, string>> Fields => fields;
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task task;
        byte[] body = new byte[0];
        string failure;

        public string url { get; }
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.Fields)) { }
        public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData)) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData == null ? null : Content(postData, headers)) { }

        static HttpContent Content(byte[] data, Dictionary<string, string> headers)
        {
            var c = new ByteArrayContent(data);
            if (headers != null && headers.TryGetValue("Content-Type", out string type)) c.Headers.TryAddWithoutValidation("Content-Type", type);
            return c;
        }

        WWW(string url, HttpContent content)
        {
            this.url = url;
            task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = content == null ? await client.GetAsync(url) : await client.PostAsync(url, content);
                    body = await r.Content.ReadAsByteArrayAsync();
                    foreach (var h in r.Headers.Concat(r.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    responseHeaders["STATUS"] = "HTTP/1.1 " + (int)r.StatusCode + " " + r.ReasonPhrase;
                    if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception ex) { failure = ex.InnerException?.Message ?? ex.Message; }
            });
        }

        /// <summary>Waits for the request (the frame loop calls this before resuming a coroutine that yields it).</summary>
        internal bool Wait() => task.Wait(TimeSpan.FromSeconds(25));
        /// <summary>
        /// Except for asset bundles, isDone blocks until the request ends or 25 seconds pass, where
        /// Unity's returns at once.
        /// </summary>
        public bool isDone => task.IsCompleted || (!streamed && Wait());
        /// <summary>
        /// Progress jumps from 0 to 1, unlike Unity, which reports the fraction transferred.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public string error { get { Wait(); return failure; } }
        public byte[] bytes { get { Wait(); return body; } }
        public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(body); } }
        /// <summary>
        /// The body is never decoded: a successful non-empty response gives a blank 128 by 128
        /// texture instead of the image.
        /// </summary>
        public Texture2D texture { get { Wait(); return failure == null && body.Length > 0 ? new Texture2D(128, 128) : new Texture2D(8, 8); } }
        public Texture2D textureNonReadable => texture;
        public AudioClip audioClip => new AudioClip();
        public void LoadImageIntoTexture(Texture2D tex) { Texture2D t = texture; tex.width = t.width; tex.height = t.height; }
        public void Dispose() { }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        // Asset bundles: read at once from this machine (file://), or fetched over HTTP in the background, so
        // that isDone stays false while the transfer runs.
        bool streamed;
        AssetBundle bundle;

        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, version);

        WWW(string url, int version)
        {
            this.url = url;
            streamed = true;
            if (Caching.IsVersionCached(url, version)) task = Task.CompletedTask;
            else if (url.StartsWith("file://"))
            {
                try { body = System.IO.File.ReadAllBytes(new Uri(url).LocalPath); Caching.Add(url, version); }
                catch (Exception ex) { failure = ex.Message; }
                task = Task.CompletedTask;
            }
            else task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = await client.GetAsync(url);
                    if (!r.IsSuccessStatusCode) { failure = (int)r.StatusCode + " " + r.ReasonPhrase; return; }
                    body = await r.Content.ReadAsByteArrayAsync();
                    Caching.Add(url, version);
                }
                catch (Exception ex) { failure = ex.InnerException?.Message ?? ex.Message; }
            });
        }

        public AssetBundle assetBundle
        {
            get
            {
                // The bytes are not read as a bundle: the result is an empty AssetBundle named
                // after the URL's file name.
                if (Wait() && failure == null && bundle == null) bundle = new AssetBundle { name = System.IO.Path.GetFileName(url) };
                return bundle;
            }
        }
    }
}
