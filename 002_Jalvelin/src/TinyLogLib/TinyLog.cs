/*
 * Logs through one shared instance to trace listeners and the Windows event log. Debug messages go
 * only to trace output; info, warning and error messages also reach the event log under a fixed
 * source, and exceptions are logged as errors.
 */
using System;
using System.Diagnostics;

namespace TinyLogLib
{
	public class TinyLog
	{
		const string source="Advanced Access Control";

		public static readonly TinyLog Singleton = new TinyLog();

		private TinyLog()
		{
		}

		public void LogDebug(string message)
		{
			Trace.WriteLine(DateTime.Now+"\tDEBUG\t\t"+message);
		}

		public void LogInfo(string message)
		{
			LogMessage(message, EventLogEntryType.Information);
			Trace.WriteLine(DateTime.Now+"\tINFO\t\t"+message);
		}

		public void LogWarning(string message)
		{
			LogMessage(message, EventLogEntryType.Warning);
			Trace.WriteLine(DateTime.Now+"\tWARNING\t\t"+message);
		}

		public void LogError(string message)
		{
			LogMessage(message, EventLogEntryType.Error);
			Trace.WriteLine(DateTime.Now+"\tERROR\t\t"+message);
		}

		public void LogException(Exception ex)
		{
			string message = string.Empty;
			if(ex != null)
			{
				message = string.Format("Exception: {0}{1}{2}",ex.Message, Environment.NewLine, ex.ToString());
			}
			else
			{
				message = "Exception was null";
			}
			LogError(message);
		}

		/// <summary>
		/// Core Logging method
		/// </summary>
		void LogMessage(string message, EventLogEntryType logType)
		{
			// Event log failures are swallowed, so a failed write does not stop the caller, which
			// still writes its trace line afterwards.
			try
			{
				if (message != null)
				{
					EventLog.WriteEntry(source, message, logType);
				}
			} catch { }
		}
	}
}
