/*
 * Checks the rules and failure paths behind the jobs: bad folders, login checks, an empty balance,
 * too many languages, an unreachable server and queue waits, the mapping of a batch back to its
 * names, a second start during a running job, a source missing on the service, start offers that
 * should show nothing and an unpaid order. The tests use the App harness and often change server
 * state (uses, queue_waits, objects) or Auto_Translate statics before starting the job. Many
 * failures are confirmed only by log text and by the absence of output folders, uploaded objects
 * or dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using image_translate;
using image_translate_server;
using Xunit;
using static tests.App;

namespace tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class Rules
    {
        [Fact]
        public void The_start_button_refuses_a_folder_it_cannot_translate()
        {
            var form = Start();
            // Each Translate call waits for the start button first; the empty path is confirmed
            // only by the absence of "翻译引擎参数保存完成" at the end.
            Translate(form, "", "enl");
            Translate(form, Path.Combine(folder, "missing"), "enl");
            Assert.Contains("missing不存在", Log(form));
            // 21 pictures, one more than the 20 the message allows.
            Translate(form, Pictures("many", Enumerable.Range(0, 21).Select(index => index + ".png").ToArray()), "enl");
            Assert.Contains("一次最多翻译20张", Log(form));
            // A .jpeg passes the picture check, while the .txt file is rejected by name.
            Translate(form, Pictures("mixed", "a.png", "b.jpeg", "notes.txt"), "enl");
            Assert.Contains("notes.txt不是压缩的图像文件", Log(form));
            Assert.DoesNotContain("b.jpeg不是", Log(form));
            // None of the four folders got past the checks.
            Assert.DoesNotContain("翻译引擎参数保存完成", Log(form));
            Assert.Equal("开始翻译", Ui(() => Get<Button>(form, "button_start_trans").Text));
        }

        [Fact]
        public void The_choices_are_saved_and_read_back_at_the_next_start()
        {
            var form = Start();
            Ui(() => Get<RadioButton>(form, "radioButton_en").Checked = true);
            // The folder does not exist, yet the choices (source en, jpl checked, the path) must
            // be saved for the next start to read back.
            Translate(form, Path.Combine(folder, "missing"), "jpl");
            form = Start(keep_settings: true);
            Assert.True(Ui(() => Get<RadioButton>(form, "radioButton_en").Checked));
            Assert.True(Ui(() => Get<CheckBox>(form, "checkBox_jpl").Checked));
            Assert.False(Ui(() => Get<CheckBox>(form, "checkBox_thl").Checked));
            Assert.Equal(Path.Combine(folder, "missing"), Ui(() => Get<TextBox>(form, "textBox_path_of_picture").Text));
        }

        [Fact]
        public void Login_checks_the_phone_number_and_the_password()
        {
            var form = Start();
            Register("13800138000", "123456");
            // This number differs from the registered one only in its second digit, and the phone
            // check rejects it.
            Login(form, "12800138000", "123456");
            Assert.Contains("手机号不正确", Log(form));
            // A seven-character password and a single space are both rejected before any request,
            // giving two "密码不正确" lines.
            Login(form, "13800138000", "1234567");
            Login(form, "13800138000", " ");
            Assert.Equal(2, Regex_count(Log(form), "密码不正确"));
            // A well-formed but wrong password reaches the server, which answers with error id 2,
            // and the title stays unregistered.
            Login(form, "13800138000", "000000");
            Assert.True(Wait_until(() => Log(form).Contains("返回错误id=2 密码错误")));
            Assert.Equal("AI图片翻译助手(未注册)", Title(form));
        }

        private static int Regex_count(string text, string pattern)
        {
            // Counts non-overlapping matches of the pattern.
            return System.Text.RegularExpressions.Regex.Matches(text, pattern).Count;
        }

        [Fact]
        public void With_no_uses_left_the_job_stops_and_the_donation_tab_shows()
        {
            var form = Start_logged_in();
            // Uses are set on the server after login, so the job's own check finds none left.
            server.accounts["13800138000"].uses = 0;
            Translate(form, Pictures("shoes", "a.png"), "enl");
            Assert.True(Wait_until(() => Log(form).Contains("使用次数已用完,请充值")));
            // Tab index 1 is selected, and no output folder is created.
            Assert.Equal(1, Ui(() => Get<TabControl>(form, "tabControl_main").SelectedIndex));
            Assert.False(Directory.Exists(Path.Combine(folder, "shoes_en")));
        }

        [Fact]
        public void More_than_three_languages_end_the_job_for_a_large_balance()
        {
            var form = Start_logged_in();
            // 40 uses with four languages selected, one more than the three the message allows.
            server.accounts["13800138000"].uses = 40;
            Translate(form, Pictures("shoes", "a.png"), "enl", "thl", "jpl", "vnl");
            Assert.True(Wait_until(() => Log(form).Contains("请最多选择3种语言")));
            // Two seconds give any upload that wrongly continues time to appear in the log or on
            // the server before the negative checks.
            Thread.Sleep(2000);
            Assert.DoesNotContain("翻译图片上传成功", Log(form));
            Assert.Empty(server.objects.Keys);
        }

        [Fact]
        public void The_queue_stops_the_job_when_the_server_is_gone_and_lets_it_run_after_waits()
        {
            var form = Start_logged_in();
            var path = Pictures("shoes", "a.png");
            var port = Auto_Translate.port;
            // With the port set to 1 the connection fails; the real port is restored before the
            // second run.
            Auto_Translate.port = "1";
            Translate(form, path, "enl");
            Assert.True(Wait_until(() => Log(form).Contains("111服务器连接失败")));
            Auto_Translate.port = port;
            // Nine queue waits of 1 are queued, and the job must still finish after them.
            for (var wait = 0; wait < 9; wait++)
            {
                server.queue_waits.Enqueue(1);
            }

            Translate(form, path, "enl");
            Assert.True(Wait_until(() => Log(form).Contains("翻译任务完成")));
            Assert.True(File.Exists(Path.Combine(folder, "shoes_en", "a.png")));
        }

        [Fact]
        public void A_batch_of_twelve_maps_each_result_back_to_its_own_name()
        {
            var form = Start_logged_in();
            // The names run p0.png to p11.png; sorted as text, p10 and p11 come before p2, so a
            // result matched to the wrong name would show in the file content.
            var names = Enumerable.Range(0, 12).Select(index => "p" + index + ".png").ToArray();
            var path = Pictures("twelve", names);
            Translate(form, path, "enl");
            Assert.True(Wait_until(() => Log(form).Contains("翻译任务完成")));
            foreach (var name in names)
            {
                Assert.Equal("picture " + name, File.ReadAllText(Path.Combine(path + "_en", name)));
            }
        }

        [Fact]
        public void No_second_run_starts_beside_a_running_one_and_the_next_starts_its_progress_again()
        {
            var form = Start_logged_in();
            var path = Pictures("shoes", "a.png", "b.png");
            Translate(form, path, "enl");
            // A second press during the run logs "翻译引擎正在工作" at once.
            Click(form, "button_start_trans_Click");
            Assert.Contains("翻译引擎正在工作", Log(form));
            Assert.True(Wait_until(() => Log(form).Contains("翻译任务完成")));
            var seen = new List<string>();
            Translate(form, path, "enl");
            Assert.True(Wait_until(() =>
            {
                // The progress label is sampled on every poll of the second run, and no sample may
                // go above 100%.
                seen.Add(Ui(() => Get<Label>(form, "label_Progress").Text));
                return Regex_count(Log(form), "翻译任务完成") == 2;
            }));
            Assert.DoesNotContain(seen, text => double.Parse(text.Split(':')[1].TrimEnd('%')) > 100);
        }

        [Fact]
        public void A_source_the_service_does_not_hold_is_logged_and_the_others_are_saved()
        {
            var form = Start_logged_in();
            var path = Pictures("batch", "a.png", "b.png");
            Auto_Translate.file_names = new[] { Path.Combine(path, "a.png"), Path.Combine(path, "b.png") };
            Auto_Translate.progress = 1;
            // Only renvolin_1 exists on the server, so the first picture, a.png, fails with error
            // 10007 and b.png is saved.
            server.objects["/oss/test-bucket/run/renvolin_1.png"] = File.ReadAllBytes(Auto_Translate.file_names[1]);
            Directory.CreateDirectory(path + "_en");
            form.Picture_translation_Thread2(new Thread_Parameter
            {
                source = "zh", target = "en", folder_name = path + "_en", progressDuty = 10,
                file_name_needupload = "https://127.0.0.1:" + Auto_Translate.port + "/oss/test-bucket/run/renvolin_0.png," +
                                       "https://127.0.0.1:" + Auto_Translate.port + "/oss/test-bucket/run/renvolin_1.png"
            });
            Assert.Contains("a.png翻译失败,从zh到en,错误码=10007", Log(form));
            Assert.Equal(new[] { "b.png" }, Directory.GetFiles(path + "_en").Select(Path.GetFileName));
            // Progress starts at 1 and must end at 21, that is 1 plus 10 for each of the two
            // pictures, whether failed or saved.
            Assert.Equal(21, Auto_Translate.progress, 3);
        }

        [Fact]
        public void Start_offers_show_nothing_when_out_of_date_equal_or_not_seven_plans()
        {
            var form = Start(serve: data =>
            {
                // Published three days ago but valid for only two, so the news is out of date, yet
                // its id 8 is still saved.
                data.news = new News { id = 8, title = "旧新闻", Display_time = 1, pubdate = DateTime.Now.AddDays(-3), valid_left_days = 2 };
                // With one plan removed six remain, so the radio keeps the text "1.30次不限时间(50元)"
                // despite the renamed first plan, and no goods list is stored.
                data.plans.RemoveAt(6);
                data.plans[0].describe = "服务器套餐";
            });
            Assert.True(Wait_until(() => INIHelper.Read("新闻", "新闻id", null) == "8"));
            // Five seconds give a news box or an update dialog time to appear before the checks
            // that none did.
            Thread.Sleep(5000);
            Assert.Null(Open_form<Propaganda_box>());
            Assert.Null(Open_form<updata_manage>());
            Assert.Equal("1.30次不限时间(50元)", Ui(() => Get<RadioButton>(form, "radioButton_30_count").Text));
            Assert.Null(DotNet_Context_Env.alist_ofgood_info);
        }

        [Fact]
        public void An_unpaid_order_times_out_unpaid()
        {
            Start_logged_in();
            var paid = Ui(() =>
            {
                // ShowDialog blocks the UI call until the dialog closes by itself; the order it
                // created must stay unpaid and uses must stay at 10.
                var dialog = new scan_to_pay("30次不限时间", "order_1", 50, 3, 1);
                dialog.ShowDialog();
                return dialog.pay_succeed;
            });
            Assert.False(paid);
            Assert.False(server.orders["order_1"].paid);
            Assert.Equal(10, server.accounts["13800138000"].uses);
        }
    }
}
