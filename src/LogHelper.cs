using System;
using System.IO;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// The program's log file beside the program. Many threads write to it at once.
    /// </summary>
    public static class LogHelper
    {
        public static string log_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
        private static readonly object log_lock = new object();

        public static void WriteLine(string text)
        {
            lock (log_lock)
            {
                File.AppendAllText(log_path, text + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
