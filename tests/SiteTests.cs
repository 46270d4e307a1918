/*
 * Starts the upload site through its shell script on a fresh temporary store folder and checks its
 * pages over HTTP. SiteFixture is built once and shared by the tests of SiteTests: it picks a free
 * port, launches the script with OSS_STORE set to Store, and polls until index.aspx answers. Tests
 * set up buckets, objects and the public-read mark by writing into Store directly, and they check
 * uploads by reading files back from it. Dispose stops the script with SIGTERM.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The upload site as 002_Oss/start.sh starts it, on a store of its own.
public class SiteFixture : IDisposable
{
    /// <summary>
    /// Each folder in it is a bucket and each file an object, so tests can arrange and inspect the
    /// site's storage without going through the site.
    /// </summary>
    public readonly string Store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    public readonly HttpClient Client = new HttpClient(new HttpClientHandler { UseProxy = false });
    readonly Process script;

    public SiteFixture()
    {
        // The hd3p bucket has to exist before any upload, because putting an object into a missing
        // bucket fails.
        Directory.CreateDirectory(Path.Combine(Store, "hd3p"));
        // Port 0 lets the system choose a free port, and the listener is stopped at once so the
        // script can bind that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // The script path is relative to the test output folder, which is used as the working
        // directory.
        var start = new ProcessStartInfo("bash", "../../../../002_Oss/start.sh " + port)
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false
        };
        start.EnvironmentVariables["OSS_STORE"] = Store;
        script = Process.Start(start);
        Client.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
        // Polls up to 120 times at 500 ms, about one minute. A refused connection surfaces through
        // .Result as an AggregateException and only means the site is not up yet.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                if (Client.GetAsync("index.aspx").Result.IsSuccessStatusCode) return;
            }
            catch (AggregateException) { }
            Thread.Sleep(500);
        }
        // The script is killed before throwing, because a fixture whose constructor throws never
        // exists and so is never disposed.
        Dispose();
        throw new TimeoutException("the site did not start");
    }

    public string Get(string path) => Client.GetStringAsync(path).Result;

    public string Post(string path, MultipartFormDataContent form)
    {
        HttpResponseMessage response = Client.PostAsync(path, form).Result;
        // The test fails at once on an error page instead of going on to parse it.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return response.Content.ReadAsStringAsync().Result;
    }

    public void Dispose()
    {
        // Waits for the kill command itself, then up to 10 s for the script to end.
        Process.Start("kill", "-TERM " + script.Id).WaitForExit();
        script.WaitForExit(10000);
    }
}

/// <summary>
/// All tests share one site and one store. Each test that adds the public-read mark therefore
/// deletes it in finally, so the other tests still see hd3p as private.
/// </summary>
public class SiteTests : IClassFixture<SiteFixture>
{
    readonly SiteFixture site;

    public SiteTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void UploadFileListsBucketsAndObjects()
    {
        Directory.CreateDirectory(Path.Combine(site.Store, "other"));
        File.WriteAllText(Path.Combine(site.Store, "hd3p", "listed.txt"), "x");
        string page = site.Get("Upload_file.aspx");
        Assert.Contains("<td>hd3p</td>", page);
        Assert.Contains("<td>other</td>", page);
        Assert.Contains("<td>listed.txt</td>", page);
    }

    [Fact]
    public void UploadFileStoresTheChosenFileAndShowsItsImage()
    {
        // Sends the page back as an ASP.NET postback. It copies the hidden __ fields from a fresh
        // GET, then adds the Button1 value that triggers the click handler and the file part.
        string Upload(string fileName)
        {
            var form = new MultipartFormDataContent();
            foreach (Match hidden in Regex.Matches(site.Get("Upload_file.aspx"), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form.Add(new StringContent(hidden.Groups[2].Value), hidden.Groups[1].Value);
            form.Add(new StringContent("上传"), "Button1");
            form.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "FileUpload1", fileName);
            return site.Post("Upload_file.aspx", form);
        }

        string page = Upload("photo.jpg");
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(site.Store, "hd3p", "sex", "photo.jpg")));
        // While hd3p has no public-read mark, the page shows a presigned path-style address. The
        // address carries the key id, the expiry in seconds and the signature, and each & is
        // written as &amp; in the HTML.
        Assert.Matches("^<img src=\"http://oss.aliyuncs.com/hd3p/sex/photo.jpg\\?OSSAccessKeyId=\\w+&amp;Expires=\\d+&amp;Signature=[^\"]+\">", page);

        string mark = Path.Combine(site.Store, ".meta", "hd3p.public-read");
        Directory.CreateDirectory(Path.GetDirectoryName(mark));
        File.WriteAllText(mark, "");
        try
        {
            // With the mark present, the page shows the plain address on the bucket's own host,
            // and the space in the name stays unescaped.
            Assert.StartsWith("<img src=\"http://hd3p.oss.aliyuncs.com/sex/my photo.jpg\">", Upload("my photo.jpg"));
        }
        finally
        {
            File.Delete(mark);
        }
    }

    [Fact]
    public void UploadHandlerStoresFiledataAndAnswersWithItsAddress()
    {
        var empty = new MultipartFormDataContent { { new StringContent("x"), "other" } };
        // A form with no Filedata part gets an empty reply with status 200.
        Assert.Equal("", site.Post("UploadHandler.ashx", empty));

        string mark = Path.Combine(site.Store, ".meta", "hd3p.public-read");
        Directory.CreateDirectory(Path.GetDirectoryName(mark));
        File.WriteAllText(mark, "");
        try
        {
            // The file name carries a Windows folder, yet only face.jpg is stored, under pic/. The
            // reply is the public address three times followed by the key, all joined by |.
            var form = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 4, 5 }), "Filedata", "dir\\face.jpg" } };
            string uri = "http://hd3p.oss.aliyuncs.com/pic/face.jpg";
            Assert.Equal(uri + "|" + uri + "|" + uri + "|pic/face.jpg", site.Post("UploadHandler.ashx", form));
            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(site.Store, "hd3p", "pic", "face.jpg")));
        }
        finally
        {
            File.Delete(mark);
        }
    }

    [Fact]
    public void IndexHoldsTheHiddenPhotoFields()
    {
        string page = site.Get("index.aspx");
        Assert.Contains("<input name=\"photo_name\" id=\"photo_name\" type=\"hidden\" />", page);
        Assert.Contains("<input name=\"focus_photo\" id=\"focus_photo\" type=\"hidden\" />", page);
        Assert.Contains("UploadHandler.ashx", page);
    }
}
