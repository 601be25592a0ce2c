using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// The settings file: a plain INI text file in UTF-8 beside the program. Its sections and keys
    /// are Chinese, so it is read and written here instead of through kernel32's profile functions.
    /// </summary>
    public static class INIHelper
    {
        public static string ini_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini");
        private static readonly object ini_lock = new object();

        /// <summary>
        /// Makes sure the settings file exists. Returns 1 when it had to be created, so the caller
        /// writes the defaults, else 0.
        /// </summary>
        public static int Initializer()
        {
            lock (ini_lock)
            {
                if (File.Exists(ini_path))
                {
                    return 0;
                }

                File.WriteAllText(ini_path, string.Empty, Encoding.UTF8);
                return 1;
            }
        }

        public static string Read(string section, string key, string defaultvalue)
        {
            lock (ini_lock)
            {
                var lines = Read_lines();
                var index = Find_key(lines, section, key);
                return index < 0 ? defaultvalue : lines[index].Substring(lines[index].IndexOf('=') + 1);
            }
        }

        /// <summary>
        /// Replaces the key in its section, or adds it at the end of the section, which is added
        /// at the end of the file when it is missing.
        /// </summary>
        public static void Write(string section, string key, string value)
        {
            lock (ini_lock)
            {
                var lines = Read_lines();
                var index = Find_key(lines, section, key);
                if (index >= 0)
                {
                    lines[index] = key + "=" + value;
                }
                else
                {
                    var section_index = lines.IndexOf("[" + section + "]");
                    if (section_index < 0)
                    {
                        lines.Add("[" + section + "]");
                        section_index = lines.Count - 1;
                    }

                    var insert_index = section_index + 1;
                    while (insert_index < lines.Count && !lines[insert_index].StartsWith("["))
                    {
                        insert_index++;
                    }

                    lines.Insert(insert_index, key + "=" + value);
                }

                File.WriteAllLines(ini_path, lines, Encoding.UTF8);
            }
        }

        private static List<string> Read_lines()
        {
            var lines = new List<string>();
            if (File.Exists(ini_path))
            {
                foreach (var line in File.ReadAllLines(ini_path, Encoding.UTF8))
                {
                    lines.Add(line.Trim());
                }
            }

            return lines;
        }

        /// <summary>
        /// The line index of the key inside the section, or -1.
        /// </summary>
        private static int Find_key(List<string> lines, string section, string key)
        {
            var in_section = false;
            for (var index = 0; index < lines.Count; index++)
            {
                if (lines[index].StartsWith("["))
                {
                    in_section = lines[index] == "[" + section + "]";
                }
                else if (in_section && lines[index].StartsWith(key + "="))
                {
                    return index;
                }
            }

            return -1;
        }
    }
}
