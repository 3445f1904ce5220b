/*
 * Reads and writes key=value entries under [section] headers of a UTF-8 text file, matching
 * section and key names without regard to case. Both public methods find an entry through FindKey,
 * which scans line by line. Every write reads and rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TransferData
{
    /// <summary>
    /// INI配置文件读写
    /// </summary>
    public static class OperateINI
    {
        /// <summary>
        /// 读取INI文件中[section]下key的值，找不到时返回默认值
        /// </summary>
        public static string INIGetStringValue(string mPath, string mSection, string mKey, string mDefault)
        {
            if (!File.Exists(mPath))
            {
                return mDefault;
            }
            string[] lines = File.ReadAllLines(mPath, Encoding.UTF8);
            int index = FindKey(lines, mSection, mKey);
            if (index < 0)
            {
                return mDefault;
            }
            // The value is everything after the first '=', trimmed. "Port = 1433" gives "1433",
            // and "a=b=c" gives "b=c".
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 写入INI文件中[section]下key的值，没有该节或该键时添加
        /// </summary>
        public static void INIWriteValue(string mPath, string mSection, string mKey, string mValue)
        {
            List<string> lines = new List<string>();
            if (File.Exists(mPath))
            {
                lines.AddRange(File.ReadAllLines(mPath, Encoding.UTF8));
            }
            string entry = mKey + "=" + mValue;
            int index = FindKey(lines.ToArray(), mSection, mKey);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else
            {
                int section = lines.FindIndex(l => l.Trim().Equals("[" + mSection + "]", StringComparison.OrdinalIgnoreCase));
                if (section < 0)
                {
                    lines.Add("[" + mSection + "]");
                    lines.Add(entry);
                }
                else
                {
                    // An existing section gets the new key directly under its header. A missing
                    // section is appended, with the key, at the end of the file.
                    lines.Insert(section + 1, entry);
                }
            }
            // The file is written without a byte order mark. ReadAllLines with Encoding.UTF8 reads
            // it back the same way.
            File.WriteAllLines(mPath, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 返回[section]下key所在的行号，找不到时返回-1
        /// </summary>
        private static int FindKey(string[] lines, string mSection, string mKey)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Each header turns inSection on or off, so a key is taken only from lines
                    // after the matching header and before the next header. If a key repeats, the
                    // first match wins.
                    inSection = line.Substring(1, line.Length - 2).Trim().Equals(mSection, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim().Equals(mKey, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
