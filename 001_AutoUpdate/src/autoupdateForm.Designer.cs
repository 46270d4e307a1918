namespace AutoUpdate
{
    partial class autoupdateForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(autoupdateForm));
            this.Sl_PromptMes = new CCWin.SkinControl.SkinLabel();
            this.Sp_Check_angle = new CCWin.SkinControl.SkinPanel();
            this.SkP_nei = new CCWin.SkinControl.SkinPictureBox();
            this.Spb_Pic_ = new CCWin.SkinControl.SkinPictureBox();
            this.Skp_checkupdate = new CCWin.SkinControl.SkinProgressBar();
            this.Skb_updata_check = new CCWin.SkinControl.SkinButton();
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.skl_updata_version = new CCWin.SkinControl.SkinLabel();
            this.skinLabel3 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel4 = new CCWin.SkinControl.SkinLabel();
            this.Sp_Check_angle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SkP_nei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Spb_Pic_)).BeginInit();
            this.SuspendLayout();
            // 
            // Sl_PromptMes
            // 
            this.Sl_PromptMes.AutoEllipsis = true;
            this.Sl_PromptMes.AutoSize = true;
            this.Sl_PromptMes.BackColor = System.Drawing.Color.Transparent;
            this.Sl_PromptMes.BorderColor = System.Drawing.Color.White;
            this.Sl_PromptMes.BorderSize = 0;
            this.Sl_PromptMes.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Sl_PromptMes.ForeColor = System.Drawing.Color.White;
            this.Sl_PromptMes.Location = new System.Drawing.Point(370, 480);
            this.Sl_PromptMes.Name = "Sl_PromptMes";
            this.Sl_PromptMes.Size = new System.Drawing.Size(215, 25);
            this.Sl_PromptMes.TabIndex = 8;
            this.Sl_PromptMes.Text = "Dorteren VR 助手更新中...";
            this.Sl_PromptMes.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Sp_Check_angle
            // 
            this.Sp_Check_angle.BackColor = System.Drawing.Color.Transparent;
            this.Sp_Check_angle.Controls.Add(this.SkP_nei);
            this.Sp_Check_angle.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Sp_Check_angle.DownBack = null;
            this.Sp_Check_angle.Location = new System.Drawing.Point(377, 186);
            this.Sp_Check_angle.MouseBack = null;
            this.Sp_Check_angle.Name = "Sp_Check_angle";
            this.Sp_Check_angle.NormlBack = null;
            this.Sp_Check_angle.Size = new System.Drawing.Size(224, 224);
            this.Sp_Check_angle.TabIndex = 7;
            this.Sp_Check_angle.Paint += new System.Windows.Forms.PaintEventHandler(this.Sp_Check_angle_Paint);
            // 
            // SkP_nei
            // 
            this.SkP_nei.BackColor = System.Drawing.Color.Transparent;
            this.SkP_nei.Location = new System.Drawing.Point(11, 11);
            this.SkP_nei.Name = "SkP_nei";
            this.SkP_nei.Size = new System.Drawing.Size(204, 204);
            this.SkP_nei.TabIndex = 0;
            this.SkP_nei.TabStop = false;
            // 
            // Spb_Pic_
            // 
            this.Spb_Pic_.BackColor = System.Drawing.Color.Transparent;
            this.Spb_Pic_.Location = new System.Drawing.Point(34, 85);
            this.Spb_Pic_.Name = "Spb_Pic_";
            this.Spb_Pic_.Size = new System.Drawing.Size(224, 224);
            this.Spb_Pic_.TabIndex = 6;
            this.Spb_Pic_.TabStop = false;
            this.Spb_Pic_.Visible = false;
            // 
            // Skp_checkupdate
            // 
            this.Skp_checkupdate.Back = null;
            this.Skp_checkupdate.BackColor = System.Drawing.Color.Transparent;
            this.Skp_checkupdate.BarBack = null;
            this.Skp_checkupdate.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Skp_checkupdate.ForeColor = System.Drawing.Color.Teal;
            this.Skp_checkupdate.Location = new System.Drawing.Point(353, 525);
            this.Skp_checkupdate.Name = "Skp_checkupdate";
            this.Skp_checkupdate.Radius = 20;
            this.Skp_checkupdate.Size = new System.Drawing.Size(277, 23);
            this.Skp_checkupdate.TabIndex = 11;
            this.Skp_checkupdate.TrackBack = System.Drawing.Color.MediumAquamarine;
            this.Skp_checkupdate.TrackFore = System.Drawing.Color.Aqua;
            this.Skp_checkupdate.Value = 1;
            // 
            // Skb_updata_check
            // 
            this.Skb_updata_check.BackColor = System.Drawing.Color.Transparent;
            this.Skb_updata_check.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.Skb_updata_check.DownBack = global::AutoUpdate.Properties.Resources._13_queren;
            this.Skb_updata_check.DrawType = CCWin.SkinControl.DrawStyle.Adjustable;
            this.Skb_updata_check.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Skb_updata_check.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.Skb_updata_check.Location = new System.Drawing.Point(402, 515);
            this.Skb_updata_check.MouseBack = global::AutoUpdate.Properties.Resources._13_queren;
            this.Skb_updata_check.Name = "Skb_updata_check";
            this.Skb_updata_check.NormlBack = global::AutoUpdate.Properties.Resources._13_queren;
            this.Skb_updata_check.Size = new System.Drawing.Size(168, 49);
            this.Skb_updata_check.TabIndex = 12;
            this.Skb_updata_check.Text = "我知道了";
            this.Skb_updata_check.UseVisualStyleBackColor = false;
            this.Skb_updata_check.Visible = false;
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.BorderSize = 0;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.White;
            this.skinLabel1.Location = new System.Drawing.Point(352, 442);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(67, 21);
            this.skinLabel1.TabIndex = 13;
            this.skinLabel1.Text = "版本号 :";
            // 
            // skl_updata_version
            // 
            this.skl_updata_version.AutoSize = true;
            this.skl_updata_version.BackColor = System.Drawing.Color.Transparent;
            this.skl_updata_version.BorderColor = System.Drawing.Color.White;
            this.skl_updata_version.BorderSize = 0;
            this.skl_updata_version.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skl_updata_version.ForeColor = System.Drawing.Color.White;
            this.skl_updata_version.Location = new System.Drawing.Point(421, 443);
            this.skl_updata_version.Name = "skl_updata_version";
            this.skl_updata_version.Size = new System.Drawing.Size(63, 21);
            this.skl_updata_version.TabIndex = 13;
            this.skl_updata_version.Text = " 2.0.3.5";
            // 
            // skinLabel3
            // 
            this.skinLabel3.AutoSize = true;
            this.skinLabel3.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel3.BorderColor = System.Drawing.Color.White;
            this.skinLabel3.BorderSize = 0;
            this.skinLabel3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel3.ForeColor = System.Drawing.Color.White;
            this.skinLabel3.Location = new System.Drawing.Point(486, 443);
            this.skinLabel3.Name = "skinLabel3";
            this.skinLabel3.Size = new System.Drawing.Size(14, 21);
            this.skinLabel3.TabIndex = 13;
            this.skinLabel3.Text = "|";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.BorderSize = 0;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.ForeColor = System.Drawing.Color.White;
            this.skinLabel4.Location = new System.Drawing.Point(506, 443);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(118, 21);
            this.skinLabel4.TabIndex = 13;
            this.skinLabel4.Text = "版本更新日志>";
            // 
            // autoupdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AutoUpdate.Properties.Resources._00_vrzs;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(980, 700);
            this.CloseBoxSize = new System.Drawing.Size(40, 26);
            this.CloseDownBack = global::AutoUpdate.Properties.Resources._30_btn_guanbi2;
            this.CloseMouseBack = global::AutoUpdate.Properties.Resources._30_btn_guanbi2;
            this.CloseNormlBack = global::AutoUpdate.Properties.Resources._30_btn_guanbi;
            this.Controls.Add(this.skinLabel4);
            this.Controls.Add(this.skinLabel3);
            this.Controls.Add(this.skl_updata_version);
            this.Controls.Add(this.skinLabel1);
            this.Controls.Add(this.Skb_updata_check);
            this.Controls.Add(this.Skp_checkupdate);
            this.Controls.Add(this.Sl_PromptMes);
            this.Controls.Add(this.Sp_Check_angle);
            this.Controls.Add(this.Spb_Pic_);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "autoupdateForm";
            this.ShowDrawIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Sp_Check_angle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SkP_nei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Spb_Pic_)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CCWin.SkinControl.SkinLabel Sl_PromptMes;
        private CCWin.SkinControl.SkinPanel Sp_Check_angle;
        private CCWin.SkinControl.SkinPictureBox SkP_nei;
        private CCWin.SkinControl.SkinPictureBox Spb_Pic_;
        private CCWin.SkinControl.SkinProgressBar Skp_checkupdate;
        private CCWin.SkinControl.SkinButton Skb_updata_check;
        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinLabel skl_updata_version;
        private CCWin.SkinControl.SkinLabel skinLabel3;
        private CCWin.SkinControl.SkinLabel skinLabel4;
    }
}
