using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace JallaLio
{
    /// <summary>
    /// Writes the library's errors through log4net to JallaLio.log in the temporary folder.
    /// </summary>
    public class Log4NetHelper
    {
        private static readonly Lazy<Log4NetHelper> m_pInstance = new Lazy<Log4NetHelper>(() => new Log4NetHelper());

        public static Log4NetHelper Instance
        {
            get { return m_pInstance.Value; }
        }

        private Log4NetHelper()
        {
            PatternLayout pLayout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            FileAppender pAppender = new FileAppender
            {
                File = Path.Combine(Path.GetTempPath(), "JallaLio.log"),
                AppendToFile = true,
                Layout = pLayout
            };
            pAppender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(Log4NetHelper).Assembly), pAppender);
        }

        public void ErrorLog(Type p_pType, string p_sMessage)
        {
            LogManager.GetLogger(p_pType).Error(p_sMessage);
        }

        /// <summary>
        /// The name of the calling method as it starts a log message, for example "SendJSon()".
        /// </summary>
        public string GetCaller(string p_sMethodName)
        {
            return p_sMethodName + "()";
        }
    }
}
