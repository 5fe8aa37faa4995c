/*
 * Reads and writes key=value entries under [section] headers in text files. Every call reads the
 * whole file as UTF-8 lines, finds the first matching section with FindSection and the first
 * matching key inside it with FindKey, both ignoring case; WriteString then changes the list and
 * rewrites the whole file. A missing file reads as empty, so reads return defaults and the first
 * write creates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Garroren.Utility
{
    /// <summary>
    /// 读写 ini 配置文件（[节] 下的 键=值）
    /// </summary>
    public static class IniAccess
    {
        /// <summary>
        /// One lock for all files, so calls on different files also wait for each other; it covers
        /// only this process.
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// 读取字符串，文件、节或键不存在时返回默认值
        /// </summary>
        /// <param name="file">ini 文件名</param>
        /// <param name="section">节名</param>
        /// <param name="key">键名</param>
        /// <param name="defaultValue">默认值</param>
        public static string GetString(string file, string section, string key, string defaultValue)
        {
            lock (_syncRoot)
            {
                List<string> lines = ReadLines(file);
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex < 0)
                {
                    return defaultValue;
                }
                int keyIndex = FindKey(lines, sectionIndex, key);
                if (keyIndex < 0)
                {
                    return defaultValue;
                }
                string line = lines[keyIndex];
                // Everything after the first '=' is the value, trimmed: "a = b=c" yields "b=c".
                string value = line.Substring(line.IndexOf('=') + 1).Trim();
                // Quotes are stripped only when both ends have one; a lone quote character stays
                // as is.
                if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"')
                {
                    value = value.Substring(1, value.Length - 2);
                }
                return value;
            }
        }

        /// <summary>
        /// 读取整数，不存在或不是数字时返回默认值
        /// </summary>
        public static int GetInt(string file, string section, string key, int defaultValue)
        {
            int value;
            // A missing key gives null, which TryParse rejects; text such as "12.5" also falls
            // back to defaultValue.
            return int.TryParse(GetString(file, section, key, null), out value) ? value : defaultValue;
        }

        /// <summary>
        /// 写入字符串，节或键不存在时添加
        /// </summary>
        public static void WriteString(string file, string section, string key, string value)
        {
            lock (_syncRoot)
            {
                List<string> lines = ReadLines(file);
                // The value is written raw; surrounding spaces or quotes are removed again when it
                // is read back, and a null value reads as an empty string.
                string entry = key + "=" + value;
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    int keyIndex = FindKey(lines, sectionIndex, key);
                    if (keyIndex >= 0)
                    {
                        // The whole line is replaced, so the old spacing and the old key spelling
                        // are lost.
                        lines[keyIndex] = entry;
                    }
                    else
                    {
                        // 插在本节最后一个非空行之后
                        int end = sectionIndex;
                        // Example: "[A]", "x=1", "", "[B]" gives end = 1, so the entry goes before
                        // the blank line and the blank stays before [B].
                        for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
                        {
                            if (lines[i].Trim().Length > 0)
                            {
                                end = i;
                            }
                        }
                        lines.Insert(end + 1, entry);
                    }
                }
                // Encoding.UTF8 makes WriteAllLines write a byte-order mark, which ReadAllLines
                // recognises on the next read.
                File.WriteAllLines(file, lines.ToArray(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// 写入整数
        /// </summary>
        public static void WriteInt(string file, string section, string key, int value)
        {
            WriteString(file, section, key, value.ToString());
        }

        private static List<string> ReadLines(string file)
        {
            return File.Exists(file) ? new List<string>(File.ReadAllLines(file, Encoding.UTF8)) : new List<string>();
        }

        private static bool IsSection(string line)
        {
            string s = line.Trim();
            // Needs at least two characters, so "[]" counts as a header with an empty name.
            return s.Length > 1 && s.StartsWith("[") && s.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (IsSection(s) && string.Equals(s.Substring(1, s.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lines, int sectionIndex, string key)
        {
            for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                // eq > 0 skips lines that start with '='; lines starting with ';' after optional
                // spaces are comments and never match.
                if (eq > 0 && !lines[i].TrimStart().StartsWith(";") && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
