/*
 * Each test runs one job of the program through its main window. Most tests begin with Start or
 * Start_logged_in, which reset shared state; only keep_settings carries state from one window to
 * the next. The tests press handlers and set controls by reflection, then check the window, the
 * saved ini values, the log file, the output folders and the collections of the in-process server.
 * A few set Auto_Translate statics directly and call the form's thread methods to run a single
 * step of a job. Work that finishes off the test thread, such as logins, uploads, plan lists and
 * dialogs, is awaited with Wait_until.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using image_translate;
using image_translate_server;
using Xunit;
using static tests.App;

namespace tests
{
    /// <summary>
    /// One short test a job of the program, driven through its own window.
    /// </summary>
    public class Jobs
    {
        [Fact]
        public void Start_writes_the_defaults_and_shows_the_login_tab()
        {
            // Renaming the first plan on the server shows that the radio text below is built from
            // the server's plan list, combining number, describe and price.
            var form = Start(serve: data => data.plans[0].describe = "服务器套餐");
            Assert.Equal("zh", INIHelper.Read("翻译组件", "源语言", null));
            Assert.True(Ui(() => Get<RadioButton>(form, "radioButton_cn").Checked));
            Assert.Equal("V" + typeof(Main_form).Assembly.GetName().Version, Ui(() => Get<Label>(form, "label_version").Text));
            // "LJ_" followed by exactly 16 uppercase hexadecimal digits.
            Assert.Matches("^LJ_[0-9A-F]{16}$", DotNet_Context_Env.uuid);
            Assert.Equal(2, Ui(() => Get<TabControl>(form, "tabControl_main").SelectedIndex));
            Assert.Equal("AI图片翻译助手(未注册)", Title(form));
            // The plan list arrives after the window opens, so its text is polled.
            Assert.True(Wait_until(() => Ui(() => Get<RadioButton>(form, "radioButton_30_count").Text) == "1.服务器套餐(50元)"));
        }

        [Fact]
        public void Dropping_a_folder_on_the_path_box_takes_its_path()
        {
            var form = Start();
            var path = Pictures("dropped", "a.png");
            Assert.True(Ui(() => Get<TextBox>(form, "textBox_path_of_picture").AllowDrop));
            // A file is dropped before the folder; after both drops, the box must hold the
            // folder's path.
            Click(form, "textBox_path_of_picture_DragDrop", new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new[] { Path.Combine(path, "a.png") }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            Click(form, "textBox_path_of_picture_DragDrop", new DragEventArgs(
                new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            Assert.Equal(path, Ui(() => Get<TextBox>(form, "textBox_path_of_picture").Text));
        }

        [Fact]
        public void Source_language_enables_its_target_boxes()
        {
            var form = Start();
            // Setting Checked on the UI thread raises the change handlers; with source en, zh is
            // selectable and thl is not, and with source cn it is the other way round.
            Ui(() => Get<RadioButton>(form, "radioButton_en").Checked = true);
            Assert.True(Ui(() => Get<CheckBox>(form, "checkBox_zh").Enabled));
            Assert.False(Ui(() => Get<CheckBox>(form, "checkBox_thl").Enabled));
            Ui(() => Get<RadioButton>(form, "radioButton_cn").Checked = true);
            Assert.False(Ui(() => Get<CheckBox>(form, "checkBox_zh").Enabled));
            Assert.True(Ui(() => Get<CheckBox>(form, "checkBox_thl").Enabled));
        }

        [Fact]
        public void Translating_a_folder_saves_every_picture_in_each_language()
        {
            var form = Start_logged_in();
            var path = Pictures("shoes", "a.png", "b.jpg", "c.gif");
            // The old output folder holds a stale file; the assertion below lists only the three
            // pictures, so old.png must be gone after the job.
            Pictures("shoes_en", "old.png");
            Translate(form, path, "enl", "thl");
            Assert.True(Wait_until(() => Log(form).Contains("翻译任务完成")));
            // The target boxes enl and thl write to folders ending in _en and _th.
            foreach (var language in new[] { "en", "th" })
            {
                Assert.Equal(new[] { "a.png", "b.jpg", "c.gif" },
                    Directory.GetFiles(path + "_" + language).Select(Path.GetFileName).OrderBy(name => name));
                // Identical content shows that each saved picture came from its own input file.
                Assert.Equal("picture b.jpg", File.ReadAllText(Path.Combine(path + "_" + language, "b.jpg")));
            }

            // The progress label must end at exactly 100.00%.
            Assert.Equal("当前翻译进度:100.00%", Ui(() => Get<Label>(form, "label_Progress").Text));
            // The whole job costs one use, 10 down to 9, for three pictures in two languages.
            Assert.Contains("天数:0,次数:9", Title(form));
            // No object stays under /oss/ after the job.
            Assert.DoesNotContain(server.objects.Keys, key => key.StartsWith("/oss/"));
            // The source folder keeps all three of its pictures.
            Assert.Equal(3, Directory.GetFiles(path).Length);
            Assert.Contains("翻译键按下", File.ReadAllText(LogHelper.log_path));
        }

        [Fact]
        public void A_single_picture_is_uploaded_and_translated()
        {
            var form = Start_logged_in();
            var path = Pictures("single", "a.png");
            // This test runs the upload and translate steps directly instead of through
            // button_start_trans_Click, so it sets these statics and creates the _ja output folder
            // itself.
            Auto_Translate.path_of_Translate_picture = path;
            Auto_Translate.file_names = Directory.GetFiles(path);
            Auto_Translate.server_folder_name = "single_run";
            // Emptied first, so the Join below waits only for threads started by this test.
            Auto_Translate.alist_of_Thread.Clear();
            Directory.CreateDirectory(path + "_ja");
            form.upload_file_Thread(new Thread_Parameter { id = 0, file_name_needupload = Auto_Translate.file_names[0] });
            Ui(() => form.start_Translate_thread(0, 1, "ja"));
            // Every thread in alist_of_Thread is joined before the file and the log are checked.
            Auto_Translate.alist_of_Thread.ForEach(thread => thread.Join());
            Assert.Equal("picture a.png", File.ReadAllText(Path.Combine(path + "_ja", "a.png")));
            Assert.Contains("a.png翻译成功,从zh到ja", Log(form));
        }

        [Fact]
        public void Clear_empties_the_log()
        {
            var form = Start();
            Click(form, "button_clear_Click");
            Assert.Equal("", Log(form));
        }

        [Fact]
        public void Login_saves_the_user_and_shows_the_balance()
        {
            var form = Start_logged_in();
            Assert.Equal("13800138000", INIHelper.Read("用户信息", "手机号", null));
            // The saved UUID must match the one the server gave the account.
            Assert.Equal(server.accounts["13800138000"].uuid, INIHelper.Read("用户信息", "UUID", null));
            Assert.Equal("AI图片翻译助手(用户:13800138000)_天数:0,次数:10", Title(form));
            Assert.NotNull(Ui(() => Get<PictureBox>(form, "pictureBox_spreadQRcode").Image));
            Assert.False(Ui(() => Get<Button>(form, "button_login").Enabled));
            Assert.True(Ui(() => Get<Button>(form, "button_changeuser").Enabled));
        }

        [Fact]
        public void A_saved_login_is_restored_at_start()
        {
            Start_logged_in();
            // keep_settings skips Reset, so the second window starts from the login saved by the
            // first.
            var form = Start(keep_settings: true);
            Assert.Equal("AI图片翻译助手(用户:13800138000)_天数:0,次数:10", Title(form));
            Assert.NotNull(Ui(() => Get<PictureBox>(form, "pictureBox_spreadQRcode").Image));
            Assert.False(Ui(() => Get<Button>(form, "button_login").Enabled));
        }

        [Fact]
        public void Changing_the_user_forgets_the_login()
        {
            var form = Start_logged_in();
            Click(form, "button_changeuser_Click");
            // The saved phone number becomes eleven zeros instead of being removed, while the text
            // box keeps the number that was typed.
            Assert.Equal("00000000000", INIHelper.Read("用户信息", "手机号", null));
            Assert.Equal(string.Empty, DotNet_Context_Env.cell_No);
            Assert.True(Ui(() => Get<Button>(form, "button_login").Enabled));
            Assert.Equal("13800138000", Ui(() => Get<TextBox>(form, "textBox_cell_no").Text));
        }

        [Fact]
        public void The_registration_link_creates_an_account_with_ten_uses()
        {
            Start();
            using (var webClient = new WebClient())
            {
                // The registration page must offer a cell_no field, the same field name that
                // Register posts.
                Assert.Contains("name=\"cell_no\"", webClient.DownloadString(Auto_Translate.get_user_reg_link()));
            }

            Register("13900139000", "654321");
            DotNet_Context_Env.cell_No = "13900139000";
            // The password is stored the way the program keeps it, as the AES-encrypted UserMd5 of
            // the plain text, so the balance query runs from statics without a login through the
            // window.
            DotNet_Context_Env.Password = AES.Encrypt(DotNet_Context_Env.UserMd5("654321"), AES.AES_KEY);
            Assert.Equal("天数:0,次数:10", Auto_Translate.httpRequest_Inquiry_balance().obj);
        }

        [Fact]
        public void The_referral_link_is_copied_to_the_clipboard()
        {
            var form = Start_logged_in();
            Click(form, "button_copy_link_Click");
            // The clipboard is read on the UI thread because it needs the STA thread.
            Assert.Equal(site + "/api/renrivik/V1/reg?uuid=" + server.accounts["13800138000"].uuid, Ui(() => Clipboard.GetText()));
        }

        [Fact]
        public void A_paid_donation_refreshes_the_balance()
        {
            var form = Start_logged_in();
            // The goods list loads after login, and recharging waits for it.
            Assert.True(Wait_until(() => DotNet_Context_Env.alist_ofgood_info != null));
            // BeginInvoke is needed because the handler shows the modal scan_to_pay dialog, and
            // Invoke would block until that dialog closed.
            Ui_later(() => typeof(Main_form).GetMethod("button_recharge_Click", System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty }));
            Assert.True(Wait_until(() => Open_form<scan_to_pay>() != null && server.orders.Count == 1));
            var order = server.orders.Values.Single();
            // The order is for the plan with goodid 1, which the dialog shows at 50元.
            Assert.Equal(1, order.plan.goodid);
            Assert.Contains("50元", Ui(() => string.Join(" ", Open_form<scan_to_pay>().Controls.Cast<Control>().Select(c => c.Text))));
            server.Mark_paid(order.out_trade_no);
            // Once the server marks the order paid, uses must rise from 10 to 40 (10 + 30) within
            // 10 seconds, and the dialog must close by itself.
            Assert.True(Wait_until(() => Title(form).Contains("天数:0,次数:40"), 10));
            Assert.Null(Open_form<scan_to_pay>());
        }

        [Fact]
        public void The_how_to_link_comes_from_the_server()
        {
            var form = Start();
            Assert.True(Wait_until(() => Ui(() => Get<LinkLabel>(form, "linkLabel_how_to_use").Tag) != null));
            var link = Convert.ToString(Ui(() => Get<LinkLabel>(form, "linkLabel_how_to_use").Tag));
            using (var webClient = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                Assert.Contains("如何使用本软件", webClient.DownloadString(link));
            }
        }

        [Fact]
        public void The_news_box_shows_the_latest_item_once()
        {
            // The news is dated now and valid for one more day, so it counts as current.
            Start(serve: data => data.news = new News
            {
                id = 7, title = "今日新闻", content = "新闻内容", Display_time = 1, pubdate = DateTime.Now, valid_left_days = 1
            });
            // The box must open and then close by itself within 10 seconds; only after that is the
            // news id 7 saved, which is what keeps it from showing twice.
            Assert.True(Wait_until(() => Open_form<Propaganda_box>() != null, 10));
            var box = Open_form<Propaganda_box>();
            // The box's controls are read on the box's own thread through its Invoke.
            Assert.Contains("今日新闻", (string)box.Invoke(new Func<string>(() => string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)))));
            Assert.True(Wait_until(() => Open_form<Propaganda_box>() == null, 10));
            Assert.True(Wait_until(() => INIHelper.Read("新闻", "新闻id", null) == "7"));
        }

        [Fact]
        public void Another_offered_version_opens_the_update_dialog()
        {
            Start(serve: data => data.version.Target_version = new Version(9, 9, 9, 9));
            Assert.True(Wait_until(() => Open_form<updata_manage>() != null, 10));
            var dialog = Open_form<updata_manage>();
            var text = (string)dialog.Invoke(new Func<string>(() => string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text))));
            Assert.Contains("V9.9.9.9", text);
            Assert.Contains("V" + typeof(Main_form).Assembly.GetName().Version, text);
            // Closing the dialog keeps later tests from finding it through Open_form.
            dialog.Invoke(new Action(dialog.Close));
        }

        [Fact]
        public void A_restart_ends_the_old_process_and_puts_a_shortcut_on_the_desktop()
        {
            var old_program = Path.Combine(folder, "image_translate_old");
            Directory.CreateDirectory(folder);
            // A copy of /bin/sleep running for 60 seconds plays the old process; its process id
            // and the folder are passed as start-up arguments.
            File.Copy("/bin/sleep", old_program, true);
            var old_process = Process.Start(old_program, "60");
            DotNet_Context_Env.start_up_args = new[] { Convert.ToString(old_process.Id), folder };
            var shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "AI翻译.url");
            // Deleted first, so reading the file below proves that this start wrote it.
            File.Delete(shortcut);
            var form = Start(keep_settings: true);
            // Cleared right after the window starts, so later starts do not repeat the restart
            // path.
            DotNet_Context_Env.start_up_args = null;
            // The new window must end the old process within 5 seconds.
            Assert.True(old_process.WaitForExit(5000));
            Assert.Contains("老进程销毁完成", Log(form));
            Assert.Contains("image_translate.exe", File.ReadAllText(shortcut));
        }
    }
}
