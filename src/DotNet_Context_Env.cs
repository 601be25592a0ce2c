using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// The program's state that every part shares: the start arguments, the machine id, the
    /// logged-in user, the plans and the running version, with small helpers around them.
    /// </summary>
    public static class DotNet_Context_Env
    {
        public static string[] start_up_args;
        public static string uuid = string.Empty;
        public static string cell_No = string.Empty;
        public static string Password = string.Empty;
        public static string server_UUID = string.Empty;
        public static long last_News_id;
        public static List<good_info> alist_ofgood_info;
        public static Version soft_version;

        public static void init()
        {
            soft_version = typeof(DotNet_Context_Env).Assembly.GetName().Version;
        }

        public static string Get_soft_version_str(Version version)
        {
            return "V" + version;
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long GetTimeStamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static string get_time_strnow()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// The MD5 of the UTF-8 text as lower-case hex.
        /// </summary>
        public static string UserMd5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Deletes every file and folder inside the folder; the folder itself stays.
        /// </summary>
        public static void Delete_Dir(string path)
        {
            var directory = new DirectoryInfo(path);
            foreach (var file in directory.GetFiles())
            {
                file.Delete();
            }

            foreach (var sub_directory in directory.GetDirectories())
            {
                sub_directory.Delete(true);
            }
        }

        /// <summary>
        /// Puts a shortcut to the program on the desktop as an internet shortcut file, which needs
        /// no COM.
        /// </summary>
        public static void CreateShortcutOnDesktop(string name, string target_path, string description, string icon)
        {
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            var lines = new List<string>
            {
                "[InternetShortcut]",
                "URL=" + new Uri(target_path).AbsoluteUri,
                "IconIndex=0",
                "IconFile=" + (icon ?? target_path)
            };
            if (description != null)
            {
                lines.Add("Comment=" + description);
            }

            File.WriteAllLines(Path.Combine(desktop, name + ".url"), lines);
        }
    }
}
