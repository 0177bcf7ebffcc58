using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// Error log of the viewer and the designer, over log4net.
    /// </summary>
    public class LoggingUtility
    {
        private readonly ILog _log;

        private LoggingUtility(ILog log)
        {
            _log = log;
        }

        /// <summary>
        /// A logger that writes where the application's log4net configuration sends it; with
        /// configure, that configuration is read from the application's config file first.
        /// </summary>
        public static LoggingUtility GetLoggingUtility(string loggerName, Level level, bool configure)
        {
            if (configure)
                log4net.Config.XmlConfigurator.Configure();
            return Create(loggerName, level, null);
        }

        /// <summary>
        /// A logger that also writes to logFileName in the user's local application data folder,
        /// under company\product.
        /// </summary>
        public static LoggingUtility GetLoggingUtility(string loggerName, Level level, string company, string product, string logFileName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), company, product);
            return Create(loggerName, level, Path.Combine(folder, logFileName));
        }

        private static LoggingUtility Create(string loggerName, Level level, string logFile)
        {
            ILog log = LogManager.GetLogger(typeof(LoggingUtility).Assembly, loggerName);
            log4net.Repository.Hierarchy.Logger logger = (log4net.Repository.Hierarchy.Logger)log.Logger;
            logger.Level = level;
            if (logFile != null && logger.GetAppender(loggerName) == null)
            {
                PatternLayout layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                layout.ActivateOptions();
                FileAppender appender = new FileAppender
                {
                    Name = loggerName,
                    File = logFile,
                    AppendToFile = true,
                    Layout = layout,
                    LockingModel = new FileAppender.MinimalLock()
                };
                appender.ActivateOptions();
                logger.AddAppender(appender);
                logger.Repository.Configured = true;
            }
            return new LoggingUtility(log);
        }

        public void WriteError(object message)
        {
            _log.Error(message);
        }

        public void WriteError(string message, Exception ex)
        {
            _log.Error(message, ex);
        }
    }
}
