// Stand-in for UnityEngine.Networking.UnityWebRequest: a real request by HttpClient, done in the
// background; progress is the bytes read over Content-Length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly HttpRequestMessage message;
        Task task;
        long received, length;

        UnityWebRequest(HttpRequestMessage message) => this.message = message;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(new HttpRequestMessage(HttpMethod.Get, uri));

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields) =>
            new UnityWebRequest(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new FormUrlEncodedContent(formFields) });

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        /// <summary>True once the request has ended, failed ones too (their data stays empty).</summary>
        public bool isDone => task != null && task.IsCompleted;

        public float downloadProgress => length > 0 ? (float)received / length : 0;

        /// <summary>
        /// This returns a plain AsyncOperation that finishes when the background task ends. Unity's
        /// SendWebRequest returns a UnityWebRequestAsyncOperation instead.
        /// </summary>
        public AsyncOperation SendWebRequest()
        {
            task = Task.Run(Send);
            return new AsyncOperation { done = () => isDone };
        }

        async Task Send()
        {
            using var response = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead);
            length = response.Content.Headers.ContentLength ?? 0;
            using var stream = await response.Content.ReadAsStreamAsync();
            var buffer = new MemoryStream();
            var chunk = new byte[8192];
            int count;
            while ((count = await stream.ReadAsync(chunk)) > 0)
            {
                buffer.Write(chunk, 0, count);
                received += count;
            }
            downloadHandler.data = buffer.ToArray();
        }

        public void Dispose() => message.Dispose();
    }
}
