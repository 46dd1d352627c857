/*
 * Shows one embedded RDLC report in a viewer and fills its parameters from the shared calculation
 * state. The report name passed to the constructor does two jobs: it completes the embedded
 * resource name, and LoadReport uses it to pick which Init method builds the parameter array. Each
 * Init method reads static input data, results in Data.ResultsData and profile values for
 * Data.ProfileIndex, and turns them into strings. Reports that share keys fetch those through
 * GetReportParameter. The viewer's Load handler runs this once, hands the array to SetParameters
 * and refreshes, so the report shows whatever the stores hold at that moment.
 */
using System;
using System.Windows;
using System.Data;
using Microsoft.Reporting.WinForms;
using PET.EngineeringModels.Models;
using PET.Model.Common;
using PET.Model.DataStructure;
using PET.Model.FileIO;

namespace PET.OtherForms
{
    /// <summary>
    /// Interaction logic for ReportViewer.xaml
    /// </summary>
    public partial class ReportViewer
    {
        /// <summary>
        /// Set to true only at the end of a successful setup in ReportViewer_Load. While it is
        /// false, every Load event runs the whole setup again. It is set after RefreshReport, so an
        /// exception at any earlier step leaves it false.
        /// </summary>
        private bool _isReportViewerLoaded;
        /// <summary>
        /// Fixed at construction and used twice: as part of the embedded resource name and as the
        /// key LoadReport tests. A value therefore has to match both a name listed in LoadReport
        /// and an embedded .rdlc resource.
        /// </summary>
        private readonly string _reportName;

        /// <summary>
        /// The name is stored without any check. An unknown or misspelled name is not noticed until
        /// the viewer loads.
        /// </summary>
        public ReportViewer(string name)
        {
            // _reportViewer is one of the fields that InitializeComponent assigns from the XAML.
            // The Load subscription below must therefore come after this call.
            InitializeComponent();
            // Setup is deferred to the viewer's Load event. The parameters are read from the data
            // stores when the viewer loads, not when this window is constructed.
            _reportViewer.Load += ReportViewer_Load;
            _reportName = name;
        }

        /// <summary>
        /// Runs the steps in a fixed order: data source, report resource, parameters, refresh. The
        /// resource is assigned before SetParameters so the parameter names can be matched against
        /// that report definition. An exception in any step lands in the catch below, including an
        /// index or null error inside an Init method. None of the steps after the throwing one
        /// runs.
        /// </summary>
        private void ReportViewer_Load(object sender, EventArgs e)
        {
            try
            {
                // Later Load events return here once a setup has succeeded, so the parameters are
                // not rebuilt from newer data.
                if (_isReportViewerLoaded)
                {
                    return;
                }

                // The report reads from a data set named DataSet1. It is given an empty DataTable,
                // so the report gets no rows, and every value it shows comes through parameters.
                var reportDataSource = new ReportDataSource
                {
                    Name = "DataSet1",
                    Value = new DataTable()
                };

                // Attached to LocalReport, the same object that the later SetParameters call
                // writes to.
                _reportViewer.LocalReport.DataSources.Add(reportDataSource);
                // Builds the resource name from the report name. For example, "JLayReport" becomes
                // "PET.EngineeringViewModels.Reports.JLayReport.rdlc". No other mapping is
                // applied, so the .rdlc file has to carry the same name as the string tested in
                // LoadReport.
                _reportViewer.LocalReport.ReportEmbeddedResource = "PET.EngineeringViewModels.Reports." + _reportName + ".rdlc";

                // For a name that LoadReport does not list, parameters is null, and that null is
                // passed to SetParameters unchanged.
                var parameters = LoadReport(_reportName);
                SetParameters(parameters);
                // Renders the report with the values set just above. Without this call the viewer
                // would not show the newly assigned report.
                _reportViewer.RefreshReport();
                // Set last, so the guard only takes effect after the report has rendered without
                // throwing.
                _isReportViewerLoaded = true;
            }
            catch (Exception ex)
            {
                // The exception itself is concatenated, and Exception.ToString includes the type,
                // message and stack trace, so all of these appear in the box. The flag stays
                // false, and no further setup step runs for this Load.
                MessageBox.Show("Error when opening a report. Original message: " + ex);
            }
        }

        /// <summary>
        /// Maps a report name to its Init method. The name is compared top to bottom with
        /// string.Equals, which is ordinal and case-sensitive, so "jlayreport" matches nothing.
        /// Some names differ from their method names; for example, "ReelStrainingReport" calls
        /// InitReelPipeStrainingReport. What callers and the resource file must agree on is the
        /// string, not the method name.
        /// </summary>
        private ReportParameter[] LoadReport(string reportName)
        {
            // reportName is dereferenced here, so a null name throws NullReferenceException, which
            // ends up in the Load handler's message box.
            if (reportName.Equals("FENVARIOBurstReport"))
            {
                return InitFenvarioBurstReport();
            }
            if (reportName.Equals("FENVARIOCollAndPBReport"))
            {
                return InitFenvarioCollAndPbReport();
            }
            if (reportName.Equals("FENVARIOLoadCombLCCReport"))
            {
                return InitFenvarioLoadCombLccReport();
            }
            if (reportName.Equals("FENVARIOLoadCombDCCReport"))
            {
                return InitFenvarioLoadCombDccReport();
            }
            if (reportName.Equals("WeightAndVolumeReport"))
            {
                return InitWeightAndVolumeReport();
            }
            if (reportName.Equals("ExpansionReport"))
            {
                return InitExpansionReport();
            }
            if (reportName.Equals("UpheavalBucklingReport"))
            {
                return InitUpheavalBucklingReport();
            }
            if (reportName.Equals("StabilityReport"))
            {
                return InitStabilityReport();
            }
            if (reportName.Equals("FreeSpanReport"))
            {
                return InitFreeSpanReport();
            }
            if (reportName.Equals("ReelStrainingReport"))
            {
                return InitReelPipeStrainingReport();
            }
            if (reportName.Equals("ReelPackingReport"))
            {
                return InitReelPackingReport();
            }
            if (reportName.Equals("JLayReport"))
            {
                return InitJlayReport();
            }
            if (reportName.Equals("SLayReport"))
            {
                return InitSlayReport();
            }
            if (reportName.Equals("CathodicProtectionReport"))
            {
                return InitCathodicProtectionReport();
            }

            // Reached for any name not listed above. The caller receives null rather than an empty
            // array.
            return null;
        }

