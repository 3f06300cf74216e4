/*
 * Every call reopens the config file through a file map, so a read sees what an earlier write
 * saved. One lock keeps reads and writes in this process from overlapping.
 */
using System;
using System.Configuration;
using System.IO;

namespace WELNORA.Common
{
    /// <summary>
    /// 读写程序目录下 WELNORA.Main.exe.config 的 appSettings；按路径打开，宿主是别的程序时也读写同一文件。
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        /// The path is resolved once, from the application base directory rather than the working
        /// directory.
        /// </summary>
        private static readonly string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELNORA.Main.exe.config");
        private static readonly object _lock = new object();

        private static Configuration Open()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap() { ExeConfigFilename = ConfigFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// 没有该键时返回 ""。
        /// </summary>
        public static string ReadSettings(string key)
        {
            lock (_lock)
            {
                KeyValueConfigurationElement element = Open().AppSettings.Settings[key];
                return element == null ? "" : element.Value;
            }
        }

        public static void WriteSettings(string key, string value)
        {
            lock (_lock)
            {
                Configuration config = Open();
                // Adds the key when it is absent and otherwise overwrites its value; Save with
                // Modified writes back only the changed settings.
                if (config.AppSettings.Settings[key] == null)
                    config.AppSettings.Settings.Add(key, value);
                else
                    config.AppSettings.Settings[key].Value = value;
                config.Save(ConfigurationSaveMode.Modified);
            }
        }
    }
}
