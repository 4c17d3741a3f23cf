using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ViceDisplay
{
    /// <summary>
    /// 读写旧版ini文件: a plain managed reader and writer of "[section]" and "key=value" lines.
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// A missing file, section or key gives defaultValue.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string defaultValue, string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return defaultValue;
            }
            string[] lines = File.ReadAllLines(path, Encoding.Default);
            int sectionEnd;
            int line = FindKey(lines, section, key, out sectionEnd);
            return line < 0 ? defaultValue : lines[line].Substring(lines[line].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Writes the key, adding the file, section or key where absent and keeping the other lines.
        /// </summary>
        public static void SetLocalSysParam(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            int sectionEnd;
            int line = FindKey(lines, section, key, out sectionEnd);
            if (line >= 0)
            {
                lines[line] = key + "=" + value;
            }
            else
            {
                if (sectionEnd < 0)
                {
                    lines.Add("[" + section + "]");
                    sectionEnd = lines.Count;
                }
                lines.Insert(sectionEnd, key + "=" + value);
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// The index of the key's line in the section, or -1; sectionEnd is the index after the
        /// section's last non-blank line, or -1 when there is no such section.
        /// </summary>
        private static int FindKey(IList<string> lines, string section, string key, out int sectionEnd)
        {
            string current = null;
            sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    current = text.Substring(1, text.Length - 2).Trim();
                }
                else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                {
                    int index = text.IndexOf('=');
                    if (index > 0 && string.Equals(text.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
                if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && text.Length > 0)
                {
                    sectionEnd = i + 1;
                }
            }
            return -1;
        }
    }
}
