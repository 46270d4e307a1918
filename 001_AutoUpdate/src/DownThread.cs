/*
 * Downloads a file in byte-range chunks on a background thread and reports progress back through a
 * control. down stores the callbacks and, on first use, creates an autohttpdown that writes into
 * the current directory in 512000-byte ranges. SetProgress then calls Download until the
 * downloader reports finished, marshals each percentage to the UI with Control.Invoke, and finally
 * passes the file name to the unzip callback on the worker thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace AutoUpdate
{
    public class DownThread
    {
        public delegate void ShowProgressDelegate(int totalStep, int currentStep);
        public delegate void UnZipDelegate(string fileName);

        autohttpdown dl_;

        public string fileName { get; set; }
        Control invokeControl_;
        UnZipDelegate unZip_;
        ShowProgressDelegate process_;
        string FileName_;


        public void down(string url, string FileName, ShowProgressDelegate process, UnZipDelegate unZip,Control invokeControl)
        {
            unZip_ = unZip;
            FileName_ = FileName;
            process_ = process;
            invokeControl_ = invokeControl;
            // The downloader is built only once, so later calls keep the first URL and replace
            // only the callbacks and file name.
            if (dl_ == null)
            {
                string directory = Environment.CurrentDirectory;
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                dl_ = new autohttpdown(url.Trim(), directory);
                dl_.Step = 512000;
            }


            ParameterizedThreadStart pts = new ParameterizedThreadStart(SetProgress);
            Thread downLoadThread = new Thread(pts);
            downLoadThread.IsBackground = true;
            downLoadThread.Start();
        }

        private void SetProgress(object state)
        {
            object[] progressArgs = new object[2] { 100, 0 };
            try
            {
                while (!dl_.IsFinished)
                {
                    dl_.Download();
                    // CurrentProgress is truncated to a whole percentage, e.g. 42.67 becomes 42,
                    // while the total stays 100.
                    progressArgs[1] = (int)dl_.CurrentProgress;
                    if (process_ != null)
                    {
                        invokeControl_.Invoke(process_, progressArgs);
                    }
                }
            }
            catch (Exception)
            {
                // Closing the file before rethrowing releases the partly written archive.
                dl_.Dispose();
                throw new Exception("更新出现错误，请确认网络连接无误后重试！");
            }

            unZip_.Invoke(FileName_);
        }


    }
}
