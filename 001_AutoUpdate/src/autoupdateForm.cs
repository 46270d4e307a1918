/*
 * Drives the updater window. On construction it compares the assembly version with the version in
 * a remote JSON reply, then either starts an update or shows an up-to-date state. Update spins an
 * image using a timer and the panel's Paint handler, then downloads the archive named in the reply
 * through DownThread, with progress sent to ShowProgress. When the download ends, DownloadFinished
 * unzips the archive and StartMainPro launches the main program and exits. The angle and image
 * fields are shared by the timer, the Paint handler and StopRotate.
 */
using CCWin;
using CCWin.SkinControl;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;


namespace AutoUpdate
{
    public partial class autoupdateForm : CCWin.CCSkinMain
    {
        //正式
        private const string dorterenUrl = "http://www.vrassistant.example/api/pcapi/";
        /// <summary>
        /// This endpoint's JSON reply supplies both versionCode and the increment archive URL.
        /// </summary>
        private const string updateUrl = "http://www.vrassistant.example/api/pcapi/pcversion";

        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private DownThread down_ = new DownThread();
        private UnZip unzip = new UnZip();

        public autoupdateForm()
        {
            InitializeComponent();
            // The version check and the start of the update run synchronously in the constructor,
            // before the form is shown. Both branches set image, which the Paint handler draws.
            if (CheckUpdate())
            {
                Update();
            }
            else
            {
                StopRotate();
            }
        }

        private float angle;
        private Image image;
        public void StartPicrotate()
        {
            Spb_Pic_.Image = AutoUpdate.Properties.Resources.zhuan_wai;
            SkP_nei.Image = AutoUpdate.Properties.Resources.zhuan_nei;
            timer.Interval = 1;
            timer.Enabled = true;
            // The hidden picture box only holds the image; the panel's Paint handler is what draws
            // it.
            image = Spb_Pic_.Image;
            // Each StartPicrotate call attaches another Tick handler; the handler adds 6 degrees
            // per tick and repaints the panel.
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            angle += 6;
            this.Sp_Check_angle.Invalidate();
        }

        private void Sp_Check_angle_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Put the origin at the center of the control
            // and rotate the coordinate system.
            float cx = this.Sp_Check_angle.ClientSize.Width; //获取客户绘图区域空间的宽
            float cy = this.Sp_Check_angle.ClientSize.Height;//获取客户绘图区域空间的高
            // Moving the origin to the panel centre (112,112 for the 224-pixel panel) and rotating
            // there makes the image spin in place.
            graphics.TranslateTransform(cx / 2, cy / 2);
            graphics.RotateTransform(angle);
            // Draw the image centered on its upper left corner.
            graphics.DrawImage(image,
                -image.Width / 2f, -image.Height / 2f,
                image.Width, image.Height);
        }

        //停止转
        private void StopRotate()
        {
            Spb_Pic_.Image = AutoUpdate.Properties.Resources._11_zuixin;
            image = Spb_Pic_.Image;
            this.Skp_checkupdate.Visible = false;
            this.Skb_updata_check.Visible = true;

            // With the timer off, the panel keeps drawing the new image at the last angle.
            this.timer.Enabled = false;
            this.SkP_nei.Visible = false;
            Sl_PromptMes.Text = "Dorteren VR助手已是最新版本";
        }

        private void DownloadFinished(string fileName)
        {
            this.UnZip(fileName);
        }

        public void StartMainPro()
        {
            System.Diagnostics.Process Pro = new System.Diagnostics.Process();
            Pro.StartInfo.FileName = "DorterenPC20.exe";
            Pro.Start();
            Application.Exit();

        }

        public bool CheckUpdate()
        {
            try
            {
                //Get version
                string localVer = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                //Get json info
                string jsondata = autohttpdown.getDownUrl(updateUrl);
                BaseJson<PCVersion> versionJson = JSON.parse<BaseJson<PCVersion>>(jsondata);
                skl_updata_version.Text = versionJson.data.versionCode;//获取json的版本号
                int diffV = localVer.CompareTo(versionJson.data.versionCode);//字符串比较
                if (diffV != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception from the fetch, parse or comparison is replaced by one generic
                // message.
                throw new Exception("更新出现错误，请确认网络连接无误后重试！");
            }
        }


        private string incrementUrl_;
        public void Update()
        {
            try
            {
                this.StartPicrotate();
                //Get json info
                string jsondata = autohttpdown.getDownUrl(updateUrl);
                BaseJson<PCVersion> versionJson = JSON.parse<BaseJson<PCVersion>>(jsondata);
                incrementUrl_ = versionJson.data.increment;//获取json的下载内容
                // Uses the same last-segment rule that autohttpdown uses for the file it writes,
                // so the later unzip looks for the downloaded name.
                string fileName = incrementUrl_.Substring(incrementUrl_.LastIndexOf('/') + 1);
                string directory = System.Environment.CurrentDirectory;
                string path = Path.Combine(directory, fileName);
                // A leftover archive with that name is removed first, so the download starts into
                // an empty file.
                if (System.IO.File.Exists(path))//如已存在同名压缩文件，则先删除
                {
                    System.IO.File.Delete(path);
                }
                if (!System.IO.File.Exists(path))//如果不存在，进行下载
                {
                    down_.down(incrementUrl_.Trim(), fileName, new DownThread.ShowProgressDelegate(this.ShowProgress), new DownThread.UnZipDelegate(this.DownloadFinished), this);
                }
                else
                {
                    this.UnZip(fileName);
                }
            }
            catch
            {
                throw new Exception("更新出现错误，请确认网络连接无误后重试！");
            }
        }

        private void ShowProgress(int totalStep, int currentStep)
        {
            // DownThread always passes 100 as the total, so the bar runs as a percentage.
            this.Skp_checkupdate.Maximum = totalStep;
            this.Skp_checkupdate.Value = currentStep;
        }

        private void UnZip(string fileName)
        {
            UnZip un = new UnZip();
            un.DoUnzip(fileName, new UnZip.StartMainPro(StartMainPro));

        }

    }
}
