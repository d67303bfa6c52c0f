// Stand-in for Unity's WWW, written for this project; not Unity's code. It makes a real HTTP GET.
// The setting CALSALIO_WWW_HOST (for example http://127.0.0.1:8080) sends every request to that
// host instead of the one in the URL, so a server on this machine can answer. The request runs to
// its end (or its 10 s timeout) the first time the caller asks whether it is done: on the
// simulated clock it is one long frame. A file:// URL is read from disk; a missing file is a
// network error.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<(byte[] body, bool httpError, string error)> request;

        public WWW(string url)
        {
            this.url = url;
            string host = Environment.GetEnvironmentVariable("CALSALIO_WWW_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                var uri = new Uri(url);
                url = host.TrimEnd('/') + uri.PathAndQuery;
            }
            request = Task.Run(() => Get(url));
        }

        public string url { get; }

        public bool isDone
        {
            get
            {
                request.Wait();
                return true;
            }
        }

        public string text
        {
            get { return isDone ? System.Text.Encoding.UTF8.GetString(request.Result.body) : null; }
        }

        public string error
        {
            get { return isDone ? request.Result.error : null; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        // The GET of both WWW and UnityWebRequest: the body, whether the server answered with an
        // error status, and the error (null when there is none).
        internal static async Task<(byte[] body, bool httpError, string error)> Get(string url)
        {
            var uri = new Uri(url);
            if (uri.IsFile)
            {
                return File.Exists(uri.LocalPath) ? (File.ReadAllBytes(uri.LocalPath), false, null) : (new byte[0], false, "Cannot open " + uri.LocalPath);
            }
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    return response.IsSuccessStatusCode ? (body, false, null) : (body, true, (int) response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return (new byte[0], false, e.Message);
            }
        }

        public void Dispose()
        {
        }
    }
}
