/*
 * Configures log4net once, with a single file appender on this assembly's repository, in the
 * static constructor that runs before the first WriteLog. Both WriteLog overloads log at Error
 * level under the caller's type.
 */
using System;
using System.IO;
using System.Text;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace WELNORA.Common
{
    /// <summary>
    /// 错误日志，写入程序目录下 Log/WELNORA.log。
    /// </summary>
    public static class Log4netHelper
    {
        static Log4netHelper()
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            // MinimalLock holds the file only while writing, so other processes can open the log
            // between writes.
            FileAppender appender = new FileAppender()
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "WELNORA.log"),
                AppendToFile = true,
                LockingModel = new FileAppender.MinimalLock(),
                Encoding = Encoding.UTF8,
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Log4netHelper).Assembly), appender);
        }

        public static void WriteLog(Type t, Exception ex)
        {
            // The exception, with its stack trace, follows the fixed message "Error".
            LogManager.GetLogger(t).Error("Error", ex);
        }

        public static void WriteLog(Type t, string msg)
        {
            LogManager.GetLogger(t).Error(msg);
        }
    }
}
