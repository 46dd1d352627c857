/*
 * Bridges the runtime-validation library's log events into this library's log4net loggers and
 * keeps a list of validation warnings. The constructor subscribes four static handlers to the
 * LogContext events, and each forwards a message at its own level to the logger
 * GlobalLogging.SelectLogger picks from the message's target assembly. The iteration and plot
 * methods set flags and the shared CollectionSource label, and warnings are kept only while a flag
 * is set. Dispose removes the handlers.
 */
using System;
using System.Collections.Generic;
using STF101.RuntimeValidation.logging;
using STF101.RuntimeValidation.validationRuntime;

namespace STF101.Interop
{
    /// <summary>
    /// Collects runtime warnings from the lib and presents them
    /// after an iteration has finished.
    /// </summary>
    internal sealed class RuntimeValidation : IDisposable
    {
        /// <summary>
        /// When both flags are false, incoming warnings are dropped.
        /// </summary>
        bool _isIterating;
        bool _isGeneratingPlot;
        bool _disposed;

        private readonly List<ValidationResult> _warnings = new List<ValidationResult>();

        /// <summary>
        /// Exposes the live list rather than a copy, so callers see later additions and can clear
        /// it.
        /// </summary>
        public List<ValidationResult> WarningMessagesRuntime => _warnings;

        public RuntimeValidation()
        {
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            STF101.RuntimeValidation.LoggingService.LogContext.ErrorLogged += new ErrorLoggedEventHandler(_onLibErrorLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.WarningLogged += new WarningLoggedEventHandler(_onLibWarningLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.InfoLogged += new InfoLoggedEventHandler(_onLibInfoLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.DebugLogged += new DebugLoggedEventHandler(_onLibDebugLogged);
        }

        private void UnsubscribeFromEvents()
        {
            // Each line builds a new delegate over the same static method, and such delegates
            // compare equal, so they match the ones added in the constructor.
            STF101.RuntimeValidation.LoggingService.LogContext.ErrorLogged -= new ErrorLoggedEventHandler(_onLibErrorLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.WarningLogged -= new WarningLoggedEventHandler(_onLibWarningLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.InfoLogged -= new InfoLoggedEventHandler(_onLibInfoLogged);
            STF101.RuntimeValidation.LoggingService.LogContext.DebugLogged -= new DebugLoggedEventHandler(_onLibDebugLogged);
        }

        /// <summary>
        /// These handlers are static and touch no instance state; a null or empty target assembly
        /// is allowed.
        /// </summary>
        private static void _onLibDebugLogged(string logMessage, string? targetAssembly)
        {
            GlobalLogging.SelectLogger(targetAssembly).Debug(logMessage);
        }

        private static void _onLibInfoLogged(string logMessage, string? targetAssembly)
        {
            GlobalLogging.SelectLogger(targetAssembly).Info(logMessage);
        }

        private static void _onLibWarningLogged(string logMessage, string? targetAssembly)
        {
            GlobalLogging.SelectLogger(targetAssembly).Warn(logMessage);
        }

        private static void _onLibErrorLogged(string logMessage, string? targetAssembly)
        {
            GlobalLogging.SelectLogger(targetAssembly).Error(logMessage);
        }

        private void OnIterationStarting()
        {
            _isIterating = true;
            // CollectionSource is reached through a static path, so all instances share it; either
            // end method resets it to "Other" even if the other flag is still set.
            STF101.RuntimeValidation.LoggingService.LogContext.CollectionSource = "Iteration";
        }

        private void OnIterationEnded()
        {
            _isIterating = false;
            STF101.RuntimeValidation.LoggingService.LogContext.CollectionSource = "Other";
        }

        private void OnPlotGenerationEnded()
        {
            _isGeneratingPlot = false;
            STF101.RuntimeValidation.LoggingService.LogContext.CollectionSource = "Other";
        }

        private void OnPlotGenerationStarting()
        {
            _isGeneratingPlot = true;
            STF101.RuntimeValidation.LoggingService.LogContext.CollectionSource = "Plot";
        }

        /// <summary>
        /// A result is stored only while an iteration or plot is running; after OnIterationEnded
        /// with no plot running, it is discarded.
        /// </summary>
        private void _onLibWarningRaised(ValidationResult validationResult)
        {
            if (!_isIterating && !_isGeneratingPlot)
                return;

            _warnings.Add(validationResult);
        }

        public void Dispose()
        {
            this.UnsubscribeFromEvents();
        }

        /// <summary>
        /// The _disposed flag makes repeated calls to this overload unsubscribe only once; the
        /// public Dispose calls UnsubscribeFromEvents directly and does not set the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                this._disposed = true;
                this.UnsubscribeFromEvents();
            }
        }
    }
}
