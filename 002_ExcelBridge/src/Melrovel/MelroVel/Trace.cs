/*
 * Two logging entry points: d sends its text at debug level, and Event builds one line from
 * message and data and takes the log4net level from eLogLevel.
 */
using log4net;

namespace MelroVel
{
    public enum eLogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR
    }

    /// <summary>Writes to log4net's "MelroVel" logger.</summary>
    public static class Trace
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Trace).Assembly, "MelroVel");

        public static void d(string message)
        {
            Log.Debug(message);
        }

        /// <summary>Logs an event by its id with its data at the given level.</summary>
        public static void Event(string message, object data, bool notify, eLogLevel level)
        {
            // With null data only message is logged; otherwise data is appended as "message: data"
            // using its ToString text.
            string text = data == null ? message : message + ": " + data;
            switch (level)
            {
                case eLogLevel.DEBUG: Log.Debug(text); break;
                case eLogLevel.INFO: Log.Info(text); break;
                case eLogLevel.WARN: Log.Warn(text); break;
                // ERROR, and any value outside the first three, is logged as an error.
                default: Log.Error(text); break;
            }
        }
    }
}
