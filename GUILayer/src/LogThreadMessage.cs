using System;

namespace GUILayer
{
    /// <summary>
    /// Record for one log entry handed to a logging thread; level and message are always set by the
    /// constructors.
    /// </summary>
    public class LogThreadMessage
    {
        public string psLogMessage { get; set; }
        public PIDevice.LogLevelThread eLogLevel { get; set; }
        public DateTime dtLogTime { get; set; }
        public string psLogClass { get; set; }

        /// <summary>
        /// dtLogTime is not set here, so it stays DateTime.MinValue until the caller assigns it.
        /// </summary>
        public LogThreadMessage(PIDevice.LogLevelThread logLevel, string message)
        {
            psLogMessage = message;
            eLogLevel = logLevel;
        }

        public LogThreadMessage(PIDevice.LogLevelThread logLevel, string message, string logClass)
        {
            psLogMessage = message;
            eLogLevel = logLevel;
            psLogClass = logClass;
        }
    }
}
