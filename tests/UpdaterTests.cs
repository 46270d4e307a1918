using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AutoUpdate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UpdaterTests : IDisposable
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// A site that announces this same version must lead to the up-to-date message.
    /// </summary>
    static readonly string OwnVersion = typeof(autoupdateForm).Assembly.GetName().Version.ToString();
    readonly IWebProxy originalProxy = WebRequest.DefaultWebProxy;
    Process site;

    // Starts the stand-in update site and returns its address, which serves as the proxy.
    string StartSite(string version, string packageFolder)
    {
        // Port 0 makes the site choose a free port. The folder is quoted so that a path containing
        // spaces stays one argument.
        site = Process.Start(new ProcessStartInfo("mono", "UpdateSite.exe 0 " + version + " \"" + packageFolder + "\"")
        {
            WorkingDirectory = Bin,
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // The site prints its address only after it has started listening, so reading this line
        // also waits until it accepts connections.
        return site.StandardOutput.ReadLine();
    }

    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    // A folder holding the updater as it is shipped, to run it from.
    static string NewAppFolder()
    {
        string app = NewFolder();
        // Copies every DLL and AutoUpdate.exe, so the updater downloads and unpacks into a folder
        // of its own rather than the shared test output folder.
        foreach (string file in Directory.GetFiles(Bin, "*.dll").Concat(new[] { Path.Combine(Bin, "AutoUpdate.exe") }))
            File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
        return app;
    }

    public void Dispose()
    {
        WebRequest.DefaultWebProxy = originalProxy;
        if (site != null && !site.HasExited) site.Kill();
    }

    [Fact]
    public void CheckShowsUpToDateWhenSiteHasOwnVersion()
    {
        // The version is fetched while the form is being constructed, so the proxy has to be in
        // place before new is called.
        WebRequest.DefaultWebProxy = new WebProxy(StartSite(OwnVersion, NewFolder()));
        using (var form = new autoupdateForm())
        {
            Assert.Equal(OwnVersion, form.Controls["skl_updata_version"].Text);
            Assert.Equal("Dorteren VR助手已是最新版本", form.Controls["Sl_PromptMes"].Text);
        }
    }

    [Fact]
    public void UpdateDownloadsUnpacksAndStartsMainProgram()
    {
        string package = NewFolder();
        File.Copy(Path.Combine(Bin, "DorterenPC20.exe"), Path.Combine(package, "DorterenPC20.exe"));
        var data = new byte[1200000]; // more than one download step of 512000 bytes
        new Random(1).NextBytes(data);
        File.WriteAllBytes(Path.Combine(package, "data.bin"), data);
        string app = NewAppFolder();

        var start = new ProcessStartInfo("mono", "AutoUpdate.exe") { WorkingDirectory = app, UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["http_proxy"] = StartSite("99.0.0.0", package);
        using (Process updater = Process.Start(start))
        {
            Assert.True(updater.WaitForExit(60000), "the updater did not quit");
            Assert.Contains("DorterenPC20 started in " + app, updater.StandardOutput.ReadToEnd());
        }
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(app, "data.bin")));
        // The package has to be removed once it has been unpacked.
        Assert.False(File.Exists(Path.Combine(app, "update.zip")));
    }

    [Fact]
    public void UpdateStopsWithTheCodesMessageWhenTheSiteGoesAwayDuringTheDownload()
    {
        string package = NewFolder();
        // Random bytes barely compress, so the package stays about 5 MB and the download lasts
        // long enough to be cut off partway.
        var data = new byte[5000000];
        new Random(1).NextBytes(data);
        File.WriteAllBytes(Path.Combine(package, "data.bin"), data);
        string app = NewAppFolder();

        var start = new ProcessStartInfo("mono", "AutoUpdate.exe") { WorkingDirectory = app, UseShellExecute = false, RedirectStandardError = true };
        start.EnvironmentVariables["http_proxy"] = StartSite("99.0.0.0", package);
        using (Process updater = Process.Start(start))
        {
            // Waits through at most 60000 one-millisecond sleeps for update.zip to appear, which
            // means the download has begun, then kills the site in the middle of the transfer.
            for (int i = 0; i < 60000 && !File.Exists(Path.Combine(app, "update.zip")); i++) Thread.Sleep(1);
            site.Kill();
            Assert.True(updater.WaitForExit(60000), "the updater did not quit");
            Assert.Contains("更新出现错误，请确认网络连接无误后重试！", updater.StandardError.ReadToEnd());
        }
        // Nothing from a partial package may be unpacked.
        Assert.False(File.Exists(Path.Combine(app, "data.bin")));
    }

    [Fact]
    public void StartFailsWithTheCodesMessageWhenSiteIsUnreachable()
    {
        // Binds a free port and releases it at once, so the proxy address refuses connections.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://" + closed.LocalEndpoint);
        closed.Stop();
        // Construction is expected to throw a plain Exception whose Message carries the
        // user-facing text.
        Exception error = Assert.Throws<Exception>(() => new autoupdateForm());
        Assert.Equal("更新出现错误，请确认网络连接无误后重试！", error.Message);
    }

    [Fact]
    public void JsonDownHandsTheDocumentToTheCallbackOnTheControlsThread()
    {
        string address = StartSite("3.2.1.0", NewFolder());
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        string unreachable = "http://" + closed.LocalEndpoint;
        closed.Stop();
        using (var control = new Control())
        {
            // Reading Handle creates the window handle, which a control needs before calls can be
            // marshalled onto its thread.
            IntPtr handle = control.Handle;
            string Fetch(string url)
            {
                string text = null;
                int callbackThread = 0;
                new JsonDown().getDownUrl(url, str => { text = str; callbackThread = Thread.CurrentThread.ManagedThreadId; }, control);
                // Pumps messages for at most 1000 rounds of 10 ms, so that a callback posted to
                // this thread can run.
                for (int i = 0; text == null && i < 1000; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // The callback has to have run on the thread that owns the control, which is the
                // test thread.
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, callbackThread);
                return text;
            }
            Assert.StartsWith("{\"data\":{\"versionCode\":\"3.2.1.0\"", Fetch(address + "/api/pcapi/pcversion"));
            // An unreachable address hands the callback an empty string instead of throwing.
            Assert.Equal("", Fetch(unreachable + "/api/pcapi/pcversion"));
        }
    }
}
