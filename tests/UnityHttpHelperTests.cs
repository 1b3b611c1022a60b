/*
 * Tests the HTTP helper against a local HttpListener that each test instance starts on a free
 * loopback port. The listener answers each request on its own task. /download writes half of its
 * 100 bytes and then waits on a semaphore, so a test can look at the progress partway through and
 * choose when the transfer finishes. RunUntil steps engine frames until the asynchronous callbacks
 * have set their results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Against a server of the test's own on 127.0.0.1; /download sends its second half when told.
/// </summary>
public class UnityHttpHelperTests : EngineTest
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// Starts at zero, so the second half of /download is held until a test calls Release.
    /// </summary>
    readonly SemaphoreSlim secondHalf = new SemaphoreSlim(0);
    readonly string url;

    public UnityHttpHelperTests()
    {
        // Binding to port 0 lets the OS pick a free port. The probe is then stopped so the
        // HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                // Each request is answered on a separate task, so a /download blocked on the
                // semaphore does not hold up the requests behind it.
                _ = Task.Run(() => Answer(context));
            }
        });
    }

    async Task Answer(HttpListenerContext context)
    {
        var path = context.Request.Url.AbsolutePath;
        // /bytes returns three bytes, /download returns 100 zero bytes, /post echoes the request
        // body as UTF-8, and any other path returns "hello".
        var body = path == "/bytes" ? new byte[] { 1, 2, 3 }
            : path == "/download" ? new byte[100]
            : Encoding.UTF8.GetBytes(path == "/post" ? new StreamReader(context.Request.InputStream).ReadToEnd() : "hello");
        // The full length is declared up front, so a client can report progress as bytes received
        // over 100, for example 50 gives 0.5.
        context.Response.ContentLength64 = body.Length;
        // Only /download is split: 50 bytes now and 50 after the release.
        int first = path == "/download" ? 50 : body.Length;
        await context.Response.OutputStream.WriteAsync(body, 0, first);
        await context.Response.OutputStream.FlushAsync();
        if (first < body.Length)
        {
            await secondHalf.WaitAsync();
            await context.Response.OutputStream.WriteAsync(body, first, body.Length - first);
        }
        context.Response.Close();
    }

    public override void Dispose()
    {
        listener.Close();
        base.Dispose();
    }

    static void RunUntil(Func<bool> done)
    {
        // The loop gives up after 500 rounds of one frame plus 10 ms, about five seconds, and the
        // final assert then fails.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Host.Frames(1);
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void GetsTextAndBytesAndPostsFormFields()
    {
        var helper = UnityHttpHelper.Instance;
        string text = null, posted = null;
        byte[] bytes = null;
        helper.UnityHTTPGet(url + "text", (string value) => text = value);
        helper.UnityHTTPGet(url + "bytes", (byte[] value) => bytes = value);
        helper.UnityPost(url + "post", new Dictionary<string, string> { { "name", "tom" }, { "age", "30" } }, value => posted = value);

        RunUntil(() => text != null && bytes != null && posted != null);
        Assert.Equal("hello", text);
        Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
        Assert.Equal("name=tom&age=30", posted);
    }

    [Fact]
    public void ADownloadShowsItsProgressAndKeepsOthersOutUntilDone()
    {
        var helper = UnityHttpHelper.Instance;
        var text = new GameObject("Progress").AddComponent<Text>();
        var slider = new GameObject("Bar").AddComponent<Slider>();
        byte[] data = null;
        bool other = false;
        helper.UnityHTTPDownload(url + "download", value => data = value, text, slider);
        // Half of the body has arrived and the rest is held by the semaphore, so progress settles
        // at exactly 0.5.
        RunUntil(() => slider.value == 0.5f);
        Assert.Equal("50.00 %", text.text);

        // This second download starts while the first is still running; the test expects its
        // callback never to run.
        helper.UnityHTTPDownload(url + "bytes", value => other = true, text, slider);
        secondHalf.Release();
        RunUntil(() => data != null);
        Assert.Equal(100, data.Length);
        // The extra half second gives a queued second download time to finish if it had been let
        // through.
        Wait(0.5f);
        Assert.False(other);
    }

    [Fact]
    public void TwoDownloadsWithoutProgressEachGetTheirOwnData()
    {
        var helper = UnityHttpHelper.Instance;
        byte[] first = null, second = null;
        helper.UnityHTTPDownload(url + "download", value => first = value);
        helper.UnityHTTPDownload(url + "bytes", value => second = value);
        // Without progress UI the short /bytes download completes while /download is still
        // blocked, so each request keeps its own callback and data.
        RunUntil(() => second != null);
        secondHalf.Release();
        RunUntil(() => first != null);
        Assert.Equal((100, 3), (first.Length, second.Length));
    }
}
