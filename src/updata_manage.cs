/*
 * Shows the running and the offered version, each written as V followed by the version. Its button
 * opens the offered download link with the shell's default handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace image_translate
{
    /// <summary>
    /// The update dialog: the running and the offered version, and a button that opens the offered
    /// download link.
    /// </summary>
    public partial class updata_manage : Form
    {
        /// <summary>
        /// The server's update answer, kept so the button can read its download link.
        /// </summary>
        private readonly updata_respond respond;

        public updata_manage(Version soft_version, updata_respond respond)
        {
            InitializeComponent();
            this.respond = respond;
            label_soft_version.Text = "当前版本:" + DotNet_Context_Env.Get_soft_version_str(soft_version);
            label_target_version.Text = "最新版本:" + DotNet_Context_Env.Get_soft_version_str(respond.Target_version);
        }

        private void button_download_Click(object sender, EventArgs e)
        {
            try
            {
                // The link is handed to the shell's default handler for its scheme; only a
                // Win32Exception from that launch is caught.
                Process.Start(respond.download_url);
            }
            catch (Win32Exception)
            {
                // No browser on this machine: the user opens the link by hand.
                MessageBox.Show("无法打开浏览器,请手动打开下载链接:" + respond.download_url);
            }
        }
    }


    partial class updata_manage
    {
        private Label label_soft_version;
        private Label label_target_version;
        private Button button_download;

        private void InitializeComponent()
        {
            this.label_soft_version = new System.Windows.Forms.Label();
            this.label_target_version = new System.Windows.Forms.Label();
            this.button_download = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_soft_version
            // 
            this.label_soft_version.AutoSize = true;
            this.label_soft_version.Location = new System.Drawing.Point(24, 20);
            this.label_soft_version.Name = "label_soft_version";
            // 
            // label_target_version
            // 
            this.label_target_version.AutoSize = true;
            this.label_target_version.Location = new System.Drawing.Point(24, 50);
            this.label_target_version.Name = "label_target_version";
            // 
            // button_download
            // 
            this.button_download.Location = new System.Drawing.Point(24, 85);
            this.button_download.Name = "button_download";
            this.button_download.Size = new System.Drawing.Size(200, 40);
            this.button_download.Text = "下载新版本";
            this.button_download.UseVisualStyleBackColor = true;
            this.button_download.Click += new System.EventHandler(this.button_download_Click);
            // 
            // updata_manage
            // 
            this.ClientSize = new System.Drawing.Size(300, 145);
            this.Controls.Add(this.label_soft_version);
            this.Controls.Add(this.label_target_version);
            this.Controls.Add(this.button_download);
            this.Name = "updata_manage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发现新版本";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
