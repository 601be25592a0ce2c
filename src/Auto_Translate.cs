using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace image_translate
{
    /// <summary>
    /// The settings of the program's server, storage and translation service, the state of a
    /// translation run, and every call to the program's own server.
    /// </summary>
    public static class Auto_Translate
    {
        public static string protocol = ConfigurationManager.AppSettings["protocol"];
        public static string url = ConfigurationManager.AppSettings["url"];
        public static string port = ConfigurationManager.AppSettings["port"];
        public static string ali_oss_endpoint = ConfigurationManager.AppSettings["ali_oss_endpoint"];
        public static string ali_oss_bucket = ConfigurationManager.AppSettings["ali_oss_bucket"];
        public static string ali_AccessKey_ID = ConfigurationManager.AppSettings["ali_AccessKey_ID"];
        public static string ali_AccessKey_Secret = ConfigurationManager.AppSettings["ali_AccessKey_Secret"];

        public static string path_of_Translate_picture = String.Empty;
        public static string[] file_names;
        public static double progress;
        // Upload and translation threads add their progress shares under this lock.
        public static readonly object progress_lock = new object();
        public static List<Thread> alist_of_Thread = new List<Thread>();
        public static string cpuid;
        public static string server_folder_name;
        public static int server_Timer_id;

        // At most three threads call the translation service at once.
        public static Semaphore Semaphore_Translate = new Semaphore(3, 3);

        private static string server_path()
        {
            return protocol + url + ":" + port + "/api/renrivik/V1/";
        }

        /// <summary>
        /// Posts the values to one action of the server and returns its answer, or null when the
        /// server can't be reached.
        /// </summary>
        private static string httpRequest(string action, NameValueCollection values)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    return Encoding.UTF8.GetString(webClient.UploadValues(server_path() + action, values));
                }
            }
            catch (WebException ex)
            {
                LogHelper.WriteLine(DateTime.Now + "服务器连接失败:" + action + "," + ex.Message);
                return null;
            }
        }

        private static T httpRequest_json<T>(string action, NameValueCollection values) where T : class
        {
            var text = httpRequest(action, values);
            return text == null ? null : JsonConvert.DeserializeObject<T>(text);
        }

        /// <summary>
        /// The logged-in user, which every per-user call carries.
        /// </summary>
        private static NameValueCollection user_values()
        {
            return new NameValueCollection
            {
                { "cell_no", DotNet_Context_Env.cell_No },
                { "password", DotNet_Context_Env.Password }
            };
        }

        /// <summary>
        /// id 1 with "UUID=" and the account's UUID in obj on success; any failure is a reply with
        /// another id and the reason in obj.
        /// </summary>
        public static Respond_data httpRequest_UserLogin(string cell_no, string aes_password)
        {
            var values = new NameValueCollection { { "cell_no", cell_no }, { "password", aes_password } };
            return httpRequest_json<Respond_data>("UserLogin", values) ??
                   new Respond_data { id = -1, obj = "服务器连接失败" };
        }

        /// <summary>
        /// id 0 and "天数:<days>,次数:<uses>" in obj; null when the server can't be reached.
        /// </summary>
        public static Respond_data httpRequest_Inquiry_balance()
        {
            return httpRequest_json<Respond_data>("Inquiry_balance", user_values());
        }

        /// <summary>
        /// id 1 and the balance when this run is allowed (it may use one of the uses), another id
        /// and the reason when refused, null when the server can't be reached.
        /// </summary>
        public static Respond_data httpRequest_user_Permission_query()
        {
            var values = user_values();
            values.Add("cpuid", cpuid);
            return httpRequest_json<Respond_data>("user_Permission_query", values);
        }

        /// <summary>
        /// -1 when the server can't be reached, 0 to go, above 0 a wait in 100 ms units.
        /// </summary>
        public static int httpRequest_queue_up()
        {
            var text = httpRequest("queue_up", new NameValueCollection { { "cpuid", cpuid } });
            return text == null ? -1 : Convert.ToInt32(text);
        }

        /// <summary>
        /// Tells the server that a translation call starts; it answers the id of its usage timer.
        /// </summary>
        public static void httpRequest_rest_timer()
        {
            var values = user_values();
            values.Add("timer_id", Convert.ToString(server_Timer_id));
            var text = httpRequest("rest_timer", values);
            if (text != null)
            {
                server_Timer_id = Convert.ToInt32(text);
            }
        }

        /// <summary>
        /// The id of the latest news item, 0 when there is none or the server can't be reached.
        /// </summary>
        public static long httpRequest_Get_news_id()
        {
            var text = httpRequest("Get_news_id", new NameValueCollection());
            return text == null ? 0 : Convert.ToInt64(text);
        }

        public static news_content httpRequest_Get_news(long id)
        {
            return httpRequest_json<news_content>("Get_news",
                new NameValueCollection { { "id", Convert.ToString(id) } });
        }

        public static string httpRequest_Get_learning_url()
        {
            return httpRequest("Get_learning_url", new NameValueCollection());
        }

        public static updata_respond httpRequest_Get_Upgrade_request_check()
        {
            return httpRequest_json<updata_respond>("Get_Upgrade_request_check", new NameValueCollection());
        }

        public static List<good_info> httpRequest_Get_Trade_info()
        {
            return httpRequest_json<List<good_info>>("Get_Trade_info", new NameValueCollection());
        }

        /// <summary>
        /// Creates a payment order for the plan: id 1 and the payment link in obj, another id and
        /// the reason when refused, null when the server can't be reached.
        /// </summary>
        public static Respond_data httpRequest_Create_order(string out_trade_no, int good_type)
        {
            var values = user_values();
            values.Add("out_trade_no", out_trade_no);
            values.Add("good_type", Convert.ToString(good_type));
            return httpRequest_json<Respond_data>("create_order", values);
        }

        /// <summary>
        /// The order's status: id 1 when it is paid.
        /// </summary>
        public static Respond_data httpRequest_Query_order(string out_trade_no)
        {
            var values = user_values();
            values.Add("out_trade_no", out_trade_no);
            return httpRequest_json<Respond_data>("query_order", values);
        }

        /// <summary>
        /// The server's registration page.
        /// </summary>
        public static string get_user_reg_link()
        {
            return server_path() + "reg";
        }

        /// <summary>
        /// The registration page carrying the referrer's UUID.
        /// </summary>
        public static string get_user_reg_link(string uuid)
        {
            return get_user_reg_link() + "?uuid=" + Uri.EscapeDataString(uuid);
        }

        /// <summary>
        /// Uploads a file under server_folder_name, so that show_image/server_folder_name/file
        /// name serves it. A failure is only logged.
        /// </summary>
        public static void upload_file(string path)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    webClient.UploadData(server_path() + "upload?folder=" + Uri.EscapeDataString(server_folder_name) +
                                         "&name=" + Uri.EscapeDataString(Path.GetFileName(path)),
                        File.ReadAllBytes(path));
                }

                LogHelper.WriteLine(DateTime.Now + "上传成功" + path);
            }
            catch (WebException ex)
            {
                LogHelper.WriteLine(DateTime.Now + "上传失败" + path + "," + ex.Message);
            }
        }
    }
}
