/*
 * Stand-in for Unity's WWW: an HttpClient request on a task. The URL's scheme, host and port are
 * replaced by WWW.WebAddress (path and query kept), so no request leaves the machine. A coroutine
 * can yield it and resumes when it is done.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>Where every request goes: env GAMES_WEB, else http://127.0.0.1:8080.</summary>
        public static string WebAddress = Environment.GetEnvironmentVariable("GAMES_WEB") ?? "http://127.0.0.1:8080";
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };

        volatile bool done;
        byte[] data;
        string err;
        public readonly string url;

        public WWW(string url) : this(url, null) { }
        /// <summary>A GET, or a form POST of postData when it is given.</summary>
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Uri u;
            string to = WebAddress.TrimEnd('/') + (Uri.TryCreate(url, UriKind.Absolute, out u) ? u.PathAndQuery : "/" + url.TrimStart('/'));
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r;
                    if (postData == null) r = await client.GetAsync(to);
                    else
                    {
                        ByteArrayContent body = new ByteArrayContent(postData);
                        body.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                        r = await client.PostAsync(to, body);
                    }
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { err = e.Message; }
                done = true;
            });
        }

        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }
        /// <summary>Null until done, and when the request succeeded.</summary>
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
        public void Dispose() { }
    }
}
