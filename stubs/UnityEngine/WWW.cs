// Stand-in for UnityEngine.WWW: fetches a URL for real (game time waits for it) (http/https through a shared HttpClient that honours the http_proxy / https_proxy setting as it is at the request; file:// from disk); a coroutine yielding it waits until done.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IYieldUntilDone
    {
        static HttpClient client;
        static string clientProxy;
        readonly Task fetch;
        byte[] data = new byte[0];
        string failure;

        public WWW(string url)
        {
            fetch = Task.Run(() => Fetch(url));
        }

        /// <summary>Game time is simulated, so the first look waits for the fetch: a download takes one frame of game time.</summary>
        public bool isDone { get { fetch.Wait(TimeSpan.FromSeconds(15)); return fetch.IsCompleted; } }

        /// <summary>Null on success, else what went wrong.</summary>
        public string error { get { return isDone ? failure : null; } }

        public byte[] bytes { get { return isDone ? data : new byte[0]; } }

        public int size { get { return bytes.Length; } }

        async Task Fetch(string address)
        {
            try
            {
                var uri = new Uri(address);
                if (uri.IsFile)
                {
                    data = await File.ReadAllBytesAsync(uri.LocalPath);
                    return;
                }
                using (HttpResponseMessage response = await Client(uri.Scheme).GetAsync(uri))
                {
                    data = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        /// <summary>.NET reads the proxy settings once a process; the setting is read here at each request instead.</summary>
        static HttpClient Client(string scheme)
        {
            string proxy = Environment.GetEnvironmentVariable(scheme + "_proxy") ?? "";
            lock (typeof(WWW))
            {
                if (client == null || proxy != clientProxy)
                {
                    var handler = new HttpClientHandler { UseProxy = proxy != "", Proxy = proxy != "" ? new WebProxy(proxy) : null };
                    client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
                    clientProxy = proxy;
                }
                return client;
            }
        }
    }
}
