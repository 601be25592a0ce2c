/*
 * Translates the text inside a folder of images through the Aliyun machine-translation SDK, using
 * an OSS bucket to hold the uploads, and writes each checked target language into a sibling
 * folder. A start click checks the folder, saves settings to an INI file and starts a manager
 * thread. That thread waits its turn with the application's server and checks the account. It then
 * uploads each file on its own thread, runs one batch translation thread per language, joins each
 * group and deletes the uploaded objects. Workers share Auto_Translate state (file_names,
 * server_folder_name, progress under progress_lock, alist_of_Thread) and reach the controls only
 * through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Aliyun.Acs;
using Aliyun.Acs.alimt.Model.V20181012;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Profile;
using Aliyun.OSS;
using Aliyun.OSS.Common;
using image_translate.Properties;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using DeleteObjectsRequest = Aliyun.OSS.DeleteObjectsRequest;

namespace image_translate
{
    public partial class Main_form : Form

    {
        public Main_form()
        {
            // InitializeComponent creates every control and attaches the event handlers, so it has
            // to run before Load or any handler reads a control.
            InitializeComponent();
        }


        /// <summary>
        /// Clears only the on-screen log; the LogHelper log file is not touched.
        /// </summary>
        private void button_clear_Click(object sender, EventArgs e)
        {
            textBox_LOG.Text = "";
        }

        /// <summary>
        /// Recreates the output folder for one language as a sibling of the picture folder, named
        /// after it plus postfix: for a picture folder "D:\pics" and postfix "_th" the folder is
        /// "D:\pics_th". An existing folder of that name is removed with all its contents first, so
        /// files from an earlier run never mix with new results. Every exception is swallowed, so a
        /// failure here only shows later as a failed download into the missing folder.
        /// </summary>
        public void Rebuild_folders(string postfix)
        {
            try
            {
                // Only the Name of this DirectoryInfo is used, which is the last segment of the
                // picture path.
                var adirectoryInfo = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);


                // GetParent plus Name rebuilds the path one level up, so the new folder sits next
                // to the source folder rather than inside it.
                var folder_name =
                    Path.Combine(
                        Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName,
                        adirectoryInfo.Name + postfix);
                if (Directory.Exists(folder_name))
                {
                    DotNet_Context_Env.Delete_Dir(folder_name);
                    // Recursive true removes the folder along with anything still inside it after
                    // Delete_Dir has run.
                    Directory.Delete(folder_name, true);
                    // On Windows a directory removal can finish a moment after the call returns,
                    // and this pause comes before the same path is created again.
                    Thread.Sleep(10);
                }

                // CreateDirectory does nothing if the folder already exists, so this step also
                // succeeds when the delete above was skipped.
                Directory.CreateDirectory(folder_name);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Thread body for one target language in batch mode. It submits one image translation task
        /// whose UrlList is the comma-separated URL list built by start_Translate_thread2, then
        /// polls the task id up to 35 times with a random pause of 1000 to 2499 ms, which gives
        /// roughly 35 to 87 seconds in all. When ImageData first holds a non-empty JSON array, each
        /// item is mapped back to its local file and downloaded, and polling stops. Any SDK or JSON
        /// exception ends the thread after it is logged.
        /// </summary>
        public void Picture_translation_Thread2(object Threaddata)
        {
            var aThread_Parameter = (Thread_Parameter)Threaddata;
            LogHelper.WriteLine(DateTime.Now.ToString() + "线程:" + Thread.CurrentThread.Name + "源语言:" +
                                aThread_Parameter.source + "目标语言:" + aThread_Parameter.target + "文件名:");

            // The region is fixed, and the key pair comes from the static fields that every upload
            // and translation thread reads.
            IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou",
                Auto_Translate.ali_AccessKey_ID,
                Auto_Translate.ali_AccessKey_Secret);
            var client = new DefaultAcsClient(profile);
            var request = new CreateImageTranslateTaskRequest();
            request.SourceLanguage = aThread_Parameter.source;
            request.TargetLanguage = aThread_Parameter.target;
            // The whole comma-joined string goes into UrlList, one entry per uploaded image, in
            // file_names order.
            request.UrlList = aThread_Parameter.file_name_needupload;
            LogHelper.WriteLine("request.UrlList =" + request.UrlList);
            CreateImageTranslateTaskResponse createresponse = null;
            GetImageTranslateTaskResponse getresponse = null;
            var try_count = 0;
            try
            {
                createresponse = client.GetAcsResponse(request);
                LogHelper.WriteLine(Encoding.Default.GetString(createresponse.HttpResponse.Content));

                // Any code other than 200 ends the thread with only the raw response logged above,
                // and no progress share is added for this language.
                if (createresponse.Code == 200)
                {
                    LogHelper.WriteLine(DateTime.Now.ToString("yyyy - MM - dd_HH:mm: ss:fff毫秒") + "服务器任务id返回成功,等待AI翻译..." +
                                        createresponse.Data.TaskId + "翻译,从" +
                                        aThread_Parameter.source + "到" +
                                        aThread_Parameter.target);

                    string taskid = createresponse.Data.TaskId;

                    // try_count counts polls, and its limit of 35 is the only thing that stops a
                    // task that never returns results.
                    while (try_count < 35)
                    {
                        // The wait comes before each poll, so even the first status request
                        // follows task creation by at least one second.
                        Thread.Sleep(new Random().Next(1000, 2500));
                        LogHelper.WriteLine(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") + "尝试第" + try_count +
                                    "次,等待阿里翻译..." +
                                    createresponse.Data.TaskId +
                                    "翻译,从" + aThread_Parameter.source +
                                    "到" + aThread_Parameter.target);
                        var getimagetranslatetaskrequest = new GetImageTranslateTaskRequest();
                        getimagetranslatetaskrequest.TaskId = taskid;
                        getresponse = client.GetAcsResponse(getimagetranslatetaskrequest);
                        // The count is raised before the checks, so the messages below show a poll
                        // number that starts at 1.
                        try_count++;

                        if (getresponse.Code == 200)
                        {
                            Invoke(new EventHandler(delegate
                            {
                                textBox_LOG.AppendText(Environment.NewLine);
                                // This percentage depends only on the poll count, not on the task:
                                // poll 1 gives 150 / 10.01 = 14.99, poll 3 gives 44.96, and poll 7
                                // already shows 104.90.
                                textBox_LOG.AppendText(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") +
                                                       "ORC识别" + ((try_count * 150) / 10.01).ToString("0.00") +
                                                       "%,从" +
                                                       aThread_Parameter.source + "到" + aThread_Parameter.target);
                            }));


                            // A null or "[]" ImageData means the task has no results yet, so the
                            // loop goes on to the next poll.
                            if (getresponse.Data.ImageData != null && getresponse.Data.ImageData != "[]")
                            {
                                Invoke(new EventHandler(delegate
                                {
                                    // The label shows the shared progress as it stands before this
                                    // batch adds its per-image shares.
                                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                                    
                                    

                                    textBox_LOG.AppendText(Environment.NewLine);
                                    textBox_LOG.AppendText(DateTime.Now.ToString() +
                                                           "ORC识别成功,文字定位完成,尝试第" + try_count +
                                                           "翻译,从" +
                                                           aThread_Parameter.source + "到" + aThread_Parameter.target +
                                                           "翻译成功");
                                }));
                                
                                // Each element describes one image, with the URL it was uploaded
                                // under (sourceUrl), the translated result (url) and a per-image
                                // errorCode string.
                                List<Respond_data_of_imgdata> data_items =
                                JsonConvert.DeserializeObject<List<Respond_data_of_imgdata>>(
                                    getresponse.Data.ImageData);
                                LogHelper.WriteLine("开始下载数据");
                                foreach (var item in data_items)
                                {
                                    // All language threads add to the same double, so every
                                    // addition happens under progress_lock. Each item adds its
                                    // share whether or not its download later succeeds.
                                    lock (Auto_Translate.progress_lock)
                                    {
                                        Auto_Translate.progress += aThread_Parameter.progressDuty;
                                    }
                                    LogHelper.WriteLine("errorCode=" + item.errorCode);
                                    LogHelper.WriteLine("源=" + item.sourceUrl);
                                    LogHelper.WriteLine("目标=" + item.url);
                                    // Segments.Last() is the object name, and UrlDecode undoes any
                                    // escaping the service applied to it.
                                    var source_uri = new Uri(item.sourceUrl);
                                    var filename_temp = HttpUtility.UrlDecode(source_uri.Segments.Last());
                                    // The index number inside the "renvolin_" object name is cut
                                    // out of the decoded file name and used as a position in
                                    // file_names. This maps each returned image back to the local
                                    // file it was uploaded from.
                                    var file_id = filename_temp.Substring(filename_temp.IndexOf("renvolin_") + 9,
                                        (filename_temp.IndexOf(".")) -
                                        filename_temp.IndexOf("renvolin_") - 9);
                                    // For a decoded name "renvolin_3.jpg", IndexOf("renvolin_") is
                                    // 0, so the cut starts at 9 with length 10 - 0 - 9 = 1, giving
                                    // "3". The result is then saved under the original file name
                                    // of file_names[3] in this language's folder, so the outputs
                                    // keep the input names.
                                    var filesavepathname = Path.Combine(aThread_Parameter.folder_name,
                                        Path.GetFileName(Auto_Translate.file_names[Convert.ToInt32(file_id)]));
                                    // errorCode is compared as the string "200"; any other value
                                    // is reported as a per-file failure and nothing is downloaded
                                    // for it.
                                    if (item.errorCode == "200")
                                    {
                                        try
                                        {
                                            using (var webClient = new WebClient())
                                            {
                                                // DownloadFile overwrites an existing file at the
                                                // target path, so a repeated run replaces earlier
                                                // results of the same name.
                                                webClient.DownloadFile(item.url, filesavepathname);
                                            }
                                            Invoke(new EventHandler(delegate
                                            {
                                                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") +
                                                                      "%";
                                                textBox_LOG.AppendText(Environment.NewLine);
                                                textBox_LOG.AppendText(DateTime.Now.ToString() +
                                                                       "文件" + Path.GetFileName(
                                                                           Auto_Translate.file_names[
                                                                                   Convert.ToInt32(file_id)]) +
                                                                       "翻译成功,从" + aThread_Parameter.source + "到" +
                                                                       aThread_Parameter.target);
                                            }));
                                        }
                                        catch (Exception download_error)
                                        {
                                            // A failed download is logged and reported, and the
                                            // foreach goes on to the next image.
                                            LogHelper.WriteLine(download_error.ToString());
                                            Invoke(new EventHandler(delegate
                                            {
                                                textBox_LOG.AppendText(Environment.NewLine);
                                                textBox_LOG.AppendText(DateTime.Now.ToString() + "文件" +
                                                                       Path.GetFileName(filesavepathname) + "下载失败,从" +
                                                                       aThread_Parameter.source + "到" +
                                                                       aThread_Parameter.target + "," + download_error.Message);
                                            }));
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Failed items are only reported, and the surrounding
                                            // catch keeps a failed Invoke from ending the loop
                                            // over the remaining items.
                                            Invoke(new EventHandler(delegate
                                            {
                                                textBox_LOG.AppendText(Environment.NewLine);
                                                textBox_LOG.AppendText(DateTime.Now.ToString() +
                                                                       "文件" +
                                                                       Path.GetFileName(
                                                                           Auto_Translate.file_names[
                                                                               Convert.ToInt32(file_id)]) + "翻译失败,从" +
                                                                       aThread_Parameter.source + "到" +
                                                                       aThread_Parameter.target + ",错误码=" +
                                                                       item.errorCode + ",对应服务器名=" +
                                                                       filename_temp);
                                            }));
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }

                                // The loop ends after the first non-empty result, and items that
                                // failed are not requested again.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in creating the task, polling or parsing ends this language's work at
                // once, and the manager's Join simply returns for this thread.
                LogHelper.WriteLine(ex.ToString());
            }
        }


        /// <summary>
        /// Per-image variant: translates one file into one language by giving the service an
        /// address on the application's own server, with at most four attempts. Each attempt holds
        /// Semaphore_Translate for a random 2000 to 3499 ms pause plus the request. A 200 response
        /// leads to a download and an early break. Any other code, a swallowed download error, or
        /// an SDK exception counts as a failed attempt. The progress share is added once after the
        /// loop, whether or not any attempt succeeded.
        /// </summary>
        public void Picture_translation_Thread(object Threaddata)
        {
            var aThread_Parameter = (Thread_Parameter)Threaddata;

            var try_count = 0;

            IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou",  
                Auto_Translate.ali_AccessKey_ID,
                Auto_Translate.ali_AccessKey_Secret);
            // The server base address is built from the protocol, host and port held in
            // Auto_Translate, followed by the fixed API path.
            var url_path_server = Auto_Translate.protocol + Auto_Translate.url + ":" + Auto_Translate.port +
                                  "/api/renrivik/V1/";

            // The image address combines server_folder_name with the "renvolin_" name set by
            // start_Translate_thread, so that file has to be on the server under that folder.
            var target_url = url_path_server + "show_image/" + Auto_Translate.server_folder_name + "/" +
                             Path.GetFileName(aThread_Parameter.file_name_needupload);

            // The result keeps the original file name of file_names[id], inside the language
            // folder.
            var target_save_path_and_file_name =
                Path.Combine(aThread_Parameter.folder_name, Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id]));

            // Only a successful download breaks out early; every other outcome falls through to
            // try_count++ below.
            while (try_count < 4)
            {
                Auto_Translate.httpRequest_rest_timer(); //重新启动礼用时间
                // A new client and request are built on every attempt from the same profile and
                // the same target_url.
                var client = new DefaultAcsClient(profile);
                var request = new GetImageTranslateRequest();

                request.SourceLanguage = aThread_Parameter.source;

                request.TargetLanguage = aThread_Parameter.target;
                request.Url = target_url;
                GetImageTranslateResponse response = null;
                try
                {
                    // WaitOne blocks until the shared semaphore has a free slot, which limits how
                    // many of these threads talk to the service at once.
                    Auto_Translate.Semaphore_Translate.WaitOne();

                    // The pause happens while the slot is held, so each slot stays taken for at
                    // least two seconds per call.
                    Thread.Sleep(new Random().Next(2000, 3500));
                    response = client.GetAcsResponse(request);
                    // The slot is given back straight after the call, before the download, so a
                    // slow download does not block other threads.
                    Auto_Translate.Semaphore_Translate.Release();
                    
                    if (response.Code == 200)
                    {
                        try
                        {
                            
                            using (var webClient = new WebClient())
                            {
                                // A download exception is swallowed by the empty catch below, and
                                // the attempt is then repeated from the start with a new request.
                                webClient.DownloadFile(response.Data.Url, target_save_path_and_file_name);
                            }
                            Invoke(new EventHandler(delegate
                            {
                                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                                textBox_LOG.AppendText(Environment.NewLine);
                                textBox_LOG.AppendText(DateTime.Now.ToString() + "文件" +
                                                       Path.GetFileName(
                                                           Auto_Translate.file_names[aThread_Parameter.id]) +
                                                       "翻译成功,从" + aThread_Parameter.source +
                                                       "到" + aThread_Parameter.target);
                            }));
                            
                            // Leaving here skips try_count++, but the progress share after the
                            // loop is still added.
                            break;
                        }

                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // A non-200 response is logged with its code and message, and the loop
                        // retries.
                        Invoke(new EventHandler(delegate
                        {
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "文件" +
                                                   Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id]) +
                                                   "翻译失败,从" + aThread_Parameter.source +
                                                   "到" + aThread_Parameter.target + "尝试第" + try_count +
                                                   "次翻译出错,code=" + response.Code + ",信息:" + response.Message);
                        }));
                    }

                }
                catch (Aliyun.Acs.Core.Exceptions.ServerException)
                {
                    // A ServerException is thrown by GetAcsResponse, so the release at the normal
                    // path was not reached and the slot is returned here.
                    Auto_Translate.Semaphore_Translate.Release();
                    Invoke(new EventHandler(delegate
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "文件" +
                                               Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id]) +
                                               "翻译失败,从" + aThread_Parameter.source +
                                               "到" + aThread_Parameter.target + "尝试第" + try_count +
                                               "次翻译出错");
                    }));
                }
                catch (ClientException)
                {
                    // ClientException takes the same path, a release followed by a log line, and
                    // the attempt counts toward the limit of four.
                    Auto_Translate.Semaphore_Translate.Release();
                    Invoke(new EventHandler(delegate
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "文件" +
                                               Path.GetFileName(Auto_Translate.file_names[aThread_Parameter.id]) +
                                               "翻译失败,从" + aThread_Parameter.source +
                                               "到" + aThread_Parameter.target + "尝试第" + try_count +
                                               "次翻译出错");
                    }));
                }

                try_count++;
            }

            // One share per file and language pair is added even when all four attempts failed, so
            // the progress bar advances on errors too.
            lock (Auto_Translate.progress_lock)
            {
                Auto_Translate.progress += aThread_Parameter.progressDuty;
            }
        }

        /// <summary>
        /// Prepares and starts one batch thread for one target language. It fills a
        /// Thread_Parameter with the source language from the radio buttons, the target, this
        /// language's progress share and the output folder, plus one URL for every uploaded object.
        /// It then adds the thread to alist_of_Thread before starting it. The manager calls this
        /// synchronously and joins alist_of_Thread afterwards, so every thread is in the list
        /// before the join loop begins.
        /// </summary>
        public void start_Translate_thread2(int count_of_target_languages, string target)
        {
            var translatethread = new Thread(Picture_translation_Thread2);
            translatethread.Name = "第2代批量翻译线程" + target;
            translatethread.IsBackground = true;
            var aThread_Parameter = new Thread_Parameter();
            aThread_Parameter.id = 0;
            // Only Chinese or English can be the source; any state other than radio_cn checked
            // sends "en".
            if (radioButton_cn.Checked)
            {
                aThread_Parameter.source = "zh";
            }
            else
            {
                aThread_Parameter.source = "en";
            }


            aThread_Parameter.target = target;
            Auto_Translate.alist_of_Thread.Add(translatethread);
            // The 80.001 points set aside for translation are split over every file and language
            // pair: with 4 files and 2 languages each image adds 80.001 / 8 = 10.000125.
            aThread_Parameter.progressDuty = 80.001 / (Auto_Translate.file_names.Length * count_of_target_languages);
            var adirectoryInfo = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);
            // This must produce the same path as Rebuild_folders with "_" + target, or downloads
            // go to a folder that was never recreated.
            aThread_Parameter.folder_name =
                Path.Combine(
                    Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName,
                    adirectoryInfo.Name + "_" + target);

            var oss_client_configuration = new ClientConfiguration();
            // The OSS client is used here only to build URLs, and HTTPS gives them the https
            // scheme.
            oss_client_configuration.Protocol = Protocol.Https;
            var aOssClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID,
                Auto_Translate.ali_AccessKey_Secret,
                oss_client_configuration);
            // The signed URLs would expire after one hour, but get_clear_url cuts off the query
            // string that holds the signature, so only the plain object address goes on.
            var expiration = DateTime.Now.AddHours(1);
            var server_folder_name = Auto_Translate.server_folder_name + "/";
            var temp_server_url = string.Empty;
            int index;
            // The keys rebuilt here must match the upload keys: server_folder_name + "/renvolin_"
            // + index + extension.
            if (Auto_Translate.file_names.Length == 1)
            {
                var extendfilename = Path.GetExtension(Auto_Translate.file_names[0]);
                temp_server_url += get_clear_url(aOssClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket,
                    server_folder_name + "renvolin_" + 0 + extendfilename,
                    expiration).ToString());
            }
            else
            {
                // Every entry but the last gets a trailing comma: for a.jpg, b.png and c.jpg the
                // list reads ".../renvolin_0.jpg,.../renvolin_1.png,.../renvolin_2.jpg".
                for (index = 0; index < Auto_Translate.file_names.Length; index++)
                {
                    var extendfilename = Path.GetExtension(Auto_Translate.file_names[index]);
                    if (index == (Auto_Translate.file_names.Length - 1))
                    {
                        temp_server_url += get_clear_url(aOssClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket,
                            server_folder_name + "renvolin_" + index + extendfilename,
                            expiration).ToString());
                    }
                    else
                    {
                        temp_server_url = temp_server_url + get_clear_url(
                                              aOssClient.GeneratePresignedUri(Auto_Translate.ali_oss_bucket,
                                                  server_folder_name + "renvolin_" + index + extendfilename,
                                                  expiration).ToString()) +
                                          ",";
                    }
                }
            }


            // In batch mode this field holds the URL list, not a file path;
            // Picture_translation_Thread2 puts it straight into UrlList.
            aThread_Parameter.file_name_needupload = temp_server_url;
            translatethread.Start(aThread_Parameter);
        }
        public string get_clear_url(string url)
        {
            return url.Split('?')[0].Replace("http://","https://");
        }

        /// <summary>
        /// Per-image counterpart of start_Translate_thread2. j is the position in file_names, and
        /// the same position names the uploaded copy. The thread goes into alist_of_Thread so that
        /// a caller can join it.
        /// </summary>
        public void start_Translate_thread(int j, int count_of_target_languages, string target)
        {
            var translatethread = new Thread(Picture_translation_Thread);
            translatethread.Name = "第" + j + "个图片" + target + "翻译线程";
            translatethread.IsBackground = true;
            var aThread_Parameter = new Thread_Parameter();
            aThread_Parameter.id = j;
            if (radioButton_cn.Checked)
            {
                aThread_Parameter.source = "zh";
            }
            else
            {
                aThread_Parameter.source = "en";
            }


            var fileextendname = Path.GetExtension(Auto_Translate.file_names[j]);
            // This is the object name the upload thread gives file j. target_url reuses it, so
            // both names must follow the same "renvolin_" + index + extension pattern.
            aThread_Parameter.file_name_needupload = "renvolin_" + aThread_Parameter.id + fileextendname;
            // This uses the same share formula as the batch path, so a job can use either path
            // without changing the total.
            aThread_Parameter.progressDuty = 80.001 / (Auto_Translate.file_names.Length * count_of_target_languages);
            Auto_Translate.alist_of_Thread.Add(translatethread);
            aThread_Parameter.target = target;
            var adirectoryInfo = new DirectoryInfo(Auto_Translate.path_of_Translate_picture);
            // This is the same output folder rule as Rebuild_folders with "_" + target.
            aThread_Parameter.folder_name =
                Path.Combine(
                    Directory.GetParent(Auto_Translate.path_of_Translate_picture).FullName,
                    adirectoryInfo.Name + "_" + target);
            translatethread.Start(aThread_Parameter);
        }

        /// <summary>
        /// Runs on the UI thread. It checks the folder and its files, saves the settings to the INI
        /// file and hands the job to a background manager thread. Every early return restores the
        /// idle text and enables the button again. After a successful start only the manager
        /// thread's finally block does that.
        /// </summary>
        private void button_start_trans_Click(object sender, EventArgs e)
        {
            // The button text doubles as the busy flag. Anything other than "开始翻译" means a start
            // is already being handled or its job is still running.
            if (button_start_trans.Text != "开始翻译")
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "翻译引擎正在工作,请稍等..");
                return;
            }

            button_start_trans.Text = "翻译中..";
            button_start_trans.Enabled = false;
            // cpuid becomes the prefix of server_folder_name in the manager, which keeps one
            // machine's jobs under their own prefix in the bucket.
            Auto_Translate.cpuid = DotNet_Context_Env.uuid;

                LogHelper.WriteLine(DateTime.Now.ToString() + "翻译键按下");

                Auto_Translate.path_of_Translate_picture = textBox_path_of_picture.Text;
                // An empty path quietly cancels the start, with no log line.
                if (Auto_Translate.path_of_Translate_picture == String.Empty)
                {
                    button_start_trans.Text = "开始翻译";
                    button_start_trans.Enabled = true;
                    return;
                }

                if (radioButton_cn.Checked)
                {
                    INIHelper.Write("翻译组件", "源语言", "zh");
                }
                else
                {
                    INIHelper.Write("翻译组件", "源语言", "en");
                }

                INIHelper.Write("翻译组件", "路径", textBox_path_of_picture.Text);
                // The language codes are only saved to the INI file here; the manager reads the
                // checkboxes again itself. With Thai and Japanese checked the saved string is
                // "th,ja,", and the trailing commas are what let Load tell "zh," apart from
                // "zh-TW,".
                string target_languages = String.Empty;
                // This count goes to the manager as count_of_target, where it is checked against
                // the three-language limit.
                var count_of_target_languages = 0;
                if (checkBox_thl.Checked)
                {
                    target_languages = target_languages + "th" + "," ;
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_zh.Checked)
                {
                    target_languages = target_languages + "zh" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_jpl.Checked)
                {
                    target_languages = target_languages  + "ja" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_myl.Checked)
                {
                    target_languages = target_languages  + "ms" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_vnl.Checked)
                {
                    target_languages = target_languages + "vi" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }
                if (checkBox_zh_TW.Checked)
                {
                    target_languages = target_languages + "zh-TW" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_idl.Checked)
                {
                    target_languages = target_languages + "id" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }

                if (checkBox_enl.Checked)
                {
                    target_languages = target_languages + "en" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }
                
                
                if (checkBox_porl.Checked)
                {
                    target_languages = target_languages + "pt" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }
                
                if (checkBox_ru.Checked)
                {
                    target_languages = target_languages + "ru" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }
                
                if (checkBox_es.Checked)
                {
                    target_languages = target_languages + "es" + ",";
                    count_of_target_languages = count_of_target_languages + 1;
                }
                

                INIHelper.Write("翻译组件", "目标语言", target_languages);


                if (Directory.Exists(textBox_path_of_picture.Text))
                {
                    // GetFiles is not recursive and returns every file, whatever its type, so each
                    // file in the folder counts toward the limit and is checked below.
                    Auto_Translate.file_names = Directory.GetFiles(textBox_path_of_picture.Text);
                    // More than 20 files cancels the whole start, and nothing is uploaded.
                    if (Auto_Translate.file_names.Length > 20)
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text +
                                               "里面图片太多,一次最多翻译20张 请移除部分文件 下次翻译");
                        LogHelper.WriteLine(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text +
                                           "里面图片太多,一次最多翻译20张 请移除部分文件 下次翻译");
                        button_start_trans.Text = "开始翻译";
                        button_start_trans.Enabled = true;
                        return;
                    }

                    var count = 0;
                    var error_count_not_support_files = 0;
                    var check_is_all_conform = true;
                    // The loop checks every file before deciding, so all size and type problems
                    // are logged in one pass.
                    for (count = 0; count < Auto_Translate.file_names.Length; count++)
                    {
                        var fileInfo = new FileInfo(Auto_Translate.file_names[count]);
                        
                        // The limit is 1024 * 1024 = 1,048,576 bytes; a file of exactly that size
                        // passes.
                        if (fileInfo.Length > 1024 * 1024 )
                        {
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + fileInfo.Name +
                                                   "体积大于1M了,请缩小");
                            check_is_all_conform = false;
                        }

                        var extensionname = fileInfo.Extension.ToLower();

                        // The counter starts at zero for each file, and each test that fails adds
                        // one. Only a count of 4, meaning no test matched, rejects the file.
                        // ".png" fails three tests and passes, while ".txt" fails all four and is
                        // rejected.
                        error_count_not_support_files = 0;
                        if (!extensionname.Contains("jpg"))
                        {
                            error_count_not_support_files = error_count_not_support_files + 1;
                        }

                        if (!extensionname.Contains("png"))
                        {
                            error_count_not_support_files = error_count_not_support_files + 1;
                        }

                        if (!extensionname.Contains("gif"))
                        {
                            error_count_not_support_files = error_count_not_support_files + 1;
                        }

                        if (!extensionname.Contains("jpeg"))
                        {
                            error_count_not_support_files = error_count_not_support_files + 1;
                        }

                        if (error_count_not_support_files == 4)
                        {
                            textBox_LOG.AppendText(Environment.NewLine);
                            textBox_LOG.AppendText(DateTime.Now.ToString() + "文件:" + fileInfo.Name +
                                                   "不是压缩的图像文件,请转化到其扩展名 jpg或 png,jpeg,gif类型的文件或手动删除");
                            check_is_all_conform = false;
                        }
                    }


                    // One bad file cancels the whole start, after all problems have been logged.
                    if (!check_is_all_conform)
                    {
                        button_start_trans.Text = "开始翻译";
                        button_start_trans.Enabled = true;
                        return;
                    }
                }
                else
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "图片文件夹" + textBox_path_of_picture.Text +
                                           "不存在");
                    button_start_trans.Text = "开始翻译";
                    button_start_trans.Enabled = true;
                    return;
                }

                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "翻译引擎参数保存完成");
                LogHelper.WriteLine(DateTime.Now.ToString() + "翻译引擎参数保存完成");

                // The manager does network calls, sleeps and Joins, so it runs off the UI thread.
                // The finally block restores the button on every return path of
                // Translate_manage_Thread_entity.
                var thread_of_trans_image_manage = new Thread(delegate(object thread_data)
                {
                    try
                    {
                        Translate_manage_Thread_entity(thread_data);
                    }
                    finally
                    {
                        // The button stays busy until the job ends, so no second job runs beside it.
                        Invoke(new EventHandler(delegate
                        {
                            button_start_trans.Text = "开始翻译";
                            button_start_trans.Enabled = true;
                        }));
                    }
                });
                thread_of_trans_image_manage.Name = "翻译管理线程";
                thread_of_trans_image_manage.IsBackground = true;
                // Only count_of_target is set; the manager reads everything else from the
                // checkboxes and Auto_Translate.
                var thread_para = new Thread_Parameter();
                thread_para.count_of_target = count_of_target_languages;
                thread_of_trans_image_manage.Start(thread_para);
            
        }

        /// <summary>
        /// Startup sequence. It initialises the environment and, when started with arguments,
        /// handles the handover from a previous process and creates a desktop shortcut. It derives
        /// the machine id from the processor, starts the product-info and news threads, and writes
        /// INI defaults on first run. It then restores source language, targets, folder and any
        /// saved login from the INI file. With a saved login it also queries the balance and draws
        /// the referral QR code; without one it switches to the login tab.
        /// </summary>
        private void Main_form_Load(object sender, EventArgs e)
        {
            DotNet_Context_Env.init();
            if (DotNet_Context_Env.start_up_args != null && DotNet_Context_Env.start_up_args.Length != 0)
            {
                LogHelper.WriteLine("程序有启动参数:");
                LogHelper.WriteLine("参数:个数=" + DotNet_Context_Env.start_up_args.Length);
                var j = 0;
                foreach (var aString in DotNet_Context_Env.start_up_args)
                {
                    LogHelper.WriteLine("参数:" + j + "=" + aString);
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "存在启动参数" + j + "=" + aString);
                    j++;
                }

                // The first argument is read as the id of the process to replace, and the second
                // is read as a path.
                var old_process_id = Convert.ToInt32(DotNet_Context_Env.start_up_args[0]);
                var temppath = DotNet_Context_Env.start_up_args[1];
                Process old_process = null;
                try
                {
                    // GetProcessById throws when no process has that id, and the catch turns that
                    // case into null so the kill is skipped.
                    old_process = Process.GetProcessById(old_process_id);
                }
                catch (Exception ex)
                {
                    old_process = null;
                    LogHelper.WriteLine(ex.ToString());
                }

                if (old_process != null)
                {
                    // The kill only happens when the process name contains "image_translate", so
                    // an id that now belongs to another program is left running.
                    if (old_process.ProcessName.Contains("image_translate"))
                    {
                        old_process.Kill();
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "老进程销毁完成");
                    }
                }

                // The shortcut points at image_translate.exe in the folder the program was started
                // from.
                var exepath = Path.Combine(Application.StartupPath, "image_translate.exe");
                DotNet_Context_Env.CreateShortcutOnDesktop("AI翻译", exepath, null, null);
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString() + "快捷方式建立完成");
            }

            label_version.Text = DotNet_Context_Env.Get_soft_version_str(DotNet_Context_Env.soft_version);

            // When Initializer returns 1, the defaults below are written before any value is read
            // back.
            var init_event = INIHelper.Initializer();

            // WMI's Win32_Processor class is queried, and only the ProcessorId of the first
            // instance is used.
            var mc = new ManagementClass("Win32_Processor");
            var moc = mc.GetInstances();
            string processor_id = null;
            foreach (ManagementObject mo in moc)
            {
                processor_id = mo.Properties["ProcessorId"].Value.ToString();
                mo.Dispose();
                break;
            }

            // The id is stable for a machine, so every job from it gets the same prefix before its
            // timestamp.
            DotNet_Context_Env.uuid = "LJ_" + processor_id;
            // Both threads are background threads, so they do not keep the process alive once the
            // form closes.
            var goodsinfothread = new Thread(get_goodsinfo_Thread);

            goodsinfothread.Name = "商品信息获取线程";
            goodsinfothread.IsBackground = true;
            goodsinfothread.Start();


            var Newsthread = new Thread(get_News_Thread);

            Newsthread.Name = "新闻获取线程";
            Newsthread.IsBackground = true;
            Newsthread.Start();
            LogHelper.WriteLine("Main_form_Load");
            var defaultvalue = "1";

            // The first-run target value "enl,thl" still works with the Contains tests below: it
            // contains "en" and "th", so English and Thai start checked.
            if (init_event == 1)
            {
                INIHelper.Write("翻译组件", "源语言", "zh");
                INIHelper.Write("翻译组件", "目标语言", "enl,thl");
                INIHelper.Write("翻译组件", "路径", Environment.CurrentDirectory);
                INIHelper.Write("用户信息", "手机号", "00000000000");
                INIHelper.Write("用户信息", "AES密码的MD5", "0");
                INIHelper.Write("用户信息", "UUID", "0");
                INIHelper.Write("新闻", "新闻id", "0");
            }


            defaultvalue = "zh";
            string lang = INIHelper.Read("翻译组件", "源语言", defaultvalue);
            // Any saved value other than "zh" selects English, which triggers
            // radioButton_en_CheckedChanged and disables the targets English does not offer.
            if (lang == "zh")
            {
                radioButton_cn.Checked = true;
            }
            else
            {
                radioButton_en.Checked = true;
            }

            defaultvalue = "en,th";
            string target = INIHelper.Read("翻译组件", "目标语言", defaultvalue);
            if (target.Contains("en"))
            {
                checkBox_enl.Checked = true;
            }

            // The comma is needed because "zh-TW," also contains "zh": a saved "zh-TW,en," checks
            // Traditional Chinese and English but not Chinese.
            if (target.Contains("zh,"))
            {
                checkBox_zh.Checked = true;
            }

            if (target.Contains("ja"))
            {
                checkBox_jpl.Checked = true;
            }

            if (target.Contains("vi"))
            {
                checkBox_vnl.Checked = true;
            }

            if (target.Contains("zh-TW"))
            {
                checkBox_zh_TW.Checked = true;
            }

            if (target.Contains("th"))
            {
                checkBox_thl.Checked = true;
            }

            if (target.Contains("id"))
            {
                checkBox_idl.Checked = true;
            }

            if (target.Contains("ms"))
            {
                checkBox_myl.Checked = true;
            }
            
            if (target.Contains("pt"))
            {
                checkBox_porl.Checked = true;
            }
            
            if (target.Contains("ru"))
            {
                checkBox_ru.Checked = true;
            }
            
            if (target.Contains("es"))
            {
                checkBox_es.Checked = true;
            }

            defaultvalue = Environment.CurrentDirectory;
            string path = INIHelper.Read("翻译组件", "路径", defaultvalue);
            textBox_path_of_picture.Text = path;


            defaultvalue = "0";

            var last_news_id = INIHelper.Read("新闻", "新闻id", defaultvalue);
            // The news thread compares the latest server id with this value to decide whether an
            // item has already been shown.
            DotNet_Context_Env.last_News_id = Convert.ToInt64(last_news_id);

            defaultvalue = "00000000000";
            string saved_cell_no = INIHelper.Read("用户信息", "手机号", defaultvalue);
            // A saved phone number other than the placeholder restores the login from the INI file
            // without a server login, and the login inputs are locked.
            if (saved_cell_no != "00000000000")
            {
                DotNet_Context_Env.cell_No = saved_cell_no;

                defaultvalue = "0";
                string password =
                    INIHelper.Read("用户信息", "AES密码的MD5", defaultvalue);
                if (password != "0")
                {
                    DotNet_Context_Env.Password = password;
                }

                defaultvalue = "0";
                var server_uuid = INIHelper.Read("用户信息", "UUID", defaultvalue);
                if (server_uuid != "0")
                {
                    DotNet_Context_Env.server_UUID = server_uuid;
                }

                button_login.Enabled = false;
                textBox_cell_no.Enabled = false;
                textBox_password.Enabled = false;
                button_changeuser.Enabled = true;

                // This is a blocking network call on the UI thread. The balance text goes into the
                // title only when the reply exists and its id is 0.
                var responsedata = Auto_Translate.httpRequest_Inquiry_balance();
                if (responsedata != null && responsedata.id == 0)
                {
                    Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                }
                else
                {
                    Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")";
                }


                Bitmap qrcode_temp;
                // The QR code encodes the referral link built from server_UUID, in byte mode with
                // error correction level H and scale 3.
                var temp_url = Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID);
                var qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode =
                    QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                qrCodeEncoder.QRCodeScale = 3;
                qrCodeEncoder.QRCodeVersion = 0; //自动选择最合适的版本，默认值
                qrcode_temp = qrCodeEncoder.Encode(temp_url, Encoding.UTF8);
                pictureBox_spreadQRcode.Image = qrcode_temp;
            }
            else
            {
                // Not logged in: switch to the login tab.
                tabControl_main.SelectedTab = tabPage_login;
                button_login.Enabled = true;
                textBox_cell_no.Enabled = true;
                textBox_password.Enabled = true;
                button_changeuser.Enabled = false;
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "请先登陆账户,没有账户请注册");
                Text = "AI图片翻译助手(未注册)";
            }
        }

        /// <summary>
        /// Job sequence on the manager thread. It waits in the server queue, checks account
        /// permission and the language limit, then gives the job a fresh bucket folder. It uploads
        /// every file on its own thread and joins them, recreates each language folder, starts one
        /// batch thread per applicable language and joins them. Finally it deletes the uploaded
        /// objects and sets progress to 100. Any early return leaves the bucket and the output
        /// folders untouched.
        /// </summary>
        public void Translate_manage_Thread_entity(object arg)
        {
            Thread_Parameter thread_parameter = (Thread_Parameter)arg;
            // Starting at -1 makes the loop run at least once. The loop stops after ten requests
            // or as soon as the server answers 0.
            var queue_reply = -1;
            var try_server_count = 10;
            while (try_server_count > 0 && queue_reply != 0)
            {
                try_server_count--;
                queue_reply = Auto_Translate.httpRequest_queue_up();
                // A reply of -1 means the queue request failed, and the job ends at once.
                if (queue_reply == -1)
                {
                    Invoke(new EventHandler(delegate
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now + ",111服务器连接失败");
                    }));
                    return;
                }

                if (queue_reply > 0)
                {
                    // A positive reply is a wait in units of 100 ms: a reply of 25 sleeps 2500 ms
                    // before asking again.
                    Thread.Sleep(queue_reply *100);
                    Invoke(new EventHandler(delegate
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now + ",服务器排队中...延长" + (queue_reply*100) + "毫秒");
                    }));
                }

                LogHelper.WriteLine(DateTime.Now.ToString() + ",服务器排队中...延长" + (queue_reply*100) + "毫秒");
            }

            // After ten polls the job is abandoned unless the last reply was 0.
            if (queue_reply != 0)
            {
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + ",服务器排队中...出问题" + queue_reply + "秒");
                }));
                return;
            }

            var responsedata = Auto_Translate.httpRequest_user_Permission_query();


            // A null reply means the permission query failed, and the job ends before any upload.
            if (responsedata == null)
            {
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + ",服务器连接失败");
                }));

                return;
            }

            // Any id other than 1 is treated as not allowed: the server's text is shown, the title
            // is updated and the recharge tab is selected.
            if (responsedata.id != 1)
            {
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + responsedata.obj + ",请充值");
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    tabControl_main.SelectedTab = tabPage_recharge;
                }));

                return;
            }

            var too_many_languages = false;
            if (responsedata != null && responsedata.id == 1)
            {
                // Invoke waits until the delegate has finished, so too_many_languages is already
                // set when it is read below.
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + responsedata.obj);
                    this.Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    var balance_text = responsedata.obj;
                    // The balance text is cut up by its labels. For text ending "天数:12,次数:40",
                    // days is read between "天数:" and ",次数" as "12", and count runs from after
                    // "次数:" to the end, giving "40".
                    var count_str = balance_text.Substring(balance_text.IndexOf("次数:") + 3, balance_text.Length - balance_text.IndexOf("次数:") - 3);
                    var days_str = balance_text.Substring(balance_text.IndexOf("天数:") + 3, balance_text.IndexOf(",次数") - balance_text.IndexOf("天数:") - 3);


                    int count = Convert.ToInt32(count_str);
                    int days = Convert.ToInt32(days_str);


                    // The three-language limit applies only when days or count is above 30. With
                    // 40 uses left and four languages checked, the job is refused.
                    if (days > 30 || count > 30)
                    {
                        if (thread_parameter.count_of_target > 3)
                        {
                            // This nested call already runs on the UI thread, where Control.Invoke
                            // runs the delegate directly.
                            Invoke(new EventHandler(delegate
                            {
                                textBox_LOG.AppendText(Environment.NewLine);
                                textBox_LOG.AppendText(DateTime.Now + ",一次最多翻译3种模板语言,请最多选择3种语言~!");
                            }));

                            too_many_languages = true;
                        }
                    }
                }));
            }

            if (too_many_languages)
            {
                return;
            }

            // server_Timer_id is reset for each job. The folder name joins the machine id and a
            // timestamp, so each job gets its own key prefix in the bucket.
            Auto_Translate.server_Timer_id = 0;
            Auto_Translate.server_folder_name = Auto_Translate.cpuid + Convert.ToString(DotNet_Context_Env.GetTimeStamp());
            // Progress starts at 1. Uploads add 19.001 in total and translations 80.001, which
            // gives the 100.002 noted at the end.
            Auto_Translate.progress = 1;
            // The list is cleared so the join below waits only for this job's upload threads.
            Auto_Translate.alist_of_Thread.Clear();
            int file_index;
            for (file_index = 0; file_index < Auto_Translate.file_names.Length; file_index++)
            {
                var upload_thread = new Thread(upload_file_oss_Thread);
                upload_thread.Name = "第" + file_index + "个图片上传oss线程";
                upload_thread.IsBackground = true;

                var upload_thread_para = new Thread_Parameter();
                // The index given here becomes the N in "renvolin_N", which is how results are
                // matched back to file_names later.
                upload_thread_para.id = file_index;
                upload_thread_para.file_name_needupload = Auto_Translate.file_names[file_index];
                // With 4 files each upload adds 19.001 / 4 = 4.75025.
                upload_thread_para.progressDuty = 19.001 / Auto_Translate.file_names.Length;
                Auto_Translate.alist_of_Thread.Add(upload_thread);
                upload_thread.Start(upload_thread_para);
            }

            // The threads are joined in start order, and the label is refreshed after each one
            // finishes.
            foreach (Thread athread in Auto_Translate.alist_of_Thread)
            {
                athread.Join();
                Invoke(new EventHandler(delegate
                {
                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                }));
            }

            Invoke(new EventHandler(delegate
            {
                textBox_LOG.AppendText(Environment.NewLine);
                // This counts the upload threads started, not the successful uploads; upload
                // errors are only written to the log file.
                textBox_LOG.AppendText(DateTime.Now + "翻译图片上传成功,共上传了" + Auto_Translate.alist_of_Thread.Count +
                                       "张");
            }));


            var temp_count = 0;
            var temp_lang = String.Empty;
            // Every checked box recreates its folder and adds to temp_count, whatever the source
            // language, so temp_count sets the per-item share even for boxes that start no thread
            // below.
            if (checkBox_thl.Checked)
            {
                Rebuild_folders("_th");
                temp_lang += "th,";
                temp_count++;
            }

            if (checkBox_myl.Checked)
            {
                Rebuild_folders("_ms");
                temp_lang +=  "ms,";
                temp_count++;
            }

            if (checkBox_vnl.Checked)
            {
                Rebuild_folders("_vi");
                temp_lang +=  "vi,";
                temp_count++;
            }
            if (checkBox_zh_TW.Checked)
            {
                Rebuild_folders("_zh-TW");
                temp_lang +=  "zh-TW,";
                temp_count++;
            }

            if (checkBox_jpl.Checked)
            {
                Rebuild_folders("_ja");
                temp_lang +=  "ja,";
                temp_count++;
            }

            if (checkBox_idl.Checked)
            {
                Rebuild_folders("_id");
                temp_lang +=  "id,";
                temp_count++;
            }

            if (checkBox_enl.Checked)
            {
                Rebuild_folders("_en");
                temp_lang += "en,";
                temp_count++;
            }

            if (checkBox_zh.Checked)
            {
                Rebuild_folders("_zh");
                temp_lang +=  "zh,";
                temp_count++;
            }
            
            
            if (checkBox_porl.Checked)
            {
                Rebuild_folders("_pt");
                temp_lang +=  "pt,";
                temp_count++;
            }
            
            if (checkBox_es.Checked)
            {
                Rebuild_folders("_es");
                temp_lang +=  "es,";
                temp_count++;
            }
            
            if (checkBox_ru.Checked)
            {
                Rebuild_folders("_ru");
                temp_lang +=  "ru,";
                temp_count++;
            }
            
            

            // temp_lang is used only in this log line, for example "th,ja," for Thai and Japanese.
            Invoke(new EventHandler(delegate
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "翻译文件夹准备完成,翻译引擎启动,翻译" + temp_lang +
                                       "等语言");
            }));

            // The start_Translate_thread2 calls add to this list, so it must be emptied before they
            // run and joined after.
            Auto_Translate.alist_of_Thread.Clear();
            Invoke(new EventHandler(delegate
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss:fff毫秒") +
                                       "连接google,翻译AI神经网络");
            }));
            // Thai through English start only from a Chinese source, Chinese only from an English
            // source, and Portuguese, Russian and Spanish from either. A checked box whose
            // condition fails still counts in temp_count but starts no thread.
            if (checkBox_thl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "th");
            }

            if (checkBox_myl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "ms");
            }

            if (checkBox_vnl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "vi");
            }

            if (checkBox_zh_TW.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "zh-TW");
            }

            if (checkBox_jpl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "ja");
            }

            if (checkBox_idl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "id");
            }

            if (checkBox_enl.Checked && radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "en");
            }

            if (checkBox_zh.Checked && !radioButton_cn.Checked)
            {
                start_Translate_thread2(temp_count, "zh");
            }
            
            if (checkBox_porl.Checked)
            {
                start_Translate_thread2(temp_count, "pt");
            }
            
            if (checkBox_ru.Checked)
            {
                start_Translate_thread2(temp_count, "ru");
            }
            
            if (checkBox_es.Checked )
            {
                start_Translate_thread2(temp_count, "es");
            }

            

            // Every batch thread must finish before the uploaded objects are deleted, because the
            // service reads them by URL.
            foreach (Thread athread in Auto_Translate.alist_of_Thread)
            {
                athread.Join();
                Invoke(new EventHandler(delegate
                {
                    label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                }));
            }

            var oss_client_configuration = new ClientConfiguration();
            oss_client_configuration.Protocol = Protocol.Https;
            // This is a separate client from the one used for uploads, and it is used only for the
            // cleanup.
            var aOssClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID,
                Auto_Translate.ali_AccessKey_Secret,
                oss_client_configuration);
            var server_folder_name = Auto_Translate.server_folder_name + "/";
            var list_obj = new List<string>();

            var index_0 = 0;

            // Keys are rebuilt with the same "renvolin_" + index + extension pattern the uploads
            // used. If that pattern changes in one place, objects are left behind.
            for (index_0 = 0; index_0 < Auto_Translate.file_names.Length; index_0++)
            {
                var extendfilename = Path.GetExtension(Auto_Translate.file_names[index_0]);
                list_obj.Add(server_folder_name + "renvolin_" + index_0 + extendfilename);
            }
            // In quiet mode OSS lists only the keys it failed to delete, so a null Keys is treated
            // as full success.
            var quiet = true;
            var deleteObjectsRequest = new DeleteObjectsRequest(Auto_Translate.ali_oss_bucket, list_obj, quiet);
            //批量删除文件。
            var deleteObjectsResult = aOssClient.DeleteObjects(deleteObjectsRequest);

            if (deleteObjectsResult.Keys != null)
            {
                // Failed keys are only logged; they stay in the bucket and the job still reports
                // completion.
                foreach (var failedKey in deleteObjectsResult.Keys)
                {
                    LogHelper.WriteLine(DateTime.Now + "删除失败了: " + failedKey.Key);
                }
            }
            else
            {
               
                LogHelper.WriteLine(DateTime.Now + "oss删除成功了");
                // After all files are deleted, the key ending in "/" is removed too, in case the
                // bucket holds such a folder entry.
                aOssClient.DeleteObject(Auto_Translate.ali_oss_bucket, server_folder_name);
                LogHelper.WriteLine(DateTime.Now + "oss目录删除成功");
            }
            
            

            // Progress is forced to 100 at the end, because the shares add up to about 100.002.
            Auto_Translate.progress = 100;
            Invoke(new EventHandler(delegate
            {
                label_Progress.Text = "当前翻译进度:" + Auto_Translate.progress.ToString("f2") + "%";
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "翻译任务完成");
            }));
        }

        /// <summary>
        /// Waits four seconds after the update check and then opens updata_manage as a modal dialog
        /// on this background thread. ShowDialog runs its own message loop there until the dialog
        /// closes.
        /// </summary>
        public void updatamanage_Thread(object Threaddata)
        {
            var response_updata = (updata_respond)Threaddata;
            Thread.Sleep(4000);
            var new_form = new updata_manage(DotNet_Context_Env.soft_version, response_updata);
            new_form.ShowDialog();
        }

        /// <summary>
        /// Shows at most one news item per new server id. Nothing happens when the server returns 0
        /// or the id already saved in the INI file. Once an item has been handled, its id is
        /// stored, whether or not it was still current, so a later start does not show it again.
        /// </summary>
        public void get_News_Thread(object Threaddata)
        {
            var latest_newsid = Auto_Translate.httpRequest_Get_news_id();
            if (latest_newsid != 0 && latest_newsid != DotNet_Context_Env.last_News_id)
            {
                var new_content = Auto_Translate.httpRequest_Get_news(latest_newsid);
                // No item came back (the server failed or withdrew it), so nothing is recorded and
                // the next start asks again.
                if (new_content == null)
                {
                    return;
                }

                // An item is shown only while now is not past pubdate plus valid_left_days: with 7
                // days, it appears during the week after publication and is skipped after that.
                if (!(DateTime.Now > new_content.pubdate.AddDays(new_content.valid_left_days)))
                {
                    var new_form = new Propaganda_box(new_content.title, new_content.content,
                        new_content.Display_time);
                    // The box closes itself after the display time; Application.Run handles its
                    // window messages on this thread until then.
                    Application.Run(new_form);
                }

                // The id is also recorded for an expired item, so it is not fetched again on the
                // next start.
                DotNet_Context_Env.last_News_id = latest_newsid;
                INIHelper.Write("新闻", "新闻id", Convert.ToString(DotNet_Context_Env.last_News_id));
            }
        }


        /// <summary>
        /// Background start-up work. It stores the tutorial link in the link label's Tag, starts
        /// the upgrade dialog thread when the server names a different version, and puts the
        /// server's product list on the recharge radio buttons. The product list is used only when
        /// it has exactly seven entries, one per radio button. Otherwise the texts set at design
        /// time stay, and alist_ofgood_info is left unchanged.
        /// </summary>
        public void get_goodsinfo_Thread(object Threaddata)
        {
            var learning_url = Auto_Translate.httpRequest_Get_learning_url();
            if (learning_url != null)
            {
                Invoke(new EventHandler(delegate
                {
                    // The link is only stored here; linkLabel_how_to_use_LinkClicked checks it
                    // before opening it.
                    linkLabel_how_to_use.Tag = learning_url;
                }));
            }


            var response_updata =
                Auto_Translate.httpRequest_Get_Upgrade_request_check();

            // Any version that differs, older or newer, starts the upgrade dialog.
            if (response_updata != null && response_updata.Target_version != DotNet_Context_Env.soft_version)
            {
                var updatamanagethread = new Thread(updatamanage_Thread);
                updatamanagethread.Name = "升级管理线程";
                updatamanagethread.IsBackground = true;
                updatamanagethread.Start(response_updata);
            }


            var alist_ofgood_info_temp = Auto_Translate.httpRequest_Get_Trade_info();

            if (alist_ofgood_info_temp != null)
            {
                if (alist_ofgood_info_temp.Count == 7)
                {
                    // The list is stored before the labels change, and button_recharge_Click later
                    // looks up describe and price in it by goodid.
                    DotNet_Context_Env.alist_ofgood_info = alist_ofgood_info_temp;


                    Invoke(new EventHandler(delegate
                    {
                        // Each radio button's text becomes goodid, a dot, the description and the
                        // price in yuan, in list order: the first entry goes on the first count
                        // option, and so on.
                        radioButton_30_count.Text = alist_ofgood_info_temp[0].goodid + "." +
                                                    alist_ofgood_info_temp[0].describe + "(" +
                                                    alist_ofgood_info_temp[0].price + "元)";
                        radioButton_200_count.Text = alist_ofgood_info_temp[1].goodid + "." +
                                                     alist_ofgood_info_temp[1].describe + "(" +
                                                     alist_ofgood_info_temp[1].price + "元)";
                        radioButton_350_count.Text = alist_ofgood_info_temp[2].goodid + "." +
                                                     alist_ofgood_info_temp[2].describe + "(" +
                                                     alist_ofgood_info_temp[2].price + "元)";
                        radioButton_30days.Text = alist_ofgood_info_temp[3].goodid + "." +
                                                  alist_ofgood_info_temp[3].describe + "(" +
                                                  alist_ofgood_info_temp[3].price + "元)";
                        radioButton_180days.Text = alist_ofgood_info_temp[4].goodid + "." +
                                                   alist_ofgood_info_temp[4].describe + "(" +
                                                   alist_ofgood_info_temp[4].price + "元)";
                        radioButton_365days.Text = alist_ofgood_info_temp[5].goodid + "." +
                                                   alist_ofgood_info_temp[5].describe + "(" +
                                                   alist_ofgood_info_temp[5].price + "元)";
                        radioButton_VIP.Text = alist_ofgood_info_temp[6].goodid + "." +
                                               alist_ofgood_info_temp[6].describe + "(" +
                                               alist_ofgood_info_temp[6].price + "元)";
                    }));
                }
            }
        }

        /// <summary>
        /// Uploads one image to the job's bucket folder. After a random 10 to 199 ms start delay it
        /// copies the file next to itself as "renvolin_" + id + extension and puts that copy under
        /// server_folder_name. It then deletes the copy and adds its share of progress. An upload
        /// failure is only logged, and progress still advances.
        /// </summary>
        public void upload_file_oss_Thread(object Threaddata)
        {
            Thread.Sleep(new Random().Next(10, 200));
            var aThread_Parameter = (Thread_Parameter)Threaddata;

            var fileextendname = Path.GetExtension(aThread_Parameter.file_name_needupload);

            // The upload uses a copy named "renvolin_" + index + extension in the source folder.
            // The object key then carries the file's position instead of its original name.
            var new_copy_pathname =
                Directory.GetParent(aThread_Parameter.file_name_needupload)?.ToString() + "\\renvolin_" +
                aThread_Parameter.id + fileextendname;
            // Overwrite is on, so an existing file with the copy's name does not make File.Copy
            // throw an IOException.
            File.Copy(aThread_Parameter.file_name_needupload, new_copy_pathname, true);

            var oldfilename = Path.GetFileName(new_copy_pathname);

            try
            {
                var aOssClient = new OssClient(Auto_Translate.ali_oss_endpoint, Auto_Translate.ali_AccessKey_ID,
                    Auto_Translate.ali_AccessKey_Secret);

                // For id 2 and a ".png" file the key is server_folder_name + "/renvolin_2.png",
                // which is what start_Translate_thread2 and the cleanup rebuild.
                var objectKey = Auto_Translate.server_folder_name + "/" + oldfilename;


                aOssClient.PutObject(Auto_Translate.ali_oss_bucket, objectKey, new_copy_pathname);
                LogHelper.WriteLine(DateTime.Now + "oss上传成功" + aThread_Parameter.file_name_needupload + "更名为:" +
                                    new_copy_pathname);
            }
            catch (Exception error_value)
            {
                LogHelper.WriteLine(error_value.ToString());
            }


            
            // The delete comes after the try/catch, so the copy is removed whether the upload
            // succeeded or failed.
            File.Delete(new_copy_pathname);
            // Upload threads run at the same time, so the addition to the shared progress is done
            // under progress_lock.
            lock (Auto_Translate.progress_lock)
            {
                Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty;
            }
        }

        /// <summary>
        /// Same copy-and-rename steps as upload_file_oss_Thread, but the renamed copy goes to
        /// Auto_Translate.upload_file instead of OSS. The copy is deleted afterwards and the
        /// progress share is added under progress_lock.
        /// </summary>
        public void upload_file_Thread(object Threaddata)
        {
            Thread.Sleep(new Random().Next(10, 200));
            var aThread_Parameter = (Thread_Parameter)Threaddata;

            var fileextendname = Path.GetExtension(aThread_Parameter.file_name_needupload);

            var new_copy_pathname =
                Directory.GetParent(aThread_Parameter.file_name_needupload)?.ToString() + "\\renvolin_" +
                aThread_Parameter.id + fileextendname;
            File.Copy(aThread_Parameter.file_name_needupload, new_copy_pathname, true);

            Auto_Translate.upload_file(new_copy_pathname);
            
         
            
            File.Delete(new_copy_pathname);
            lock (Auto_Translate.progress_lock)
            {
                Auto_Translate.progress = Auto_Translate.progress + aThread_Parameter.progressDuty;
            }
        }


        /// <summary>
        /// Lets the user pick the picture folder, starting from the last chosen path when there is
        /// one. A confirmed choice updates the text box, the shared path and the INI file at once.
        /// Cancel does nothing, and any other result shows an error box.
        /// </summary>
        private void button_open_pic_Click(object sender, EventArgs e)
        {
            var dirdlg = new FolderBrowserDialog();
            dirdlg.Description = "请打要翻译的图片文件夹";
            dirdlg.RootFolder = Environment.SpecialFolder.Desktop;
            if (Auto_Translate.path_of_Translate_picture != String.Empty)
            {
                dirdlg.SelectedPath = Auto_Translate.path_of_Translate_picture;
            }

            dirdlg.ShowNewFolderButton = false;
            var dlg_result = dirdlg.ShowDialog();


            if (dlg_result == DialogResult.OK)
            {
                textBox_path_of_picture.Text = dirdlg.SelectedPath;
                Auto_Translate.path_of_Translate_picture = dirdlg.SelectedPath;
                INIHelper.Write("翻译组件", "路径", Auto_Translate.path_of_Translate_picture);
            }
            else if (dlg_result != DialogResult.Cancel)
            {
                MessageBox.Show("翻译文件夹无法打开");
            }

            // The dialog is disposed on every path, after its result has been read.
            dirdlg.Dispose();
        }

        /// <summary>
        /// Accepts a drop only when it is a single item whose FileInfo extension is empty, which is
        /// how a folder usually looks. A folder whose name contains a dot is ignored, and a file
        /// without an extension is accepted. The path is put in the text box without being saved to
        /// the INI file.
        /// </summary>
        private void textBox_path_of_picture_DragDrop(object sender, DragEventArgs e)
        {
            var path = (String[])e.Data.GetData(DataFormats.FileDrop);
            if (path.Length == 1)
            {
                if (new FileInfo(path[0]).Extension.ToUpper() == "")
                {
                    textBox_path_of_picture.Text = path[0];
                }
            }
        }

        private void textBox_path_of_picture_DragEnter(object sender, DragEventArgs e)
        {
            // Any file or folder drag gets the Link effect, and the DragDrop handler applies the
            // single-item and extension checks.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Starts a payment for the checked product. It needs a login and the product list from the
        /// server. It maps the checked radio button to goodid 1 to 7, looks up that product's
        /// description and price, builds an order number and shows scan_to_pay as a modal dialog.
        /// When the dialog reports success, the balance is queried again and shown in the title and
        /// the log.
        /// </summary>
        private void button_recharge_Click(object sender, EventArgs e)
        {
            
            if (DotNet_Context_Env.cell_No == string.Empty)
            {
                // The handler runs on the UI thread, where Invoke runs the delegate directly.
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() + "请先登陆");
                }));

                return;
            }

            if (DotNet_Context_Env.alist_ofgood_info == null)
            {
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now.ToString() +
                                           "连接服务器失败,可能是服务器在维护,请关闭软件稍等片刻后重试~!");
                }));

                return;
            }

            // With no radio button checked good_type stays 0; no product then matches, so the
            // description stays empty and the price stays 0.
            var good_type = 0;
            var good_describe = string.Empty;
            var good_price = 0;
            if (radioButton_30_count.Checked) good_type = 1;
            if (radioButton_200_count.Checked) good_type = 2;
            if (radioButton_350_count.Checked) good_type = 3;
            if (radioButton_30days.Checked) good_type = 4;
            if (radioButton_180days.Checked) good_type = 5;
            if (radioButton_365days.Checked) good_type = 6;
            if (radioButton_VIP.Checked) good_type = 7;

            if (DotNet_Context_Env.alist_ofgood_info!=null)
            {
                foreach (var single_good_info in DotNet_Context_Env.alist_ofgood_info)
                {
                    if (good_type == single_good_info.goodid)
                    {
                        good_describe = single_good_info.describe;
                        good_price = single_good_info.price;
                        break;
                    }
                }
                
            }


            // The order number joins the current time string, the phone number and the product
            // type with underscores, so the 350-count option ends in "_3".
            var good_out_trade_no = DotNet_Context_Env.get_time_strnow() + "_" + DotNet_Context_Env.cell_No + "_" +
                                    good_type;


            var new_form = new scan_to_pay(good_describe, good_out_trade_no, good_price, 180, good_type);
            // ShowDialog blocks until the payment dialog closes, and only then is pay_succeed
            // read.
            new_form.ShowDialog();

            if (new_form.pay_succeed)
            {
                var responsedata = Auto_Translate.httpRequest_Inquiry_balance();
                // The balance shows only for a reply with id 0 and non-null text; otherwise the
                // payment result is not reported.
                if (responsedata != null && responsedata.obj != null && responsedata.id == 0)
                {
                    Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    Invoke(new EventHandler(delegate
                    {
                        textBox_LOG.AppendText(Environment.NewLine);
                        textBox_LOG.AppendText(DateTime.Now.ToString() + "恭喜你充值成功~!(用户:" +
                                               DotNet_Context_Env.cell_No + ")_" + responsedata.obj);
                    }));
                }
            }

            new_form.Dispose();
        }

        private void linkLabel_new_user_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_new_user.LinkVisited = true;
            // Opens the plain registration link in Internet Explorer, without the user's UUID,
            // unlike the copied link and the QR code.
            Process.Start("IEXPLORE.EXE", Auto_Translate.get_user_reg_link());
        }

        private void button_copy_link_Click(object sender, EventArgs e)
        {
            // The copied link includes server_UUID, the same link that the spread tab's QR code
            // encodes.
            Clipboard.SetDataObject(Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID));
        }

        private void button_login_Click(object sender, EventArgs e)
        {
            // The pattern needs exactly 11 digits: a leading 1, then a digit from 3 to 9, then
            // nine more digits.
            var check = Regex.IsMatch(textBox_cell_no.Text.Trim(),
                "^1[3456789]\\d{9}$");
            if (!check)
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "手机号不正确请检查~!");
                return;
            }

            // Only passwords of 1 to 6 characters after trimming are sent.
            if (textBox_password.Text.Trim().Length > 6 || textBox_password.Text.Trim().Length == 0)
            {
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "密码不正确请检查~!");
                return;
            }

            // The network login runs on a background thread, so the form stays responsive; the
            // thread updates the controls through Invoke.
            var loginthread = new Thread(login_Thread);
            loginthread.Name = "登录线程";
            loginthread.IsBackground = true;

            var login_para = new Thread_Parameter();
            login_para.cell_no = textBox_cell_no.Text.Trim();
            login_para.password = textBox_password.Text.Trim();
            loginthread.Start(login_para);
        }

        /// <summary>
        /// Logs out locally. It writes back the same placeholder values that Load treats as "no
        /// saved login", unlocks the login inputs and clears the in-memory credentials. No request
        /// goes to the server.
        /// </summary>
        private void button_changeuser_Click(object sender, EventArgs e)
        {
            textBox_cell_no.Enabled = true;
            textBox_password.Enabled = true;
            button_login.Enabled = true;
            INIHelper.Write("用户信息", "手机号", "00000000000");
            INIHelper.Write("用户信息", "AES密码的MD5", "0");
            INIHelper.Write("用户信息", "UUID", "0");
            this.Text = "AI图片翻译助手";
            textBox_LOG.AppendText(Environment.NewLine);
            textBox_LOG.AppendText(DateTime.Now + "你已经退出登陆~!请输入新账号");
            // The phone number is copied into the text box before cell_No is cleared, so the user
            // can log in again without retyping it.
            textBox_cell_no.Text = DotNet_Context_Env.cell_No;
            textBox_password.Text = "";
            DotNet_Context_Env.cell_No = string.Empty;
            DotNet_Context_Env.Password = string.Empty;
            DotNet_Context_Env.server_UUID = string.Empty;
            button_changeuser.Enabled = false;
        }


        /// <summary>
        /// Logs in on a background thread. The password is hashed with UserMd5 and then encrypted
        /// with AES.Encrypt, and that string is both sent and saved to the INI file. On id 1 the
        /// UUID after "UUID=" in the reply is saved. The QR code and balance are prepared off the
        /// UI thread, then the controls are updated in one Invoke. Any other id shows the server's
        /// reply in the log.
        /// </summary>
        public void login_Thread(object Threaddata)
        {
            var temp_thread_para = (Thread_Parameter)Threaddata;
            var aes_password = AES.Encrypt(DotNet_Context_Env.UserMd5(temp_thread_para.password), AES.AES_KEY);
            var login_responsedata = Auto_Translate.httpRequest_UserLogin(temp_thread_para.cell_no, aes_password);
            if (login_responsedata.id == 1)
            {
                INIHelper.Write("用户信息", "手机号", temp_thread_para.cell_no);
                INIHelper.Write("用户信息", "AES密码的MD5", aes_password);
                // The UUID runs from just after "UUID=" to the end of the text: for "ok,UUID=abc"
                // the index is 3 + 5 = 8 and the UUID is "abc".
                var index = login_responsedata.obj.IndexOf("UUID=") + 5;
                var UUID_str = login_responsedata.obj.Substring(index);
                INIHelper.Write("用户信息", "UUID", UUID_str);
                DotNet_Context_Env.cell_No = temp_thread_para.cell_no;
                DotNet_Context_Env.Password = aes_password;
                DotNet_Context_Env.server_UUID = UUID_str;
                Bitmap qrcode_temp;
                var temp_url = Auto_Translate.get_user_reg_link(DotNet_Context_Env.server_UUID);
                var qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode =
                    QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                // Scale 4 here, against 3 in Load, so a QR code drawn after login is larger than
                // one restored at startup.
                qrCodeEncoder.QRCodeScale = 4;
                qrCodeEncoder.QRCodeVersion = 0; //自动选择最合适的版本，默认值
                qrcode_temp = qrCodeEncoder.Encode(temp_url, Encoding.UTF8);
                // The balance is fetched before the Invoke, so the UI thread does no network work
                // for this login.
                var responsedata = Auto_Translate.httpRequest_Inquiry_balance();
                Invoke(new EventHandler(delegate
                {
                    pictureBox_spreadQRcode.Image = qrcode_temp;
                    textBox_cell_no.Enabled = false;
                    textBox_password.Enabled = false;
                    button_login.Enabled = false;
                    button_changeuser.Enabled = true;
                    if (responsedata != null && responsedata.id == 0)
                    {
                        Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")_" + responsedata.obj;
                    }
                    else
                    {
                        Text = "AI图片翻译助手(用户:" + DotNet_Context_Env.cell_No + ")";
                    }

                    textBox_LOG.AppendText(Environment.NewLine);
                    // The null-conditional prints nothing after the underscore when the balance
                    // query failed.
                    textBox_LOG.AppendText(DateTime.Now + "登录成功(用户:" + DotNet_Context_Env.cell_No + ")_" +
                                           responsedata?.obj);
                }));
            }
            else
            {
                Invoke(new EventHandler(delegate
                {
                    textBox_LOG.AppendText(Environment.NewLine);
                    textBox_LOG.AppendText(DateTime.Now + "返回错误id=" + login_responsedata.id + " " + login_responsedata.obj);
                }));
            }
        }

        /// <summary>
        /// Opens the tutorial link only when the Tag holds an absolute http or https URL. Before
        /// the product thread has filled the Tag, Convert.ToString returns an empty string,
        /// TryCreate fails and nothing opens.
        /// </summary>
        private void linkLabel_how_to_use_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var temp_url = Convert.ToString(linkLabel_how_to_use.Tag);
            Uri learning_uri;
            if (temp_url != null && Uri.TryCreate(temp_url, UriKind.Absolute, out learning_uri) &&
                (learning_uri.Scheme == Uri.UriSchemeHttp || learning_uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(learning_uri.AbsoluteUri);
            }
        }

        private void tabControl_main_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With English as the source, only Chinese, Portuguese, Russian and Spanish stay
        /// available: Chinese is enabled here and the last three are never disabled. This matches
        /// the conditions the manager uses to start batch threads.
        /// </summary>
        private void radioButton_en_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_en.Checked)
            {
                checkBox_vnl.Enabled = false;
                checkBox_zh_TW.Enabled = false;
                
                checkBox_zh.Enabled = true;
                checkBox_thl.Enabled =  false;
                checkBox_idl.Enabled = false;
                checkBox_jpl.Enabled = false;
                checkBox_myl.Enabled = false;
                checkBox_enl.Enabled = false;
                textBox_LOG.AppendText(Environment.NewLine);
                textBox_LOG.AppendText(DateTime.Now + "英语暂时只支持4种语言");
            }
        }

        /// <summary>
        /// With Chinese as the source, every target except Chinese is enabled; an already checked
        /// Chinese box keeps its check but cannot be changed.
        /// </summary>
        private void radioButton_cn_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_cn.Checked)
            {
                checkBox_vnl.Enabled = true;
                checkBox_zh_TW.Enabled = true;
                checkBox_thl.Enabled = true;
                checkBox_idl.Enabled = true;
                checkBox_jpl.Enabled = true;
                checkBox_myl.Enabled = true;
                checkBox_enl.Enabled = true;
                checkBox_zh.Enabled = false;
            }
        }
    }


    partial class Main_form
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button button_open_pic;
        private TextBox textBox_path_of_picture;
        private Label label1;
        private GroupBox groupBox1;
        private RadioButton radioButton_en;
        private RadioButton radioButton_cn;
        private GroupBox groupBox2;
        private CheckBox checkBox_porl;
        private CheckBox checkBox_idl;
        private CheckBox checkBox_enl;
        private CheckBox checkBox_myl;
        private CheckBox checkBox_thl;
        private CheckBox checkBox_vnl;
        /// <summary>
        /// The shared on-screen log; worker threads write to it only through Invoke.
        /// </summary>
        private TextBox textBox_LOG;
        private Button button_clear;
        /// <summary>
        /// Shows progress rounded to two decimals; the manager and worker threads refresh it
        /// through Invoke as shares are added.
        /// </summary>
        private Label label_Progress;
        /// <summary>
        /// Its Text doubles as the busy flag checked by button_start_trans_Click, so the idle text
        /// set here must match the string compared there.
        /// </summary>
        private Button button_start_trans;
        private CheckBox checkBox_jpl;
        /// <summary>
        /// The code switches tabs on this control: to the login tab in Load and to the recharge tab
        /// when permission is refused.
        /// </summary>
        private TabControl tabControl_main;
        private TabPage tabPage_translate;
        private TabPage tabPage_recharge;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label5;
        private Button button_recharge;
        private Label label6;
        private TabPage tabPage_login;
        private Label label8;
        private Label label7;
        private TextBox textBox_password;
        private TextBox textBox_cell_no;
        private Button button_login;
        private TabPage tabPage_spread;
        private Label label9;
        /// <summary>
        /// Gets the referral QR code in Load for a saved login and in login_Thread after a
        /// successful login.
        /// </summary>
        private PictureBox pictureBox_spreadQRcode;
        private RadioButton radioButton_30days;
        private RadioButton radioButton_180days;
        private RadioButton radioButton_365days;
        private RadioButton radioButton_30_count;
        private RadioButton radioButton_200_count;
        private RadioButton radioButton_350_count;
        private RadioButton radioButton_VIP;
        private PictureBox pictureBox1;
        private Label label10;
        private LinkLabel linkLabel_new_user;
        private Button button_changeuser;
        private Button button_copy_link;
        /// <summary>
        /// Its Tag holds the tutorial URL from get_goodsinfo_Thread, and the click handler reads it
        /// from there.
        /// </summary>
        private LinkLabel linkLabel_how_to_use;
        private PictureBox pictureBox2;
        private LinkLabel linkLabel_customer_service;
        private CheckBox checkBox_es;
        private CheckBox checkBox_ru;
        private Label label_version;
        private CheckBox checkBox_zh_TW;
        private Label label11;
        private CheckBox checkBox_zh;
        

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the form gets non-control components, so the check avoids
            // a null dereference when disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base Form disposes the child controls and the window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_form));
            this.button_open_pic = new System.Windows.Forms.Button();
            this.textBox_path_of_picture = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_en = new System.Windows.Forms.RadioButton();
            this.radioButton_cn = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox_zh_TW = new System.Windows.Forms.CheckBox();
            this.checkBox_es = new System.Windows.Forms.CheckBox();
            this.checkBox_ru = new System.Windows.Forms.CheckBox();
            this.checkBox_jpl = new System.Windows.Forms.CheckBox();
            this.checkBox_porl = new System.Windows.Forms.CheckBox();
            this.checkBox_idl = new System.Windows.Forms.CheckBox();
            this.checkBox_enl = new System.Windows.Forms.CheckBox();
            this.checkBox_myl = new System.Windows.Forms.CheckBox();
            this.checkBox_thl = new System.Windows.Forms.CheckBox();
            this.checkBox_vnl = new System.Windows.Forms.CheckBox();
            this.textBox_LOG = new System.Windows.Forms.TextBox();
            this.button_clear = new System.Windows.Forms.Button();
            this.label_Progress = new System.Windows.Forms.Label();
            this.button_start_trans = new System.Windows.Forms.Button();
            this.tabControl_main = new System.Windows.Forms.TabControl();
            this.tabPage_translate = new System.Windows.Forms.TabPage();
            this.tabPage_recharge = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButton_350_count = new System.Windows.Forms.RadioButton();
            this.radioButton_200_count = new System.Windows.Forms.RadioButton();
            this.radioButton_30_count = new System.Windows.Forms.RadioButton();
            this.radioButton_365days = new System.Windows.Forms.RadioButton();
            this.radioButton_180days = new System.Windows.Forms.RadioButton();
            this.radioButton_30days = new System.Windows.Forms.RadioButton();
            this.radioButton_VIP = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.button_recharge = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage_login = new System.Windows.Forms.TabPage();
            this.linkLabel_customer_service = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.button_changeuser = new System.Windows.Forms.Button();
            this.linkLabel_new_user = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.textBox_cell_no = new System.Windows.Forms.TextBox();
            this.button_login = new System.Windows.Forms.Button();
            this.tabPage_spread = new System.Windows.Forms.TabPage();
            this.button_copy_link = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox_spreadQRcode = new System.Windows.Forms.PictureBox();
            this.linkLabel_how_to_use = new System.Windows.Forms.LinkLabel();
            this.label_version = new System.Windows.Forms.Label();
            this.checkBox_zh = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl_main.SuspendLayout();
            this.tabPage_translate.SuspendLayout();
            this.tabPage_recharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage_login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPage_spread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_spreadQRcode)).BeginInit();
            this.SuspendLayout();
            // 
            // button_open_pic
            // 
            this.button_open_pic.Location = new System.Drawing.Point(442, 80);
            this.button_open_pic.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_open_pic.Name = "button_open_pic";
            this.button_open_pic.Size = new System.Drawing.Size(116, 59);
            this.button_open_pic.TabIndex = 0;
            this.button_open_pic.Text = "打开";
            this.button_open_pic.UseVisualStyleBackColor = true;
            this.button_open_pic.Click += new System.EventHandler(this.button_open_pic_Click);
            // 
            // textBox_path_of_picture
            // 
            this.textBox_path_of_picture.Location = new System.Drawing.Point(48, 97);
            this.textBox_path_of_picture.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_path_of_picture.Name = "textBox_path_of_picture";
            this.textBox_path_of_picture.Size = new System.Drawing.Size(354, 31);
            this.textBox_path_of_picture.TabIndex = 1;
            this.textBox_path_of_picture.AllowDrop = true;
            this.textBox_path_of_picture.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_path_of_picture_DragDrop);
            this.textBox_path_of_picture.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_path_of_picture_DragEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 59);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "打开需要翻译的文件夹";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_en);
            this.groupBox1.Controls.Add(this.radioButton_cn);
            this.groupBox1.Location = new System.Drawing.Point(24, 202);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Size = new System.Drawing.Size(259, 64);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "源语言";
            // 
            // radioButton_en
            // 
            this.radioButton_en.AutoSize = true;
            this.radioButton_en.Location = new System.Drawing.Point(152, 30);
            this.radioButton_en.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_en.Name = "radioButton_en";
            this.radioButton_en.Size = new System.Drawing.Size(77, 25);
            this.radioButton_en.TabIndex = 4;
            this.radioButton_en.Text = "英语";
            this.radioButton_en.UseVisualStyleBackColor = true;
            this.radioButton_en.CheckedChanged += new System.EventHandler(this.radioButton_en_CheckedChanged);
            // 
            // radioButton_cn
            // 
            this.radioButton_cn.AutoSize = true;
            this.radioButton_cn.Checked = true;
            this.radioButton_cn.Location = new System.Drawing.Point(29, 30);
            this.radioButton_cn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_cn.Name = "radioButton_cn";
            this.radioButton_cn.Size = new System.Drawing.Size(77, 25);
            this.radioButton_cn.TabIndex = 0;
            this.radioButton_cn.TabStop = true;
            this.radioButton_cn.Text = "中文";
            this.radioButton_cn.UseVisualStyleBackColor = true;
            this.radioButton_cn.CheckedChanged += new System.EventHandler(this.radioButton_cn_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_zh);
            this.groupBox2.Controls.Add(this.checkBox_zh_TW);
            this.groupBox2.Controls.Add(this.checkBox_es);
            this.groupBox2.Controls.Add(this.checkBox_ru);
            this.groupBox2.Controls.Add(this.checkBox_jpl);
            this.groupBox2.Controls.Add(this.checkBox_porl);
            this.groupBox2.Controls.Add(this.checkBox_idl);
            this.groupBox2.Controls.Add(this.checkBox_enl);
            this.groupBox2.Controls.Add(this.checkBox_myl);
            this.groupBox2.Controls.Add(this.checkBox_thl);
            this.groupBox2.Controls.Add(this.checkBox_vnl);
            this.groupBox2.Location = new System.Drawing.Point(13, 281);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Size = new System.Drawing.Size(621, 162);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "目标语言";
            // 
            // checkBox_zh_TW
            // 
            this.checkBox_zh_TW.AutoSize = true;
            this.checkBox_zh_TW.Location = new System.Drawing.Point(463, 119);
            this.checkBox_zh_TW.Name = "checkBox_zh_TW";
            this.checkBox_zh_TW.Size = new System.Drawing.Size(78, 25);
            this.checkBox_zh_TW.TabIndex = 9;
            this.checkBox_zh_TW.Text = "繁体";
            this.checkBox_zh_TW.UseVisualStyleBackColor = true;
            // 
            // checkBox_es
            // 
            this.checkBox_es.AutoSize = true;
            this.checkBox_es.Location = new System.Drawing.Point(420, 59);
            this.checkBox_es.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_es.Name = "checkBox_es";
            this.checkBox_es.Size = new System.Drawing.Size(99, 25);
            this.checkBox_es.TabIndex = 12;
            this.checkBox_es.Text = "西班牙";
            this.checkBox_es.UseVisualStyleBackColor = true;
            // 
            // checkBox_ru
            // 
            this.checkBox_ru.AutoSize = true;
            this.checkBox_ru.Location = new System.Drawing.Point(376, 119);
            this.checkBox_ru.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_ru.Name = "checkBox_ru";
            this.checkBox_ru.Size = new System.Drawing.Size(78, 25);
            this.checkBox_ru.TabIndex = 11;
            this.checkBox_ru.Text = "俄语";
            this.checkBox_ru.UseVisualStyleBackColor = true;
            // 
            // checkBox_jpl
            // 
            this.checkBox_jpl.AutoSize = true;
            this.checkBox_jpl.Location = new System.Drawing.Point(336, 59);
            this.checkBox_jpl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_jpl.Name = "checkBox_jpl";
            this.checkBox_jpl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_jpl.TabIndex = 9;
            this.checkBox_jpl.Text = "日语";
            this.checkBox_jpl.UseVisualStyleBackColor = true;
            // 
            // checkBox_porl
            // 
            this.checkBox_porl.AutoSize = true;
            this.checkBox_porl.Location = new System.Drawing.Point(242, 118);
            this.checkBox_porl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_porl.Name = "checkBox_porl";
            this.checkBox_porl.Size = new System.Drawing.Size(120, 25);
            this.checkBox_porl.TabIndex = 5;
            this.checkBox_porl.Text = "葡萄牙语";
            this.checkBox_porl.UseVisualStyleBackColor = true;
            // 
            // checkBox_idl
            // 
            this.checkBox_idl.AutoSize = true;
            this.checkBox_idl.Location = new System.Drawing.Point(131, 119);
            this.checkBox_idl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_idl.Name = "checkBox_idl";
            this.checkBox_idl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_idl.TabIndex = 4;
            this.checkBox_idl.Text = "印尼语";
            this.checkBox_idl.UseVisualStyleBackColor = true;
            // 
            // checkBox_enl
            // 
            this.checkBox_enl.AutoSize = true;
            this.checkBox_enl.Location = new System.Drawing.Point(29, 119);
            this.checkBox_enl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_enl.Name = "checkBox_enl";
            this.checkBox_enl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_enl.TabIndex = 3;
            this.checkBox_enl.Text = "英文";
            this.checkBox_enl.UseVisualStyleBackColor = true;
            // 
            // checkBox_myl
            // 
            this.checkBox_myl.AutoSize = true;
            this.checkBox_myl.Location = new System.Drawing.Point(231, 59);
            this.checkBox_myl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_myl.Name = "checkBox_myl";
            this.checkBox_myl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_myl.TabIndex = 2;
            this.checkBox_myl.Text = "马来语";
            this.checkBox_myl.UseVisualStyleBackColor = true;
            // 
            // checkBox_thl
            // 
            this.checkBox_thl.AutoSize = true;
            this.checkBox_thl.Location = new System.Drawing.Point(134, 59);
            this.checkBox_thl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_thl.Name = "checkBox_thl";
            this.checkBox_thl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_thl.TabIndex = 1;
            this.checkBox_thl.Text = "泰文";
            this.checkBox_thl.UseVisualStyleBackColor = true;
            // 
            // checkBox_vnl
            // 
            this.checkBox_vnl.AutoSize = true;
            this.checkBox_vnl.Location = new System.Drawing.Point(29, 59);
            this.checkBox_vnl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_vnl.Name = "checkBox_vnl";
            this.checkBox_vnl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_vnl.TabIndex = 0;
            this.checkBox_vnl.Text = "越南文";
            this.checkBox_vnl.UseVisualStyleBackColor = true;
            // 
            // textBox_LOG
            // 
            this.textBox_LOG.BackColor = System.Drawing.SystemColors.Info;
            this.textBox_LOG.Location = new System.Drawing.Point(9, 551);
            this.textBox_LOG.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_LOG.Multiline = true;
            this.textBox_LOG.Name = "textBox_LOG";
            this.textBox_LOG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_LOG.Size = new System.Drawing.Size(864, 557);
            this.textBox_LOG.TabIndex = 5;
            // 
            // button_clear
            // 
            this.button_clear.Location = new System.Drawing.Point(674, 355);
            this.button_clear.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_clear.Name = "button_clear";
            this.button_clear.Size = new System.Drawing.Size(161, 69);
            this.button_clear.TabIndex = 6;
            this.button_clear.Text = "清空";
            this.button_clear.UseVisualStyleBackColor = true;
            this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
            // 
            // label_Progress
            // 
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(44, 153);
            this.label_Progress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(169, 21);
            this.label_Progress.TabIndex = 7;
            this.label_Progress.Text = "当前翻译进度:0%";
            // 
            // button_start_trans
            // 
            this.button_start_trans.Location = new System.Drawing.Point(442, 205);
            this.button_start_trans.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_start_trans.Name = "button_start_trans";
            this.button_start_trans.Size = new System.Drawing.Size(116, 61);
            this.button_start_trans.TabIndex = 8;
            this.button_start_trans.Text = "开始翻译";
            this.button_start_trans.UseVisualStyleBackColor = true;
            this.button_start_trans.Click += new System.EventHandler(this.button_start_trans_Click);
            // 
            // tabControl_main
            // 
            this.tabControl_main.Controls.Add(this.tabPage_translate);
            this.tabControl_main.Controls.Add(this.tabPage_recharge);
            this.tabControl_main.Controls.Add(this.tabPage_login);
            this.tabControl_main.Controls.Add(this.tabPage_spread);
            this.tabControl_main.Location = new System.Drawing.Point(9, 41);
            this.tabControl_main.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl_main.Name = "tabControl_main";
            this.tabControl_main.SelectedIndex = 0;
            this.tabControl_main.Size = new System.Drawing.Size(864, 484);
            this.tabControl_main.TabIndex = 9;
            this.tabControl_main.SelectedIndexChanged += new System.EventHandler(this.tabControl_main_SelectedIndexChanged);
            // 
            // tabPage_translate
            // 
            this.tabPage_translate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage_translate.Controls.Add(this.groupBox2);
            this.tabPage_translate.Controls.Add(this.label_Progress);
            this.tabPage_translate.Controls.Add(this.button_start_trans);
            this.tabPage_translate.Controls.Add(this.button_clear);
            this.tabPage_translate.Controls.Add(this.label1);
            this.tabPage_translate.Controls.Add(this.textBox_path_of_picture);
            this.tabPage_translate.Controls.Add(this.groupBox1);
            this.tabPage_translate.Controls.Add(this.button_open_pic);
            this.tabPage_translate.Location = new System.Drawing.Point(4, 31);
            this.tabPage_translate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_translate.Name = "tabPage_translate";
            this.tabPage_translate.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_translate.Size = new System.Drawing.Size(856, 449);
            this.tabPage_translate.TabIndex = 0;
            this.tabPage_translate.Text = "翻译";
            // 
            // tabPage_recharge
            // 
            this.tabPage_recharge.Controls.Add(this.label11);
            this.tabPage_recharge.Controls.Add(this.label10);
            this.tabPage_recharge.Controls.Add(this.radioButton_350_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_200_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_30_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_365days);
            this.tabPage_recharge.Controls.Add(this.radioButton_180days);
            this.tabPage_recharge.Controls.Add(this.radioButton_30days);
            this.tabPage_recharge.Controls.Add(this.radioButton_VIP);
            this.tabPage_recharge.Controls.Add(this.label6);
            this.tabPage_recharge.Controls.Add(this.label5);
            this.tabPage_recharge.Controls.Add(this.button_recharge);
            this.tabPage_recharge.Controls.Add(this.label4);
            this.tabPage_recharge.Controls.Add(this.label3);
            this.tabPage_recharge.Controls.Add(this.label2);
            this.tabPage_recharge.Controls.Add(this.pictureBox1);
            this.tabPage_recharge.Location = new System.Drawing.Point(4, 31);
            this.tabPage_recharge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_recharge.Name = "tabPage_recharge";
            this.tabPage_recharge.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_recharge.Size = new System.Drawing.Size(856, 449);
            this.tabPage_recharge.TabIndex = 1;
            this.tabPage_recharge.Text = "捐献作者";
            this.tabPage_recharge.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 131);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(200, 21);
            this.label11.TabIndex = 17;
            this.label11.Text = "5.永久免费在线升级";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(79, 402);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 21);
            this.label10.TabIndex = 16;
            this.label10.Text = "放心支付";
            // 
            // radioButton_350_count
            // 
            this.radioButton_350_count.AutoSize = true;
            this.radioButton_350_count.Location = new System.Drawing.Point(55, 232);
            this.radioButton_350_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_350_count.Name = "radioButton_350_count";
            this.radioButton_350_count.Size = new System.Drawing.Size(271, 25);
            this.radioButton_350_count.TabIndex = 8;
            this.radioButton_350_count.Text = "3.350次不限时间(300元)";
            this.radioButton_350_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_200_count
            // 
            this.radioButton_200_count.AutoSize = true;
            this.radioButton_200_count.Location = new System.Drawing.Point(55, 201);
            this.radioButton_200_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_200_count.Name = "radioButton_200_count";
            this.radioButton_200_count.Size = new System.Drawing.Size(271, 25);
            this.radioButton_200_count.TabIndex = 7;
            this.radioButton_200_count.Text = "2.200次不限时间(180元)";
            this.radioButton_200_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_30_count
            // 
            this.radioButton_30_count.AutoSize = true;
            this.radioButton_30_count.Checked = true;
            this.radioButton_30_count.Location = new System.Drawing.Point(55, 170);
            this.radioButton_30_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_30_count.Name = "radioButton_30_count";
            this.radioButton_30_count.Size = new System.Drawing.Size(249, 25);
            this.radioButton_30_count.TabIndex = 6;
            this.radioButton_30_count.TabStop = true;
            this.radioButton_30_count.Text = "1.30次不限时间(50元)";
            this.radioButton_30_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_365days
            // 
            this.radioButton_365days.AutoSize = true;
            this.radioButton_365days.Location = new System.Drawing.Point(398, 232);
            this.radioButton_365days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_365days.Name = "radioButton_365days";
            this.radioButton_365days.Size = new System.Drawing.Size(271, 25);
            this.radioButton_365days.TabIndex = 11;
            this.radioButton_365days.Text = "6.365天不限次数(340元)";
            this.radioButton_365days.UseVisualStyleBackColor = true;
            // 
            // radioButton_180days
            // 
            this.radioButton_180days.AutoSize = true;
            this.radioButton_180days.Location = new System.Drawing.Point(398, 201);
            this.radioButton_180days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_180days.Name = "radioButton_180days";
            this.radioButton_180days.Size = new System.Drawing.Size(271, 25);
            this.radioButton_180days.TabIndex = 10;
            this.radioButton_180days.Text = "5.180天不限次数(180元)";
            this.radioButton_180days.UseVisualStyleBackColor = true;
            // 
            // radioButton_30days
            // 
            this.radioButton_30days.AutoSize = true;
            this.radioButton_30days.Location = new System.Drawing.Point(398, 170);
            this.radioButton_30days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_30days.Name = "radioButton_30days";
            this.radioButton_30days.Size = new System.Drawing.Size(249, 25);
            this.radioButton_30days.TabIndex = 9;
            this.radioButton_30days.Text = "4.30天不限次数(50元)";
            this.radioButton_30days.UseVisualStyleBackColor = true;
            // 
            // radioButton_VIP
            // 
            this.radioButton_VIP.AutoSize = true;
            this.radioButton_VIP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_VIP.ForeColor = System.Drawing.Color.Brown;
            this.radioButton_VIP.Location = new System.Drawing.Point(55, 262);
            this.radioButton_VIP.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_VIP.Name = "radioButton_VIP";
            this.radioButton_VIP.Size = new System.Drawing.Size(321, 25);
            this.radioButton_VIP.TabIndex = 12;
            this.radioButton_VIP.Text = "7.VIP终身永久免费(1999元)";
            this.radioButton_VIP.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 110);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(780, 21);
            this.label6.TabIndex = 5;
            this.label6.Text = "4.当您的账户被动收入大于350元时候 会员可以提现到支付宝,我们鼓励你帮助他人";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 47);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(327, 21);
            this.label5.TabIndex = 4;
            this.label5.Text = "1.新用户注册时候有10次使用机会";
            // 
            // button_recharge
            // 
            this.button_recharge.Location = new System.Drawing.Point(398, 311);
            this.button_recharge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_recharge.Name = "button_recharge";
            this.button_recharge.Size = new System.Drawing.Size(197, 78);
            this.button_recharge.TabIndex = 3;
            this.button_recharge.Text = "捐献";
            this.button_recharge.UseVisualStyleBackColor = true;
            this.button_recharge.Click += new System.EventHandler(this.button_recharge_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 89);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(496, 21);
            this.label4.TabIndex = 2;
            this.label4.Text = "3.当你的小伙伴充值时,你将获得10%的捐献额度转化";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 68);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(800, 21);
            this.label3.TabIndex = 1;
            this.label3.Text = "2.推广你的专用二维码或链接给小伙伴,小伙伴注册时你将获得3次使用机会,无限叠加";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(378, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "本软件是可以完全免费使用的,方法如下";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::image_translate.Properties.Resources.alipay;
            this.pictureBox1.Location = new System.Drawing.Point(55, 311);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(135, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage_login
            // 
            this.tabPage_login.Controls.Add(this.linkLabel_customer_service);
            this.tabPage_login.Controls.Add(this.pictureBox2);
            this.tabPage_login.Controls.Add(this.button_changeuser);
            this.tabPage_login.Controls.Add(this.linkLabel_new_user);
            this.tabPage_login.Controls.Add(this.label8);
            this.tabPage_login.Controls.Add(this.label7);
            this.tabPage_login.Controls.Add(this.textBox_password);
            this.tabPage_login.Controls.Add(this.textBox_cell_no);
            this.tabPage_login.Controls.Add(this.button_login);
            this.tabPage_login.Location = new System.Drawing.Point(4, 31);
            this.tabPage_login.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_login.Name = "tabPage_login";
            this.tabPage_login.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_login.Size = new System.Drawing.Size(856, 449);
            this.tabPage_login.TabIndex = 2;
            this.tabPage_login.Text = "登录/注册";
            this.tabPage_login.UseVisualStyleBackColor = true;
            // 
            // linkLabel_customer_service
            // 
            this.linkLabel_customer_service.AutoSize = true;
            this.linkLabel_customer_service.Location = new System.Drawing.Point(499, 41);
            this.linkLabel_customer_service.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_customer_service.Name = "linkLabel_customer_service";
            this.linkLabel_customer_service.Size = new System.Drawing.Size(253, 21);
            this.linkLabel_customer_service.TabIndex = 9;
            this.linkLabel_customer_service.TabStop = true;
            this.linkLabel_customer_service.Text = "有问题?->扫客服妹子微信";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::image_translate.Properties.Resources.企业微信;
            this.pictureBox2.Location = new System.Drawing.Point(493, 65);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(260, 264);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // button_changeuser
            // 
            this.button_changeuser.Location = new System.Drawing.Point(252, 196);
            this.button_changeuser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_changeuser.Name = "button_changeuser";
            this.button_changeuser.Size = new System.Drawing.Size(119, 62);
            this.button_changeuser.TabIndex = 6;
            this.button_changeuser.Text = "切换用户";
            this.button_changeuser.UseVisualStyleBackColor = true;
            this.button_changeuser.Click += new System.EventHandler(this.button_changeuser_Click);
            // 
            // linkLabel_new_user
            // 
            this.linkLabel_new_user.AutoSize = true;
            this.linkLabel_new_user.Font = new System.Drawing.Font("宋体", 21.85714F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel_new_user.Location = new System.Drawing.Point(119, 360);
            this.linkLabel_new_user.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_new_user.Name = "linkLabel_new_user";
            this.linkLabel_new_user.Size = new System.Drawing.Size(609, 51);
            this.linkLabel_new_user.TabIndex = 5;
            this.linkLabel_new_user.TabStop = true;
            this.linkLabel_new_user.Text = "新用户点击这里,免费注册";
            this.linkLabel_new_user.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_new_user_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(57, 132);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 21);
            this.label8.TabIndex = 4;
            this.label8.Text = "密码:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 65);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 21);
            this.label7.TabIndex = 3;
            this.label7.Text = "手机号:";
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(127, 122);
            this.textBox_password.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(244, 31);
            this.textBox_password.TabIndex = 2;
            this.textBox_password.Text = "000000";
            // 
            // textBox_cell_no
            // 
            this.textBox_cell_no.Location = new System.Drawing.Point(127, 55);
            this.textBox_cell_no.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_cell_no.Name = "textBox_cell_no";
            this.textBox_cell_no.Size = new System.Drawing.Size(244, 31);
            this.textBox_cell_no.TabIndex = 1;
            // 
            // button_login
            // 
            this.button_login.Location = new System.Drawing.Point(127, 191);
            this.button_login.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(97, 68);
            this.button_login.TabIndex = 0;
            this.button_login.Text = "登录";
            this.button_login.UseVisualStyleBackColor = true;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // tabPage_spread
            // 
            this.tabPage_spread.Controls.Add(this.button_copy_link);
            this.tabPage_spread.Controls.Add(this.label9);
            this.tabPage_spread.Controls.Add(this.pictureBox_spreadQRcode);
            this.tabPage_spread.Location = new System.Drawing.Point(4, 31);
            this.tabPage_spread.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_spread.Name = "tabPage_spread";
            this.tabPage_spread.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_spread.Size = new System.Drawing.Size(856, 449);
            this.tabPage_spread.TabIndex = 3;
            this.tabPage_spread.Text = "推广";
            this.tabPage_spread.UseVisualStyleBackColor = true;
            // 
            // button_copy_link
            // 
            this.button_copy_link.Location = new System.Drawing.Point(218, 384);
            this.button_copy_link.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_copy_link.Name = "button_copy_link";
            this.button_copy_link.Size = new System.Drawing.Size(287, 50);
            this.button_copy_link.TabIndex = 3;
            this.button_copy_link.Text = "复制专属超链接到剪切板";
            this.button_copy_link.UseVisualStyleBackColor = true;
            this.button_copy_link.Click += new System.EventHandler(this.button_copy_link_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 16);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(389, 21);
            this.label9.TabIndex = 1;
            this.label9.Text = "您的专用推广二维码(用手机浏览器扫描)";
            // 
            // pictureBox_spreadQRcode
            // 
            this.pictureBox_spreadQRcode.Location = new System.Drawing.Point(218, 48);
            this.pictureBox_spreadQRcode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox_spreadQRcode.Name = "pictureBox_spreadQRcode";
            this.pictureBox_spreadQRcode.Size = new System.Drawing.Size(340, 339);
            this.pictureBox_spreadQRcode.TabIndex = 0;
            this.pictureBox_spreadQRcode.TabStop = false;
            // 
            // linkLabel_how_to_use
            // 
            this.linkLabel_how_to_use.AutoSize = true;
            this.linkLabel_how_to_use.Location = new System.Drawing.Point(18, 9);
            this.linkLabel_how_to_use.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_how_to_use.Name = "linkLabel_how_to_use";
            this.linkLabel_how_to_use.Size = new System.Drawing.Size(168, 21);
            this.linkLabel_how_to_use.TabIndex = 10;
            this.linkLabel_how_to_use.TabStop = true;
            this.linkLabel_how_to_use.Text = "如何使用本软件?";
            this.linkLabel_how_to_use.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_how_to_use_LinkClicked);
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Location = new System.Drawing.Point(759, 15);
            this.label_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(98, 21);
            this.label_version.TabIndex = 11;
            this.label_version.Text = "V1.0.0.0";
            // 
            // checkBox_zh
            // 
            this.checkBox_zh.AutoSize = true;
            this.checkBox_zh.Location = new System.Drawing.Point(524, 59);
            this.checkBox_zh.Name = "checkBox_zh";
            this.checkBox_zh.Size = new System.Drawing.Size(78, 25);
            this.checkBox_zh.TabIndex = 9;
            this.checkBox_zh.Text = "中文";
            this.checkBox_zh.UseVisualStyleBackColor = true;
            // 
            // Main_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 1149);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.linkLabel_how_to_use);
            this.Controls.Add(this.tabControl_main);
            this.Controls.Add(this.textBox_LOG);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "Main_form";
            this.Text = "AI图片翻译助手";
            this.Load += new System.EventHandler(this.Main_form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl_main.ResumeLayout(false);
            this.tabPage_translate.ResumeLayout(false);
            this.tabPage_translate.PerformLayout();
            this.tabPage_recharge.ResumeLayout(false);
            this.tabPage_recharge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage_login.ResumeLayout(false);
            this.tabPage_login.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPage_spread.ResumeLayout(false);
            this.tabPage_spread.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_spreadQRcode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
