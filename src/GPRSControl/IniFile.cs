using System;
using System.Collections.Generic;
using System.IO;

namespace GPRSControl
{
    /// <summary>
    /// Reads and writes a Windows-style INI file: "[section]" headers followed by "key=value"
    /// lines. Section and key names are compared without regard to case.
    /// </summary>
    public class IniFile
    {
        private string m_Path = "";

        public void SetPath(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// Gives "" when the file, the section or the key is absent.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0)
            {
                return "";
            }
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Replaces the key's line, or adds the key at the end of its section, or adds the section
        /// at the end of the file; the file is created when it does not exist.
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            string entry = key + "=" + value;
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    int end = start + 1;
                    while (end < lines.Count && !IsSection(lines[end]))
                    {
                        end++;
                    }
                    lines.Insert(end, entry);
                }
            }
            File.WriteAllLines(m_Path, lines.ToArray());
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(m_Path))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(m_Path));
        }

        private static bool IsSection(string line)
        {
            return line.Trim().StartsWith("[");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (string.Equals(lines[i].Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0)
            {
                return -1;
            }
            for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int pos = lines[i].IndexOf('=');
                if (pos > 0 && string.Equals(lines[i].Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
