/*
 * Collects the names through which the add-in finds its way around the workbook: sheet names, the
 * absolute addresses of watched main-sheet cells, macro names, named ranges wrapped as XlName, and
 * a table that ties each main-sheet input row to its range name and input property. Row numbers
 * are offsets from TOP, and Cell turns them into column C addresses. MainSheetLayout joins the
 * table, the MAINSHEET names and the XlName fields of the three nested range classes into one map
 * from name to address. XlName looks its range up in ExcelIO.Current on every read or write, so
 * the same static instances follow whichever workbook is connected at the time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using STF101.Interop;
using STF101.Interop.Constants;

namespace STF101
{
    /// <summary>
    /// The add-in's workbook: sheet, cell, macro and range names, the layout of the main sheet's input block, and the
    /// converters its cells go through. The workbook itself ships apart from the add-in; whoever builds it lays it
    /// out from these names (MainSheetLayout).
    /// </summary>
    public static class Constants
    {
        /// <summary>The row above the main sheet's input block; inputs sit in column C at TOP + n.</summary>
        public const int TOP = 10;

        /// <summary>
        /// Gives the absolute form that Range.Address returns by default, so the result compares
        /// equal to the CELL_ constants; for example Cell(TOP + 6) is "$C$16", the same address as
        /// CELL_SEAROD.
        /// </summary>
        public static string Cell(int row) => "$C$" + row;

        /// <summary>Blank number cells hold -1.</summary>
        public static double? XlValue(double? value) => value == -1 ? null : value;

        /// <summary>
        /// The inverse of XlValue: null becomes -1 and any other value passes through, so
        /// XlValue(FromXlValue(null)) is null again and 2.5 comes back unchanged both ways; a cell
        /// that really holds -1 reads back as blank.
        /// </summary>
        public static double? FromXlValue(double? value) => value ?? -1;

        /// <summary>Thicknesses are kept in mm, as the sheet gives them.</summary>
        public static double? mm(double? value) => value;

        /// <summary>
        /// Passes the value through unchanged, as mm does, so the sheet and the model hold the same
        /// millimetre figures and no scaling happens in either direction.
        /// </summary>
        public static double? mmToXl(double? value) => value;

        /// <summary>Reads an option cell's text as the enum member it names.</summary>
        public static object enumConverter(Type enumType) => new Func<object, object>(value =>
            enumType == typeof(ToleranceType) ? Parsers.ParseSteelWallThicknessFabricationToleranceInputOption(value)
            : enumType == typeof(MaterialClass) ? Parsers.ParseMaterialClass(value)
            : enumType == typeof(LinerType) ? Parsers.ParseLinerType(value)
            : enumType == typeof(ForceInputOption) ? Parsers.ParseForceType(value)
            : enumType == typeof(MomentInputOption) ? Parsers.ParseMomentType(value)
            : enumType == typeof(StrainInputOption) ? Parsers.ParseStrainType(value)
            : value);

        /// <summary>
        /// MainSheetLayout filters this name out of the MAINSHEET names, since it names the sheet
        /// and gets no cell of its own.
        /// </summary>
        public const string SHEET_MAIN = MAINSHEET.SHNAME;
        /// <summary>
        /// Uiu.ReAttachDeletedCaseSheet gives the copied case template this name and does nothing
        /// while a sheet of this name exists, so this value decides which sheet counts as present.
        /// </summary>
        public const string SHEET_CASE = "Case";

        // Main sheet cells watched for changes (A1 addresses as Range.Address gives them).
        public const string CELL_SEAROD = "$C$16";
        /// <summary>
        /// The column C addresses here fall on InputRows rows: $C$16 is TOP + 6 (steel diameter),
        /// $C$23 is TOP + 13 (nominal wall thickness) and $C$54 is TOP + 44 (water depth), so
        /// moving an input row means moving its constant too.
        /// </summary>
        public const string CELL_SEAWT = "$C$23";
        public const string CELL_SPMATTYPE = "$C$30";
        public const string CELL_SPYIELD = "$C$31";
        public const string CELL_SPUTENS = "$C$32";
        public const string CELL_SPTEMP = "$C$35";
        public const string CELL_SPLINER = "$C$46";
        public const string CELL_SEADEPTH = "$C$54";
        public const string CELL_SEASPAN = "$E$11";
        public const string CELL_SPANINFO = "$E$12";
        public const string CELL_SEALENG = "$E$13";
        public const string CELL_SEASEG = "$E$14";
        public const string CELL_SEADRY = "$E$15";
        public const string CELL_SEADEPTHTYPE = "$E$16";
        public const string CELL_SEAPEXT = "$E$17";
        public const string CELL_SEAPINT = "$E$18";
        public const string CELL_SEAPENV = "$E$19";
        public const string CELL_SEAPDD = "$E$20";
        public const string CELL_SPYIELDOVER = "$E$21";
        public const string CELL_SPSTRAINAX = "$E$22";
        public const string CELL_SPHOOPLIM = "$E$23";
        public const string CELL_SPINTREINF = "$E$24";
        public const string CELL_SPINTEND = "$E$25";
        public const string CELL_SPINTTUBING = "$E$26";
        public const string CELL_LTMOPTIONCALC = "$E$27";
        /// <summary>
        /// Unlike its neighbours this one lies in column C: $C$19 is TOP + 9, the force input
        /// option row of InputRows.
        /// </summary>
        public const string CELL_LTFOPTIONCALC = "$C$19";
        public const string CELL_LTSOPTIONCALC = "$E$28";
        public const string CELL_LFDSF = "$E$29";
        /// <summary>The input validation message (MAINSHEET.MESSAGEINPUTVALIDATION).</summary>
        public const string CELL_INVALMSG = "$C$8";

        public const string FONT_BASE = "Calibri";

        public static string SoftwareInstallPath => AppContext.BaseDirectory;

        public static class Model
        {
            public const string STF101 = "STF101";
        }

        /// <summary>The workbook's macros that the add-in runs.</summary>
        public static class Macros
        {
            /// <summary>
            /// Each is a macro name the workbook must define; ExcelAdapter runs
            /// WRITE_LICENCE_STATUS through Application.Run with the text "Licence invalid" or
            /// "Licence expired".
            /// </summary>
            public const string WRITE_ASSEMBLY_VERSION = "WriteAssemblyVersion";
            public const string WRITE_LICENCE_STATUS = "WriteLicenceStatus";
            public const string WRITE_CELL_VALUE = "WriteCellValue";
            public const string WRITE_NEW_CELL_COMMENT = "WriteNewCellComment";
            public const string CLEAR_CELL_COMMENT = "ClearCellComment";
        }

        public static class Version
        {
            public static class STF101
            {
                public static string Get() => Interop.Properties.AssemblyData.GetVersionString();
            }
        }

        public static class ResultNamedRanges
        {
            public static readonly XlName BurstAccuracyLevel = new XlName(MAINSHEET.STATUSBURSTCALCULATIONS);
            public static readonly XlName BurstAcceptanceFlag = new XlName("Main_BurstAcceptanceFlag");
            public static readonly XlName BurstFactor = new XlName(MAINSHEET.BURSTUTILISATIONFACTOR);
            public static readonly XlName BurstOptNum = new XlName(MAINSHEET.BURSTWALLTHICKNESSMINIMUMREQUIRED);
            public static readonly XlName BurstAllChk = new XlName("Main_BurstAllChk");
            public static readonly XlName CollapseAccuracyLevel = new XlName(MAINSHEET.STATUSCOLLAPSECALCULATIONS);
            public static readonly XlName CollapseAcceptanceFlag = new XlName("Main_CollapseAcceptanceFlag");
            public static readonly XlName CollapseFactor = new XlName(MAINSHEET.COLLAPSEUTILISATIONFACTOR);
            public static readonly XlName CollapseOptNum = new XlName(MAINSHEET.COLLAPSEWALLTHICKNESSMINIMUMREQUIRED);
            public static readonly XlName CollapseAllChk = new XlName("Main_CollapseAllChk");
            public static readonly XlName PropAccuracyLevel = new XlName(MAINSHEET.STATUSPROPBUCKLINGCALCULATIONS);
            public static readonly XlName PropAcceptanceFlag = new XlName("Main_PropAcceptanceFlag");
            public static readonly XlName PropFactor = new XlName(MAINSHEET.PROPBUCKLINGUTILISATIONFACTOR);
            public static readonly XlName PropOptNum = new XlName(MAINSHEET.PROPBUCKLINGWALLTHICKNESSMINIMUMREQUIRED);
            public static readonly XlName PropAllChk = new XlName("Main_PropAllChk");
            public static readonly XlName LoadMomentAccuracyLevel = new XlName(MAINSHEET.STATUSLCCCALCULATIONS);
            public static readonly XlName LoadMomentAcceptanceFlag = new XlName("Main_LoadMomentAcceptanceFlag");
            public static readonly XlName LoadMomentFactor = new XlName(MAINSHEET.LCCUTILISATIONFACTOR);
            public static readonly XlName LoadMomentOptNum = new XlName(MAINSHEET.LCCWALLTHICKNESSMINIMUMREQUIRED);
            public static readonly XlName LoadMomentAllChk = new XlName("Main_LoadMomentAllChk");
            public static readonly XlName DCLmutAccuracyLevel = new XlName(MAINSHEET.STATUSDCCCALCULATIONS);
            public static readonly XlName DCLmutAcceptanceFlag = new XlName("Main_DCLmutAcceptanceFlag");
            public static readonly XlName DCLmutFactor = new XlName(MAINSHEET.DCCUTILISATIONFACTOR);
            public static readonly XlName DCLmutOptNum = new XlName(MAINSHEET.DCCWALLTHICKNESSMINIMUMREQUIRED);
            public static readonly XlName DCLmutAllChk = new XlName("Main_DCLmutAllChk");
        }

        public static class ExtraNamedRanges
        {
            public static readonly XlName girthweldAllChk = new XlName("Main_GirthWeldAllChk");
            public static readonly XlName overrideFabChk = new XlName("Main_OverrideFabChk");
            public static readonly XlName validateLicence = new XlName(MAINSHEET.VALIDATIONENABLED);
        }

        public static class ExtraResultNamedRanges
        {
            public static readonly XlName GirthWeldMsg = new XlName("Main_GirthWeldMsg");
            public static readonly XlName PropAlphaFab = new XlName("Main_PropAlphaFab");
            public static readonly XlName BurstPressureMinTest = new XlName(MAINSHEET.BURSTPRESSURESYSTEMTESTMINIMUM);
            public static readonly XlName BurstPressureMinMillTest = new XlName(MAINSHEET.BURSTPRESSUREMILLTESTMINIMUM);
            public static readonly XlName ArrestorUtilisation = new XlName(MAINSHEET.ARRESTORUTILISATION);
            public static readonly XlName ArrestorMinimumDepth = new XlName(MAINSHEET.ARRESTORMINDEPTHREQ);
        }

        /// <summary>The main sheet's input rows: range name, row, and the input property bound to it.</summary>
        private static readonly (string Name, int Row, string Property)[] InputRows =
        {
            (MAINSHEET.STEELDIAMETER, TOP + 6, "SteelDiameter"), (MAINSHEET.STEELDIAMETERINPUTOPTION, TOP + 7, "SteelDiameterInputOption"),
            (MAINSHEET.FORCEINPUTOPTION, TOP + 9, "InputOption"), (MAINSHEET.FORCEFUNCTIONAL, TOP + 10, "Functional"),
            (MAINSHEET.FORCEENVIRONMENTAL, TOP + 11, "Environmental"), (MAINSHEET.LOADEFFECTFACTORFORCE, TOP + 12, "LoadEffectFactor"),
            (MAINSHEET.STEELWALLTHICKNESSNOMINAL, TOP + 13, "SteelWallThicknessNominal"),
            (MAINSHEET.STEELWALLTHICKNESSFABRICATIONTOLERANCE, TOP + 14, "SteelWallThicknessFabricationTolerance"),
            (MAINSHEET.EROSIONALLOWANCE, TOP + 15, "ErosionAllowance"),
            (MAINSHEET.STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION, TOP + 16, "SteelWallThicknessFabricationToleranceInputOption"),
            (MAINSHEET.STEELWALLTHICKNESSCORROSIONALLOWANCE, TOP + 17, "SteelWallThicknessCorrosionAllowance"),
            (MAINSHEET.OUTOFROUNDNESS, TOP + 18, "OutOfRoundness"), (MAINSHEET.GIRTHWELDFACTOR, TOP + 19, "GirthWeldFactor"),
            (MAINSHEET.MATERIALCLASS, TOP + 20, "MaterialClass"), (MAINSHEET.SMYS, TOP + 21, "SMYS"), (MAINSHEET.SMTS, TOP + 22, "SMTS"),
            (MAINSHEET.TEMPERATURE, TOP + 25, "Temperature"), (MAINSHEET.YIELDSTRESSTEMPERATUREDERATING, TOP + 26, "YieldStressTemperatureDerating"),
            (MAINSHEET.TENSILESTRENGTHTEMPERATUREDERATING, TOP + 27, "TensileStrengthTemperatureDerating"),
            (MAINSHEET.EMODULUS, TOP + 28, "Emodulus"), (MAINSHEET.POISSONSRATIO, TOP + 29, "PoissonsRatio"),
            (MAINSHEET.MAXYIELDTOTENSILERATIO, TOP + 30, "MaxYieldToTensileRatio"), (MAINSHEET.MANUFACTURINGPROCESS, TOP + 31, "ManuProcess"),
            (MAINSHEET.FABRICATIONFACTOR, TOP + 32, "FabricationFactor"), (MAINSHEET.MATERIALHASLUDERPLATEAU, TOP + 33, "MaterialHasLuderPlateau"),
            (MAINSHEET.SUPPLEMENTARYREQUIREMENTU, TOP + 34, "SupplementaryRequirementU"),
            (MAINSHEET.LINERWALLTHICKNESS, TOP + 35, "LinerWallThicknessNominal"), (MAINSHEET.LINERENABLED, TOP + 36, "LinerEnabled"),
            (MAINSHEET.LINERTYPE, TOP + 37, "LinerType"), (MAINSHEET.LINERMATERIALCLASS, TOP + 38, "LinerMaterialClass"),
            (MAINSHEET.LINERSMYS, TOP + 39, "LinerSMYS"), (MAINSHEET.LINERSMTS, TOP + 40, "LinerSMTS"),
            (MAINSHEET.LINERYIELDSTRESSTEMPERATUREDERATING, TOP + 41, "LinerYieldStressTemperatureDerating"),
            (MAINSHEET.LINERTENSILESTRENGTHTEMPERATUREDERATING, TOP + 42, "LinerTensileStrengthTemperatureDerating"),
            (MAINSHEET.INCIDENTALTODESIGNPRESSURERATIO, TOP + 43, "IncidentalToDesignPressureRatio"),
            (MAINSHEET.WATERDEPTH, TOP + 44, "WaterDepth"), (MAINSHEET.MASSDENSITYEXTERNAL, TOP + 45, "WaterDensityExternal"),
            (MAINSHEET.MINELEVATION, TOP + 46, "MinElevation"), (MAINSHEET.MAXELEVATION, TOP + 47, "MaxElevation"),
            (MAINSHEET.NOMINALARRESTORDIAMETER, TOP + 48, "NominalDiameterArrestor"), (MAINSHEET.NOMINALLENGTHARRESTOR, TOP + 49, "NominalLengthArrestor"),
            (MAINSHEET.NOMINALTHICKNESSARRESTOR, TOP + 50, "NominalThicknessArrestor"), (MAINSHEET.FYARRESTOR, TOP + 51, "fyArrestor"),
            (MAINSHEET.ARRESTORENABLED, TOP + 52, "ArrestorEnabled"),
        };

        /// <summary>The range name of the main sheet cell that holds an input (null for none).</summary>
        public static string InputRangeName(string property) => InputRows.FirstOrDefault(r => r.Property == property.TrimStart('_')).Name;

        /// <summary>
        /// Every range name of the main sheet with its address: the input rows in column C, the input validation
        /// message in C8, the other MAINSHEET names down column G and the add-in's own result ranges down column I.
        /// </summary>
        public static IReadOnlyDictionary<string, string> MainSheetLayout
        {
            // Builds a new dictionary on every read; nothing is cached, and changes a caller makes
            // to the result go nowhere.
            get
            {
                // ToDictionary throws ArgumentException if two InputRows entries share a range
                // name, so each name may appear once in the table. Example: (STEELDIAMETER, TOP +
                // 6) becomes STEELDIAMETER mapped to "$C$16".
                var layout = InputRows.ToDictionary(r => r.Name, r => Cell(r.Row));
                // Set through the indexer rather than Add, so this entry would replace an input
                // row of the same name instead of throwing.
                layout[MAINSHEET.MESSAGEINPUTVALIDATION] = CELL_INVALMSG;
                int row = 1;
                // Names that already have an address, and the sheet name, are skipped. The rest
                // take $G$1, $G$2 and so on in the order Names yields them, so a name added early
                // shifts every later G address down one row.
                foreach (var name in new MAINSHEET().Names().Where(n => n != MAINSHEET.SHNAME && !layout.ContainsKey(n)))
                    layout[name] = "$G$" + row++;
                row = 1;
                foreach (var handle in new[] { typeof(ResultNamedRanges), typeof(ExtraNamedRanges), typeof(ExtraResultNamedRanges) }.SelectMany(t => t.GetFields()))
                {
                    string name = (XlName)handle.GetValue(null);
                    if (!layout.ContainsKey(name))
                        layout[name] = "$I$" + row++;
                }
                return layout;
            }
        }
    }

    /// <summary>A named range of the connected workbook (the ExcelIO connected last).</summary>
    public class XlName
    {
        private readonly string _name;

        /// <summary>
        /// Only stores the name; no workbook is touched here, so the static XlName fields above can
        /// be created before any workbook connects.
        /// </summary>
        public XlName(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Looked up anew on every access through ExcelIO.Current, so each read or write costs a
        /// named-range lookup and acts on the workbook connected at that moment, not on the one
        /// current when the XlName was made.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Range Range => ExcelIO.Current.GetNamedRange(_name);

        public void clearValues() => Range.ClearContents();

        /// <summary>
        /// A plain write leaves Excel's events as they are, so change handlers on the sheet may
        /// run; setValueSilent avoids that.
        /// </summary>
        public void setValue(object value) => Range.Value2 = value;

        /// <summary>Writes with Excel's events off, so no change handler runs.</summary>
        public void setValueSilent(object value)
        {
            var application = ExcelIO.Current.ExcelApplicationInstance;
            // The earlier state is saved and put back in finally, so a failing write still
            // restores events, and a caller that had them off already finds them still off.
            bool events = application.EnableEvents;
            application.EnableEvents = false;
            try { Range.Value2 = value; }
            finally { application.EnableEvents = events; }
        }

        /// <summary>
        /// An empty cell gives default(T): null for Nullable or reference types, 0 for double.
        /// Otherwise the value is converted to T, or to the underlying type for a Nullable T. 2.5
        /// read as double? gives 2.5, and read as int it gives 2, since Convert rounds half to
        /// even; text that does not parse throws.
        /// </summary>
        public T getValue<T>()
        {
            object value = Range.Value2;
            return value == null ? default : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>
        /// Lets an XlName stand wherever a range name string is wanted, as in MainSheetLayout's
        /// cast and lookup.
        /// </summary>
        public static implicit operator string(XlName name) => name._name;

        public override string ToString() => _name;
    }
}
