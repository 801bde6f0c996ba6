using System;
using System.Diagnostics;

namespace TinyLogLib
{
    /// <summary>
    /// TinyLog is a very simple logging solution, independent of Log4Net.
    /// It writes to Trace and, where the event source exists, to the Application EventLog.
    /// </summary>
    public class TinyLog
    {
        // 'source' is name source that will be used to write to EventLog.
        private const string source = "Advanced Access Control";
        /// <summary>
        /// One shared instance; the private constructor blocks others.
        /// </summary>
        public static readonly TinyLog Singleton = new TinyLog();
        private TinyLog()
        {

        }

        /// <summary>
        /// Only wrote to Tarce (example in DbgView)
        /// </summary>
        /// <param name="message"></param>
        public void LogDebug(string message)
        {
            // Debug messages go to Trace only, never to the event log.
            Trace.WriteLine(DateTime.Now + "\tDEBUG\t\t" + message);
        }

        public void LogInfo(string message)
        {
            // The event log is written first; the Trace line below still runs if that write fails,
            // since LogMessage swallows its errors.
            LogMessage(message, EventLogEntryType.Information);

            Trace.WriteLine(DateTime.Now + "\tINFO\t\t" + message);
        }

        public void LogWarning(string message)
        {
            LogMessage(message, EventLogEntryType.Warning);

            Trace.WriteLine(DateTime.Now + "\tWARNING\t\t" + message);
        }

        public void LogError(string message)
        {
            LogMessage(message, EventLogEntryType.Error);

            Trace.WriteLine(DateTime.Now + "\tERROR\t\t" + message);
        }

        public void LogException(Exception ex)
        {
            string message = string.Empty;
            if (ex != null)
                message = string.Format("Exception: {0}{1}{2}", ex.Message, Environment.NewLine, ex.ToString());
            else
                message = "Exception was null";

            LogError(message);
        }


        /// <summary>
        /// Writing under this source can fail, for example when the source is not registered; any
        /// failure is ignored so logging never throws to the caller.
        /// </summary>
        private void LogMessage(string message, EventLogEntryType logType)
        {
            try
            {
                if (message != null)
                    EventLog.WriteEntry(source, message, logType);
            }
            catch
            {
                // At a minimum there is Trace.WriteLine which is good enough
            }
        }
    }
}