        /// <summary>
        /// Builds the cathodic protection parameters. Steel diameter and wall thickness are read
        /// from the profile table for Data.ProfileIndex and shown without scaling; the lay, reel
        /// and FENVARIO reports instead multiply their input values by 1000. Coating breakdown
        /// values keep three decimals, coating lengths and anode counts none, and bracelet mass
        /// one. nAnodes is read at indices 1 to 5, so it needs at least six elements; index 0 is
        /// not shown.
        /// </summary>
        private ReportParameter[] InitCathodicProtectionReport()
        {
            // The six header parameters come first from GetReportParameter, and the rest are built
            // inline. For Buried and AnodeMaterial the cast binds before ??, so a null value is
            // sent as an empty string. Math.Round rounds halves to even by default, so
            // Math.Round(12.5, 0) gives 12 and Math.Round(13.5, 0) gives 14.
            var reportParameters = new[]
            {
                GetReportParameter("DiameterText"),
                GetReportParameter("ProjectName"),
                GetReportParameter("SectionName"),
                GetReportParameter("KPStartValue"),
                GetReportParameter("KPEndValue"),
                GetReportParameter("DateData"),
                new ReportParameter("SteelDiameter", (string)ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex, 0).ToString()),
                new ReportParameter("WallThickness", (string)ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex, 0).ToString()),
                new ReportParameter("DesignLife", (string)CathodicProtectionInputData.vDesignLife.ToString()),
                new ReportParameter("ContentTemperature", (string)Data.ResultsData.CathProtReportData.ContentTemperature.ToString()),
                new ReportParameter("Buried", (string)Data.ResultsData.CathProtReportData.Buried ?? ""),
                new ReportParameter("AnodeMaterial", (string)Data.ResultsData.CathProtReportData.AnodeMaterial ?? ""),
                new ReportParameter("AnodeLength", (string)Data.ResultsData.CathProtReportData.AnodeLength.ToString()),
                new ReportParameter("AnodeThickness", (string)Data.ResultsData.CathProtReportData.AnodeThickness.ToString()),
                new ReportParameter("AnodeDiameter", (string)Data.ResultsData.CathProtReportData.AnodeDiameter.ToString()),
                new ReportParameter("AnodeAirGap", (string)Data.ResultsData.CathProtReportData.AnodeAirGap.ToString()),
                new ReportParameter("AnodeTemperature", (string)Data.ResultsData.CathProtReportData.AnodeTemperature.ToString()),
                new ReportParameter("AnodeElectroChemicalCapacity", (string)Math.Round(Data.ResultsData.CathProtReportData.AnodeElectroChemicalCapacity, 0).ToString()),
                new ReportParameter("CoatingBreakdown_LP_a", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingBreakdown_LP_a, 3).ToString()),
                new ReportParameter("CoatingBreakdown_LP_b", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingBreakdown_LP_b, 3).ToString()),
                new ReportParameter("CoatingBreakdown_FJ_a", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingBreakdown_FJ_a, 3).ToString()),
                new ReportParameter("CoatingBreakdown_FJ_b", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingBreakdown_FJ_b, 3).ToString()),
                new ReportParameter("CoatingLength_LP", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingLength_LP, 0).ToString()),
                new ReportParameter("CoatingLength_FJ", (string)Math.Round(Data.ResultsData.CathProtReportData.CoatingLength_FJ, 0).ToString()),
                new ReportParameter("BraceletMass", (string)Math.Round(Data.ResultsData.CathProtReportData.BraceletMass, 1).ToString()),
                new ReportParameter("nAnodes_1", (string)Math.Round(Data.ResultsData.CathProtReportData.nAnodes[1], 0).ToString()),
                new ReportParameter("nAnodes_2", (string)Math.Round(Data.ResultsData.CathProtReportData.nAnodes[2], 0).ToString()),
                new ReportParameter("nAnodes_3", (string)Math.Round(Data.ResultsData.CathProtReportData.nAnodes[3], 0).ToString()),
                new ReportParameter("nAnodes_4", (string)Math.Round(Data.ResultsData.CathProtReportData.nAnodes[4], 0).ToString()),
                new ReportParameter("nAnodes_5", (string)Math.Round(Data.ResultsData.CathProtReportData.nAnodes[5], 0).ToString()),
            };
            // Returned to LoadReport, which returns it unchanged to ReportViewer_Load.
            return reportParameters;
        }

        /// <summary>
        /// Builds the S-lay parameters. Steel diameter and wall thickness are the SLayInputData
        /// values times 1000, passed through ToString without rounding, so any binary
        /// floating-point tail from the multiplication shows in the text. ThickFabrChk, ThickFabr
        /// and ThickCorr are sent as empty strings, so the report receives those names with no
        /// value. Curvature and Moment are read at index 2 only, and URatio at indices 1 and 2.
        /// </summary>
        private ReportParameter[] InitSlayReport()
        {
            // Curvature keeps five decimals, so 0.0012345678 is shown as 0.00123. Strain, the two
            // URatio values and StingerRadius keep two decimals. Weight, stiffness, tensions,
            // moment, distance, span length and LayRadius are rounded to whole numbers. The
            // parameter named "weight" is lower case here and has to match the name defined in the
            // .rdlc.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (SLayInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (SLayInputData.SteelTh*1000).ToString()),
            new ReportParameter("ThickFabrChk", ""),
            new ReportParameter("ThickFabr", ""),
            new ReportParameter("ThickCorr", ""),
            new ReportParameter("Depth", (string)SLayInputData.Depth.ToString()),
            new ReportParameter("IntMassDens", (string)Data.ResultsData.SLayReportData.IntMassDens.ToString()),
            new ReportParameter("LayAngle", (string)Data.ResultsData.SLayReportData.LayAngle.ToString()),
            new ReportParameter("Height", (string)Data.ResultsData.SLayReportData.Height.ToString()),
            new ReportParameter("Inclination", (string)Data.ResultsData.SLayReportData.Inclination.ToString()),
            new ReportParameter("LateralFriction", (string)Data.ResultsData.SLayReportData.LateralFriction.ToString()),
            new ReportParameter("weight", (string)Math.Round(Data.ResultsData.SLayReportData.Weight, 0).ToString()),
            new ReportParameter("BendStiffness", (string)Math.Round(Data.ResultsData.SLayReportData.BendStiffness, 0).ToString()),
            new ReportParameter("AxialTension", (string)Math.Round(Data.ResultsData.SLayReportData.AxialTension, 0).ToString()),
            new ReportParameter("HorizontalTension", (string)Math.Round(Data.ResultsData.SLayReportData.HorizontalTension,0).ToString()),
            new ReportParameter("Curvature2", (string)Math.Round(Data.ResultsData.SLayReportData.Curvature[2], 5).ToString()),
            new ReportParameter("Strain", (string)Math.Round(Data.ResultsData.SLayReportData.Strain, 2).ToString()),
            new ReportParameter("Moment2", (string)Math.Round(Data.ResultsData.SLayReportData.Moment[2], 0).ToString()),
            new ReportParameter("HorisontalDistance", (string)Math.Round(Data.ResultsData.SLayReportData.HorisontalDistance, 0).ToString()),
            new ReportParameter("PipeSpanLength", (string)Math.Round(Data.ResultsData.SLayReportData.PipeSpanLength, 0).ToString()),
            new ReportParameter("Uratio1", (string)Math.Round(Data.ResultsData.SLayReportData.URatio[1], 2).ToString()),
            new ReportParameter("Uratio2", (string)Math.Round(Data.ResultsData.SLayReportData.URatio[2], 2).ToString()),
            new ReportParameter("StingerRadius", (string)Math.Round(Data.ResultsData.SLayReportData.StingerRadius, 2).ToString()),
            new ReportParameter("LayRadius", (string)Math.Round(Data.ResultsData.SLayReportData.LayRadius, 0).ToString()),
            };
            // Depth, IntMassDens, LayAngle, Height, Inclination and LateralFriction are passed
            // unrounded, so they appear with whatever digits ToString produces in the current
            // culture.
            return reportParameters;
        }

        /// <summary>
        /// Follows the same layout as InitSlayReport but reads JLayInputData and JLayReportData. It
        /// has TensionerHeight in place of Height and Inclination, and no StingerRadius. Curvature,
        /// Moment and URatio are single values here, not arrays, so their parameter names carry no
        /// index suffix.
        /// </summary>
        private ReportParameter[] InitJlayReport()
        {
            // Rounding matches the S-lay report: curvature to five decimals, URatio to two, and
            // weight, stiffness, tensions, moment, distance, span length and radius to whole
            // numbers. For example, Math.Round(1234.5, 0) gives 1234 because halves round to even.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (JLayInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (JLayInputData.SteelTh*1000).ToString()),
            new ReportParameter("ThickFabrChk", ""),
            new ReportParameter("ThickFabr", ""),
            new ReportParameter("ThickCorr", ""),
            new ReportParameter("Depth", (string)JLayInputData.Depth.ToString()),
            new ReportParameter("IntMassDens", (string)Data.ResultsData.JLayReportData.IntMassDens.ToString()),
            new ReportParameter("LayAngle", (string)Data.ResultsData.JLayReportData.LayAngle.ToString()),
            new ReportParameter("TensionerHeight", (string)Data.ResultsData.JLayReportData.TensionerHeight.ToString()),
            new ReportParameter("LateralFriction", (string)Data.ResultsData.JLayReportData.LateralFriction.ToString()),
            new ReportParameter("weight", (string)Math.Round(Data.ResultsData.JLayReportData.Weight, 0).ToString()),
            new ReportParameter("BendStiffness", (string)Math.Round(Data.ResultsData.JLayReportData.BendStiffness, 0).ToString()),
            new ReportParameter("AxialTension", (string)Math.Round(Data.ResultsData.JLayReportData.AxialTension, 0).ToString()),
            new ReportParameter("HorizontalTension", (string)Math.Round(Data.ResultsData.JLayReportData.HorizontalTension,0).ToString()),
            new ReportParameter("Curvature", (string)Math.Round(Data.ResultsData.JLayReportData.Curvature, 5).ToString()),
            new ReportParameter("Moment", (string)Math.Round(Data.ResultsData.JLayReportData.Moment, 0).ToString()),
            new ReportParameter("HorisontalDistance", (string)Math.Round(Data.ResultsData.JLayReportData.HorisontalDistance, 0).ToString()),
            new ReportParameter("PipeSpanLength", (string)Math.Round(Data.ResultsData.JLayReportData.PipeSpanLength, 0).ToString()),
            new ReportParameter("Uratio", (string)Math.Round(Data.ResultsData.JLayReportData.URatio, 2).ToString()),
            new ReportParameter("LayRadius", (string)Math.Round(Data.ResultsData.JLayReportData.LayRadius, 0).ToString()),
            };
            // The three thickness parameters are sent blank here as well, so both lay reports
            // supply the same set of empty names.
            return reportParameters;
        }

        /// <summary>
        /// Builds the reel packing parameters. PipeLengthOnReel, NofRoundsH and NofRoundsV are read
        /// at index 0 for the one-layer case and at index 1 for the maximum case. Each mass is a
        /// pipe length times PipeDryWeight; for example, a length of 950 at a dry weight of 80
        /// gives 76000. MaxPipeMass keeps three decimals, while AssociatedPipeMass and
        /// PipeMassOnLoad are rounded to whole numbers.
        /// </summary>
        private ReportParameter[] InitReelPackingReport()
        {
            // PipeLengthOnLoad and PipeMassOnLoad use the smaller of the two lengths: with 1200
            // and 950 the length is 950, and the mass at dry weight 80 is 76000. NofRoundTrips is
            // NumberOfTrips plus one, truncated, followed by NumberOfTrips rounded to one decimal
            // in brackets. So 2.37 gives "3 (2.4)", and an exact 2 gives "3 (2)".
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (ReelPackingInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (ReelPackingInputData.SteelTh*1000).ToString()),
            new ReportParameter("ExternalCoating", (string) Data.ResultsData.ReelPackingReportData.CoatingThickness.ToString()),
            new ReportParameter("OverallDiameter", (string)Data.ResultsData.ReelPackingReportData.OverallDiameter.ToString()),
            new ReportParameter("ContentDens", (string)Data.ResultsData.ReelPackingReportData.IntMassDens.ToString()),
            new ReportParameter("PipeDryWeight", (string)Math.Round(Data.ResultsData.ReelPackingReportData.PipeDryWeight, 0).ToString()),
            new ReportParameter("ReelDiameter", (string)Data.ResultsData.ReelPackingReportData.ReelDiameter.ToString()),
            new ReportParameter("ReelWidth", (Data.ResultsData.ReelPackingReportData.ReelWidth).ToString()),
            new ReportParameter("FlangerHeight", (string)Data.ResultsData.ReelPackingReportData.ReelFlangeHeight.ToString()),
            new ReportParameter("LoadCapacity", (string)Data.ResultsData.ReelPackingReportData.Loadcapacity.ToString()),
				// one layer
			new ReportParameter("MaxPipeLength", (string)Math.Round(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[0], 3).ToString()),
            new ReportParameter("AssociatedPipeMass", (string)Math.Round(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[0]*Data.ResultsData.ReelPackingReportData.PipeDryWeight, 0).ToString()),
            new ReportParameter("NofHorisontalTums", (string)Math.Round(Data.ResultsData.ReelPackingReportData.NofRoundsH[0],3).ToString()),
            new ReportParameter("NofRadialLayers", (string)Math.Round(Data.ResultsData.ReelPackingReportData.NofRoundsV[0],3).ToString()),
				// maximum
			new ReportParameter("MaxPipeMass", (string)Math.Round(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[1]*Data.ResultsData.ReelPackingReportData.PipeDryWeight, 3).ToString()), 
            new ReportParameter("AssociatedPipeLength", (string)Math.Round(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[1], 3).ToString()),
            new ReportParameter("NofHorisontalTums1", (string)Math.Round(Data.ResultsData.ReelPackingReportData.NofRoundsH[1],3).ToString()),
            new ReportParameter("NofRadialLayers1", (string)Math.Round(Data.ResultsData.ReelPackingReportData.NofRoundsV[1],3).ToString()),
				// On load capacity
			new ReportParameter("PipeLengthOnLoad", (string)Math.Round(Math.Min(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[0],Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[1]),3).ToString()),
            new ReportParameter("PipeMassOnLoad", (string)Math.Round(Math.Min(Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[0],Data.ResultsData.ReelPackingReportData.PipeLengthOnReel[1])*Data.ResultsData.ReelPackingReportData.PipeDryWeight, 0).ToString()),
            new ReportParameter("NofRoundTrips", (Math.Truncate(ReelPackingInputData.NumberOfTrips + 1)+" ("+Math.Round(ReelPackingInputData.NumberOfTrips,1)+")").ToString())
            };
            // CoatingThickness is sent under the name ExternalCoating, and ReelFlangeHeight under
            // FlangerHeight. The parameter names used here, not the field names, are the ones the
            // .rdlc must declare.
            return reportParameters;
        }

        /// <summary>
        /// Builds the reel straining parameters. The fifteen strain values come from Strain rows 1
        /// to 3 and columns 1 to 5: StrainE from row 1, StrainP from row 2 and StrainT from row 3,
        /// with the digit giving the column. Each is multiplied by 100 and rounded to three
        /// decimals, so 0.0123456 is shown as 1.235. Index 0 of both dimensions is never read, so
        /// Strain needs at least four rows of six entries.
        /// </summary>
        private ReportParameter[] InitReelPipeStrainingReport()
        {
            // Utility keeps three decimals, and Tmin and Ovality keep two. The material and reel
            // values above the strains are passed unrounded. Steel diameter and wall thickness are
            // ReelPipeStrainingInputData values times 1000.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (ReelPipeStrainingInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (ReelPipeStrainingInputData.SteelTh*1000).ToString()),
            new ReportParameter("OverallDiameter", (string)Data.ResultsData.ReelStrainingReportData.OverallDiameter.ToString()),
            new ReportParameter("SMYS", (string)Data.ResultsData.ReelStrainingReportData.SMYS.ToString()),
            new ReportParameter("SMTS", (string)Data.ResultsData.ReelStrainingReportData.SMTS.ToString()),
            new ReportParameter("EMod", (string)Data.ResultsData.ReelStrainingReportData.Emod.ToString()),
            new ReportParameter("HardFact", (string)Data.ResultsData.ReelStrainingReportData.HardFact.ToString()),
            new ReportParameter("ReelDiameter", (string)Data.ResultsData.ReelStrainingReportData.ReelDiameter.ToString()),
            new ReportParameter("AlignerDiameter", (string)Data.ResultsData.ReelStrainingReportData.AlignerDiameter.ToString()),
            new ReportParameter("MinDiameterBetween", (string)Data.ResultsData.ReelStrainingReportData.MinDiameterBetween.ToString()),
				// Tension
			new ReportParameter("StrainE1", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[1][1]*100, 3).ToString()),
            new ReportParameter("StrainE2", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[1][2]*100, 3).ToString()),
            new ReportParameter("StrainE3", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[1][3]*100, 3).ToString()),
            new ReportParameter("StrainE4", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[1][4]*100, 3).ToString()),
            new ReportParameter("StrainE5", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[1][5]*100, 3).ToString()),
				// Bending
			new ReportParameter("StrainP1", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[2][1]*100, 3).ToString()),
            new ReportParameter("StrainP2", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[2][2]*100, 3).ToString()),
            new ReportParameter("StrainP3", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[2][3]*100, 3).ToString()),
            new ReportParameter("StrainP4", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[2][4]*100, 3).ToString()),
            new ReportParameter("StrainP5", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[2][5]*100, 3).ToString()),
				// Total
			new ReportParameter("StrainT1", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[3][1]*100, 3).ToString()),
            new ReportParameter("StrainT2", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[3][2]*100, 3).ToString()),
            new ReportParameter("StrainT3", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[3][3]*100, 3).ToString()),
            new ReportParameter("StrainT4", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[3][4]*100, 3).ToString()),
            new ReportParameter("StrainT5", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Strain[3][5]*100, 3).ToString()),
            new ReportParameter("Utility", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Utility, 3).ToString()),
            new ReportParameter("Tmin", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Tmin, 2).ToString()),
            new ReportParameter("Ovality", (string)Math.Round(Data.ResultsData.ReelStrainingReportData.Ovality, 2).ToString())
            };
            // Emod is sent under the parameter name EMod; the casing of the name, not of the
            // field, is what the report sees.
            return reportParameters;
        }

        /// <summary>
        /// Builds the free span parameters. The grids are transposed when named: InputCR reads
        /// dInput[R][C] and ResultCR reads dResult[R][C]. For example, Input12 is dInput[2][1],
        /// Input35 is dInput[5][3] and Result310 is dResult[10][3]. Columns 1 to 3 are read, with
        /// rows 1 to 5 for inputs and 1 to 14 for results; index 0 is not read.
        /// </summary>
        private ReportParameter[] InitFreeSpanReport()
        {
            // Rounding depends on the row, not the column. Input rows 1 and 2 keep two decimals,
            // and rows 3 to 5 none. Result rows 1 to 3 keep none, rows 4 to 6 three, row 7 one,
            // rows 8 to 10 three, row 11 one, row 12 two, and rows 13 and 14 one. Current is read
            // at indices 1 to 3 and Wave at 1 and 2. BoundaryCondition is passed through a string
            // cast with no formatting.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (FreeSpanInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (FreeSpanInputData.SteelTh*1000).ToString()),
            new ReportParameter("YoungsModulus", (FreeSpanInputData.Emod*CommonData.PaToGPa).ToString()),
            new ReportParameter("PoissonRatio", (string)FreeSpanInputData.Poiss.ToString()),
            new ReportParameter("OuterDiameter", (string)Data.ResultsData.FreeSpanReportData.OuterDiameter.ToString()),
            new ReportParameter("ThermalExpansion", (string)Data.ResultsData.FreeSpanReportData.ThermalExpansion.ToString()),
            new ReportParameter("LayTension", (string)Data.ResultsData.FreeSpanReportData.LayTension.ToString()),
            new ReportParameter("Current1", (string)Data.ResultsData.FreeSpanReportData.Current[1].ToString()),
            new ReportParameter("Current2", (string)Data.ResultsData.FreeSpanReportData.Current[2].ToString()),
            new ReportParameter("Current3", (string)Data.ResultsData.FreeSpanReportData.Current[3].ToString()),
            new ReportParameter("Wave1", (string)Data.ResultsData.FreeSpanReportData.Wave[1].ToString()),
            new ReportParameter("Wave2", (string)Data.ResultsData.FreeSpanReportData.Wave[2].ToString()),
            new ReportParameter("Gap", (string)Data.ResultsData.FreeSpanReportData.Gap.ToString()),
            new ReportParameter("Trench", (string)Data.ResultsData.FreeSpanReportData.Trench.ToString()),
            new ReportParameter("BoundaryCondition", (string)Data.ResultsData.FreeSpanReportData.BoundaryCondition),
            new ReportParameter("Input11", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[1][1], 2).ToString()),
            new ReportParameter("Input12", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[2][1], 2).ToString()),
            new ReportParameter("Input13", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[3][1], 0).ToString()),
            new ReportParameter("Input14", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[4][1], 0).ToString()),
            new ReportParameter("Input15", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[5][1], 0).ToString()),
            new ReportParameter("Input21", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[1][2], 2).ToString()),
            new ReportParameter("Input22", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[2][2], 2).ToString()),
            new ReportParameter("Input23", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[3][2], 0).ToString()),
            new ReportParameter("Input24", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[4][2], 0).ToString()),
            new ReportParameter("Input25", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[5][2], 0).ToString()),
            new ReportParameter("Input31", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[1][3], 2).ToString()),
            new ReportParameter("Input32", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[2][3], 2).ToString()),
            new ReportParameter("Input33", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[3][3], 0).ToString()),
            new ReportParameter("Input34", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[4][3], 0).ToString()),
            new ReportParameter("Input35", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dInput[5][3], 0).ToString()),
            new ReportParameter("Result11", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[1][1], 0).ToString()),
            new ReportParameter("Result12", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[2][1], 0).ToString()),
            new ReportParameter("Result13", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[3][1], 0).ToString()),
            new ReportParameter("Result14", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[4][1], 3).ToString()),
            new ReportParameter("Result15", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[5][1], 3).ToString()),
            new ReportParameter("Result16", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[6][1], 3).ToString()),
            new ReportParameter("Result17", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[7][1], 1).ToString()),
            new ReportParameter("Result18", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[8][1], 3).ToString()),
            new ReportParameter("Result19", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[9][1], 3).ToString()),
            new ReportParameter("Result110", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[10][1], 3).ToString()),
            new ReportParameter("Result111", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[11][1], 1).ToString()),
            new ReportParameter("Result112", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[12][1], 2).ToString()),
            new ReportParameter("Result113", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[13][1], 1).ToString()),
            new ReportParameter("Result114", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[14][1], 1).ToString()),
            new ReportParameter("Result21", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[1][2], 0).ToString()),
            new ReportParameter("Result22", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[2][2], 0).ToString()),
            new ReportParameter("Result23", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[3][2], 0).ToString()),
            new ReportParameter("Result24", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[4][2], 3).ToString()),
            new ReportParameter("Result25", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[5][2], 3).ToString()),
            new ReportParameter("Result26", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[6][2], 3).ToString()),
            new ReportParameter("Result27", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[7][2], 1).ToString()),
            new ReportParameter("Result28", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[8][2], 3).ToString()),
            new ReportParameter("Result29", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[9][2], 3).ToString()),
            new ReportParameter("Result210", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[10][2], 3).ToString()),
            new ReportParameter("Result211", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[11][2], 1).ToString()),
            new ReportParameter("Result212", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[12][2], 2).ToString()),
            new ReportParameter("Result213", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[13][2], 1).ToString()),
            new ReportParameter("Result214", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[14][2], 1).ToString()),
            new ReportParameter("Result31", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[1][3], 0).ToString()),
            new ReportParameter("Result32", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[2][3], 0).ToString()),
            new ReportParameter("Result33", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[3][3], 0).ToString()),
            new ReportParameter("Result34", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[4][3], 3).ToString()),
            new ReportParameter("Result35", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[5][3], 3).ToString()),
            new ReportParameter("Result36", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[6][3], 3).ToString()),
            new ReportParameter("Result37", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[7][3], 1).ToString()),
            new ReportParameter("Result38", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[8][3], 3).ToString()),
            new ReportParameter("Result39", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[9][3], 3).ToString()),
            new ReportParameter("Result310", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[10][3], 3).ToString()),
            new ReportParameter("Result311", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[11][3], 1).ToString()),
            new ReportParameter("Result312", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[12][3], 2).ToString()),
            new ReportParameter("Result313", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[13][3], 1).ToString()),
            new ReportParameter("Result314", (string)Math.Round(Data.ResultsData.FreeSpanReportData.dResult[14][3], 1).ToString()),
            new ReportParameter("Depth", (string)FreeSpanInputData.Depth.ToString())
            };
            // YoungsModulus uses the same PaToGPa scaling as GetReportParameter, applied to
            // FreeSpanInputData.Emod, so 207000000000 is shown as 207.
            return reportParameters;
        }

        /// <summary>
        /// Builds the stability parameters from StabilityReportData, StabilityRPF109InputData and
        /// many profile values for Data.ProfileIndex. Parameters ending in 1 are sent as empty
        /// strings. Those ending in 2 are filled from index 1: WaveHeight2 is WaveHeight[1] to two
        /// decimals, Intermediate32 is Intermediate[3][1] to three, and Intermediate22 keeps one
        /// decimal. Result31 reads Result[3][0] instead, to two decimals.
        /// </summary>
        private ReportParameter[] InitStabilityReport()
        {
            // CoefficientFriction shows "N.A." only for negative values, so zero is printed as 0.
            // Each conditional on Intermediate[0][1] reads that element, so Intermediate needs a
            // row 0 with at least two entries even though that row is not displayed. The profile
            // lookups pass their keys exactly as spelled, such as "t_storm" and "CurrVel010yr",
            // and use the same parameter name for each.
            var reportParameters = new[]
            {
				// GENERAL
			GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (StabilityRPF109InputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (StabilityRPF109InputData.SteelTh*1000).ToString()),
            new ReportParameter("WeightCoatingThickness", (string) Data.ResultsData.StabilityReportData.WeightCoatingThickness.ToString()),
            new ReportParameter("WeightCoatingDensity", (string)Data.ResultsData.StabilityReportData.WeightCoatingDensity.ToString()),
            new ReportParameter("IntMassDens", (string)Data.ResultsData.StabilityReportData.IntMassDens.ToString()),
            new ReportParameter("SoilType", (string)Data.ResultsData.StabilityReportData.SoilType),
            new ReportParameter("BottomRoughness", (string)ProfileDataOperations.GetDoubleValue("BottomRoughness", Data.ProfileIndex, 0).ToString()),
			Data.ResultsData.StabilityReportData.CoefficientFriction >= 0
                ? new ReportParameter("CoefficientFriction", (string)Data.ResultsData.StabilityReportData.CoefficientFriction.ToString())
                : new ReportParameter("CoefficientFriction", "N.A."),
            new ReportParameter("FrictionComment", (string)Data.ResultsData.StabilityReportData.FrictionComment ?? ""),
            new ReportParameter("ShearStrength", (string)ProfileDataOperations.GetDoubleValue("ClayShearStrength", Data.ProfileIndex, 0).ToString()),
            new ReportParameter("DragCoeff", (string)Data.ResultsData.StabilityReportData.DragCoeff.ToString()),
            new ReportParameter("LiftCoeff", (string)Data.ResultsData.StabilityReportData.LiftCoeff.ToString()),
            new ReportParameter("InertiaCoeff", (string)Data.ResultsData.StabilityReportData.InertiaCoeff.ToString()),
            new ReportParameter("CurrentRefHeight", (string)Data.ResultsData.StabilityReportData.CurrentRefHeight.ToString()),
            new ReportParameter("SubmergedWeightActual", (string)Math.Round(Data.ResultsData.StabilityReportData.SubmergedWeightRP_F109,0).ToString()),
            new ReportParameter("OuterDiameter", (string)Data.ResultsData.StabilityReportData.OuterDiameter.ToString()),
			new ReportParameter("CurrentVelocity", "test"),
            new ReportParameter("CurrentAngle1", ""),
            new ReportParameter("WaveHeight1", ""),
            new ReportParameter("WavePeriod1", ""),
            new ReportParameter("WavePeakedness1", ""),
            new ReportParameter("WaveAngle1", ""),
            new ReportParameter("WaveSpreading1", ""),
            new ReportParameter("Intermediate11", ""),
            new ReportParameter("Intermediate21", ""),
            new ReportParameter("Intermediate31", ""),
            new ReportParameter("Intermediate41", ""),
            new ReportParameter("Intermediate51", ""),
            new ReportParameter("Intermediate61", ""),
            new ReportParameter("Intermediate71", ""),
            new ReportParameter("Result11", ""),
            new ReportParameter("Result21", ""),
			Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("CurrentVelocity2", Math.Round(Data.ResultsData.StabilityReportData.CurrentVelocity[1], 2).ToString())
                : new ReportParameter("CurrentVelocity2", Math.Round(Data.ResultsData.StabilityReportData.CurrentVelocity[1], 2).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("CurrentAngle2", Math.Round(Data.ResultsData.StabilityReportData.CurrentAngle[1], 0).ToString())
                : new ReportParameter("CurrentAngle2", Math.Round(Data.ResultsData.StabilityReportData.CurrentAngle[1], 0).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("WaveHeight2", Math.Round(Data.ResultsData.StabilityReportData.WaveHeight[1], 2).ToString())
                : new ReportParameter("WaveHeight2", Math.Round(Data.ResultsData.StabilityReportData.WaveHeight[1], 2).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("WavePeriod2", Math.Round(Data.ResultsData.StabilityReportData.WavePeriod[1], 2).ToString())
                : new ReportParameter("WavePeriod2", Math.Round(Data.ResultsData.StabilityReportData.WavePeriod[1], 2).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("WavePeakedness2", Math.Round(Data.ResultsData.StabilityReportData.WavePeakedness[1], 2).ToString())
                : new ReportParameter("WavePeakedness2", Math.Round(Data.ResultsData.StabilityReportData.WavePeakedness[1], 2).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("WaveAngle2", Math.Round(Data.ResultsData.StabilityReportData.WaveAngle[1], 0).ToString())
                : new ReportParameter("WaveAngle2", Math.Round(Data.ResultsData.StabilityReportData.WaveAngle[1], 0).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("WaveSpreading2", Math.Round(Data.ResultsData.StabilityReportData.WaveSpreading[1], 0).ToString())
                : new ReportParameter("WaveSpreading2", Math.Round(Data.ResultsData.StabilityReportData.WaveSpreading[1], 0).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate12", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[1][1], 3).ToString())
                : new ReportParameter("Intermediate12", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[1][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate22", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[2][1], 1).ToString())
                : new ReportParameter("Intermediate22", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[2][1], 1).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate32", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[3][1], 3).ToString())
                : new ReportParameter("Intermediate32", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[3][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate42", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[4][1], 3).ToString())
                : new ReportParameter("Intermediate42", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[4][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate52", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[5][1], 3).ToString())
                : new ReportParameter("Intermediate52", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[5][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate62", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[6][1], 3).ToString())
                : new ReportParameter("Intermediate62", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[6][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Intermediate72", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[7][1], 3).ToString())
                : new ReportParameter("Intermediate72", Math.Round(Data.ResultsData.StabilityReportData.Intermediate[7][1], 3).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Result12", Math.Round(Data.ResultsData.StabilityReportData.Result[1][1], 0).ToString())
                : new ReportParameter("Result12", Math.Round(Data.ResultsData.StabilityReportData.Result[1][1], 0).ToString()),
            Data.ResultsData.StabilityReportData.Intermediate[0][1] > 0
                ? new ReportParameter("Result22", Math.Round(Data.ResultsData.StabilityReportData.Result[2][1], 2).ToString())
                : new ReportParameter("Result22", Math.Round(Data.ResultsData.StabilityReportData.Result[2][1], 2).ToString()),
            new ReportParameter("Result31", Math.Round(Data.ResultsData.StabilityReportData.Result[3][0],2).ToString()),
            new ReportParameter("Depth", (string)StabilityRPF109InputData.Depth.ToString()),
            new ReportParameter("FrictionComment", (string)Data.ResultsData.StabilityReportData.FrictionComment),
            new ReportParameter("SubmergedUnitSoilWeight", ((string)ProfileDataOperations.GetDoubleValue("SubmergedUnitSoilWeight", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("DryUnitSoilWeight", ((string)ProfileDataOperations.GetDoubleValue("DryUnitSoilWeight", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("t_storm", ((string)ProfileDataOperations.GetDoubleValue("t_storm", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("gamma", ((string)ProfileDataOperations.GetDoubleValue("gamma", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("BoundaryLayer", (ProfileDataOperations.GetStringValue("BoundaryLayer",Data.ProfileIndex,""))),
            new ReportParameter("Req10DWeight", ((string)Math.Round(Data.ResultsData.StabilityReportData.Req10DWeight,0).ToString())),
            new ReportParameter("Req10DURatio", ((string)Math.Round(Data.ResultsData.StabilityReportData.Req10DURatio,2).ToString())),
            new ReportParameter("ReqSteelStability", ((string)Data.ResultsData.StabilityReportData.ReqSteelStability.ToString())),
            new ReportParameter("ReqConcreteStability", ((string)Data.ResultsData.StabilityReportData.ReqConcreteStability.ToString())),
            new ReportParameter("ReqVerticalStability", ((string)Math.Round(Data.ResultsData.StabilityReportData.ReqVerticalStability,0).ToString())),
            new ReportParameter("ReqVerticalURatio", Math.Round(Data.ResultsData.StabilityReportData.ReqVerticalURatio, 2).ToString()),
	            //Current
	        new ReportParameter("CurrVel001yr", ((string)ProfileDataOperations.GetDoubleValue("CurrVel001yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("CurrVel010yr", ((string)ProfileDataOperations.GetDoubleValue("CurrVel010yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("CurrVel100yr", ((string)ProfileDataOperations.GetDoubleValue("CurrVel100yr", Data.ProfileIndex, 0).ToString())),
			    //Wave
			new ReportParameter("WaveHeight001yr", ((string)ProfileDataOperations.GetDoubleValue("WaveHeight001yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WaveHeight010yr", ((string)ProfileDataOperations.GetDoubleValue("WaveHeight010yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WaveHeight100yr", ((string)ProfileDataOperations.GetDoubleValue("WaveHeight100yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WavePeriod001yr", ((string)ProfileDataOperations.GetDoubleValue("WavePeriod001yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WavePeriod010yr", ((string)ProfileDataOperations.GetDoubleValue("WavePeriod010yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WavePeriod100yr", ((string)ProfileDataOperations.GetDoubleValue("WavePeriod100yr", Data.ProfileIndex, 0).ToString())),
				// Direction
            new ReportParameter("CurrAngle001yr", ((string)ProfileDataOperations.GetDoubleValue("CurrAngle001yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("WaveAngle001yr", ((string)ProfileDataOperations.GetDoubleValue("WaveAngle001yr", Data.ProfileIndex, 0).ToString())),
            new ReportParameter("SpreadingExponent001yr", ((string)ProfileDataOperations.GetDoubleValue("SpreadingExponent001yr", Data.ProfileIndex, 0).ToString()))
            };
            // SubmergedWeightActual is filled from SubmergedWeightRP_F109 rounded to whole
            // numbers. Req10DWeight and ReqVerticalStability are rounded the same way, and the two
            // URatio values keep two decimals. ReqSteelStability and ReqConcreteStability are
            // passed unrounded.
            return reportParameters;
        }

        /// <summary>
        /// Builds the upheaval buckling parameters. Two cases appear side by side, read from index
        /// 1 and index 2 of each result array; index 0 is not used. UpwardForce and DownwardForce
        /// are multiplied by 0.001 and rounded to one decimal, so 12345 becomes 12.3.
        /// ThermalExpansion, ImperfectionHeight, PoissonRatio and Depth come straight from
        /// UpheavalBucklingInputData. LayTension comes from the results.
        /// </summary>
        private ReportParameter[] InitUpheavalBucklingReport()
        {
            // CoverType entries are cast to string and passed as stored. The numeric cover values
            // are rounded: density to whole numbers, height to one decimal, and UpliftF and
            // UpliftB to two decimals. Temperature and InternalPressure keep one decimal; weights,
            // axial forces and cover lengths are rounded to whole numbers. SafetyMargin keeps two
            // decimals.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (UpheavalBucklingInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (UpheavalBucklingInputData.SteelTh*1000).ToString()),
            new ReportParameter("YoungsModulus", (UpheavalBucklingInputData.Emod*CommonData.PaToGPa).ToString()),
            new ReportParameter("PoissonRatio", (string)UpheavalBucklingInputData.Poiss.ToString()),
            new ReportParameter("ThermalExpansion", (string)UpheavalBucklingInputData.TempExp.ToString()),
            new ReportParameter("LayTension", (string)Data.ResultsData.UpheavalBucklingReportData.LayTension.ToString()),
            new ReportParameter("ImperfectionHeight", (string)UpheavalBucklingInputData.ImpHeight.ToString()),
            new ReportParameter("CoverType1", (string)Data.ResultsData.UpheavalBucklingReportData.CoverType[1]),
            new ReportParameter("CoverDensity1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverDensity[1], 0).ToString()),
            new ReportParameter("CoverHeight1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverHeight[1], 1).ToString()),
            new ReportParameter("UpliftF1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpliftF[1], 2).ToString()),
            new ReportParameter("UpliftB1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpliftB[1], 2).ToString()),
            new ReportParameter("CoverType2", (string)Data.ResultsData.UpheavalBucklingReportData.CoverType[2]),
            new ReportParameter("CoverDensity2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverDensity[2], 0).ToString()),
            new ReportParameter("CoverHeight2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverHeight[2], 1).ToString()),
            new ReportParameter("UpliftF2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpliftF[2], 2).ToString()),
            new ReportParameter("UpliftB2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpliftB[2], 2).ToString()),
				// Minimum cover
			new ReportParameter("Temperature1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.Temperature[1], 1).ToString()),
            new ReportParameter("Temperature2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.Temperature[2], 1).ToString()),
            new ReportParameter("InternalPressure1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.InternalPressure[1], 1).ToString()),
            new ReportParameter("InternalPressure2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.InternalPressure[2], 1).ToString()),
            new ReportParameter("SubmergedWeight1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.SubmergedWeight[1], 0).ToString()),
            new ReportParameter("SubmergedWeight2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.SubmergedWeight[2], 0).ToString()),
            new ReportParameter("AxialForce1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.AxialForce[1], 0).ToString()),
            new ReportParameter("AxialForce2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.AxialForce[2], 0).ToString()),
            new ReportParameter("CoverLength1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverLength[1], 0).ToString()),
            new ReportParameter("CoverLength2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.CoverLength[2], 0).ToString()),
            new ReportParameter("UpwardForce1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpwardForce[1] * 0.001, 1).ToString()),
            new ReportParameter("UpwardForce2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.UpwardForce[2] * 0.001, 1).ToString()),
            new ReportParameter("DownwardForce1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.DownwardForce[1] * 0.001, 1).ToString()),
            new ReportParameter("DownwardForce2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.DownwardForce[2] * 0.001, 1).ToString()),
            new ReportParameter("SafetyMargin1", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.SafetyMargin[1], 2).ToString()),
            new ReportParameter("SafetyMargin2", (string)Math.Round(Data.ResultsData.UpheavalBucklingReportData.SafetyMargin[2], 2).ToString()),
            new ReportParameter("Depth", (string)UpheavalBucklingInputData.Depth.ToString())
            };
            // Steel diameter and wall thickness are input values times 1000, and YoungsModulus
            // uses PaToGPa, as in the other input-based reports.
            return reportParameters;
        }

        private ReportParameter[] InitExpansionReport()
        {
            // CoefficientOfFriction prints SoilResistance[3] only when it is above zero; zero or a
            // negative value gives "N.A". SoilResistance1 and 2 are rounded to whole numbers.
            // AnchorLength and EndExpansion are jagged: parameters 1 and 2 come from row 1,
            // entries 0 and 1, and parameters 3 and 4 from row 2. So EndExpansion3 is
            // EndExpansion[2][0] to three decimals, and AnchorLength4 is AnchorLength[2][1] to
            // whole numbers.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            new ReportParameter("SteelDiameter", (ExpansionInputData.SteelD*1000).ToString()),
            new ReportParameter("WallThickness", (ExpansionInputData.SteelTh*1000).ToString()),
            new ReportParameter("YoungsModulus", (ExpansionInputData.Emod*CommonData.PaToGPa).ToString()),
            new ReportParameter("PoissonRatio", (string)ExpansionInputData.Poiss.ToString()),
            new ReportParameter("ThermalExpansion", (string)Data.ResultsData.ExpansionReportData.ThermalExpansion.ToString()),
            new ReportParameter("DesignRefPressure", (Convert.ToDouble(ExpansionInputData.DesignRefPressure)*0.00001).ToString()),
            new ReportParameter("DesignRefHeight", (Convert.ToDouble(ExpansionInputData.DesignPressHeight)).ToString()),
            new ReportParameter("TestRefPressure", (Convert.ToDouble(ExpansionInputData.TestRefPress)).ToString()),
            new ReportParameter("TestRefHeight", (Convert.ToDouble(ExpansionInputData.TestPressHeight)).ToString()),
            new ReportParameter("DesignMassDens", (Convert.ToDouble(ExpansionInputData.DesignMassDens)).ToString()),
            new ReportParameter("TestMassDens", (Convert.ToDouble(ExpansionInputData.TestMassDens)).ToString()),
            new ReportParameter("IncDesPresRatioDesign", (Convert.ToDouble(ExpansionInputData.IncDesPresRatio)).ToString()),
            new ReportParameter("IncDesPresRatioTest", (Convert.ToDouble(ExpansionInputData.IncDesPresRatioTest)).ToString()),
            new ReportParameter("Depth", (string)ExpansionInputData.Depth.ToString()),
            new ReportParameter("ExtMassDens", (string)ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex, 0).ToString()),
				//CoefficientOfFriction
			Data.ResultsData.ExpansionReportData.SoilResistance[3] > 0
                ? new ReportParameter("CoefficientOfFriction", (string)Data.ResultsData.ExpansionReportData.SoilResistance[3].ToString())
                : new ReportParameter("CoefficientOfFriction", "N.A"),
            new ReportParameter("IntMassDens1", (string)Data.ResultsData.ExpansionReportData.IntMassDens[1].ToString()),
            new ReportParameter("IntMassDens2", (string)Data.ResultsData.ExpansionReportData.IntMassDens[2].ToString()),
				//Expansion
			new ReportParameter("Temperature1", (string)Data.ResultsData.ExpansionReportData.Temperature[1].ToString()),
            new ReportParameter("Temperature2", (string)Data.ResultsData.ExpansionReportData.Temperature[2].ToString()),
            new ReportParameter("InternalPressure1", (string)Math.Round(Data.ResultsData.ExpansionReportData.InternalPressure[1],1).ToString()),
            new ReportParameter("InternalPressure2", (string)Math.Round(Data.ResultsData.ExpansionReportData.InternalPressure[2], 1).ToString()),
            new ReportParameter("SubmergedWeight1", (string)Math.Round(Data.ResultsData.ExpansionReportData.SubmergedWeight[1], 0).ToString()),
            new ReportParameter("SubmergedWeight2", (string)Math.Round(Data.ResultsData.ExpansionReportData.SubmergedWeight[2], 0).ToString()),
            new ReportParameter("AxialForce1", (string)Math.Round(Data.ResultsData.ExpansionReportData.AxialForce[1], 0).ToString()),
            new ReportParameter("AxialForce2", (string)Math.Round(Data.ResultsData.ExpansionReportData.AxialForce[2], 0).ToString()),
            new ReportParameter("SoilResistance1", (string)Math.Round(Data.ResultsData.ExpansionReportData.SoilResistance[1],0).ToString()),
            new ReportParameter("SoilResistance2", (string)Math.Round(Data.ResultsData.ExpansionReportData.SoilResistance[2],0).ToString()),
            new ReportParameter("AnchorLength1", (string)Math.Round(Data.ResultsData.ExpansionReportData.AnchorLength[1][0],0).ToString()),
            new ReportParameter("AnchorLength2", (string)Math.Round(Data.ResultsData.ExpansionReportData.AnchorLength[1][1],0).ToString()),
            new ReportParameter("AnchorLength3", (string)Math.Round(Data.ResultsData.ExpansionReportData.AnchorLength[2][0],0).ToString()),
            new ReportParameter("AnchorLength4", (string)Math.Round(Data.ResultsData.ExpansionReportData.AnchorLength[2][1],0).ToString()),
            new ReportParameter("EndExpansion1", (string)Math.Round(Data.ResultsData.ExpansionReportData.EndExpansion[1][0],3).ToString()),
            new ReportParameter("EndExpansion2", (string)Math.Round(Data.ResultsData.ExpansionReportData.EndExpansion[1][1],3).ToString()),
            new ReportParameter("EndExpansion3", (string)Math.Round(Data.ResultsData.ExpansionReportData.EndExpansion[2][0],3).ToString()),
            new ReportParameter("EndExpansion4", (string)Math.Round(Data.ResultsData.ExpansionReportData.EndExpansion[2][1],3).ToString())
            };
            // IntMassDens and Temperature are read at indices 1 and 2 and passed unrounded.
            // InternalPressure keeps one decimal.
            return reportParameters;
        }

        /// <summary>
        /// Builds the weight and volume parameters from two jagged tables. Apart from Input_1_1,
        /// which reads [0][0], a parameter Input_R_C reads ReportInputData[R-2][C-1]. So Input_9_4
        /// is ReportInputData[7][3], and Input_15_3 is ReportInputData[13][2]. These values go
        /// through ToString with no rounding.
        /// </summary>
        private ReportParameter[] InitWeightAndVolumeReport()
        {
            // ResultData entries are cast to string and used directly, with matching indices:
            // Result_R_C is ResultData[R][C], and Result_tittle is ResultData[0][1]. Result_13_2
            // is sent blank instead of reading ResultData[13][2]. Rows 12 to 16 are read only at
            // columns 1 and 2, so those rows need no third entry.
            var reportParameters = new[]
            {
            GetReportParameter("DiameterText"),
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
				//Input
			new ReportParameter("Input_1_1", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][0].ToString()),
            new ReportParameter("Input_2_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][1].ToString()),
            new ReportParameter("Input_2_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[0][2].ToString()),
            new ReportParameter("Input_3_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[1][1].ToString()),
            new ReportParameter("Input_3_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[1][2].ToString()),
            new ReportParameter("Input_4_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[2][1].ToString()),
            new ReportParameter("Input_4_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[2][2].ToString()),
            new ReportParameter("Input_5_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[3][1].ToString()),
            new ReportParameter("Input_5_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[3][2].ToString()),
            new ReportParameter("Input_6_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[4][1].ToString()),
            new ReportParameter("Input_6_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[4][2].ToString()),
            new ReportParameter("Input_7_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[5][1].ToString()),
            new ReportParameter("Input_7_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[5][2].ToString()),
            new ReportParameter("Input_8_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[6][1].ToString()),
            new ReportParameter("Input_8_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[6][2].ToString()),
            new ReportParameter("Input_9_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][1].ToString()),
            new ReportParameter("Input_9_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][2].ToString()),
            new ReportParameter("Input_9_4", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[7][3].ToString()),
            new ReportParameter("Input_10_2", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][1].ToString()),
            new ReportParameter("Input_10_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][2].ToString()),
            new ReportParameter("Input_10_4", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[8][3].ToString()),
            new ReportParameter("Input_11_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[9][2].ToString()),
            new ReportParameter("Input_12_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[10][2].ToString()),
            new ReportParameter("Input_13_1", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[11][0].ToString()),
            new ReportParameter("Input_14_1", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[12][0].ToString()),
            new ReportParameter("Input_15_3", (string)Data.ResultsData.WeightAndVolumeResultData.ReportInputData[13][2].ToString()),
				//Result
			new ReportParameter("Result_tittle", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[0][1]),
            new ReportParameter("Result_1_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[1][1]),
            new ReportParameter("Result_1_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[1][2]),
            new ReportParameter("Result_1_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[1][3]),
            new ReportParameter("Result_2_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[2][1]),
            new ReportParameter("Result_2_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[2][2]),
            new ReportParameter("Result_2_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[2][3]),
            new ReportParameter("Result_3_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[3][1]),
            new ReportParameter("Result_3_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[3][2]),
            new ReportParameter("Result_3_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[3][3]),
            new ReportParameter("Result_4_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[4][1]),
            new ReportParameter("Result_4_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[4][2]),
            new ReportParameter("Result_4_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[4][3]),
            new ReportParameter("Result_5_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[5][1]),
            new ReportParameter("Result_5_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[5][2]),
            new ReportParameter("Result_5_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[5][3]),
            new ReportParameter("Result_6_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[6][1]),
            new ReportParameter("Result_6_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[6][2]),
            new ReportParameter("Result_6_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[6][3]),
            new ReportParameter("Result_7_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[7][1]),
            new ReportParameter("Result_7_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[7][2]),
            new ReportParameter("Result_7_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[7][3]),
            new ReportParameter("Result_8_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[8][1]),
            new ReportParameter("Result_8_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[8][2]),
            new ReportParameter("Result_8_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[8][3]),
            new ReportParameter("Result_9_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[9][1]),
            new ReportParameter("Result_9_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[9][2]),
            new ReportParameter("Result_9_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[9][3]),
            new ReportParameter("Result_10_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[10][1]),
            new ReportParameter("Result_10_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[10][2]),
            new ReportParameter("Result_10_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[10][3]),
            new ReportParameter("Result_11_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[11][1]),
            new ReportParameter("Result_11_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[11][2]),
            new ReportParameter("Result_11_3", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[11][3]),
            new ReportParameter("Result_12_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[12][1]),
            new ReportParameter("Result_12_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[12][2]),
            new ReportParameter("Result_13_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[13][1]),
            new ReportParameter("Result_13_2", ""),
            new ReportParameter("Result_14_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[14][1]),
            new ReportParameter("Result_14_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[14][2]),
            new ReportParameter("Result_15_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[15][1]),
            new ReportParameter("Result_15_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[15][2]),
            new ReportParameter("Result_16_1", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[16][1]),
            new ReportParameter("Result_16_2", (string)Data.ResultsData.WeightAndVolumeResultData.ResultData[16][2])
            };
            // Because ResultData entries are only cast and not formatted, their digits and units
            // appear exactly as they were stored.
            return reportParameters;
        }

        /// <summary>
        /// Builds the DCC load combination parameters from FENVARIO data. Three texts are composed
        /// first. The array mixes them with shared keys from GetReportParameter, so most values
        /// here are scaled and rounded there, not in this method.
        /// </summary>
        private ReportParameter[] InitFenvarioLoadCombDccReport()
        {
            // Codeversion is appended with string concatenation. If it is null, the title ends
            // with the fixed prefix and its trailing separator.
            string titleText = "MELVENIX-OS-F101 - SUBMARINE PIPELINE SYSTEMS - " + Data.StoredData.ComboBoxSettings.Codeversion;

            // Chooses the label by the sign of LCCLocalPressure minus BurstExtLocalPressure[1].
            // For example, 120 - 100 = 20 picks the containment label, 80 - 100 = -20 picks the
            // external label, and equal pressures pick containment. The same comparison appears in
            // InitFenvarioLoadCombLccReport.
            string pressageRationText = Data.ResultsData.IntemediateData.LCCLocalPressure - Data.ResultsData.IntemediateData.BurstExtLocalPressure[1] >= 0
                    ? "Characteristic pressure containment resistance [bar]:"
                    : "Characteristic external pressure resistance [bar]:";
            // Joins the two input values with " @ ", so 250 and 10 give "250 @ 10". No scaling or
            // rounding is applied, unlike DesignRefPressure in GetReportParameter, which is
            // multiplied by 0.00001.
            string referenceLevel = FENVARIOInputData.LCCRefPressure + " @ " + FENVARIOInputData.LCCRefHeight;

            // Sent as the F_E_Moment parameter in the same "a & b" form, so 1.1 and 0.7 give "1.1
            // & 0.7".
            string f_eText = FENVARIOInputData.e_F + " & " + FENVARIOInputData.e_e;

            // ProjectName comes first here and DiameterText sixth. SteelDiameter, WallThickness
            // and Depth are resolved by GetReportParameter from FENVARIOInputData. The a and b
            // entries read index 0 and index 1 of the same result arrays, for example DCC_ed_a
            // from DCC_ed[0].
            var reportParameters = new[]
            {
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            GetReportParameter("DiameterText"),
            new ReportParameter("ReportTitleText", titleText),
            new ReportParameter("PressureResistanceText", pressageRationText),
            GetReportParameter("SteelDiameter"),
            GetReportParameter("WallThickness"),
            GetReportParameter("ThickCorr"),
            GetReportParameter("Ovality"),
            GetReportParameter("GirthWeldFactor"),
            GetReportParameter("SMYS"),
            GetReportParameter("FyTemp"),
            GetReportParameter("YoungsModulus"),
            GetReportParameter("PoissonRatio"),
            GetReportParameter("alpha_h"),
            GetReportParameter("MatFactorLCC"),
            new ReportParameter("ReferenceLevel", referenceLevel),
            GetReportParameter("LCCMassDens"),
            GetReportParameter("Depth"),
            GetReportParameter("ExtMassDens"),
            GetReportParameter("LoadCondFactor"),
            new ReportParameter("F_E_Moment", f_eText),
			GetReportParameter("SCLoadComb"),
            GetReportParameter("CorrLoadComb"),
            GetReportParameter("DerLoadComb"),
            GetReportParameter("DCCLocalPressureDesign"),
            GetReportParameter("ExtLocalPressureDesign"),
            GetReportParameter("FyCodeLCC"),
            GetReportParameter("TCodeLCC"),
            GetReportParameter("DCC_ed_a"),
            GetReportParameter("DCC_ed_b"),
            GetReportParameter("LCC_Pd_a"),
            GetReportParameter("LCC_Pd_b"),
            GetReportParameter("LCC_Pp"),
            GetReportParameter("DCC_HoopStress"),
            GetReportParameter("DCC_ep"),
            GetReportParameter("GeDCC"),
            GetReportParameter("UratioDCCa"),
            GetReportParameter("UratioDCCb"),
            GetReportParameter("TMinDCCa"),
            GetReportParameter("TMinDCCb")
            };
            // GirthWeldFactor, alpha_h and DCC_HoopStress appear here but not in the LCC report;
            // they are the keys that distinguish this parameter set.
            return reportParameters;
        }

        /// <summary>
        /// Builds the LCC load combination parameters. It uses the same title, pressure label and
        /// reference level as the DCC report, and adds moment and force texts plus the LCC-specific
        /// keys.
        /// </summary>
        private ReportParameter[] InitFenvarioLoadCombLccReport()
        {
            // Same title composition as the other FENVARIO reports: the fixed prefix plus
            // Codeversion.
            string titleText = "MELVENIX-OS-F101 - SUBMARINE PIPELINE SYSTEMS - " + Data.StoredData.ComboBoxSettings.Codeversion;

            // Same sign test as the DCC report. A zero or positive difference between
            // LCCLocalPressure and BurstExtLocalPressure[1] gives the containment label.
            string pressageRationText = Data.ResultsData.IntemediateData.LCCLocalPressure - Data.ResultsData.IntemediateData.BurstExtLocalPressure[1] >= 0
                    ? "Characteristic pressure containment resistance [bar]:"
                    : "Characteristic external pressure resistance [bar]:";
            // Concatenates the raw values of LCCRefPressure and LCCRefHeight, with no scaling.
            string referenceLevel = FENVARIOInputData.LCCRefPressure + " @ " + FENVARIOInputData.LCCRefHeight;

            // Pairs M_F with M_E for the moment text.
            string mFText = FENVARIOInputData.M_F + " & " + FENVARIOInputData.M_E;
            // Pairs S_F with S_E for the force text, sent as F_E_Force. The DCC report has no such
            // parameter.
            string sFText = FENVARIOInputData.S_F + " & " + FENVARIOInputData.S_E;

            // The a and b variants read index 0 and index 1: LCC_Md_a reads LCC_Md[0], and
            // UratioLCCb reads LCCUtility[1]. FucCodeLCC and FulCodeLCC are separate keys, so both
            // must exist in the .rdlc.
            var reportParameters = new[]
            {
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            GetReportParameter("DiameterText"),
            new ReportParameter("ReportTitleText", titleText),
            new ReportParameter("PressureResistanceText", pressageRationText),
            GetReportParameter("SteelDiameter"),
            GetReportParameter("WallThickness"),
            GetReportParameter("ThickCorr"),
            GetReportParameter("Ovality"),
            GetReportParameter("SMYS"),
            GetReportParameter("SMTS"),
            GetReportParameter("FyTemp"),
            GetReportParameter("FuTemp"),
            GetReportParameter("YoungsModulus"),
            GetReportParameter("PoissonRatio"),
            GetReportParameter("MatFactorLCC"),
            new ReportParameter("ReferenceLevel", referenceLevel),
            GetReportParameter("LCCMassDens"),
            GetReportParameter("Depth"),
            GetReportParameter("ExtMassDens"),
            GetReportParameter("LoadCondFactor"),
            new ReportParameter("F_E_Moment", mFText),
            new ReportParameter("F_E_Force", sFText),
            GetReportParameter("SCLoadComb"),
            GetReportParameter("CorrLoadComb"),
            GetReportParameter("DerLoadComb"),
            GetReportParameter("LCCLocalPressureDesign"),
            GetReportParameter("ExtLocalPressureDesign"),
            GetReportParameter("FyCodeLCC"),
            GetReportParameter("FucCodeLCC"),
            GetReportParameter("FulCodeLCC"),
            GetReportParameter("TCodeLCC"),
            GetReportParameter("LCC_Md_a"),
            GetReportParameter("LCC_Md_b"),
            GetReportParameter("LCC_Sd_a"),
            GetReportParameter("LCC_Sd_b"),
            GetReportParameter("LCC_Pd_a"),
            GetReportParameter("LCC_Pd_b"),
            GetReportParameter("LCC_Mp"),
            GetReportParameter("LCC_Sp"),
            GetReportParameter("LCC_Pp"),
            GetReportParameter("LCC_q_h"),
            GetReportParameter("LCC_beta"),
            GetReportParameter("LCC_alpha_c"),
            GetReportParameter("GmLCC"),
            GetReportParameter("GscLCC"),
            GetReportParameter("UratioLCCa"),
            GetReportParameter("UratioLCCb"),
            GetReportParameter("TMinLCCa"),
            GetReportParameter("TMinLCCb")
            };
            // All values below the three composed texts are rounded to two decimals by
            // GetReportParameter, except the strings and the unrounded input values.
            return reportParameters;
        }

        /// <summary>
        /// Builds the collapse and propagation buckling parameters. It has no
        /// PressureResistanceText. Its results are single values, not arrays, so there are no a and
        /// b variants.
        /// </summary>
        private ReportParameter[] InitFenvarioCollAndPbReport()
        {
            // Same title composition as the other FENVARIO reports.
            string titleText = "MELVENIX-OS-F101 - SUBMARINE PIPELINE SYSTEMS - " + Data.StoredData.ComboBoxSettings.Codeversion;

            // The collapse and propagation buckling pairs of safety class, corrosion and derating
            // keys are answered by GetReportParameter. The corrosion and derating keys become
            // "YES" or "NO", and the safety class keys are upper-cased.
            var reportParameters = new[]
            {
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            GetReportParameter("DiameterText"),
            new ReportParameter("ReportTitleText", titleText),
            GetReportParameter("SteelDiameter"),
            GetReportParameter("WallThickness"),
            GetReportParameter("ThickFabr"),
            GetReportParameter("ThickCorr"),
            GetReportParameter("Ovality"),
            GetReportParameter("SMYS"),
            GetReportParameter("FyTemp"),
            GetReportParameter("YoungsModulus"),
            GetReportParameter("PoissonRatio"),
            GetReportParameter("MatFactorDesign"),
            GetReportParameter("FabrFact"),
            GetReportParameter("Depth"),
            GetReportParameter("ExtMassDens"),
            GetReportParameter("SCCollapse"),
            GetReportParameter("CorrCollapse"),
            GetReportParameter("DerCollapse"),
            GetReportParameter("SCPropBuck"),
            GetReportParameter("CorrPropBuck"),
            GetReportParameter("DerPropBuck"),
            GetReportParameter("FyCodePropBuck"),
            GetReportParameter("TCodeCollapse"),
            GetReportParameter("TCodePropBuck"),
            GetReportParameter("CollapseP_el"),
            GetReportParameter("CollapseP_p"),
            GetReportParameter("CollapseP_c"),
            GetReportParameter("PropBuckP_pr"),
            GetReportParameter("GmCollapse"),
            GetReportParameter("GscCollapse"),
            GetReportParameter("GmPropBuck"),
            GetReportParameter("GscPropBuck"),
            GetReportParameter("ExtLocalPressureDesign"),
            GetReportParameter("UratioCollapse"),
            GetReportParameter("UratioPropBuck"),
            GetReportParameter("TMinCollapse"),
            GetReportParameter("TMinPropBuck")
            };
            // FabrFact and MatFactorDesign are the material inputs specific to this report;
            // FabrFact is rounded to two decimals by GetReportParameter.
            return reportParameters;
        }

        /// <summary>
        /// Builds the burst parameters. Design and test appear as pairs that read index 0 and index
        /// 1 of the same arrays. FabricationToleranceText and ThickFabr both follow the
        /// ThickFabrUnit profile value, so the label and the scaling agree.
        /// </summary>
        private ReportParameter[] InitFenvarioBurstReport()
        {
            // Same title composition as the other FENVARIO reports.
            string titleText = "MELVENIX-OS-F101 - SUBMARINE PIPELINE SYSTEMS - " + Data.StoredData.ComboBoxSettings.Codeversion;

            // DesignPS and TestPS each show the smaller of the two burst pressures for their
            // index, while DesignPU/TestPU and DesignPBurst/TestPBurst show each value on its own.
            // MatFactorDesign and MatFactorTest are passed unrounded.
            var reportParameters = new[]
            {
            GetReportParameter("ProjectName"),
            GetReportParameter("SectionName"),
            GetReportParameter("KPStartValue"),
            GetReportParameter("KPEndValue"),
            GetReportParameter("DateData"),
            GetReportParameter("DiameterText"),
            new ReportParameter("ReportTitleText", titleText),
            GetReportParameter("FabricationToleranceText"),
            GetReportParameter("SteelDiameter"),
            GetReportParameter("WallThickness"),
            GetReportParameter("ThickFabr"),
            GetReportParameter("ThickCorr"),
            GetReportParameter("SMYS"),
            GetReportParameter("SMTS"),
            GetReportParameter("FyTemp"),
            GetReportParameter("FuTemp"),
            GetReportParameter("MatFactorDesign"),
            GetReportParameter("MatFactorTest"),
            GetReportParameter("DesignRefPressure"),
            GetReportParameter("DesignRefHeight"),
            GetReportParameter("TestRefPressure"),
            GetReportParameter("TestRefHeight"),
            GetReportParameter("DesignMassDens"),
            GetReportParameter("TestMassDens"),
            GetReportParameter("IncDesPresRatioDesign"),
            GetReportParameter("IncDesPresRatioTest"),
            GetReportParameter("Depth"),
            GetReportParameter("ExtMassDens"),
            GetReportParameter("SCBurstOper"),
            GetReportParameter("CorrBurstOper"),
            GetReportParameter("DerBurstOper"),
            GetReportParameter("SCBurstTest"),
            GetReportParameter("CorrBurstTest"),
            GetReportParameter("DerBurstTest"),
            GetReportParameter("FyCodeBurstDesign"),
            GetReportParameter("FyCodeBurstTest"),
            GetReportParameter("FuCodeBurstDesign"),
            GetReportParameter("FuCodeBurstTest"),
            GetReportParameter("TCodeDesign"),
            GetReportParameter("TCodeTest"),
            GetReportParameter("GmBurstDesign"),
            GetReportParameter("GmBurstTest"),
            GetReportParameter("GscBurstDesign"),
            GetReportParameter("GscBurstTest"),
            GetReportParameter("DesignPS"),
            GetReportParameter("DesignPU"),
            GetReportParameter("DesignPBurst"),
            GetReportParameter("TestPS"),
            GetReportParameter("TestPU"),
            GetReportParameter("TestPBurst"),
            GetReportParameter("DesignLocalPressureDesign"),
            GetReportParameter("IntLocalPressureDesign"),
            GetReportParameter("ExtLocalPressureDesign"),
            GetReportParameter("DiffLocalPressureDesign"),
            GetReportParameter("DesignLocalPressureTest"),
            GetReportParameter("IntLocalPressureTest"),
            GetReportParameter("ExtLocalPressureTest"),
            GetReportParameter("DiffLocalPressureTest"),
            GetReportParameter("UratioDesign"),
            GetReportParameter("UratioTest"),
            GetReportParameter("TMinDesign"),
            GetReportParameter("TMinTest")
            };
            // The local pressure keys give four values per case, design, internal, external and
            // difference, each rounded to two decimals.
            return reportParameters;
        }

        /// <summary>
        /// Builds one named parameter shared by several reports. Every key an Init method asks for
        /// needs a branch here, because an unmatched key returns null. Values are read from the
        /// current profile (Data.ProfileIndex) and the FENVARIO input and result data at call
        /// time.
        /// </summary>
        private ReportParameter GetReportParameter(string input)
        {
            // Both labels are worked out on every call, whatever key is asked for, so each call
            // makes these two profile lookups before any key test.
            var odOrId = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex, "");
            // An ordinal, case-sensitive match: only exactly "OD" picks the outer-diameter label.
            // "od", the empty default or any other value picks the inner-diameter label.
            var odIdText = odOrId.Equals("OD")
                ? "Nominal outer steel diameter [mm]:"
                : "Nominal inner steel diameter [mm]:";
            // The same unit value also decides the ThickFabr scaling below, so the label and the
            // number stay consistent.
            var thickFabrUnit = ProfileDataOperations.GetStringValue("ThickFabrUnit", Data.ProfileIndex, "");
            // A unit text containing % anywhere picks the [%] label; any other text picks [mm].
            var thickFabrText = thickFabrUnit.Contains("%")
                ? "Fabrication tolerance [%]:"
                : "Fabrication tolerance [mm]:";

            // Keys are tested in sequence with ordinal equality and are matched only by exact
            // spelling and case. The first matching branch returns, so each key needs exactly one
            // branch.
            if (input.Equals("ProjectName"))
            {
                // Uses DataModelFile.TargetFileName as the project name, not a profile value.
                return new ReportParameter("ProjectName", DataModelFile.TargetFileName);
            }
            if (input.Equals("SectionName"))
            {
                return new ReportParameter("SectionName", ProfileDataOperations.GetStringValue("PipeSectionName", Data.ProfileIndex, ""));
            }
            if (input.Equals("KPStartValue"))
            {
                // Rounded to three decimals, so 12.34567 is shown as 12.346. The profile key is
                // spelled "KpStart" and is passed exactly as written.
                return new ReportParameter("KPStartValue", Math.Round(ProfileDataOperations.GetDoubleValue("KpStart", Data.ProfileIndex, 0), 3).ToString());
            }
            if (input.Equals("KPEndValue"))
            {
                // The profile key here is spelled "KPEnd", with different casing from "KpStart"
                // above; each string is passed to ProfileDataOperations as written.
                return new ReportParameter("KPEndValue", Math.Round(ProfileDataOperations.GetDoubleValue("KPEnd", Data.ProfileIndex, 0), 3).ToString());
            }
            if (input.Equals("DateData"))
            {
                // DateTime.Now formatted as dd-MMM-yyyy: two-digit day, month name abbreviated in
                // the current culture, and four-digit year, joined by hyphens. It is the time the
                // report loads, not the time of the calculation.
                return new ReportParameter("DateData", $"{DateTime.Now:dd-MMM-yyyy}");
            }
            if (input.Equals("DiameterText"))
            {
                // Returns the label chosen above from OdIdChoice.
                return new ReportParameter("DiameterText", odIdText);
            }
            if (input.Equals("FabricationToleranceText"))
            {
                // Returns the label chosen above from ThickFabrUnit. Only the burst report
                // requests it.
                return new ReportParameter("FabricationToleranceText", thickFabrText);
            }
            if (input.Equals("SteelDiameter"))
            {
                // FENVARIOInputData.SteelD times 1000, unrounded, so 0.5 is shown as 500.
                return new ReportParameter("SteelDiameter", (FENVARIOInputData.SteelD*1000).ToString());
            }
            if (input.Equals("WallThickness"))
            {
                // Same scaling as SteelDiameter, applied to SteelTh, so 0.0254 is shown as 25.4
                // apart from any floating-point tail.
                return new ReportParameter("WallThickness", (FENVARIOInputData.SteelTh*1000).ToString());
            }
            if (input.Equals("ThickFabr"))
            {
                // With a % unit, 0.125 becomes 12.5. Without one, 0.0015 becomes 1.5. The result
                // is not rounded.
                var thickFabr = thickFabrUnit.Contains("%") 
                    ? FENVARIOInputData.ThickFabr * 100
                    : FENVARIOInputData.ThickFabr * 1000;
                return new ReportParameter("ThickFabr", (string)thickFabr.ToString());
            }
            if (input.Equals("ThickCorr"))
            {
                // ThickCorr times 1000, unrounded, so 0.003 is shown as 3.
                return new ReportParameter("ThickCorr", (FENVARIOInputData.ThickCorr*1000).ToString());
            }
            if (input.Equals("SMYS"))
            {
                // Multiplies by 0.000001, so 450000000 is shown as 450. The result is not rounded,
                // so floating-point digits can trail the value.
                return new ReportParameter("SMYS", (FENVARIOInputData.SMYS*0.000001).ToString());
            }
            if (input.Equals("SMTS"))
            {
                // Same scaling as SMYS, applied to SMTS, so 535000000 is shown as 535.
                return new ReportParameter("SMTS", (FENVARIOInputData.SMTS*0.000001).ToString());
            }
            if (input.Equals("FyTemp"))
            {
                // FyTemp uses the same 0.000001 factor, so it reads on the same scale as SMYS.
                return new ReportParameter("FyTemp", (FENVARIOInputData.FyTemp*0.000001).ToString());
            }
            if (input.Equals("FuTemp"))
            {
                // FuTemp uses the same 0.000001 factor as SMTS.
                return new ReportParameter("FuTemp", (FENVARIOInputData.FuTemp*0.000001).ToString());
            }
            if (input.Equals("MatFactorDesign"))
            {
                // Passed unrounded, in the value's own ToString form.
                return new ReportParameter("MatFactorDesign", (string)FENVARIOInputData.MatFactorDesign.ToString());
            }
            if (input.Equals("MatFactorTest"))
            {
                return new ReportParameter("MatFactorTest", (string)FENVARIOInputData.MatFactorTest.ToString());
            }
            if (input.Equals("DesignRefPressure"))
            {
                // Multiplies by 0.00001, so 25000000 is shown as 250. The matching height below is
                // not scaled.
                return new ReportParameter("DesignRefPressure", (FENVARIOInputData.DesignRefPressure*0.00001).ToString());
            }
            if (input.Equals("DesignRefHeight"))
            {
                // The height is taken from DesignPressHeight and passed as stored.
                return new ReportParameter("DesignRefHeight", (string)FENVARIOInputData.DesignPressHeight.ToString());
            }
            if (input.Equals("TestRefPressure"))
            {
                // Test pressure uses the same 0.00001 factor as the design pressure, so 37500000
                // is shown as 375.
                return new ReportParameter("TestRefPressure", (FENVARIOInputData.TestRefPress * 0.00001).ToString());
            }
            if (input.Equals("TestRefHeight"))
            {
                // Reads TestPressHeight, unscaled.
                return new ReportParameter("TestRefHeight", (string)FENVARIOInputData.TestPressHeight.ToString());
            }
            if (input.Equals("DesignMassDens"))
            {
                // The densities are passed unrounded.
                return new ReportParameter("DesignMassDens", (string)FENVARIOInputData.DesignMassDens.ToString());
            }
            if (input.Equals("TestMassDens"))
            {
                return new ReportParameter("TestMassDens", (string)FENVARIOInputData.TestMassDens.ToString());
            }
            if (input.Equals("IncDesPresRatioDesign"))
            {
                // The design ratio reads IncDesPresRatio, and the test ratio below reads
                // IncDesPresRatioTest.
                return new ReportParameter("IncDesPresRatioDesign", (string)FENVARIOInputData.IncDesPresRatio.ToString());
            }
            if (input.Equals("IncDesPresRatioTest"))
            {
                return new ReportParameter("IncDesPresRatioTest", (string)FENVARIOInputData.IncDesPresRatioTest.ToString());
            }
            if (input.Equals("Depth"))
            {
                // Depth here comes from FENVARIOInputData. The non-FENVARIO reports build their
                // own Depth from their own input classes.
                return new ReportParameter("Depth", (string)FENVARIOInputData.Depth.ToString());
            }
            if (input.Equals("ExtMassDens"))
            {
                return new ReportParameter("ExtMassDens", (string)FENVARIOInputData.ExtMassDens.ToString());
            }
            if (input.Equals("SCBurstOper"))
            {
                // The key SCBurstOper reads SCBurstDesign and upper-cases it with the current
                // culture's rules, so "medium" becomes "MEDIUM". A null value would throw here.
                return new ReportParameter("SCBurstOper", (string)FENVARIOInputData.SCBurstDesign.ToUpper().ToString());
            }
            if (input.Equals("CorrBurstOper"))
            {
                // Passed as stored through a string cast, unlike the test-case corrosion and
                // derating keys, which are turned into YES or NO.
                return new ReportParameter("CorrBurstOper", (string)FENVARIOInputData.CorrBurstOper);
            }
            if (input.Equals("DerBurstOper"))
            {
                return new ReportParameter("DerBurstOper", (string)FENVARIOInputData.DerBurstOper);
            }
            if (input.Equals("SCBurstTest"))
            {
                // Passed without upper-casing, so it appears in whatever case SCBurstTest holds.
                return new ReportParameter("SCBurstTest", (string)FENVARIOInputData.SCBurstTest);
            }
            if (input.Equals("CorrBurstTest"))
            {
                // Only a value of exactly 1 gives "YES"; 0, 2 or any other value gives "NO".
                var corrBurstTest = FENVARIOInputData.CorrBurstTest == 1 ? "YES" : "NO";
                return new ReportParameter("CorrBurstTest", (string)corrBurstTest.ToString());
            }
            if (input.Equals("DerBurstTest"))
            {
                var derBurstTest = FENVARIOInputData.DerateBurstTest == 1 ? "YES" : "NO";
                // Same 1-means-YES rule, applied to DerateBurstTest.
                return new ReportParameter("DerBurstTest", (string)derBurstTest.ToString());
            }
            if (input.Equals("FyCodeBurstDesign"))
            {
                // Index 0 is the design case and index 1 the test case, here and in the burst keys
                // below; all are rounded to two decimals.
                return new ReportParameter("FyCodeBurstDesign", (string)Math.Round(Data.ResultsData.IntemediateData.FyCodeBurst[0], 2).ToString());
            }
            if (input.Equals("FyCodeBurstTest"))
            {
                return new ReportParameter("FyCodeBurstTest", (string)Math.Round(Data.ResultsData.IntemediateData.FyCodeBurst[1], 2).ToString());
            }
            if (input.Equals("FuCodeBurstDesign"))
            {
                return new ReportParameter("FuCodeBurstDesign", (string)Math.Round(Data.ResultsData.IntemediateData.FuCodeBurst[0], 2).ToString());
            }
            if (input.Equals("FuCodeBurstTest"))
            {
                return new ReportParameter("FuCodeBurstTest", (string)Math.Round(Data.ResultsData.IntemediateData.FuCodeBurst[1], 2).ToString());
            }
            if (input.Equals("TCodeDesign"))
            {
                // BurstTCode at index 0, rounded to two decimals; TCodeTest reads index 1.
                return new ReportParameter("TCodeDesign", (string)Math.Round(Data.ResultsData.IntemediateData.BurstTCode[0], 2).ToString());
            }
            if (input.Equals("TCodeTest"))
            {
                return new ReportParameter("TCodeTest", (string)Math.Round(Data.ResultsData.IntemediateData.BurstTCode[1], 2).ToString());
            }
            if (input.Equals("GmBurstDesign"))
            {
                // Material factors for burst keep two decimals.
                return new ReportParameter("GmBurstDesign", (string)Math.Round(Data.ResultsData.IntemediateData.Burst_g_m[0], 2).ToString());
            }
            if (input.Equals("GmBurstTest"))
            {
                return new ReportParameter("GmBurstTest", (string)Math.Round(Data.ResultsData.IntemediateData.Burst_g_m[1], 2).ToString());
            }
            if (input.Equals("GscBurstDesign"))
            {
                // The safety class factors for burst keep three decimals, one more than the other
                // burst values; 1.1385 is shown as 1.138 because the midpoint rounds to even.
                return new ReportParameter("GscBurstDesign", (string)Math.Round(Data.ResultsData.IntemediateData.Burst_g_SC[0], 3).ToString());
            }
            if (input.Equals("GscBurstTest"))
            {
                return new ReportParameter("GscBurstTest", (string)Math.Round(Data.ResultsData.IntemediateData.Burst_g_SC[1], 3).ToString());
            }
            if (input.Equals("DesignPS"))
            {
                // Returns the smaller of BurstPB_U[0] and BurstPB_S[0]. For example, U = 310.4 and
                // S = 298.7 gives 298.7. When they are equal, the S branch runs, which shows the
                // same number.
                if (Data.ResultsData.IntemediateData.BurstPB_U[0] < Data.ResultsData.IntemediateData.BurstPB_S[0])
                {
                    return new ReportParameter("DesignPS", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_U[0], 2).ToString());                    
                }
                return new ReportParameter("DesignPS", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_S[0], 2).ToString());
            }
            if (input.Equals("DesignPU"))
            {
                // Shows BurstPB_U[0] by itself, whichever value DesignPS picked.
                return new ReportParameter("DesignPU", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_U[0], 2).ToString());
            }
            if (input.Equals("DesignPBurst"))
            {
                // Shows BurstPB_S[0] by itself under the name DesignPBurst.
                return new ReportParameter("DesignPBurst", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_S[0], 2).ToString());
            }
            if (input.Equals("TestPS"))
            {
                // Same minimum rule as DesignPS, applied to index 1 of both arrays.
                if (Data.ResultsData.IntemediateData.BurstPB_U[1] < Data.ResultsData.IntemediateData.BurstPB_S[1])
                {
                    return new ReportParameter("TestPS", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_U[1], 2).ToString());                    
                }
                return new ReportParameter("TestPS", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_S[1], 2).ToString());
            }
            if (input.Equals("TestPU"))
            {
                // Test-case BurstPB_U, index 1.
                return new ReportParameter("TestPU", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_U[1], 2).ToString());
            }
            if (input.Equals("TestPBurst"))
            {
                // Test-case BurstPB_S, index 1.
                return new ReportParameter("TestPBurst", (string)Math.Round(Data.ResultsData.IntemediateData.BurstPB_S[1], 2).ToString());
            }
            if (input.Equals("DesignLocalPressureDesign"))
            {
                // The four local pressures for the design case read index 0 of their arrays.
                return new ReportParameter("DesignLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.BurstDesignLocalPressure[0], 2).ToString());
            }
            if (input.Equals("IntLocalPressureDesign"))
            {
                return new ReportParameter("IntLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.BurstIntLocalPressure[0], 2).ToString());
            }
            if (input.Equals("ExtLocalPressureDesign"))
            {
                // This key is requested by all four FENVARIO reports, and every one shows index 0.
                // The DCC and LCC label choice compares against index 1 of the same array.
                return new ReportParameter("ExtLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.BurstExtLocalPressure[0], 2).ToString());
            }
            if (input.Equals("DiffLocalPressureDesign"))
            {
                return new ReportParameter("DiffLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.BurstDiffLocalPressure[0], 2).ToString());
            }
            if (input.Equals("DesignLocalPressureTest"))
            {
                // The test-case local pressures read index 1.
                return new ReportParameter("DesignLocalPressureTest", (string)Math.Round(Data.ResultsData.IntemediateData.BurstDesignLocalPressure[1], 2).ToString());
            }
            if (input.Equals("IntLocalPressureTest"))
            {
                return new ReportParameter("IntLocalPressureTest", (string)Math.Round(Data.ResultsData.IntemediateData.BurstIntLocalPressure[1], 2).ToString());
            }
            if (input.Equals("ExtLocalPressureTest"))
            {
                return new ReportParameter("ExtLocalPressureTest", (string)Math.Round(Data.ResultsData.IntemediateData.BurstExtLocalPressure[1], 2).ToString());
            }
            if (input.Equals("DiffLocalPressureTest"))
            {
                return new ReportParameter("DiffLocalPressureTest", (string)Math.Round(Data.ResultsData.IntemediateData.BurstDiffLocalPressure[1], 2).ToString());
            }
            if (input.Equals("UratioDesign"))
            {
                // Utility and minimum thickness come from FenvarioResults, not from
                // IntemediateData.
                return new ReportParameter("UratioDesign", (string)Math.Round(Data.ResultsData.FenvarioResults.BurstUtility[0], 2).ToString());
            }
            if (input.Equals("UratioTest"))
            {
                return new ReportParameter("UratioTest", (string)Math.Round(Data.ResultsData.FenvarioResults.BurstUtility[1], 2).ToString());
            }
            if (input.Equals("TMinDesign"))
            {
                // BurstTMin at index 0, to two decimals; TMinTest reads index 1.
                return new ReportParameter("TMinDesign", (string)Math.Round(Data.ResultsData.FenvarioResults.BurstTMin[0], 2).ToString());
            }
            if (input.Equals("TMinTest"))
            {
                return new ReportParameter("TMinTest", (string)Math.Round(Data.ResultsData.FenvarioResults.BurstTMin[1], 2).ToString());
            }
            if (input.Equals("Ovality"))
            {
                // Ovality times 100, unrounded, so 0.015 is shown as 1.5.
                return new ReportParameter("Ovality", (FENVARIOInputData.Ovality*100).ToString());
            }
            if (input.Equals("YoungsModulus"))
            {
                // Multiplying by PaToGPa turns Pa into GPa. For example, 207000000000 becomes
                // 207.
                return new ReportParameter("YoungsModulus", (FENVARIOInputData.Emod*CommonData.PaToGPa).ToString());
            }
            if (input.Equals("PoissonRatio"))
            {
                // Passed unrounded.
                return new ReportParameter("PoissonRatio", (string)FENVARIOInputData.Poiss.ToString());
            }
            if (input.Equals("SCCollapse"))
            {
                // Upper-cased with the current culture, like SCBurstOper. A null value would
                // throw.
                return new ReportParameter("SCCollapse", (string)FENVARIOInputData.SCCollapseEmpty.ToUpper().ToString());
            }
            if (input.Equals("CorrCollapse"))
            {
                // 1 gives "YES"; every other value gives "NO".
                var corrCollapse = FENVARIOInputData.CorrCollapseEmpty == 1 ? "YES" : "NO";
                return new ReportParameter("CorrCollapse", (string)corrCollapse.ToString());
            }
            if (input.Equals("DerCollapse"))
            {
                var derCollapse = FENVARIOInputData.DerateCollapseEmpty == 1 ? "YES" : "NO";
                // Same 1-means-YES rule for DerateCollapseEmpty.
                return new ReportParameter("DerCollapse", (string)derCollapse.ToString());
            }
            if (input.Equals("SCPropBuck"))
            {
                // Upper-cased like the other safety class keys.
                return new ReportParameter("SCPropBuck", (string)FENVARIOInputData.SCPropBuEmpty.ToUpper().ToString());
            }
            if (input.Equals("CorrPropBuck"))
            {
                // CorrPropBuEmpty equal to 1 gives "YES"; every other value gives "NO".
                var corrPropBuck = FENVARIOInputData.CorrPropBuEmpty == 1 ? "YES" : "NO";
                return new ReportParameter("CorrPropBuck", (string)corrPropBuck.ToString());
            }
            if (input.Equals("DerPropBuck"))
            {
                var derPropBuck = FENVARIOInputData.DeratePropBuEmpty == 1 ? "YES" : "NO";
                // DeratePropBuEmpty equal to 1 gives "YES"; every other value gives "NO".
                return new ReportParameter("DerPropBuck", (string)derPropBuck.ToString());
            }
            if (input.Equals("FyCodePropBuck"))
            {
                // The collapse and propagation buckling values are single numbers, not arrays,
                // each rounded to two decimals.
                return new ReportParameter("FyCodePropBuck", (string)Math.Round(Data.ResultsData.IntemediateData.FyCodePropBuck, 2).ToString());
            }
            if (input.Equals("TCodeCollapse"))
            {
                return new ReportParameter("TCodeCollapse", (string)Math.Round(Data.ResultsData.IntemediateData.CollapseTCode, 2).ToString());
            }
            if (input.Equals("TCodePropBuck"))
            {
                return new ReportParameter("TCodePropBuck", (string)Math.Round(Data.ResultsData.IntemediateData.PropBuckTCode, 2).ToString());
            }
            if (input.Equals("CollapseP_el"))
            {
                // The three collapse pressures and the propagation pressure are shown to two
                // decimals.
                return new ReportParameter("CollapseP_el", (string)Math.Round(Data.ResultsData.IntemediateData.CollapseP_el, 2).ToString());
            }
            if (input.Equals("CollapseP_p"))
            {
                return new ReportParameter("CollapseP_p", (string)Math.Round(Data.ResultsData.IntemediateData.CollapseP_p, 2).ToString());
            }
            if (input.Equals("CollapseP_c"))
            {
                return new ReportParameter("CollapseP_c", (string)Math.Round(Data.ResultsData.IntemediateData.CollapseP_c, 2).ToString());
            }
            if (input.Equals("PropBuckP_pr"))
            {
                return new ReportParameter("PropBuckP_pr", (string)Math.Round(Data.ResultsData.IntemediateData.PropBuckP_pr, 2).ToString());
            }
            if (input.Equals("GmCollapse"))
            {
                // Unlike the burst safety class factors, the collapse and propagation factors keep
                // two decimals.
                return new ReportParameter("GmCollapse", (string)Math.Round(Data.ResultsData.IntemediateData.Collapse_g_m, 2).ToString());
            }
            if (input.Equals("GscCollapse"))
            {
                return new ReportParameter("GscCollapse", (string)Math.Round(Data.ResultsData.IntemediateData.Collapse_g_SC, 2).ToString());
            }
            if (input.Equals("GmPropBuck"))
            {
                return new ReportParameter("GmPropBuck", (string)Math.Round(Data.ResultsData.IntemediateData.PropBuck_g_m, 2).ToString());
            }
            if (input.Equals("GscPropBuck"))
            {
                return new ReportParameter("GscPropBuck", (string)Math.Round(Data.ResultsData.IntemediateData.PropBuck_g_SC, 2).ToString());
            }
            if (input.Equals("UratioCollapse"))
            {
                // Utilities and minimum thicknesses for collapse and propagation buckling come
                // from FenvarioResults.
                return new ReportParameter("UratioCollapse", (string)Math.Round(Data.ResultsData.FenvarioResults.CollapseUtility, 2).ToString());
            }
            if (input.Equals("UratioPropBuck"))
            {
                return new ReportParameter("UratioPropBuck", (string)Math.Round(Data.ResultsData.FenvarioResults.PropBuckUtility, 2).ToString());
            }
            if (input.Equals("TMinCollapse"))
            {
                return new ReportParameter("TMinCollapse", (string)Math.Round(Data.ResultsData.FenvarioResults.CollapseTMin, 2).ToString());
            }
            if (input.Equals("TMinPropBuck"))
            {
                return new ReportParameter("TMinPropBuck", (string)Math.Round(Data.ResultsData.FenvarioResults.PropBuckTMin, 2).ToString());
            }
            if (input.Equals("GirthWeldFactor"))
            {
                // Reads GirthWeldFact, rounded to two decimals. Only the DCC report requests it.
                return new ReportParameter("GirthWeldFactor", (string)Math.Round(FENVARIOInputData.GirthWeldFact, 2).ToString());
            }
            if (input.Equals("alpha_h"))
            {
                // The key alpha_h reads HardFact.
                return new ReportParameter("alpha_h", (string)Math.Round(FENVARIOInputData.HardFact, 2).ToString());
            }
            if (input.Equals("MatFactorLCC"))
            {
                // Rounded to two decimals and requested by both the DCC and LCC reports.
                return new ReportParameter("MatFactorLCC", (string)Math.Round(FENVARIOInputData.MatFactorLCC, 2).ToString());
            }
            if (input.Equals("LCCMassDens"))
            {
                // Rounded to two decimals, so 1025.456 is shown as 1025.46.
                return new ReportParameter("LCCMassDens", (string)Math.Round(FENVARIOInputData.LCCMassDens, 2).ToString());
            }
            if (input.Equals("LoadCondFactor"))
            {
                // The key LoadCondFactor reads LoadEffFactor.
                return new ReportParameter("LoadCondFactor", (string)Math.Round(FENVARIOInputData.LoadEffFactor, 2).ToString());
            }
            if (input.Equals("SCLoadComb"))
            {
                // Upper-cased with the current culture, like the other safety class keys.
                return new ReportParameter("SCLoadComb", (string)FENVARIOInputData.SCLCombEmpty.ToUpper().ToString());
            }
            if (input.Equals("CorrLoadComb"))
            {
                // 1 gives "YES"; every other value gives "NO".
                var corrLoadComb = FENVARIOInputData.CorrLCombEmpty == 1 ? "YES" : "NO";
                return new ReportParameter("CorrLoadComb", (string)corrLoadComb.ToString());
            }
            if (input.Equals("DerLoadComb"))
            {
                var derLoadComb = FENVARIOInputData.DerateLCombEmpty == 1 ? "YES" : "NO";
                // DerateLCombEmpty equal to 1 gives "YES"; every other value gives "NO".
                return new ReportParameter("DerLoadComb", (string)derLoadComb.ToString());
            }
            if (input.Equals("DCCLocalPressureDesign"))
            {
                // The DCC local pressure is a single value, unlike the burst local pressures.
                return new ReportParameter("DCCLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.DCCLocalPressure, 2).ToString());
            }
            if (input.Equals("FyCodeLCC"))
            {
                // FyCodeLCC and TCodeLCC are shared by the DCC and LCC reports.
                return new ReportParameter("FyCodeLCC", (string)Math.Round(Data.ResultsData.IntemediateData.FyCodeLCC, 2).ToString());
            }
            if (input.Equals("TCodeLCC"))
            {
                return new ReportParameter("TCodeLCC", (string)Math.Round(Data.ResultsData.IntemediateData.TCodeLCC, 2).ToString());
            }
            if (input.Equals("DCC_ed_a"))
            {
                // DCC_ed index 0 is the a variant and index 1 the b variant. The utility and
                // minimum thickness keys below follow the same a/b indexing.
                return new ReportParameter("DCC_ed_a", (string)Math.Round(Data.ResultsData.IntemediateData.DCC_ed[0], 2).ToString());
            }
            if (input.Equals("DCC_ed_b"))
            {
                return new ReportParameter("DCC_ed_b", (string)Math.Round(Data.ResultsData.IntemediateData.DCC_ed[1], 2).ToString());
            }
            if (input.Equals("LCC_Pd_a"))
            {
                // LCC_Pd is requested by both load combination reports, with index 0 as a and
                // index 1 as b.
                return new ReportParameter("LCC_Pd_a", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Pd[0], 2).ToString());
            }
            if (input.Equals("LCC_Pd_b"))
            {
                return new ReportParameter("LCC_Pd_b", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Pd[1], 2).ToString());
            }
            if (input.Equals("LCC_Pp"))
            {
                // Shared by both load combination reports as a single value.
                return new ReportParameter("LCC_Pp", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Pp, 2).ToString());
            }
            if (input.Equals("DCC_HoopStress"))
            {
                // Requested only by the DCC report.
                return new ReportParameter("DCC_HoopStress", (string)Math.Round(Data.ResultsData.IntemediateData.DCC_HoopStress, 2).ToString());
            }
            if (input.Equals("DCC_ep"))
            {
                return new ReportParameter("DCC_ep", (string)Math.Round(Data.ResultsData.IntemediateData.DCC_ep, 2).ToString());
            }
            if (input.Equals("GeDCC"))
            {
                // The key GeDCC reads DCC_g_e.
                return new ReportParameter("GeDCC", (string)Math.Round(Data.ResultsData.IntemediateData.DCC_g_e, 2).ToString());
            }
            if (input.Equals("UratioDCCa"))
            {
                // DCCUtility at index 0 gives a, and index 1 gives b.
                return new ReportParameter("UratioDCCa", (string)Math.Round(Data.ResultsData.FenvarioResults.DCCUtility[0], 2).ToString());
            }
            if (input.Equals("UratioDCCb"))
            {
                return new ReportParameter("UratioDCCb", (string)Math.Round(Data.ResultsData.FenvarioResults.DCCUtility[1], 2).ToString());
            }
            if (input.Equals("TMinDCCa"))
            {
                // The key spelled TMinDCCa reads the array spelled DCCTmin.
                return new ReportParameter("TMinDCCa", (string)Math.Round(Data.ResultsData.FenvarioResults.DCCTmin[0], 2).ToString());
            }
            if (input.Equals("TMinDCCb"))
            {
                return new ReportParameter("TMinDCCb", (string)Math.Round(Data.ResultsData.FenvarioResults.DCCTmin[1], 2).ToString());
            }
            if (input.Equals("LCCLocalPressureDesign"))
            {
                // Also used above, unrounded, in the label choice of both load combination
                // reports.
                return new ReportParameter("LCCLocalPressureDesign", (string)Math.Round(Data.ResultsData.IntemediateData.LCCLocalPressure, 2).ToString());
            }
            if (input.Equals("FucCodeLCC"))
            {
                // FucCodeLCC and FulCodeLCC are separate values, both requested by the LCC report.
                return new ReportParameter("FucCodeLCC", (string)Math.Round(Data.ResultsData.IntemediateData.FucCodeLCC, 2).ToString());
            }
            if (input.Equals("FulCodeLCC"))
            {
                return new ReportParameter("FulCodeLCC", (string)Math.Round(Data.ResultsData.IntemediateData.FulCodeLCC, 2).ToString());
            }
            if (input.Equals("LCC_Md_a"))
            {
                // LCC_Md and LCC_Sd follow the a/b indexing, with index 0 as a and index 1 as b.
                return new ReportParameter("LCC_Md_a", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Md[0], 2).ToString());
            }
            if (input.Equals("LCC_Md_b"))
            {
                return new ReportParameter("LCC_Md_b", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Md[1], 2).ToString());
            }
            if (input.Equals("LCC_Sd_a"))
            {
                return new ReportParameter("LCC_Sd_a", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Sd[0], 2).ToString());
            }
            if (input.Equals("LCC_Sd_b"))
            {
                return new ReportParameter("LCC_Sd_b", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Sd[1], 2).ToString());
            }
            if (input.Equals("LCC_Mp"))
            {
                // These scalar LCC values are rounded to two decimals.
                return new ReportParameter("LCC_Mp", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Mp, 2).ToString());
            }
            if (input.Equals("LCC_Sp"))
            {
                return new ReportParameter("LCC_Sp", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_Sp, 2).ToString());
            }
            if (input.Equals("LCC_q_h"))
            {
                // LCC_q_h, LCC_beta and LCC_alpha_c are single values, each rounded to two
                // decimals.
                return new ReportParameter("LCC_q_h", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_q_h, 2).ToString());
            }
            if (input.Equals("LCC_beta"))
            {
                return new ReportParameter("LCC_beta", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_beta, 2).ToString());
            }
            if (input.Equals("LCC_alpha_c"))
            {
                return new ReportParameter("LCC_alpha_c", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_alpha_c, 2).ToString());
            }
            if (input.Equals("GmLCC"))
            {
                // The key GmLCC reads LCC_g_m, and GscLCC reads LCC_g_SC.
                return new ReportParameter("GmLCC", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_g_m, 2).ToString());
            }
            if (input.Equals("GscLCC"))
            {
                return new ReportParameter("GscLCC", (string)Math.Round(Data.ResultsData.IntemediateData.LCC_g_SC, 2).ToString());
            }
            if (input.Equals("UratioLCCa"))
            {
                // LCCUtility at index 0 gives a, and index 1 gives b.
                return new ReportParameter("UratioLCCa", (string)Math.Round(Data.ResultsData.FenvarioResults.LCCUtility[0], 2).ToString());
            }
            if (input.Equals("UratioLCCb"))
            {
                return new ReportParameter("UratioLCCb", (string)Math.Round(Data.ResultsData.FenvarioResults.LCCUtility[1], 2).ToString());
            }
            if (input.Equals("TMinLCCa"))
            {
                // The key TMinLCCa reads LCCTMin[0].
                return new ReportParameter("TMinLCCa", (string)Math.Round(Data.ResultsData.FenvarioResults.LCCTMin[0], 2).ToString());
            }
            if (input.Equals("TMinLCCb"))
            {
                return new ReportParameter("TMinLCCb", (string)Math.Round(Data.ResultsData.FenvarioResults.LCCTMin[1], 2).ToString());
            }
            if (input.Equals("FabrFact"))
            {
                // Requested only by the collapse and propagation buckling report.
                return new ReportParameter("FabrFact", (string)Math.Round(FENVARIOInputData.FabrFact, 2).ToString());
            }
            // Reached when no branch matches the key's exact spelling and case.
            return null;
        }

        /// <summary>
        /// Public, but it only sets values and does not refresh; ReportViewer_Load calls
        /// RefreshReport after it.
        /// </summary>
        public void SetParameters(ReportParameter[] parameters)
        {
            // Forwards the whole array to LocalReport in one call, null entries included.
            _reportViewer.LocalReport.SetParameters(parameters);
        }
    }
}
