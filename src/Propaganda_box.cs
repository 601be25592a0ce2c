/*
 * Shows a news title and its text in a top-most box in the middle of the screen, and closes the
 * box with a one-shot timer that starts when the form loads.
 */
using System;
using System.Windows.Forms;

namespace image_translate
{
    /// <summary>
    /// The news box: shows a title and its text and closes itself after Display_time seconds.
    /// </summary>
    public partial class Propaganda_box : Form
    {
        public Propaganda_box(string title, string content, int Display_time)
        {
            InitializeComponent();
            label_title.Text = title;
            label_content.Text = content;
            // Turns seconds into milliseconds, so 5 gives 5000; Math.Max keeps the interval at
            // least 1, so a Display_time of 0 or less closes the box almost at once.
            timer_close.Interval = Math.Max(1, Display_time * 1000);
        }

        private void Propaganda_box_Load(object sender, EventArgs e)
        {
            timer_close.Start();
        }

        private void timer_close_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from ticking again.
            timer_close.Stop();
            Close();
        }
    }


    partial class Propaganda_box
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private Label label_title;
        private Label label_content;
        private System.Windows.Forms.Timer timer_close;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_title = new System.Windows.Forms.Label();
            this.label_content = new System.Windows.Forms.Label();
            this.timer_close = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.label_title.Location = new System.Drawing.Point(12, 12);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(456, 32);
            // 
            // label_content
            // 
            this.label_content.Location = new System.Drawing.Point(12, 52);
            this.label_content.Name = "label_content";
            this.label_content.Size = new System.Drawing.Size(456, 200);
            // 
            // timer_close
            // 
            this.timer_close.Tick += new System.EventHandler(this.timer_close_Tick);
            // 
            // Propaganda_box
            // 
            this.ClientSize = new System.Drawing.Size(480, 264);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_content);
            this.Name = "Propaganda_box";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新闻";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Propaganda_box_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
