// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest: a real HTTP GET, done on a worker
// thread; the request's operation is done when the answer or the error has come. Frames here take no
// real time, so the sending frame waits for it: the answer is there by the next frame, every run.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public UnityWebRequestAsyncOperation() { }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url;
        public string method = "GET";
        public DownloadHandler downloadHandler = new DownloadHandler();
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
            op.task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = await client.GetAsync(url);
                    responseCode = (long)r.StatusCode;
                    downloadHandler.text = await r.Content.ReadAsStringAsync();
                    if (!r.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { error = e.InnerException != null ? e.InnerException.Message : e.Message; }
                isDone = true;
                op.progress = 1f;
                op.isDone = true;
            });
            op.task.Wait();
            return op;
        }
        public void Dispose() { }
    }
}
