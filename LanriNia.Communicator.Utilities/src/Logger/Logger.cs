namespace LanriNia.Communicator.Utilities.Logger
{
    using log4net;
    using log4net.Appender;
    using log4net.Core;
    using log4net.Layout;
    using log4net.Repository.Hierarchy;

    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Windows;
    using System.Xml;


    /// <summary>
    /// Wraps a log4net logger per name. Until Initialize runs, every instance, including Global,
    /// discards all messages.
    /// </summary>
    public class Logger
    {
        private static string _logFileFolder;

        private static string _settingsBaseFolder;

        /// <summary>
        /// Instances created before Initialize stay silent even after it runs; only later instances
        /// get real loggers.
        /// </summary>
        private static bool _isInitialized;

        private static bool _logEmail;

        private const string GlobalLoggerName = "Plugins";

        /// <summary>
        /// Maps this library's levels onto log4net levels; a LogLevel absent here makes Log(level,
        /// s) throw.
        /// </summary>
        private static readonly Dictionary<LogLevel, Level> LogLevelsMap = new Dictionary<LogLevel, Level>
                       {
                        {LogLevel.Critical, Level.Critical},
                        {LogLevel.Error, Level.Error},
                        {LogLevel.Warning, Level.Warn},
                        {LogLevel.Info, Level.Info},
                        {LogLevel.Debug, Level.Debug}
                       };

        /// <summary>
        /// Keys are matched case-sensitively, so "warn" in the settings file falls back to the
        /// default.
        /// </summary>
        private static readonly Dictionary<string, Level> StringNamesToLogLevelsMap = new Dictionary<string, Level>
        {
            { "OFF", Level.Off },
            { "FATAL", Level.Fatal },
            { "ERROR", Level.Error },
            { "WARN", Level.Warn },
            { "INFO", Level.Info },
            { "DEBUG", Level.Debug },
            { "TRACE", Level.Trace },
            { "ALL", Level.All }
        };

        /// <summary>
        /// Caches one ILog per name so a file appender is attached only once per logger name.
        /// </summary>
        private static readonly Dictionary<string, ILog> Loggers = new Dictionary<string, ILog>();

        private static readonly object LogSyncObj = new object();

        /// <summary>
        /// Threshold for the file appenders; Off disables file output entirely.
        /// </summary>
        private static Level MinimalFileLoggerLevel { get; set; }

        private Logger()
        {
            InternalLogger = new DummyLogger();
        }

        public Logger(string logName)
        {
            if (!_isInitialized)
            {
                InternalLogger = new DummyLogger();
                return;
            }

            InternalLogger = GetLogger(logName);
        }

        private ILog InternalLogger { get; set; }

        public static Logger Global { get; private set; }

        #region Static methods

        static Logger()
        {
            // Ensures Global is never null, even before Initialize.
            Global = new Logger();
        }

        /// <summary>
        /// The threshold is loaded before any logger is created because CreateLogger reads it.
        /// Global is replaced at the end so it picks up the configured logger.
        /// </summary>
        public static void Initialize(string settingsBaseFolder, string logFileFolder)
        {
            _settingsBaseFolder = settingsBaseFolder;
            _logFileFolder = logFileFolder;
            MinimalFileLoggerLevel = LoadFileLogThreshold();
            GetLogEmailSetting();
            _isInitialized = true;
            var section = (XmlElement)ConfigurationManager.GetSection("log4net");

            if (section != null)
            {
                log4net.Config.XmlConfigurator.Configure(section);
            }

            Global = new Logger(GlobalLoggerName);
        }

        /// <summary>
        /// Reads logger.config; logEmail is on only for a line exactly "logEmail=true", value
        /// case-insensitive. The last matching line wins, and a missing file leaves it off.
        /// </summary>
        private static void GetLogEmailSetting()
        {
            _logEmail = false;
            var settingsFilePath = Path.Combine(_settingsBaseFolder, "logger.config");

            if (!File.Exists(settingsFilePath))
            {
                return;
            }

            var settingsLines = File.ReadAllLines(settingsFilePath);

            foreach (var settingsLine in settingsLines)
            {
                if (string.IsNullOrWhiteSpace(settingsLine))
                {
                    continue;
                }

                var trimmedSetting = settingsLine.TrimStart();

                // Safe to index: whitespace-only lines were skipped, so the trimmed line has at
                // least one character.
                if (trimmedSetting[0] == '#')
                {
                    continue;
                }

                // A value containing '=' yields more than two parts and is ignored. The key is not
                // trimmed, so "logEmail =true" is ignored too.
                var keyValue = trimmedSetting.Split('=');

                if (keyValue.Length != 2 || keyValue[0] != "logEmail" || keyValue[1].ToLower() != "true")
                {
                    continue;
                }

                _logEmail = true;
            }
        }

        /// <summary>
        /// Returns the level of the first "fileLogThreshold=" line in logger.config, or Error when
        /// the file, the key or a known value is missing.
        /// </summary>
        private static Level LoadFileLogThreshold()
        {
            Level defaultLevel = Level.Error;
            var settingsFilePath = Path.Combine(_settingsBaseFolder, "logger.config");

            if (!File.Exists(settingsFilePath))
            {
                return defaultLevel;
            }

            var settingsLines = File.ReadAllLines(settingsFilePath);

            foreach (var settingsLine in settingsLines)
            {
                if (string.IsNullOrWhiteSpace(settingsLine))
                {
                    continue;
                }

                var trimmedSetting = settingsLine.TrimStart();

                if (trimmedSetting[0] == '#')
                {
                    continue;
                }

                var keyValue = trimmedSetting.Split('=');

                if (keyValue.Length != 2 || keyValue[0] != "fileLogThreshold")
                {
                    continue;
                }

                Level level;
                // An unknown value ends the search with the default instead of trying later lines.
                if (!Logger.StringNamesToLogLevelsMap.TryGetValue(keyValue[1], out level))
                {
                    return defaultLevel;
                }

                return level;
            }

            return defaultLevel;
        }

        private static ILog CreateLogger(string logName)
        {
            var logger = LogManager.GetLogger(logName);

            // Each logger gets its own file, named by logger name plus creation time, e.g.
            // "Plugins2015.03.07-02.15.log". The "hh" is a 12-hour clock, so morning and evening
            // runs can share a file name.
            if (MinimalFileLoggerLevel != Level.Off)
            {
                var fileName = logName + DateTime.Now.ToString("yyyy.MM.dd-hh.mm") + ".log";
                var patternLayout = new PatternLayout
                {
                    ConversionPattern = "%date [%thread] %level %logger - %message%newline"
                };
                patternLayout.ActivateOptions();

                // MinimalLock opens the file only for each write, so several appenders or
                // processes can append to it.
                var appender = new FileAppender
                {
                    LockingModel = new FileAppender.MinimalLock(),
                    File = Path.Combine(_logFileFolder, fileName),
                    Threshold = MinimalFileLoggerLevel,
                    Layout = patternLayout
                };
                appender.ActivateOptions();

                ((log4net.Repository.Hierarchy.Logger)logger.Logger).AddAppender(appender);
            }

            return logger;
        }

        /// <summary>
        /// The lookup and the add both take the lock, because a writer may resize the dictionary
        /// while another thread reads it.
        /// </summary>
        private static ILog GetLogger(string loggerName)
        {
            lock (LogSyncObj)
            {
                if (Loggers.ContainsKey(loggerName))
                {
                    return Loggers[loggerName];
                }

                var log = CreateLogger(loggerName);
                Loggers.Add(loggerName, log);
                return log;
            }
        }
        #endregion

        #region Direct logging methods

        public void Log(string s)
        {
            Info(s);
        }

        public void Debug(string s)
        {
            InternalLogger.Debug(s);
        }

        public void Info(string s)
        {
            InternalLogger.Info(s);
        }

        public void Warning(string s)
        {
            InternalLogger.Warn(s);
        }

        public void Error(string s)
        {
            InternalLogger.Error(s);
        }

        public void Error(Exception e)
        {
            InternalLogger.Error(e.ToString());
        }

        public void Error(string s, Exception e)
        {
            InternalLogger.Error(string.Format("{0} \n {1}", s, e));
        }

        public void Critical(string s)
        {
            InternalLogger.Fatal(s);
        }

        public bool LogEmail
        {
            get
            {
                return _logEmail;
            }
        }

        #endregion

        #region Logging methods through the Log level
        public void Log(LogLevel level, string s)
        {
            // Null for the discarding logger, so level-based calls are silently dropped before
            // Initialize.
            var innerLogger = InternalLogger.Logger;
            if (innerLogger != null)
            {
                innerLogger.Log(typeof(Logger), LogLevelsMap[level], s, null);
            }
        }

        #endregion
        /// <summary>
        /// No-op ILog used until the logger is initialized; it has a null Logger and every level
        /// disabled.
        /// </summary>
        private class DummyLogger : ILog, ILoggerWrapper
        {
            public DummyLogger()
            {
                Logger = null;
                IsDebugEnabled = false;
                IsInfoEnabled = false;
                IsWarnEnabled = false;
                IsErrorEnabled = false;
                IsFatalEnabled = false;
            }

            public ILogger Logger { get; private set; }

            public void Debug(object message)
            {                
            }

            public void Debug(object message, Exception exception)
            {
            }

            public void DebugFormat(string format, params object[] args)
            {                
            }

            public void DebugFormat(string format, object arg0)
            {
            }

            public void DebugFormat(string format, object arg0, object arg1)
            {
            }

            public void DebugFormat(string format, object arg0, object arg1, object arg2)
            {
            }

            public void DebugFormat(IFormatProvider provider, string format, params object[] args)
            {                
            }

            public void Info(object message)
            {                
            }

            public void Info(object message, Exception exception)
            {
            }

            public void InfoFormat(string format, params object[] args)
            {                
            }

            public void InfoFormat(string format, object arg0)
            {
            }

            public void InfoFormat(string format, object arg0, object arg1)
            {
            }

            public void InfoFormat(string format, object arg0, object arg1, object arg2)
            {
            }

            public void InfoFormat(IFormatProvider provider, string format, params object[] args)
            {                
            }

            public void Warn(object message)
            {                
            }

            public void Warn(object message, Exception exception)
            {
            }

            public void WarnFormat(string format, params object[] args)
            {                
            }

            public void WarnFormat(string format, object arg0)
            {
            }

            public void WarnFormat(string format, object arg0, object arg1)
            {
            }

            public void WarnFormat(string format, object arg0, object arg1, object arg2)
            {
            }

            public void WarnFormat(IFormatProvider provider, string format, params object[] args)
            {                
            }

            public void Error(object message)
            {               
            }

            public void Error(object message, Exception exception)
            {
            }

            public void ErrorFormat(string format, params object[] args)
            {                
            }

            public void ErrorFormat(string format, object arg0)
            {
            }

            public void ErrorFormat(string format, object arg0, object arg1)
            {
            }

            public void ErrorFormat(string format, object arg0, object arg1, object arg2)
            {
            }

            public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
            {                
            }

            public void Fatal(object message)
            {                
            }

            public void Fatal(object message, Exception exception)
            {
            }

            public void FatalFormat(string format, params object[] args)
            {               
            }

            public void FatalFormat(string format, object arg0)
            {
            }

            public void FatalFormat(string format, object arg0, object arg1)
            {
            }

            public void FatalFormat(string format, object arg0, object arg1, object arg2)
            {
            }

            public void FatalFormat(IFormatProvider provider, string format, params object[] args)
            {                
            }

            public bool IsDebugEnabled { get; set; }

            public bool IsInfoEnabled { get; private set; }

            public bool IsWarnEnabled { get; private set; }

            public bool IsErrorEnabled { get; private set; }

            public bool IsFatalEnabled { get; private set; }
        }
    }
}
