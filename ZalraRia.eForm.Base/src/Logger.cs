/*
 * Writes messages to the Windows event log under one fixed source, registering that source under
 * the given log name on first use; the debug variant writes only while GlobalEvent.IsDebugMode
 * finds its marker file beside the assembly.
 */
using System.Diagnostics;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// 로깅 함수
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// 디버깅 모드에서만 동작
        /// </summary>
        /// <param name="logName"></param>
        /// <param name="loggingContents"></param>
        /// <param name="eventEntryType"></param>
        /// <param name="eventId"></param>
        public static void WriteDebugEventLog(string logName,string loggingContents, System.Diagnostics.EventLogEntryType eventEntryType, int eventId)
        {
            if ( GlobalEvent.IsDebugMode)
            {
                WriteEventLog(logName, loggingContents, eventEntryType, eventId);
            }
        }

        public static void WriteEventLog(string logName, string loggingContents, System.Diagnostics.EventLogEntryType eventEntryType, int eventId)
        {
            string eventSource = "Contoso e-Form";

            try
            {
                if (!EventLog.SourceExists(eventSource))
                {
                    // The source is bound to logName only at this first registration, so later
                    // calls passing a different logName still write to the original log.
                    System.Diagnostics.EventLog.CreateEventSource(eventSource, logName);
                }
            }
            catch (System.Security.SecurityException)
            {
                // A security failure while checking or registering the source drops the entry
                // silently.
                return;
            }

            EventLog.WriteEntry(eventSource, loggingContents, eventEntryType, eventId);

        }
    }
}
