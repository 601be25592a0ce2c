/*
 * Builds the shared harness for every test. The static constructor picks a free loopback port and
 * starts a Stand_in_server there with data from server_data.json. It points Auto_Translate's
 * connection settings, its OSS settings and the ALIMT_ENDPOINT variable at that server. It also
 * starts one background STA thread that runs a message loop. Tests reach the windows only through
 * Ui, Ui_later, Click and Get, which marshal onto that thread through a hidden Control and use
 * reflection on the form's non-public members. Start resets the files, server collections and
 * program statics before each fresh window, so tests share one server and one UI thread, and the
 * assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using image_translate;
using image_translate_server;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// The program as the tests run it: the stand-in server in this process with the settings
    /// pointed at it, and one UI thread that holds the windows.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Created once per test run and never restarted; Reset swaps its data and clears its
        /// collections instead.
        /// </summary>
        public static readonly Stand_in_server server;
        /// <summary>
        /// Base address of the server, used to build the OSS and ALIMT endpoints and the links that
        /// tests expect.
        /// </summary>
        public static readonly string site;
        /// <summary>
        /// Parent of every picture folder made by Pictures; Reset deletes and recreates it.
        /// </summary>
        public static readonly string folder = Path.Combine(Path.GetTempPath(), "image_translate_tests");
        /// <summary>
        /// Hidden control whose handle belongs to the UI thread; Invoke and BeginInvoke on it run
        /// delegates there.
        /// </summary>
        private static Control ui;
        private static readonly string data_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server_data.json");
        /// <summary>
        /// Last main window shown; Start hides it before showing the next, so only one is visible.
        /// </summary>
        private static Main_form current;

        static App()
        {
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // at once so the server can bind that same port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = new Stand_in_server(port, data_path);
            // Without news no news box opens, unless a test sets one through Start's serve
            // callback.
            server.data.news = null;
            server.Start();
            site = "http://127.0.0.1:" + port;
            Auto_Translate.protocol = "http://";
            Auto_Translate.url = "127.0.0.1";
            Auto_Translate.port = Convert.ToString(port);
            Auto_Translate.ali_oss_endpoint = site + "/oss";
            Auto_Translate.ali_oss_bucket = "test-bucket";
            Auto_Translate.ali_AccessKey_ID = "id";
            Auto_Translate.ali_AccessKey_Secret = "secret";
            Environment.SetEnvironmentVariable("ALIMT_ENDPOINT", site + "/alimt");
            // The UI thread must not touch this class's fields while this constructor runs.
            var ready = new ManualResetEvent(false);
            // Assigned on the UI thread and read below only after ready is set, so the write is
            // seen before the read.
            Control control = null;
            var ui_thread = new Thread(() =>
            {
                control = new Control();
                // Reading Handle forces the window handle to be created on this thread; Invoke
                // needs a created handle and runs delegates on the thread that created it.
                control.Handle.ToString();
                ready.Set();
                // Runs a message loop with no form and does not return, so the thread is marked
                // background and does not keep the test process alive.
                Application.Run();
            });
            // WinForms controls, the clipboard and drag-and-drop data objects need a
            // single-threaded apartment.
            ui_thread.SetApartmentState(ApartmentState.STA);
            ui_thread.IsBackground = true;
            ui_thread.Start();
            // Blocks until the handle exists, so no Ui call can reach a control without a handle.
            ready.WaitOne();
            ui = control;
        }

        /// <summary>
        /// Runs synchronously on the UI thread and returns the result; an exception thrown there
        /// reaches the calling test through Invoke.
        /// </summary>
        public static T Ui<T>(Func<T> function)
        {
            return (T)ui.Invoke(function);
        }

        public static void Ui(Action action)
        {
            ui.Invoke(action);
        }

        /// <summary>
        /// Queues the action and returns at once, for handlers that open a modal dialog and would
        /// otherwise block the caller until it closes.
        /// </summary>
        public static void Ui_later(Action action)
        {
            ui.BeginInvoke(action);
        }

        /// <summary>
        /// Starts the program's main window. A first start unless keep_settings; the server starts
        /// with its JSON file, no news and no accounts, then what serve changes.
        /// </summary>
        public static Main_form Start(bool keep_settings = false, Action<Server_data> serve = null)
        {
            // With keep_settings the ini file, log, server data and saved login survive, as after
            // a restart of the program.
            if (!keep_settings)
            {
                Reset();
            }

            // Runs after Reset, so the changes it makes are in place before the new window sends
            // its first requests.
            serve?.Invoke(server.data);

            return Ui(() =>
            {
                current?.Hide();
                current = new Main_form();
                current.Show();
                return current;
            });
        }

        private static void Reset()
        {
            // File.Delete does nothing for a missing file, so this also works on the first start.
            File.Delete(INIHelper.ini_path);
            File.Delete(LogHelper.log_path);
            // The JSON file is read again each time, so changes made through an earlier test's
            // serve callback do not carry over.
            var data = JsonConvert.DeserializeObject<Server_data>(File.ReadAllText(data_path));
            data.news = null;
            server.data = data;
            server.accounts.Clear();
            server.orders.Clear();
            server.objects.Clear();
            server.queue_waits.Clear();
            // Clears the statics that outlive a window, so a fresh start has no saved login, goods
            // list, restart arguments or picture path.
            DotNet_Context_Env.start_up_args = null;
            DotNet_Context_Env.cell_No = DotNet_Context_Env.Password = DotNet_Context_Env.server_UUID = string.Empty;
            DotNet_Context_Env.alist_ofgood_info = null;
            Auto_Translate.path_of_Translate_picture = String.Empty;
            // Directory.Delete throws for a missing folder, hence the check.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            Directory.CreateDirectory(folder);
        }

        public static T Get<T>(Main_form form, string name)
        {
            // Reads a private instance field by name; a wrong name leaves GetField null and
            // throws. Properties of the control returned must still be read through Ui.
            return (T)typeof(Main_form).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Calls one of the form's event handlers on the UI thread.
        /// </summary>
        public static void Click(Main_form form, string handler, EventArgs args = null)
        {
            // Passes the form as sender, and EventArgs.Empty when args is null; an exception
            // thrown by the handler arrives wrapped in a TargetInvocationException.
            Ui(() => typeof(Main_form).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, args ?? EventArgs.Empty }));
        }

        public static string Log(Main_form form)
        {
            return Ui(() => Get<TextBox>(form, "textBox_LOG").Text);
        }

        public static string Title(Main_form form)
        {
            return Ui(() => form.Text);
        }

        public static bool Wait_until(Func<bool> condition, int seconds = 30)
        {
            // Polls every 100 ms and returns false on timeout instead of throwing, so callers wrap
            // it in Assert.True; the default 30 seconds allows about 300 polls.
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }

                Thread.Sleep(100);
            }

            return true;
        }

        public static T Open_form<T>() where T : Form
        {
            // Reads Application.OpenForms from the test thread and returns null when no form of
            // type T is open.
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Registers an account at the program's registration link, as a browser posts its form.
        /// </summary>
        public static void Register(string cell_no, string password)
        {
            using (var webClient = new WebClient())
            {
                // UploadValues sends the pairs as a form-encoded POST, the way a browser submits
                // the registration form.
                webClient.UploadValues(Auto_Translate.get_user_reg_link(),
                    new NameValueCollection { { "cell_no", cell_no }, { "password", password } });
            }
        }

        public static void Login(Main_form form, string cell_no, string password)
        {
            Ui(() =>
            {
                Get<TextBox>(form, "textBox_cell_no").Text = cell_no;
                Get<TextBox>(form, "textBox_password").Text = password;
            });
            Click(form, "button_login_Click");
        }

        /// <summary>
        /// A registered and logged-in user with 10 uses.
        /// </summary>
        public static Main_form Start_logged_in()
        {
            var form = Start();
            Register("13800138000", "123456");
            Login(form, "13800138000", "123456");
            // The account is registered before login, so the server knows it, and the title must
            // show 10 uses and 0 days before the form is returned.
            Assert.True(Wait_until(() => Title(form).Contains("天数:0,次数:10")));
            return form;
        }

        /// <summary>
        /// A folder of pictures, each with its own content.
        /// </summary>
        public static string Pictures(string name, params string[] files)
        {
            var path = Path.Combine(folder, name);
            Directory.CreateDirectory(path);
            foreach (var file in files)
            {
                // Each file holds "picture " plus its own name, so a test can tell which input
                // produced which output.
                File.WriteAllText(Path.Combine(path, file), "picture " + file);
            }

            return path;
        }

        /// <summary>
        /// Waits for the end of the running job, sets the folder and the target languages and presses 开始翻译.
        /// </summary>
        public static void Translate(Main_form form, string path, params string[] target_boxes)
        {
            // The start button is enabled only when no job is running, so consecutive Translate
            // calls run in order.
            Assert.True(Wait_until(() => Ui(() => Get<Button>(form, "button_start_trans").Enabled)));
            Ui(() =>
            {
                Get<TextBox>(form, "textBox_path_of_picture").Text = path;
                // Every box not named in target_boxes is unchecked, so checks from an earlier call
                // do not remain.
                foreach (var name in new[] { "thl", "zh", "jpl", "myl", "vnl", "zh_TW", "idl", "enl", "porl", "ru", "es" })
                {
                    Get<CheckBox>(form, "checkBox_" + name).Checked = target_boxes.Contains(name);
                }
            });
            Click(form, "button_start_trans_Click");
        }
    }
}
