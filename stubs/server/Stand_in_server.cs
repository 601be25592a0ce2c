// Stand-in server for this machine, in three roles on one HttpListener (127.0.0.1):
// - the program's account server under /api/renrivik/V1/: registration page, logins, balance,
//   quota (permission), queue, usage timer, news, offered version, how-to link, plans, uploads
//   and show_image, payment orders. Orders always stay unpaid: only Mark_paid, a test's own
//   in-process call, marks one paid. Accounts live in memory, and in their file when the
//   constructor gets one: read at start, written back after each change.
// - object storage for the OSS replacement under /oss/<bucket>/<key>: put, get, delete.
// - the translation service for the Acs replacement at /alimt: its "translated" picture is a
//   copy of the stored source picture; a source it does not hold gets an error code.
// Plans, news, offered version, how-to link and pages come from server_data.json beside it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using image_translate;
using Newtonsoft.Json;

namespace image_translate_server
{
    public class Plan : good_info
    {
        public int days;
        public int uses;
    }

    public class News : news_content
    {
        public long id;
    }

    public class Server_data
    {
        public List<Plan> plans;
        public News news;
        public updata_respond version;
        public string learning_url;
        public Dictionary<string, string> pages;
    }

    public class Account
    {
        public string cell_no;
        public string password;
        public string uuid;
        public DateTime days_until;
        public int uses;
        [JsonIgnore]
        public DateTime last_translate_call;
    }

    public class Order
    {
        public string out_trade_no;
        public string cell_no;
        public Plan plan;
        public bool paid;
    }

    public class Stand_in_server
    {
        public const string api = "/api/renrivik/V1/";
        public Server_data data;
        public readonly ConcurrentDictionary<string, byte[]> objects = new ConcurrentDictionary<string, byte[]>();
        public readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();

        // The queue's answers before it answers 0 (go), in 100 ms units.
        public readonly Queue<int> queue_waits = new Queue<int>();
        private readonly Dictionary<string, string> task_results = new Dictionary<string, string>();
        private readonly HttpListener listener = new HttpListener();
        private readonly string accounts_path;
        private int timer_count;

        public Stand_in_server(int port, string data_path, string accounts_path = null)
        {
            data = JsonConvert.DeserializeObject<Server_data>(File.ReadAllText(data_path, Encoding.UTF8));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.accounts_path = accounts_path;
            if (accounts_path != null && File.Exists(accounts_path))
            {
                JsonConvert.PopulateObject(File.ReadAllText(accounts_path, Encoding.UTF8), accounts);
            }
        }

