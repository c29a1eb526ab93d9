using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Fennenix.Mobil.BaseLib
{
    /// <summary>
    /// The app's log: each message whose level InitLogging enabled is written to the logcat and
    /// appended as one line to the log file (pLogFile), which LogfileWorkerProcess uploads.
    /// </summary>
    public class Logging
    {
        public enum LogLevel
        {
            Trace, Debug, Info, Warning, Error, Fatal, All,
            // The same levels under the other names the callers write.
            TRACE = Trace, Verbose = Trace, kVerbose = Trace, temp = Trace, TODO = Trace,
            DEBUG = Debug, debug = Debug, dbg = Debug, LogDebug = Debug,
            INFO = Info, info = Info, Information = Info, eInformation = Info, Event = Info, Independent = Info, kStandard = Info, lvUser = Info, lvNotice = Info,
            WARN = Warning, Warn = Warning, Warn0 = Warning, WARNING = Warning,
            ERROR = Error, error = Error, eError = Error, kError = Error, lvError = Error, LogError = Error, Exception = Error, exception = Error,
            FATAL = Fatal, fatal = Fatal, Severe = Fatal, SEVERE = Fatal, severe = Fatal, lvFatal = Fatal
        }

        private const string APP_LOG_PATH = "MTLog";

        static Logging m_cInstance = null;
        static List<LogLevel> m_lLogLevels = new List<LogLevel>();
        static string m_sLogFile = null;
        static readonly object m_oLock = new object();
        // Written names of the levels (the aliases share their values).
        static readonly string[] m_asLevelNames = { "TRACE", "DEBUG", "INFO", "WARNING", "ERROR", "FATAL", "ALL" };

        public static void SetInstance(Logging instance)
        {
            m_cInstance = instance;
        }

        /// <summary>
        /// Sets the levels that are logged (LogLevel.All logs every level) and opens today's log file.
        /// </summary>
        public static void InitLogging(List<LogLevel> logLevels)
        {
            m_lLogLevels = logLevels;
            // The folder of the other logs (PIDevice), which MobileTrackPurger cleans up.
            string sFolder = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, APP_LOG_PATH);
            Directory.CreateDirectory(sFolder);
            m_sLogFile = Path.Combine(sFolder, string.Format("MTLog_{0:yyyy-M-d}.txt", DateTime.Today));
        }

        public static string pLogFile()
        {
            return m_sLogFile;
        }

        /// <summary>
        /// Closes the log file so it can be renamed and sent; the next message starts a new one.
        /// </summary>
        public static void StopLogging()
        {
            // Each message opens and closes the file itself: this only waits for a write in progress.
            lock (m_oLock) { }
        }

        public static void AddMessage(LogMessage message)
        {
            // Without an instance, messages are dropped.
            if (m_cInstance != null)
                m_cInstance.AppendMessage(message);
        }

        public virtual void AppendMessage(LogMessage message)
        {
            if (!m_lLogLevels.Contains(LogLevel.All) && !m_lLogLevels.Contains(message.peLevel))
                return;

            string sLevel = m_asLevelNames[(int)message.peLevel];
            Android.Util.Log.Info("MTRACK", sLevel + " " + message.psMessage);
            if (String.IsNullOrEmpty(m_sLogFile))
                return;
            try
            {
                lock (m_oLock)
                {
                    using (StreamWriter w = new StreamWriter(m_sLogFile, true))
                    {
                        w.WriteLine("{0:yyyy-MM-dd_HH:mm:ss}|{1}|{2}|{3}", DateTime.Now, sLevel, Thread.CurrentThread.Name, message.psMessage);
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Exception write log");
            }
        }
    }

    public class LogMessage
    {
        public Logging.LogLevel peLevel { get; set; }
        public string psMessage { get; set; }

        public LogMessage()
        {
        }

        public LogMessage(Logging.LogLevel level, string message)
        {
            peLevel = level;
            psMessage = message;
        }
    }
}
