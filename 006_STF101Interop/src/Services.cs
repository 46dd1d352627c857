using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using Microsoft.Office.Interop.Excel;
using STF101.Interop.Constants;
using STF101.Interop.Reports.Standard;

namespace STF101.Interop
{
    /// <summary>The add-in's user interaction around the workbook.</summary>
    public static class Uiu
    {
        public const string Collapse_ModelWarningOccured = "Collapse model warning";
        public const string Buckling_ModelWarningOccured = "Propagating buckling model warning";
        public const string Burst_ModelWarningOccured = "Burst model warning";
        public const string LC_ModelWarningOccured = "Load controlled model warning";
        public const string DC_ModelWarningOccured = "Displacement controlled model warning";

        /// <summary>Puts the case sheet back, made from the workbook's clean case template, when it is missing.</summary>
        public static void ReAttachDeletedCaseSheet(string model, Application xlApp)
        {
            var sheets = xlApp.ActiveWorkbook.Sheets.Cast<Worksheet>().ToList();
            var template = sheets.FirstOrDefault(s => s.Name == CASES.TEMPLATESHEETNAME);
            if (template == null || sheets.Any(s => s.Name == STF101.Constants.SHEET_CASE))
                return;
            template.Copy(Type.Missing, sheets.Last());
            xlApp.ActiveWorkbook.Sheets[xlApp.ActiveWorkbook.Sheets.Count].Name = STF101.Constants.SHEET_CASE;
        }

        /// <summary>The add-in makes no validation report, so there is nothing to ask before a report is built.</summary>
        public static void PromptCreateValidationReport(ReportBase report, ExcelAdapter adapter)
        {
        }
    }

    public static class Download
    {
        /// <summary>
        /// Brings the workbook's data into the model. ExcelIO.Map reads each bound cell as it binds it, so by the
        /// time the handlers are attached the data is already down and nothing is left to fetch.
        /// </summary>
        public static void Data(string model, bool inputs, bool cases, bool results)
        {
        }
    }

    /// <summary>The diagnostics log: one file that every log4net logger of the add-in writes to.</summary>
    public static class LogSetup
    {
        private static bool _configured;

        public static string LogFilePath => Path.Combine(Path.GetTempPath(), "STF101", "STF101.log");

        internal static void Configure()
        {
            if (_configured)
                return;
            _configured = true;
            var layout = new PatternLayout("%date %-5level %logger - %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender { File = LogFilePath, AppendToFile = true, Layout = layout };
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogSetup).Assembly), appender);
        }

        public static void OpenCurrentLog()
        {
            Process.Start(new ProcessStartInfo(LogFilePath) { UseShellExecute = true });
        }
    }

    public static class LogProvider
    {
        public static string LogFilePath => LogSetup.LogFilePath;

        public static ILog GetLogger(Type type)
        {
            LogSetup.Configure();
            return LogManager.GetLogger(type);
        }
    }

    /// <summary>The dialog that asks which design reports to make; it shows through the UI service it is given.</summary>
    public static class DesignForm
    {
        public static IUiService UiService { get; private set; }

        public static void InjectUiService(IUiService uiService) => UiService = uiService;
    }

    /// <summary>The dialog that asks which load interaction reports to make.</summary>
    public static class LoadForm
    {
        public static IUiService UiService { get; private set; }

        public static void InjectUiService(IUiService uiService) => UiService = uiService;
    }

    public static class ExcelApp
    {
        public static IUiService UiService => GlobalLogging.UiService;
    }

    public static class SysService
    {
        /// <summary>The folder that holds the report template workbook.</summary>
        public static string GetTemplatePath() => STF101.Constants.SoftwareInstallPath;
    }
}

namespace STF101.Interop.Loggers
{
    public static class LogHelper
    {
        public static ILog GetLogger() => GlobalLogging.Log;
    }
}

namespace STF101.RuntimeValidation.logging
{
    public delegate void ErrorLoggedEventHandler(string logMessage, string targetAssembly);
    public delegate void WarningLoggedEventHandler(string logMessage, string targetAssembly);
    public delegate void InfoLoggedEventHandler(string logMessage, string targetAssembly);
    public delegate void DebugLoggedEventHandler(string logMessage, string targetAssembly);
}

namespace STF101.RuntimeValidation.LoggingService
{
    using STF101.RuntimeValidation.logging;

    /// <summary>Where the model library's log messages go; CollectionSource says what is running.</summary>
    public static class LogContext
    {
        public static event ErrorLoggedEventHandler ErrorLogged;
        public static event WarningLoggedEventHandler WarningLogged;
        public static event InfoLoggedEventHandler InfoLogged;
        public static event DebugLoggedEventHandler DebugLogged;

        public static string CollectionSource { get; set; }
    }
}

namespace STF101.Utility
{
    using STF101.Interop;

    public static class KnockDown
    {
        /// <summary>
        /// The girth weld factor α_gw from the pipe's D/t (ST-F101): 1.0 up to D/t = 20, 0.6 from D/t = 60, linear
        /// between. It becomes the input's girth weld factor and, with onxl, is written to the sheet.
        /// </summary>
        public static double Gwf(ExcelInputData inputs, bool onxl)
        {
            double? diameter = inputs.SteelDiameter, thickness = inputs.SteelWallThicknessNominal;
            string message;
            double gwf = double.NaN;
            if (diameter > 0 && thickness > 0)
            {
                double dt = diameter.Value / thickness.Value;
                gwf = dt <= 20 ? 1.0 : dt >= 60 ? 0.6 : 1.0 - 0.4 * (dt - 20) / 40;
                inputs.GirthWeldFactor = gwf;
                message = $"Girth weld factor from D/t = {dt:0.0}";
            }
            else
                message = "The girth weld factor needs the steel diameter and wall thickness.";
            if (onxl)
            {
                if (!double.IsNaN(gwf))
                    new XlName(Interop.Constants.MAINSHEET.GIRTHWELDFACTOR).setValue(gwf);
                STF101.Constants.ExtraResultNamedRanges.GirthWeldMsg.setValue(message);
            }
            return gwf;
        }
    }
}

namespace STF101.Interop.Reports.Validation
{
    using Newtonsoft.Json;

    /// <summary>The font of a cell comment; Color is whatever colour object the caller gives.</summary>
    public class CellFont
    {
        public string Font { get; set; }
        public object Color { get; set; }
        public bool B { get; set; }
    }

    /// <summary>A cell (named range or address) with a value and font, as the workbook macros take it, in JSON.</summary>
    public class MainCell
    {
        public MainCell(string name, string value = null, CellFont font = null)
        {
            Name = name;
            Value = value;
            Font = font;
        }

        public string Name { get; }
        public string Value { get; }
        public CellFont Font { get; }
        public string CellName { get; set; }

        public string ToJson() => JsonConvert.SerializeObject(this);
    }
}
