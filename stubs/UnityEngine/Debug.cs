// Stand-in for Unity's Debug: logs go to standard output with their level, filtered by Debug.logger.filterLogType.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's LogType also has Assert = 1, which this stub leaves out.
    /// </summary>
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger
    {
        LogType filterLogType { get; set; }

        bool logEnabled { get; set; }

        bool IsLogTypeAllowed(LogType logType);

        void Log(LogType logType, object message);
    }

    public class Logger : ILogger
    {
        public LogType filterLogType { get; set; }

        public bool logEnabled { get; set; }

        public Logger()
        {
            filterLogType = LogType.Log;
            logEnabled = true;
        }

        public bool IsLogTypeAllowed(LogType logType)
        {
            if (!logEnabled) return false;
            if (logType == LogType.Exception) return true;
            return filterLogType == LogType.Exception || logType <= filterLogType;
        }

        public void Log(LogType logType, object message)
        {
            if (!IsLogTypeAllowed(logType)) return;
            lock (this) Console.WriteLine("[" + logType + "] " + message);
        }
    }

    public static class Debug
    {
        static readonly ILogger defaultLogger = new Logger();

        public static ILogger logger { get { return defaultLogger; } }

        public static void Log(object message) { defaultLogger.Log(LogType.Log, message); }

        public static void LogWarning(object message) { defaultLogger.Log(LogType.Warning, message); }

        public static void LogError(object message) { defaultLogger.Log(LogType.Error, message); }

        public static void LogException(Exception exception) { defaultLogger.Log(LogType.Exception, exception); }
    }
}
