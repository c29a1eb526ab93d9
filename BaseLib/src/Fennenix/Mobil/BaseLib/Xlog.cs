using System;

using System.Threading;
using GUILayer;

namespace Fennenix.Mobil.BaseLib {

    public class XLog
    {
        /// <summary>
        /// Bits for the Log mask. InitLog takes the OR of the wanted flags, e.g.
        /// Exception|Error|Warning = 0x7.
        /// </summary>
        [Flags]
        public enum ELogLevel {

            Info1                       = 0x00000100,                       //!< Programminformation auf Abteilungsleiterebene,   Position 2 1 1
            Info2                       = 0x00000200,                       //!< Programminformation auf Gruppenleiterebene,      Position 2 1 2
            Info3                       = 0x00000400,                       //!< Programminformation auf Sachbearbeiterebene,     Position 2 1 4
            Info4                       = 0x00000800,
            Info5                       = 0x00001000,
            Info6                       = 0x00002000,                       //!< Alles was eigentlich nicht gelogt werden muß  2 1 0 0
            Info7                       = 0x00004000,                       //!< Alles was eigentlich nicht gelogt werden muß  2 0 0 1
            Info8                       = 0x00008000,                       //!< Alles was eigentlich nicht gelogt werden muß  2 0 0 2

            SendMgmt                    = 0x00010000,                       //! Alle Sen/Recs

            UserFlag1                   = 0x00100000,                       //!< Alles was eigentlich nicht gelogt werden muß
            UserFlag2                   = 0x00200000,                       //!< Alles was eigentlich nicht gelogt werden muß
            UserFlag3                   = 0x00400000,                       //!< Alles was eigentlich nicht gelogt werden muß
            UserFlag4                   = 0x00800000,                       //!< Alles was eigentlich nicht gelogt werden muß

            Performance1                = 0x01000000,                       //!< Alles was eigentlich nicht gelogt werden muß
            Performance2                = 0x02000000,                       //!< Alles was eigentlich nicht gelogt werden muß
            Performance3                = 0x04000000,                       //!< Create - Destroy
            Performance4                = 0x08000000,                       //!< OnCreate - OnDestroy

            Exception                   = 0x00000001,                       //!< Ausnahmebedingungen des Programms
            Error                       = 0x00000002,                       //!< Fehler in seltenen Ausnahmesituationen,               Position 1 1 1
            Warning                     = 0x00000004,                       //!< Potentielle Fehlerquelle oder nicht optimale Nutzung, Position 1 1 2

            Call1                       = 0x00000010,                       //!< Funktionsaufrufe von Methoden:                Funktion mit 1-5 Parameter
            Call2                       = 0x00000020,                       //!< Funktionsaufrufe von Methoden:                Funktion mit 6-10 Parameter
            Call3                       = 0x00000040,                       //!< Funktionsaufrufe von Methoden:                Funktion mit 11-15 Parameter
            Call4                       = 0x00000080                        //!< Funktionsaufrufe von Methoden:                Funktion mit 15-... Parameter
        }

        /// <summary>
        /// These are plain values, not flags. DebugLog only writes entries that equal the
        /// configured value, or every entry when the value is All.
        /// </summary>
        public enum EDebugLogLevel
        {
            Info                        = 1,
            Debug                       = 2,
            Error                       = 3,
            Exception                   = 4,
            Warning                     = 5,
            All                         = 6,

            // Spellings the callers use for the levels above.
            info = Info, eDbgLog_Info = Info, eImportant = Info,
            trace = Debug, Trace = Debug, Detail_2 = Debug

        }

        /// <summary>
        /// Both masks start at zero, so nothing is logged until InitLog or InitDebugLog is called.
        /// </summary>
        static int m_i4LogLevel			= 0;
        static int m_i4DebugLogLevel    = 0;

        static XLog m_cInstance         = null;

        /// <summary>
        /// Each new instance replaces the global one, so the most recently built instance, or a
        /// subclass of it, receives every static log call.
        /// </summary>
        public XLog()
        {
            m_cInstance = this;
        }
        /// <summary>
        /// The check and the assignment are not synchronised, so two threads calling this at the
        /// same time could each create an instance.
        /// </summary>
        public static XLog TryToCreate()
        {
            if (m_cInstance == null)
            {
                m_cInstance = new XLog();
            }
            return m_cInstance;
        }
        public static void SetInstance(XLog instance) 
        {
            m_cInstance = instance;
        }
    

    /// <summary>
    /// Initialisiert die Log-Maske für das Log_....
    /// </summary>
        public static void InitLog(int i4LogLevel)
        {
            m_i4LogLevel = i4LogLevel;
        }
    /// <summary>
    /// Initialisiert die Log-Maske für das DebugLog-...
    /// </summary>
        public static void InitDebugLog(int i4LogLevel)
        {
            m_i4DebugLogLevel = i4LogLevel;
        }

    //!
    //! \brief   Sende eine Statusmeldung an die Standardausgabe.
    //!
    //! \param   [in] formatString Format-Kommando für die Ausgabe.
    //! \param   [in] pars         Parameterliste für die Ausgabe.
    //!
    //! \return  void
    //!
    public static void Log(XLog.ELogLevel eLogLevel, string sFormatString, params object[] pars)
    {
        // Without an instance, log calls are silently dropped.
        if (m_cInstance != null)
       m_cInstance.createLogEntry(eLogLevel, sFormatString, pars);
    }

    public virtual void createLogEntry(XLog.ELogLevel eLogLevel, String sFormatString, params object[] pars)
    {
        // An entry is written if any of its bits overlap the mask, so a value with several flags
        // passes when one of them is enabled.
        if ((eLogLevel & (ELogLevel)(m_i4LogLevel)) != 0)
            PIDevice.LogLine(Thread.CurrentThread.Name + "  " + sFormatString, pars);
    }

    public static void DebugLog(XLog.EDebugLogLevel eLogLevel, String sFormatString, params object[] pars)
    {
        if (m_cInstance != null)
            m_cInstance.createDebugLogEntry(eLogLevel, sFormatString, pars);
    }

    public virtual void createDebugLogEntry(XLog.EDebugLogLevel eLogLevel, string sFormatString, params object[] pars)
    {
        if (m_i4DebugLogLevel > 0)
        {
            // All writes every level. Any other value writes only that one level, not that level
            // and those below it.
            if (m_i4DebugLogLevel == (int)EDebugLogLevel.All)
            {
                PIDevice.LogMessage((PIDevice.EDebugLogLevel)eLogLevel, Thread.CurrentThread.Name+"  "+sFormatString, pars);
            }
            else
            {
                if (eLogLevel == (EDebugLogLevel) m_i4DebugLogLevel)
                    PIDevice.LogMessage((PIDevice.EDebugLogLevel)eLogLevel, Thread.CurrentThread.Name + "  " + sFormatString, pars);
            }
        }
    }

    public static void LogException(Exception ex)
    {
        while (ex.InnerException != null) ex = ex.InnerException;
        
        Log(ELogLevel.Exception, "!!! Exception : {0}", ex.GetType());
        Log(ELogLevel.Exception, "!!! Message   : {0}", ex.Message);
        Log(ELogLevel.Exception, "!!! Stack     : {0}", ex.StackTrace);
    }

    public void Breakpoint()
    {
    }
}
}