        public void Start()
        {
            listener.Start();
            var listen_thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }

                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            });
            listen_thread.IsBackground = true;
            listen_thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        /// <summary>
        /// Marks an order paid and adds its plan's days and uses to the account. No HTTP route
        /// calls this.
        /// </summary>
        public void Mark_paid(string out_trade_no)
        {
            lock (accounts)
            {
                var order = orders[out_trade_no];
                var account = accounts[order.cell_no];
                order.paid = true;
                account.days_until = (account.days_until > DateTime.Now ? account.days_until : DateTime.Now)
                    .AddDays(order.plan.days);
                account.uses += order.plan.uses;
                Save_accounts();
            }
        }

        /// <summary>
        /// Writes the accounts to their file, when the server has one. The caller holds the lock.
        /// </summary>
        private void Save_accounts()
        {
            if (accounts_path != null)
            {
                File.WriteAllText(accounts_path, JsonConvert.SerializeObject(accounts, Formatting.Indented), Encoding.UTF8);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = Uri.UnescapeDataString(request.Url.AbsolutePath);
                byte[] body;
                using (var memory = new MemoryStream())
                {
                    request.InputStream.CopyTo(memory);
                    body = memory.ToArray();
                }

                var values = HttpUtility.ParseQueryString(request.Url.Query);
                if ((request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                {
                    values.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
                }

                var site = "http://" + request.Url.Authority;
                object answer;
                byte[] stored;
                if (path.StartsWith("/oss/") && request.HttpMethod != "GET")
                {
                    // Puts and deletes objects without checking any Authorization, where OSS
                    // refuses an unsigned write to a private bucket.
                    answer = Storage(request.HttpMethod, path, body);
                }
                else if (path == "/alimt")
                {
                    answer = Translate(values, site);
                }
                else if (objects.TryGetValue(path, out stored))
                {
                    // Serves a stored object to any GET and ignores the Expires and Signature of a
                    // presigned address, which OSS checks before serving.
                    answer = stored;
                }
                else if (path.StartsWith(api))
                {
                    answer = Api(request.HttpMethod, path.Substring(api.Length), values, body, site);
                }
                else
                {
                    answer = null;
                }

                if (answer == null)
                {
                    response.StatusCode = 404;
                }
                else
                {
                    var bytes = answer as byte[] ?? Encoding.UTF8.GetBytes(answer as string ?? JsonConvert.SerializeObject(answer));
                    response.ContentType = answer is byte[] ? "application/octet-stream"
                        : (answer as string ?? "").StartsWith("<") ? "text/html; charset=utf-8" : "text/plain; charset=utf-8";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }

            response.Close();
        }

        private object Storage(string method, string path, byte[] body)
        {
            byte[] removed;
            if (method == "PUT")
            {
                objects[path] = body;
            }
            else if (method == "DELETE")
            {
                objects.TryRemove(path, out removed);
            }
            else
            {
                return null;
            }

            return "";
        }

        /// <summary>
        /// The translation of one picture: a copy of the stored source that the returned address
        /// serves, or null when the source is not held.
        /// </summary>
        private string Translate_one(string source_url, string site)
        {
            byte[] source;
            if (!objects.TryGetValue(Uri.UnescapeDataString(new Uri(source_url).AbsolutePath), out source))
            {
                return null;
            }

            var result_path = "/alimt/result/" + Guid.NewGuid().ToString("N") + Path.GetExtension(source_url);
            objects[result_path] = source;
            return site + result_path;
        }

        private object Translate(NameValueCollection values, string site)
        {
            // Ignores SourceLanguage and TargetLanguage and checks no signature, whereas the alimt
            // service uses the languages and refuses unsigned requests.
            switch (values["Action"])
            {
                case "CreateImageTranslateTask":
                    // Makes every result while creating the task, so the first
                    // GetImageTranslateTask already finds the task finished, where the alimt
                    // service may still be working on it.
                    var items = values["UrlList"].Split(',').Select(source_url =>
                    {
                        var result_url = Translate_one(source_url, site);
                        return new Respond_data_of_imgdata
                        {
                            errorCode = result_url == null ? "10007" : "200",
                            sourceUrl = source_url,
                            url = result_url
                        };
                    }).ToList();
                    var task_id = Guid.NewGuid().ToString("N");
                    lock (task_results)
                    {
                        task_results[task_id] = JsonConvert.SerializeObject(items);
                    }

                    return new { Code = 200, Data = new { TaskId = task_id } };
                case "GetImageTranslateTask":
                    lock (task_results)
                    {
                        string image_data;
                        return task_results.TryGetValue(values["TaskId"] ?? "", out image_data)
                            ? (object)new { Code = 200, Data = new { Status = "finished", ImageData = image_data } }
                            : new { Code = 10007, Message = "任务不存在" };
                    }
                case "GetImageTranslate":
                    var url = Translate_one(values["Url"], site);
                    return url == null
                        ? (object)new { Code = 10007, Message = "图片不存在" }
                        : new { Code = 200, Data = new { Url = url } };
                default:
                    return null;
            }
        }

        private static string Balance(Account account)
        {
            var days = Math.Max(0, (int)Math.Ceiling((account.days_until - DateTime.Now).TotalDays));
            return "天数:" + days + ",次数:" + account.uses;
        }

        /// <summary>
        /// The account when its phone number and password (AES of the MD5) match, else null and
        /// the reason.
        /// </summary>
        private Account Check_user(NameValueCollection values, out Respond_data refused)
        {
            Account account;
            refused = null;
            if (!accounts.TryGetValue(values["cell_no"] ?? "", out account))
            {
                refused = new Respond_data { id = 3, obj = "账号不存在,请先注册" };
            }
            else if (account.password != values["password"])
            {
                refused = new Respond_data { id = 2, obj = "密码错误" };
            }

            return refused == null ? account : null;
        }

        private object Api(string method, string action, NameValueCollection values, byte[] body, string site)
        {
            lock (accounts)
            {
                Respond_data refused;
                switch (action)
                {
                    case "reg":
                        return method == "POST" ? Register(values) : Page("注册", Register_form(values["uuid"]));
                    case "UserLogin":
                        var login_account = Check_user(values, out refused);
                        return refused ?? new Respond_data { id = 1, obj = "登录成功,UUID=" + login_account.uuid };
                    case "Inquiry_balance":
                        var balance_account = Check_user(values, out refused);
                        return refused ?? new Respond_data { id = 0, obj = Balance(balance_account) };
                    case "user_Permission_query":
                        // Days left allow the run; otherwise it takes one of the uses.
                        var user = Check_user(values, out refused);
                        if (refused != null)
                        {
                            return refused;
                        }

                        if (user.days_until <= DateTime.Now && user.uses <= 0)
                        {
                            return new Respond_data { id = 4, obj = Balance(user) + ",使用次数已用完" };
                        }

                        if (user.days_until <= DateTime.Now)
                        {
                            user.uses--;
                            Save_accounts();
                        }

                        return new Respond_data { id = 1, obj = Balance(user) };
                    case "queue_up":
                        return Convert.ToString(queue_waits.Count > 0 ? queue_waits.Dequeue() : 0);
                    case "rest_timer":
                        var timer_account = Check_user(values, out refused);
                        if (refused != null)
                        {
                            return "0";
                        }

                        timer_account.last_translate_call = DateTime.Now;
                        return Convert.ToString(++timer_count);
                    case "Get_news_id":
                        return Convert.ToString(data.news == null ? 0 : data.news.id);
                    case "Get_news":
                        return data.news != null && Convert.ToString(data.news.id) == values["id"] ? data.news : null;
                    case "Get_learning_url":
                        return site + api + data.learning_url;
                    case "Get_Upgrade_request_check":
                        return new updata_respond
                        {
                            Target_version = data.version.Target_version,
                            download_url = site + api + data.version.download_url
                        };
                    case "Get_Trade_info":
                        return data.plans;
                    case "upload":
                        objects[api + "show_image/" + values["folder"] + "/" + values["name"]] = body;
                        return "1";
                    case "create_order":
                        var order_account = Check_user(values, out refused);
                        var plan = data.plans.Find(item => Convert.ToString(item.goodid) == values["good_type"]);
                        if (refused != null || plan == null)
                        {
                            return refused ?? new Respond_data { id = 5, obj = "套餐不存在" };
                        }

                        orders[values["out_trade_no"]] = new Order
                            { out_trade_no = values["out_trade_no"], cell_no = order_account.cell_no, plan = plan };
                        return new Respond_data { id = 1, obj = site + api + "pay/" + Uri.EscapeDataString(values["out_trade_no"]) };
                    case "query_order":
                        Order order;
                        Check_user(values, out refused);
                        if (refused != null || !orders.TryGetValue(values["out_trade_no"] ?? "", out order) ||
                            order.cell_no != values["cell_no"])
                        {
                            return refused ?? new Respond_data { id = 5, obj = "订单不存在" };
                        }

                        return order.paid ? new Respond_data { id = 1, obj = "已支付" } : new Respond_data { id = 0, obj = "未支付" };
                }

                if (action.StartsWith("pay/"))
                {
                    return Page("捐献", "<p>订单" + HttpUtility.HtmlEncode(action.Substring(4)) +
                                      "未支付:这是替身服务器,不能收款。</p>");
                }

                string page;
                return data.pages.TryGetValue(action, out page) ? Page(action, page) : null;
            }
        }

        private static string Page(string title, string content)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body>" +
                   content + "</body></html>";
        }

        private static string Register_form(string referrer_uuid)
        {
            return "<h1>AI图片翻译助手 注册</h1><form method=\"post\">" +
                   "<input type=\"hidden\" name=\"uuid\" value=\"" + HttpUtility.HtmlAttributeEncode(referrer_uuid ?? "") + "\">" +
                   "<p>手机号:<input name=\"cell_no\"></p><p>密码(1到6位):<input name=\"password\" type=\"password\"></p>" +
                   "<p><button type=\"submit\">注册</button></p></form>";
        }

        /// <summary>
        /// Creates the account with 10 free uses; the referrer, when the link carried one, gets 3.
        /// </summary>
        private string Register(NameValueCollection values)
        {
            var cell_no = (values["cell_no"] ?? "").Trim();
            var password = (values["password"] ?? "").Trim();
            if (!Regex.IsMatch(cell_no, "^1[3456789]\\d{9}$") || password.Length == 0 || password.Length > 6)
            {
                return Page("注册", "<p>手机号或密码不正确</p>" + Register_form(values["uuid"]));
            }

            if (accounts.ContainsKey(cell_no))
            {
                return Page("注册", "<p>该手机号已注册,请直接登录</p>");
            }

            accounts[cell_no] = new Account
            {
                cell_no = cell_no,
                password = AES.Encrypt(DotNet_Context_Env.UserMd5(password), AES.AES_KEY),
                uuid = Guid.NewGuid().ToString("N"),
                uses = 10
            };
            var referrer = accounts.Values.FirstOrDefault(account => account.uuid == values["uuid"]);
            if (referrer != null)
            {
                referrer.uses += 3;
            }

            Save_accounts();
            return Page("注册", "<p>注册成功,请在软件里登录</p>");
        }
    }
}
