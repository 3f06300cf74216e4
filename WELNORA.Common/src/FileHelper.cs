/*
 * Reads and writes UTF-8 text files and comma-separated tables. WriteCSV quotes values by the rule
 * that SplitLine undoes, so a comma or quote inside a value survives a write followed by a read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace WELNORA.Common
{
    /// <summary>
    /// 文本与 CSV 文件读写（UTF-8，CSV 首行为列名）。
    /// </summary>
    public static class FileHelper
    {
        public static DataTable ReadCSV(string fileName)
        {
            DataTable dt = new DataTable();
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            // Empty lines are skipped. The first remaining line supplies the column names, and
            // every column holds strings.
            foreach (string line in lines.Where(l => l != ""))
            {
                List<string> fields = SplitLine(line);
                if (dt.Columns.Count == 0)
                {
                    foreach (string name in fields)
                        dt.Columns.Add(name);
                    continue;
                }
                DataRow row = dt.NewRow();
                // Fields beyond the header's count are dropped, and missing ones leave the cell as
                // DBNull.
                for (int i = 0; i < fields.Count && i < dt.Columns.Count; i++)
                    row[i] = fields[i];
                dt.Rows.Add(row);
            }
            return dt;
        }

        public static void WriteCSV(string fileName, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => Quote(c.ColumnName))));
            // Convert.ToString turns DBNull into "", so empty cells are written as nothing between
            // commas.
            foreach (DataRow row in dt.Rows)
                sb.AppendLine(string.Join(",", row.ItemArray.Select(v => Quote(Convert.ToString(v)))));
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        public static string[] ReadLines(string fileName)
        {
            return File.ReadAllLines(fileName, Encoding.UTF8);
        }

        /// <summary>
        /// 追加一行；写不了（如 Linux 下的 "d:\\Command.txt" 所在目录不可写）只记日志，不抛异常。
        /// </summary>
        public static void WriteLine(string fileName, string line)
        {
            try
            {
                File.AppendAllText(fileName, line + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Log4netHelper.WriteLog(typeof(FileHelper), ex);
            }
        }

        private static string Quote(string s)
        {
            // Only text with a comma, quote, CR or LF is quoted, and inner quotes are doubled: He
            // said "hi" becomes "He said ""hi""".
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static List<string> SplitLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside quotes, a doubled quote stands for one literal quote, and the second one
                // is skipped.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    sb.Append('"');
                    i++;
                }
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(sb.ToString());
                    sb.Clear();
                }
                else
                    sb.Append(c);
            }
            // The last field is always added, so the line a,"b,c", yields a, b,c and an empty
            // third field.
            fields.Add(sb.ToString());
            return fields;
        }
    }
}
