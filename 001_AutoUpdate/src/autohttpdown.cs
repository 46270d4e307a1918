/*
 * Downloads one file by HTTP byte ranges into a local FileStream and also offers helpers that
 * return a whole response body as text. The constructor opens the target file, named after the
 * URL's last segment. Each Download call asks for the next Step bytes starting at CurrentSize,
 * appends them and advances CurrentSize, fetching TotalSize with a plain request first. Callers
 * loop on IsFinished, which turns true once the range passes the end or the server replies without
 * a Content-Range header. getDownUrl and GetRoompack return a body as UTF-8 text, or an empty
 * string on error.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;


namespace AutoUpdate
{
    class autohttpdown : IDisposable
    {

        private static string defaultDirectory;
        private string url;
        private string fileName;
        private long totalSize;
        private string filePath;
        private string directory;
        private long step;
        private long currentSize;
        private bool isFinished;
        private FileStream fs;

        public static string DefaultDirectory { get { return defaultDirectory; } set { defaultDirectory = value; } }
        public bool IsFinished { get { return isFinished; } }
        public long TotalSize { get { return totalSize; } }
        public long CurrentSize { get { return currentSize; } }
        /// <summary>
        /// Gives the percentage of bytes written, and 0 until the size is known; 512000 of 1200000
        /// bytes gives 42.67.
        /// </summary>
        public float CurrentProgress { get { return totalSize == 0 ? 0 : (float)(currentSize * 100) / totalSize; } }
        public string Directory { get { return directory; } set { directory = value; } }
        public string FilePath { get { return filePath; } }
        public long Step { get { return step; } set { step = value; } }
        private int bufferSize = 1024;
        public int BufferSize
        {
            get { return bufferSize; }
            set { if (value > 0) bufferSize = value; }
        }

        public autohttpdown(string url, string directory)
        {
            this.Init(url, directory);
        }

        private void Init(string url, string directory)
        {
            // A null or empty URL leaves every field unset and opens no file.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            this.url = url;
            this.directory = directory;
            // The local name is everything after the last '/', so a URL ending in /files/patch.zip
            // writes patch.zip. FileMode.Create truncates any existing file with that name.
            fileName = url.Substring(url.LastIndexOf('/') + 1);
            filePath = Path.Combine(this.directory, fileName);
            fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
        }

        public void Download()
        {
            long from = currentSize;
            if (from < 0) from = 0;
            // Ranges are inclusive. On the first call TotalSize is still 0, so the request is
            // 0–511999. With TotalSize 1200000, later calls ask for 512000–1023999 and then
            // 1024000–1199999, the end clamped to the last byte.
            long to = currentSize + step - 1;
            if (to >= totalSize && totalSize > 0) to = totalSize - 1;
            this.Download(from, to);
        }

        public void Download(long from, long to)
        {
            // The size is fetched lazily with a separate full request before the first range.
            if (totalSize == 0) this.GetTotalSize();

            // After the last chunk CurrentSize equals TotalSize, so the next call lands here,
            // marks the download finished and closes the file without another request.
            if (from >= totalSize || currentSize >= totalSize)
            {
                isFinished = true;
                fs.Close();
                return;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.AddRange("bytes", (int)from, (int)to);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            if (response != null)
            {
                byte[] buffer = this.Buffer;
                using (Stream nStream = response.GetResponseStream())
                {
                    // This local shadows the field and counts only this response's bytes, which
                    // are then added to the running total.
                    int currentSize = 0;
                    int length = nStream.Read(buffer, 0, buffer.Length);
                    while (length > 0)
                    {
                        fs.Write(buffer, 0, length);
                        currentSize += length;
                        length = nStream.Read(buffer, 0, buffer.Length);
                    }
                    this.currentSize += currentSize;

                    // A reply without Content-Range carries the whole file rather than a range, so
                    // everything is already written and the download ends here.
                    if (response.Headers["Content-Range"] == null)
                    {
                        isFinished = true;
                        fs.Close();
                    }
                }
            }
        }

        public void GetTotalSize()
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            WebResponse response = request.GetResponse();
            // ContentLength is read from the headers, and the response is closed without reading
            // its body.
            totalSize = response.ContentLength;
            response.Close();
        }

        /// <summary>
        /// Each access allocates a fresh buffer of BufferSize bytes, falling back to 1024.
        /// </summary>
        private byte[] Buffer { get { if (bufferSize <= 0) bufferSize = 1024; return new byte[bufferSize]; } }

        public void Dispose()
        {
            if (fs != null) fs.Close();
        }

        public static string getDownUrl(string url)
        {
            try
            {

                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                HttpWebResponse Response = req.GetResponse() as HttpWebResponse;
                Stream Nstream = Response.GetResponseStream();
                byte[] Nbuffer = new byte[1024];
                int CurrentSize = 0;

                int length = Nstream.Read(Nbuffer, 0, Nbuffer.Length);

                MemoryStream MStream = new MemoryStream();

                CurrentSize = CurrentSize + length;
                while (length > 0)
                {
                    MStream.Write(Nbuffer, 0, length);
                    length = Nstream.Read(Nbuffer, 0, Nbuffer.Length);
                    CurrentSize = CurrentSize + length;
                }

                byte[] bytes = MStream.ToArray();
                int position = 0;
                // Scans the first 16 bytes for 0x7B, an ASCII opening brace, so bytes before the
                // JSON object are skipped; if none is found, decoding starts at byte 0.
                for (position = 0; position < 16 && position < bytes.Length; position++)
                {
                    if (bytes[position] == 0x7B)
                    {
                        break;
                    }
                }
                if (position == 16 || position == bytes.Length)
                {
                    position = 0;
                }

                // CurrentSize equals the body length because the final read adds 0, so the count
                // is the number of bytes after position. An empty body yields an empty string.
                String result_json = System.Text.Encoding.UTF8.GetString(bytes, position, CurrentSize - position);
                Nstream.Close();
                MStream.Close();
                return result_json;

            }
            catch (Exception)
            {
            }
            // Any network, stream or decoding error is swallowed and reported as an empty string.
            return "";
        }

        /// <summary>
        /// Uses the same fetch-and-trim steps as getDownUrl, returning the body as text or an empty
        /// string on error.
        /// </summary>
        public static string GetRoompack(string url)
        {
            try
            {

                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                HttpWebResponse Response = req.GetResponse() as HttpWebResponse;
                Stream Nstream = Response.GetResponseStream();
                byte[] Nbuffer = new byte[1024];
                int CurrentSize = 0;

                int length = Nstream.Read(Nbuffer, 0, Nbuffer.Length);

                MemoryStream MStream = new MemoryStream();

                CurrentSize = CurrentSize + length;
                while (length > 0)
                {
                    MStream.Write(Nbuffer, 0, length);
                    length = Nstream.Read(Nbuffer, 0, Nbuffer.Length);
                    CurrentSize = CurrentSize + length;
                }

                byte[] bytes = MStream.ToArray();
                int position = 0;
                for (position = 0; position < 16 && position < bytes.Length; position++)
                {
                    if (bytes[position] == 0x7B)
                    {
                        break;
                    }
                }
                if (position == 16 || position == bytes.Length)
                {
                    position = 0;
                }

                String result_json = System.Text.Encoding.UTF8.GetString(bytes, position, CurrentSize - position);
                Nstream.Close();
                MStream.Close();
                return result_json;

            }
            catch (Exception)
            {
            }
            return "";
        }

    }

}
