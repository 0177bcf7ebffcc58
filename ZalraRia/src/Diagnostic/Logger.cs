using log4net;


namespace ZalraRia.Diagnostic
{
    public class Logger
    {     
        private static readonly ILog _logger;
        private static readonly ILog _loggerForiBatis;
        
        static Logger()
        {
            _logger = LogManager.GetLogger("ZalraRia"); //로거기능을 쓸수 있는 구현객체 인스턴스를 돌려줌.
            // A separate logger under this name, so execution-time entries can be routed or
            // levelled apart from the "ZalraRia" logger.
            _loggerForiBatis = LogManager.GetLogger("IBatisNet.DataMapper.Commands.IPreparedCommand");
        }

        /// <summary>
        /// Reads the log4net configuration from the application config file. Call it before the
        /// first log entry is written.
        /// </summary>
        public static void InitLogging()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        public static void FinalLogging()
        {
            // Flushes and closes all appenders. Call it once at application exit.
            LogManager.Shutdown();
        }

        //**************************************************
        // Summary	: ILog 로거 속성
        // *************************************************
        public static ILog LoggingHandler
        {
            get { return _logger; }
        }

        public static ILog LoggerForiBatis
        {
            get { return _loggerForiBatis; }
        }
    }
}
