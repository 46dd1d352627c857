using System.Reflection;
using System.Windows;
using MelroVel;
using log4net;

namespace STF101.Interop
{
    /// <summary>
    /// Central logging and diagnostics initializer for the STF101 interop library.
    /// </summary>
    public static class GlobalLogging
    {
        private static IUiService? _uiService;

        /// <summary>
        /// Gets the log4net logger instance for the library.
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(Assembly.GetExecutingAssembly().GetName().Name);

        /// <summary>
        /// Shared adapter used for notifying the UI.
        /// </summary>
        public static IUiService? UiService
        {
            get
            {
                return _uiService;
            }
        }

        /// <summary>
        /// Initializes optional global services for logging and notifications.
        /// </summary>
        public static void Initialize(IUiService? uiService)
        {
            // A null argument never clears an earlier service, so once set, the UI service stays
            // in place for the rest of the process.
            if (uiService != null)
            {
                _uiService = uiService;
            }
        }

        /// <summary>
        /// Only the exact name "MelroVel" or a null or empty target goes to the MelroVel logger; any other
        /// non-empty name goes to the STF101 logger.
        /// </summary>
        internal static ILog SelectLogger(string? targetAssembly) => ((!string.IsNullOrEmpty(targetAssembly)) ? ((targetAssembly == "MelroVel") ? MelroVelLog : LibLog) : MelroVelLog)!;

        /// <summary>
        /// Restarts logging (useful between sessions or runs).
        /// </summary>
        public static void RestartLog()
        {
            // Writes the marker at both Fatal and Info level, so it shows up in appenders filtered
            // at either threshold.
            Log.Fatal("Log restart");
            Log.Info("Log restart");
        }

        public static bool IsInitialized
        {
            // True only once a non-null UI service has been supplied; logging works without it.
            get { return _uiService != null; }
        }

        /// <summary>
        /// Opens the current log4net log destination.
        /// </summary>
        public static void OpenLog()
        {
            LogSetup.OpenCurrentLog();
        }

        internal static readonly ILog? LibLog = LogManager.GetLogger("STF101");
        internal static readonly ILog? MelroVelLog = LogManager.GetLogger("MelroVel");
    }
}
