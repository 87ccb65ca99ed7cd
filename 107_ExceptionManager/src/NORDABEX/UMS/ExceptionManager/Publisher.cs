/*
 * Wraps one NLog logger. Publish logs exceptions at Error level, Debug logs plain messages, and
 * Log maps a local level enum onto NLog levels. ReadLog, ReadLogBytes and LogExists find the log
 * through the file target named "fileTarget": they render its file-name layout with an Error-level
 * event, so the path they reach is the one Publish writes to.
 */
using System;
using System.IO;
using NORDABEX.UMS.Shared.Models.Admin;
using NLog;
using NLog.Targets;

namespace NORDABEX.UMS.ExceptionManager
{
    public static class NLogLogLevelEx
    {
        /// <summary>
        /// Off, and any value outside the six named cases, maps to LogLevel.Off.
        /// </summary>
        public static LogLevel GetLogLevel(this NLogLogLevel logLevel)
        {
            switch (logLevel)
            {
                case NLogLogLevel.Trace:
                    return LogLevel.Trace;
                case NLogLogLevel.Debug:
                    return LogLevel.Debug;
                case NLogLogLevel.Info:
                    return LogLevel.Info;
                case NLogLogLevel.Warn:
                    return LogLevel.Warn;
                case NLogLogLevel.Error:
                    return LogLevel.Error;
                case NLogLogLevel.Fatal:
                    return LogLevel.Fatal;
                default:
                    return LogLevel.Off;
            }
        }
    }

    public enum NLogLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        Off
    }

    public class Publisher
    {
        /// <summary>
        /// GetCurrentClassLogger names the logger after the Publisher class, so NLog rules must
        /// match that name for any of these methods to write.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private const string PUBLISER_TARGET = "fileTarget";

        /// <summary>
        /// Publishes the exception
        /// </summary>
        /// <param name="exception">Exception</param>
        public static void Publish(Exception exception)
        {
            // The enabled check skips building the event when Error logging is off, and null
            // exceptions are ignored.
            if (logger.IsErrorEnabled && exception != null)
            {
                LogEventInfo logEvent = new LogEventInfo(LogLevel.Error, logger.Name, exception.Message);
                logEvent.Exception = exception;
                // Passing typeof(Publisher) as the wrapper type lets NLog report the caller's call
                // site rather than this method.
                logger.Log(typeof(Publisher), logEvent);
            }
        }


        /// <summary>
        /// Used to track record related processing
        /// </summary>
        /// <param name="message"></param>
        public static void Debug(string message)
        {

            if (logger.IsDebugEnabled && !string.IsNullOrEmpty(message))
            {
                LogEventInfo logEvent = new LogEventInfo(LogLevel.Debug, logger.Name, message);
                logger.Log(typeof(Publisher), logEvent);
            }
        }

        public static void Log(string message, NLogLogLevel logLevel)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;

            // Unlike Publish and Debug there is no enabled check here; NLog filters by level
            // itself. Whitespace-only messages are dropped, while Debug drops only null or empty
            // ones.
            logger?.Log(typeof(Publisher), new LogEventInfo(logLevel.GetLogLevel(), logger?.Name, message));
        }

        /// <summary>
        /// A missing target yields an empty path, which File.Exists reports as false, so the result
        /// is "No log file found.". Any exception, such as a null configuration or an unreadable
        /// file, is returned as text instead of being thrown.
        /// </summary>
        public static string ReadLog()
        {
            try
            {
                var strLogReturn = string.Empty;

                var logFilePath = GetLogFilePath(PUBLISER_TARGET);
                if (File.Exists(logFilePath))
                {
                    strLogReturn += File.ReadAllText(logFilePath);
                }

                if (string.IsNullOrWhiteSpace(strLogReturn))
                {
                    return "No log file found.";
                }
                else
                {
                    return strLogReturn;
                }
            }
            catch (Exception e)
            {
                return "Problem loading log file." + Environment.NewLine + e.Message;
            }
        }

        /// <summary>
        /// Success is true only when the file exists. Otherwise FileContents is an empty array and
        /// FilePath may be empty. ReadLogBytes has no catch, so errors from GetLogFilePath reach
        /// the caller.
        /// </summary>
        public static LogFile ReadLogBytes()
        {
            var byteLogReturn = new byte[] {};
            var subFilePath = string.Empty;
            var found = false;

            subFilePath = GetLogFilePath(PUBLISER_TARGET);
            if (File.Exists(subFilePath))
            {
                byteLogReturn = File.ReadAllBytes(subFilePath);
                found = true;
            }

            return new LogFile()
            {
                FilePath = subFilePath,
                FileContents = byteLogReturn,
                Success = found
            };
        }

        public static bool LogExists()
        {
            return File.Exists(GetLogFilePath(PUBLISER_TARGET));
        }

        private static string GetLogFilePath(string targetName)
        {
            // The target with this name must be a FileTarget, because a target of another type
            // makes the cast throw InvalidCastException.
            var target = (FileTarget)LogManager.Configuration.FindTargetByName(targetName);
            if (target == null)
                return string.Empty;

            // Rendering with an Error-level event resolves any level-dependent file name to the
            // file Publish writes. Path.GetFullPath resolves a relative name against the current
            // directory.
            var logEventInfo = new LogEventInfo { Level = LogLevel.Error };
            return Path.GetFullPath(target.FileName.Render(logEventInfo));
        }
    }
}
