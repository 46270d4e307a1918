/*
 * Fetches a URL's body on a background thread and hands it as text to a callback on the control's
 * thread. getDownUrl stores the URL and control in fields, then starts jsonDown with the callback
 * as its thread argument. jsonDown reads the whole response, skips any bytes before an opening
 * brace and decodes the rest as UTF-8. A failure leaves the text empty, and the callback still
 * runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AutoUpdate
{
    public class JsonDown
    {
        public delegate void downLoadEnd(string str);

        String url_;
        Control ctrl_;
        public void getDownUrl(string url,downLoadEnd callback, Control ctrl)
        {
            url_ = url;
            ctrl_ = ctrl;
            System.Threading.ParameterizedThreadStart pts = new System.Threading.ParameterizedThreadStart(jsonDown);
            System.Threading.Thread downLoadThread = new System.Threading.Thread(pts);
            downLoadThread.IsBackground = true;
            downLoadThread.Start(callback);
         }

        public void jsonDown(object arg)
        {
            String result_json = "";
            try
            {
                HttpWebRequest req = WebRequest.Create(url_) as HttpWebRequest;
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
                // Looks for the first 0x7B byte (an ASCII opening brace) within the first 16
                // bytes; with three bytes before it, position ends at 3 and those bytes are
                // dropped.
                for (position = 0; position < 16 && position < bytes.Length; position++)
                {
                    if (bytes[position] == 0x7B)
                    {
                        break;
                    }
                }
                // If no brace is found in range, including for an empty body, decoding restarts at
                // byte 0 so the whole body is used.
                if (position == 16 || position == bytes.Length)
                {
                    position = 0;
                }

                result_json = System.Text.Encoding.UTF8.GetString(bytes, position, CurrentSize - position);
                Nstream.Close();
                MStream.Close();
            }
            catch (Exception)
            {
            }

            // Control.Invoke blocks this worker until the callback has run on the control's
            // thread.
            downLoadEnd callback = (downLoadEnd)arg;
            ctrl_.Invoke(callback, result_json);

             
        }
    
    }
}
