using System;
using log4net;

namespace CLIP.eForm.Server.Diagnostics.LogHelper
{
    /// <summary>
    /// Server error log over log4net, configured from the application's config file.
    /// </summary>
    public static class LoggingHandler
    {
        private static readonly ILog _logger;

        static LoggingHandler()
        {
            log4net.Config.XmlConfigurator.Configure();
            _logger = LogManager.GetLogger("CLIP.eForm");
        }

        public static void Error(object message)
        {
            _logger.Error(message);
        }

        public static void Error(object message, Exception ex)
        {
            _logger.Error(message, ex);
        }
    }
}
