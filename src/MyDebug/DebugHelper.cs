/*
 * Sends Trace output to a file and measures elapsed milliseconds from one shared static start
 * time. InitializeDebugger adds a file listener that Release later flushes and closes. StartTimer
 * must run before StopTimer or EndTimer, since both read the start time it stores.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.IO;

namespace MyDebug
{
    class DebugHelper
    {
		/// <summary>
		/// Start time written by StartTimer and read by both stop methods.
		/// </summary>
		static DateTime dt;

		public static void InitializeDebugger(string FileName)
		{	
            // If the file cannot be opened, the exception is ignored and Trace gets no file
            // listener.
            try
			{
				// Passing false overwrites any existing file instead of appending to it.
				StreamWriter tw1 = new StreamWriter(FileName, false, System.Text.Encoding.Default);
                TextWriterTraceListener tl = new TextWriterTraceListener(tw1);
                Trace.Listeners.Add(tl);
            }
			catch (Exception)
			{
            }
        }

        public static void StartTimer()
        {
			dt = DateTime.MinValue;
			dt = DateTime.Now;
        }

        public static string StopTimer()
        {
			int secDelta, milisecDelta;
			DateTime ts = DateTime.Now;

			// Whole seconds are counted from the start, across minutes. For example, 10.900 to
			// 12.100 gives 2*1000 + (100-900) = 1200 ms, and a negative seconds delta returns "bad".
			secDelta = (int)(ts.Ticks / TimeSpan.TicksPerSecond - dt.Ticks / TimeSpan.TicksPerSecond);
			milisecDelta = ts.Millisecond - dt.Millisecond;

			if (secDelta == 0)
				return milisecDelta.ToString();
			else
			if (secDelta > 0)
			{
				milisecDelta = milisecDelta + secDelta*1000;
				return milisecDelta.ToString();
			}

			return "bad";
        }

		/// <summary>
		/// Same calculation as StopTimer, but it returns the count as an int, and -1 where
		/// StopTimer returns "bad".
		/// </summary>
		public static int EndTimer()
		{
			int secDelta;
			DateTime ts = DateTime.Now;

			secDelta = (int)(ts.Ticks / TimeSpan.TicksPerSecond - dt.Ticks / TimeSpan.TicksPerSecond);

			if (secDelta == 0)
			{
				return ts.Millisecond - dt.Millisecond;
			}
			else
				if (secDelta > 0)
					return secDelta*1000 + (ts.Millisecond - dt.Millisecond);

			return -1;
		}

		public static void Report(string Message)
		{
		}

		public static void Indent()
		{
		}

		public static void UnIndent()
		{
		}

		internal static void Release()
		{
			// Flushes and closes every listener, the file writers of InitializeDebugger with them.
			Trace.Close();
		}
    }
}
