// Stand-in for UnityEngine.WWW: a real HTTP GET with a short timeout; a coroutine yielding it waits
// until it is done. With no network it ends with error set.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : CustomYieldInstruction
    {
        /// <summary>
        /// Requests give up after 3 seconds here, ending with the error "Request timeout"; Unity's
        /// WWW sets no such limit.
        /// </summary>
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
        readonly Task<byte[]> m_task;

        public WWW(string url)
        {
            this.url = url;
            m_task = Fetch(url);
        }

        static async Task<byte[]> Fetch(string url)
        {
            using (HttpResponseMessage response = await s_client.GetAsync(url).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return m_task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error
        {
            get
            {
                if (!isDone || m_task.Status == TaskStatus.RanToCompletion) return null;
                Exception e = m_task.Exception?.GetBaseException();
                return e is TaskCanceledException ? "Request timeout" : e?.Message ?? "Request failed";
            }
        }
        public byte[] bytes { get { return m_task.Status == TaskStatus.RanToCompletion ? m_task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }
}
