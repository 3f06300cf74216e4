/*
 * Holds process-wide settings and shared state: serial parameters, refresh flags and intervals,
 * and the language table. InitPublicInfo loads them through GlobalHelper, and until it runs
 * GetLanguageText returns "". SaveRefreshType writes back the three refresh flags, which
 * InitPublicInfo reads on the next start.
 */
using System.Data;
using System.IO.Ports;
using System.Linq;

namespace WELNORA.Common
{
    /// <summary>
    /// 全局公共信息：串口设置、刷新选项、语言表等，由 InitPublicInfo 从配置文件加载。
    /// </summary>
    public static class PublicInfo
    {
        public static string PortName = "";
        public static int BaudRate = 115200;
        /// <summary>
        /// 下拉框索引：数据位 = DataBit + 5，停止位 = StopBit + 1，校验位 = (Parity)CheckBit。
        /// </summary>
        public static int DataBit = 3;
        public static int StopBit = 0;
        public static int CheckBit = 0;
        public static byte SlaveId = 1;

        /// <summary>
        /// Set together by ModbusHelper.Open after a port opens; ModbusHelper.Close clears only
        /// SerialPort.
        /// </summary>
        public static SerialPort SerialPort;
        public static object SerialMaster;
        public static bool SerialState;

        public static string BUS1Type = "";
        public static int ModeIndex;
        public static int TypeIndex;

        public static bool JumpOver;
        public static bool Alpha;
        public static bool Custom;
        public static bool DataRefresh = true;
        public static bool DgvRefresh = true;
        public static bool StateRefresh = true;
        public static int DataInterval = 500;
        public static int StateInterval = 500;

        public static DataTable RegParamTable;
        public static DataTable LanguageTable;
        public static string LanguageText = "textcn";

        public static void InitPublicInfo()
        {
            // PortName has no fallback, so a missing key leaves it "".
            PortName = GlobalHelper.ReadSettings("PortName");
            BaudRate = ReadInt("BaudRate", BaudRate);
            DataBit = ReadInt("DataBit", DataBit);
            StopBit = ReadInt("StopBit", StopBit);
            CheckBit = ReadInt("CheckBit", CheckBit);
            DataInterval = ReadInt("DataInterval", DataInterval);
            StateInterval = ReadInt("StateInterval", StateInterval);
            DataRefresh = ReadBool("DataRefresh", DataRefresh);
            DgvRefresh = ReadBool("DgvRefresh", DgvRefresh);
            StateRefresh = ReadBool("StateRefresh", StateRefresh);
            Alpha = ReadBool("Alpha", false);
            Custom = ReadBool("Custom", false);
            JumpOver = ReadBool("JumpOver", false);
            // Only the exact value "texten" selects English; anything else, including a missing
            // key, selects "textcn".
            LanguageText = GlobalHelper.ReadSettings("Language") == "texten" ? "texten" : "textcn";
            LanguageTable = SqliteHelper1.GetTableData("LanguageTable");
        }

        public static void SaveRefreshType()
        {
            // bool.ToString writes "True" or "False", which ReadBool parses back on the next
            // start.
            GlobalHelper.WriteSettings("DataRefresh", DataRefresh.ToString());
            GlobalHelper.WriteSettings("DgvRefresh", DgvRefresh.ToString());
            GlobalHelper.WriteSettings("StateRefresh", StateRefresh.ToString());
        }

        /// <summary>
        /// 按当前语言列取 LanguageTable 中 name 行的文字；没有该行时返回 ""。
        /// </summary>
        public static string GetLanguageText(string name)
        {
            // The null-conditional covers a table not yet loaded, returning ""; LanguageText names
            // the column read, "textcn" or "texten".
            DataRow row = LanguageTable?.Select(string.Format("name='{0}'", name)).FirstOrDefault();
            return row == null ? "" : row[LanguageText].ToString();
        }

        /// <summary>
        /// A missing or unparsable value keeps the field's current value, because ReadSettings
        /// returns "" for a missing key and TryParse fails on it.
        /// </summary>
        private static int ReadInt(string key, int value)
        {
            return int.TryParse(GlobalHelper.ReadSettings(key), out int result) ? result : value;
        }

        private static bool ReadBool(string key, bool value)
        {
            return bool.TryParse(GlobalHelper.ReadSettings(key), out bool result) ? result : value;
        }
    }
}
