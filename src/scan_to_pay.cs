/*
 * Runs one payment for a plan. On load it creates the order through the server, and only when the
 * server answers id 1 does it draw the payment link from obj as a QR code and start a one-second
 * timer. Each tick lowers the countdown and checks the order on every third second. The dialog
 * closes when the order is paid, which sets pay_succeed for the caller to read afterwards, or when
 * the seconds run out.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

namespace image_translate
{
    /// <summary>
    /// The payment dialog: creates the order for the plan, shows its payment link as a QR code,
    /// counts the seconds down and reads the order's status every few seconds.
    /// </summary>
    public partial class scan_to_pay : Form
    {
        /// <summary>
        /// Stays false unless a status check reports the order paid; a failed order creation or a
        /// timeout leaves it false.
        /// </summary>
        public bool pay_succeed;
        private readonly string out_trade_no;
        private readonly int good_type;
        private int seconds_left;

        public scan_to_pay(string describe, string out_trade_no, int price, int seconds, int good_type)
        {
            InitializeComponent();
            this.out_trade_no = out_trade_no;
            this.good_type = good_type;
            seconds_left = seconds;
            label_good.Text = "套餐:" + describe;
            label_price.Text = "金额:" + price + "元";
            label_seconds.Text = "剩余" + seconds_left + "秒";
        }

        private void scan_to_pay_Load(object sender, EventArgs e)
        {
            var responsedata = Auto_Translate.httpRequest_Create_order(out_trade_no, good_type);
            // Null means the server could not be reached. In that case the timer never starts, so
            // the dialog stays open showing the reason until the user closes it.
            if (responsedata == null || responsedata.id != 1)
            {
                label_seconds.Text = "订单创建失败:" + (responsedata == null ? "服务器连接失败" : responsedata.obj);
                return;
            }

            var qrCodeEncoder = new QRCodeEncoder();
            qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            qrCodeEncoder.QRCodeScale = 4;
            qrCodeEncoder.QRCodeVersion = 0;
            pictureBox_pay_QRcode.Image = qrCodeEncoder.Encode(responsedata.obj, Encoding.UTF8);
            timer_count_down.Start();
        }

        /// <summary>
        /// Once a second: counts down, and every third second asks whether the order is paid.
        /// </summary>
        private void timer_count_down_Tick(object sender, EventArgs e)
        {
            seconds_left--;
            label_seconds.Text = "剩余" + seconds_left + "秒";
            // With 60 seconds, the checks run at 57, 54 and so on down to 0, so the last check
            // comes on the final tick, just before the timeout test closes the dialog.
            if (seconds_left % 3 == 0)
            {
                var responsedata = Auto_Translate.httpRequest_Query_order(out_trade_no);
                if (responsedata != null && responsedata.id == 1)
                {
                    pay_succeed = true;
                    timer_count_down.Stop();
                    Close();
                    return;
                }
            }

            if (seconds_left <= 0)
            {
                timer_count_down.Stop();
                Close();
            }
        }
    }


    partial class scan_to_pay
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private Label label_good;
        private Label label_price;
        private Label label_seconds;
        private PictureBox pictureBox_pay_QRcode;
        private System.Windows.Forms.Timer timer_count_down;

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
            this.label_good = new System.Windows.Forms.Label();
            this.label_price = new System.Windows.Forms.Label();
            this.label_seconds = new System.Windows.Forms.Label();
            this.pictureBox_pay_QRcode = new System.Windows.Forms.PictureBox();
            this.timer_count_down = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_pay_QRcode)).BeginInit();
            this.SuspendLayout();
            // 
            // label_good
            // 
            this.label_good.AutoSize = true;
            this.label_good.Location = new System.Drawing.Point(20, 15);
            this.label_good.Name = "label_good";
            // 
            // label_price
            // 
            this.label_price.AutoSize = true;
            this.label_price.Location = new System.Drawing.Point(20, 40);
            this.label_price.Name = "label_price";
            // 
            // pictureBox_pay_QRcode
            // 
            this.pictureBox_pay_QRcode.Location = new System.Drawing.Point(20, 70);
            this.pictureBox_pay_QRcode.Name = "pictureBox_pay_QRcode";
            this.pictureBox_pay_QRcode.Size = new System.Drawing.Size(260, 260);
            this.pictureBox_pay_QRcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // label_seconds
            // 
            this.label_seconds.AutoSize = true;
            this.label_seconds.Location = new System.Drawing.Point(20, 340);
            this.label_seconds.Name = "label_seconds";
            // 
            // timer_count_down
            // 
            this.timer_count_down.Interval = 1000;
            this.timer_count_down.Tick += new System.EventHandler(this.timer_count_down_Tick);
            // 
            // scan_to_pay
            // 
            this.ClientSize = new System.Drawing.Size(300, 370);
            this.Controls.Add(this.label_good);
            this.Controls.Add(this.label_price);
            this.Controls.Add(this.pictureBox_pay_QRcode);
            this.Controls.Add(this.label_seconds);
            this.Name = "scan_to_pay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "扫码捐献";
            this.Load += new System.EventHandler(this.scan_to_pay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_pay_QRcode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
