// Stand-in for the updater's update site, reached as an HTTP proxy on 127.0.0.1 only.
// It answers the version request with the version it is given and serves a package zipped
// from the folder it is given, honouring byte ranges.
// Usage: UpdateSite.exe PORT VERSION FOLDER   (PORT 0 takes a free port; the address is printed)
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

static class Program
{
    static string version;
    static byte[] package;

    static void Main(string[] args)
    {
        version = args[1];
        string zip = Path.GetTempFileName();
        File.Delete(zip);
        ZipFile.CreateFromDirectory(args[2], zip);
        package = File.ReadAllBytes(zip);
        File.Delete(zip);

        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("http://" + listener.LocalEndpoint);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                try { Serve(client); }
                catch (IOException) { } // the client went away
            }) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = reader.ReadLine().Split(' ');
            string host = null, range = null, line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
                int colon = line.IndexOf(':');
                string name = line.Substring(0, colon).Trim().ToLowerInvariant(), value = line.Substring(colon + 1).Trim();
                if (name == "host") host = value;
                if (name == "range") range = value;
            }
            Uri uri = new Uri(new Uri("http://" + host), requestLine[1]);

            if (uri.AbsolutePath == "/api/pcapi/pcversion")
            {
                string json = "{\"data\":{\"versionCode\":\"" + version + "\",\"increment\":\"http://" + uri.Authority + "/update/update.zip\"}}";
                Write(stream, "200 OK", "application/json", Encoding.UTF8.GetBytes(json), 0, -1);
            }
            else if (uri.AbsolutePath == "/update/update.zip")
            {
                if (range == null)
                {
                    Write(stream, "200 OK", "application/zip", package, 0, -1);
                    return;
                }
                string[] bounds = range.Substring(range.IndexOf('=') + 1).Split('-');
                long from = long.Parse(bounds[0]);
                long to = bounds[1] == "" ? package.Length - 1 : Math.Min(long.Parse(bounds[1]), package.Length - 1);
                if (from > to)
                    Write(stream, "416 Range Not Satisfiable", "text/plain", new byte[0], 0, -1, "Content-Range: bytes */" + package.Length);
                else
                    Write(stream, "206 Partial Content", "application/zip", package, from, to, "Content-Range: bytes " + from + "-" + to + "/" + package.Length);
            }
            else
            {
                Write(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found"), 0, -1);
            }
        }
    }

    static void Write(Stream stream, string status, string contentType, byte[] body, long from, long to, string extraHeader = null)
    {
        if (to < 0) to = body.Length - 1;
        string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + (to - from + 1)
            + "\r\n" + (extraHeader == null ? "" : extraHeader + "\r\n") + "Connection: close\r\n\r\n";
        byte[] headBytes = Encoding.ASCII.GetBytes(head);
        stream.Write(headBytes, 0, headBytes.Length);
        stream.Write(body, (int)from, (int)(to - from + 1));
    }
}
