namespace IxriLor.Client.Common
{
    using System;
    using System.Diagnostics;

    /// <summary>Writes the client's debug and error messages to System.Diagnostics.Trace.</summary>
    public static class Logger
    {
        public static void DebugFormat(string source, string format, params object[] args)
        {
            // Formatted only when args are given: callers pass exception text as the format.
            Trace.WriteLine(args.Length == 0 ? format : string.Format(format, args), source);
        }

        public static void Error(string source, Exception ex)
        {
            Trace.TraceError("{0}: {1}", source, ex);
        }
    }
}
