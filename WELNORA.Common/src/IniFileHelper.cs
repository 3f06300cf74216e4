/*
 * Reads and writes single INI keys by loading the whole file into lines on each call; a write
 * changes one line and saves all lines back. A missing file reads as empty, so every key gets its
 * default and the first write creates the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WELNORA.Common
{
    /// <summary>
    /// INI 文件读写（[节] 下的 键=值）。
    /// </summary>
    public class IniFileHelper
    {
        private readonly string path;

        public IniFileHelper(string path)
        {
            this.path = path;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            List<string> lines = ReadAll();
            int i = FindKey(lines, section, key);
            // The value is everything after the first '=', trimmed, so "Port = COM3" reads "COM3".
            return i < 0 ? defaultValue : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void WriteString(string section, string key, string value)
        {
            List<string> lines = ReadAll();
            int i = FindKey(lines, section, key);
            // An existing line is replaced as key=value, losing any spacing or indentation it had.
            if (i >= 0)
                lines[i] = key + "=" + value;
            else
            {
                int s = lines.FindIndex(l => l.Trim() == "[" + section + "]");
                if (s < 0)
                {
                    lines.Add("[" + section + "]");
                    s = lines.Count - 1;
                }
                // A new key goes directly under its section header, which is appended at the end
                // of the file when absent.
                lines.Insert(s + 1, key + "=" + value);
            }
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        private List<string> ReadAll()
        {
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).ToList() : new List<string>();
        }

        /// <summary>
        /// 返回 section 节中 key 所在行号，没有则 -1。
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                // Every header line switches the state, so a key is found only between its own
                // header and the next one; keys are compared after trimming.
                if (line.StartsWith("["))
                    inSection = line == "[" + section + "]";
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    return i;
            }
            return -1;
        }
    }
}
