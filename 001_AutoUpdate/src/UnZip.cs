/*
 * Extracts a downloaded zip on a background thread, deletes the archive, then runs a follow-up
 * callback on that same thread. DoUnzip stores the archive path and callback in fields for
 * unzipThread to read.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace AutoUpdate
{
    public class UnZip
    {

        string fromPath;

        public delegate void StartMainPro();
        public delegate void EndUnZipDelegate();

        StartMainPro StartMainPro_;


        public void DoUnzip(string from, StartMainPro startMainPro)
        {
            fromPath = from;
            StartMainPro_ = startMainPro;

            ParameterizedThreadStart pts = new ParameterizedThreadStart(unzipThread);
            Thread unzipTh = new Thread(pts);
            unzipTh.IsBackground = true;
            unzipTh.Start();
         }

        private void unzipThread(object state)
        {
            string m_curDir = AppDomain.CurrentDomain.BaseDirectory;
            // Resetting the working directory to the application folder makes both the relative
            // archive path and the "./" target resolve there.
            Directory.SetCurrentDirectory(m_curDir);

            FastZip fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();
            fastZip.ExtractZip(fromPath, "./", "");
            File.Delete(fromPath);

            StartMainPro_.Invoke();
        }
    }
}
