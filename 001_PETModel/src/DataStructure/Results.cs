/*
 * Holds computed results as plain public fields, grouped into one container class per result area,
 * plus a type describing view field settings. Every array is allocated in its constructor at a
 * fixed length, so code filling a report can write by index at once; writing past that length
 * throws IndexOutOfRangeException. Each row of a jagged array is allocated too, so every
 * [row][column] cell within the stated sizes exists. Double cells start at 0, while string and
 * object cells start null.
 */
namespace PET.Model.DataStructure
{
    /// <summary>
    /// Constructing a Results allocates all twelve result groups, and each group's constructor then
    /// allocates its own arrays. A fresh instance can therefore be filled without null checks on
    /// groups or arrays.
    /// </summary>
    public class Results
    {
        public IntemediateData IntemediateData;
        public FenvarioResults FenvarioResults;
        public WeightAndVolumeResultData WeightAndVolumeResultData;
        public ExpansionReportData ExpansionReportData;
        public UpheavalBucklingReportData UpheavalBucklingReportData;
        public StabilityReportData StabilityReportData;
        public JLayReportData JLayReportData;
        public SLayReportData SLayReportData;
        public ReelPackingReportData ReelPackingReportData;
        public ReelStrainingReportData ReelStrainingReportData;
        public CathProtReportData CathProtReportData;
        public FreeSpanReportData FreeSpanReportData;

       public Results()
        {
            IntemediateData = new IntemediateData();
            FenvarioResults = new FenvarioResults();
            WeightAndVolumeResultData = new WeightAndVolumeResultData();
            ExpansionReportData = new ExpansionReportData();
            UpheavalBucklingReportData = new UpheavalBucklingReportData();
            StabilityReportData = new StabilityReportData();
            JLayReportData = new JLayReportData();
            SLayReportData = new SLayReportData();
            ReelPackingReportData = new ReelPackingReportData();
            ReelStrainingReportData = new ReelStrainingReportData();
            CathProtReportData = new CathProtReportData();
            FreeSpanReportData = new FreeSpanReportData();
        }
    }

    public class IntemediateData
    {
        /// <summary>
        /// The sixteen array fields from here through DCC_ed each get two slots in the constructor,
        /// so an index of 2 or above throws.
        /// </summary>
        public double[] FyCodeBurst;
        public double[] FuCodeBurst;
        public double[] BurstTCode;
        public double[] BurstPCont;
        public double[] Burst_g_m;
        public double[] Burst_g_SC;
        public double[] BurstDiffLocalPressure;
        public double[] BurstIntLocalPressure;
        public double[] BurstExtLocalPressure;
        public double[] BurstDesignLocalPressure;
        public double[] BurstPB_S;
        public double[] BurstPB_U;
        public double[] LCC_Md;
        public double[] LCC_Sd;
        public double[] LCC_Pd;
        public double[] DCC_ed;
        /// <summary>
        /// From here on the fields are single values with no allocation; they hold 0 until
        /// assigned.
        /// </summary>
        public double FyCodeCollapse;
        public double FyCodePropBuck;
        public double CollapseTCode;
        public double PropBuckTCode;
        public double CollapseP_el;
        public double CollapseP_p;
        public double CollapseP_c;
        public double PropBuckP_pr;
        public double Collapse_g_m;
        public double Collapse_g_SC;
        public double PropBuck_g_m;
        public double PropBuck_g_SC;
        //LCC
        public double LCC_g_m;
        public double LCC_g_SC;
        public double DCC_g_e;
        public double LCCLocalPressure;
        public double DCCLocalPressure;
        public double FyCodeLCC;
        public double FucCodeLCC;
        public double FulCodeLCC;
        public double TCodeLCC;
        public double LCC_Mp;
        public double LCC_Sp;
        public double LCC_Pp;
        public double DCC_ep;
        public double LCC_q_h;
        public double LCC_beta;
        public double LCC_alpha_c;
        public double DCC_HoopStress;

        /// <summary>
        /// Only the array fields need setting up here, because the double fields already default to
        /// 0.
        /// </summary>
        public IntemediateData()
        {
            FyCodeBurst = new double[2];
            FuCodeBurst = new double[2];
            BurstTCode = new double[2];
            BurstPCont = new double[2];
            Burst_g_m = new double[2];
            Burst_g_SC = new double[2];
            BurstDiffLocalPressure = new double[2];
            BurstIntLocalPressure = new double[2];
            BurstExtLocalPressure = new double[2];
            BurstDesignLocalPressure = new double[2];
            BurstPB_S = new double[2];
            BurstPB_U = new double[2];
            LCC_Md = new double[2];
            LCC_Sd = new double[2];
            LCC_Pd = new double[2];
            DCC_ed = new double[2];
        }
    }

    /// <summary>
    /// The six double arrays get two slots each and the four buckling scalars start at 0.
    /// </summary>
    public class FenvarioResults
    {
        //Burst
        public double[] BurstUtility;
        public double[] BurstTMin;
        //LCC
        public double[] LCCUtility;
        public double[] LCCTMin;
        public double[] DCCTmin;
        public double[] DCCUtility;
        //Buckling
        public string[] BuckArr;
        public double CollapseUtility;
        public double CollapseTMin;
        public double PropBuckUtility;
        public double PropBuckTMin;

        public FenvarioResults()
        {
            BurstUtility = new double[2];
            BurstTMin = new double[2];
            LCCUtility = new double[2];
            LCCTMin = new double[2];
            DCCTmin = new double[2];
            DCCUtility = new double[2];
            // BuckArr has ten string slots that start null, so readers must allow for entries that
            // were never set.
            BuckArr = new string[10];
        }
    }

    /// <summary>
    /// The constructor sets these sizes: ResultData is 17 rows of 4 strings and ReportInputData is
    /// 14 rows of 4 doubles. CoatExtVolMass has 6 rows and ContentVolMass 3 rows, each of 7
    /// doubles. The other volume and mass arrays hold 7 doubles each, PipeD holds 3 and NoteData
    /// holds 4 objects.
    /// </summary>
    public class WeightAndVolumeResultData
    {
        public string[][] ResultData;
        public double[][] ReportInputData;
        public double[] SteelVolMass;
        public double[] CoatIntVolMass;
        public double[][] CoatExtVolMass;
        public double[] ConcrVolMass;
        public double[] FieldCoatVolMass;
        public double[][] ContentVolMass;
        public double[] AddDryWeightVolMass;
        public double[] AddSubWeightVolMass;
        public double[] PipeVolMass;
        public double[] PipeD;
        public object[] NoteData;

        public WeightAndVolumeResultData()
        {
            // Each row is allocated in the loop, so ResultData[16][3] is the last cell, and it is
            // null until a string is stored there.
            ResultData = new string[17][];
            for (int i = 0; i < 17; i++)
            {
                ResultData[i] = new string[4];
            }

            // NoteData is typed object, so any kind of value can be stored in it; its four slots
            // start null.
            NoteData = new object[4];

            ReportInputData = new double[14][];
            for (int i = 0; i < 14; i++)
            {
                ReportInputData[i] = new double[4];
            }

            SteelVolMass = new double[7];
            CoatIntVolMass = new double[7];
            // Only the outer array is created on this line; the loop below gives each of the 6
            // rows its 7 cells, so CoatExtVolMass[5][6] is the last valid cell.
            CoatExtVolMass = new double[6][];

            for (int i = 0; i < 6; i++)
            {
                CoatExtVolMass[i] = new double[7];
            }

            ConcrVolMass = new double[7];
            FieldCoatVolMass = new double[7];
            // Same pattern as CoatExtVolMass, so ContentVolMass[2][6] is the last valid cell.
            ContentVolMass = new double[3][];

            for (int i = 0; i < 3; i++)
            {
                ContentVolMass[i] = new double[7];
            }

            AddDryWeightVolMass = new double[7];
            AddSubWeightVolMass = new double[7];
            PipeVolMass = new double[7];
            PipeD = new double[3];
        }
    }

    /// <summary>
    /// The arrays have three slots, except SoilResistance, which has four. EndExpansion and
    /// AnchorLength are 3 rows by 2 columns, so [2][1] is the last cell of each. ThermalExpansion
    /// is a single value.
    /// </summary>
    public class ExpansionReportData
    {
        public double[] IntMassDens;
        public double[] Temperature;
        public double[] InternalPressure;
        public double[] SubmergedWeight;
        public double[] AxialForce;
        public double[] SoilResistance;
        public double[][] EndExpansion;
        public double[][] AnchorLength;
        public double ThermalExpansion;

        public ExpansionReportData()
        {
            IntMassDens = new double[3];
            Temperature = new double[3];
            InternalPressure = new double[3];
            SubmergedWeight = new double[3];
            AxialForce = new double[3];
            SoilResistance = new double[4];
            EndExpansion = new double[3][];

            for (int i = 0; i < 3; i++)
            {
                EndExpansion[i] = new double[2];
            }

            AnchorLength = new double[3][];

            for(int i = 0; i < 3; i++)
            {
                AnchorLength[i] = new double[2];
            }
        }
    }

    /// <summary>
    /// Every array here has three slots. CoverType holds strings that start null, while the numeric
    /// arrays start at 0; LayTension is a single value.
    /// </summary>
    public class UpheavalBucklingReportData
    {
        public double LayTension;
        public string[] CoverType;
        public double[] CoverDensity;
        public double[] CoverHeight;
        public double[] UpliftF;
        public double[] UpliftB;
        public double[] Temperature;
        public double[] InternalPressure;
        public double[] SubmergedWeight;
        public double[] AxialForce;
        public double[] CoverLength;        
        public double[] UpwardForce;
        public double[] DownwardForce;
        public double[] SafetyMargin;

        public UpheavalBucklingReportData()
        {
            CoverType = new string[3];
            CoverDensity = new double[3];
            CoverHeight = new double[3];
            UpliftF = new double[3];
            UpliftB = new double[3];
            Temperature = new double[3];
            InternalPressure = new double[3];
            SubmergedWeight = new double[3];
            AxialForce = new double[3];
            CoverLength = new double[3];
            UpwardForce = new double[3];
            DownwardForce = new double[3];
            SafetyMargin = new double[3];
        }
    }

    /// <summary>
    /// Scalar inputs and their comment strings come first. The seven environment arrays have two
    /// slots each, SubmergedWeight has four, Intermediate is 11 rows of 2 and Result is 4 rows of
    /// 3.
    /// </summary>
    public class StabilityReportData
    {
        public double WeightCoatingThickness;
        public double WeightCoatingDensity;
        public double IntMassDens;
        public string SoilType;
        public double GrainSize;
        public string FrictionComment;
        public double CoefficientFriction;
        public double ShearStrength;
        public double DragCoeff;
        public string DragComment;
        public double LiftCoeff;
        public string LiftComment;
        public double InertiaCoeff;
        public string InertiaComment;

        public double[] CurrentVelocity;
        public double[] CurrentAngle;
        public double[] WaveHeight;
        public double[] WavePeriod;
        public double[] WavePeakedness;
        public double[] WaveAngle;
        public double[] WaveSpreading; 
        /// <summary>
        /// CurrentRefHeight and OuterDiameter are single values with no allocation, unlike the
        /// arrays around them.
        /// </summary>
        public double CurrentRefHeight;
        public double OuterDiameter;
        public double[] SubmergedWeight;
        public double[][] Intermediate;
        public double[][] Result;
        public double Req10DWeight;
        public double Req10DURatio;
        public double ReqSteelStability;
        public double ReqConcreteStability;
        public double ReqVerticalStability;
        public double ReqVerticalURatio;
        public double SubmergedWeightRP_F109;

        public StabilityReportData()
        {
            CurrentVelocity = new double[2];
            CurrentAngle = new double[2];
            WaveHeight = new double[2];
            WavePeriod = new double[2];
            WavePeakedness = new double[2];
            WaveAngle = new double[2];
            WaveSpreading = new double[2];
            SubmergedWeight = new double[4];
            // Rows are created in the loop, so no row is null and Intermediate[10][1] is the last
            // cell.
            Intermediate = new double[11][];

            for (int i = 0; i < 11; i++)
            {
                Intermediate[i] = new double[2];
            }

            // Four rows of three, so Result[3][2] is the last cell.
            Result = new double[4][];

            for(int i = 0; i < 4; i++)
            {
                Result[i] = new double[3];
            }
        }
    }

    /// <summary>
    /// Only single values, so no constructor is needed; every field starts at 0.
    /// </summary>
    public class JLayReportData
    {
        public double IntMassDens;
        public double LayAngle;
        public double TensionerHeight;
        public double LateralFriction;
        public double Weight;
        public double BendStiffness;
        public double AxialTension;
        public double HorizontalTension;
        public double Curvature;
        public double Moment;
        public double HorisontalDistance;
        public double PipeSpanLength;
        public double URatio;
        public double LayRadius;
    }

    /// <summary>
    /// Curvature, Moment and URatio are the only arrays, with three slots each; the rest are single
    /// values starting at 0.
    /// </summary>
    public class SLayReportData
    {
        public double IntMassDens;
        public double LayAngle;
        public double StingerRadius;
        public double Height;
        public double Inclination;
        public double LateralFriction;
        public double Weight;
        public double BendStiffness;
        public double AxialTension;
        public double HorizontalTension;
        public double Strain;
        public double HorisontalDistance;
        public double PipeSpanLength;
        public double LayRadius;
        public double[] Curvature;
        public double[] Moment;
        public double[] URatio;

        public SLayReportData()
        {
            Curvature = new double[3];
            Moment = new double[3];
            URatio = new double[3];
        }
    }

    /// <summary>
    /// Three two-slot arrays; the reel and pipe fields are single values.
    /// </summary>
    public class ReelPackingReportData
    {
        public double CoatingThickness;
        public double OverallDiameter;
        public double IntMassDens;
        public double PipeDryWeight;
        public double ReelDiameter;
        public double ReelWidth;
        public double ReelFlangeHeight;
        public double Loadcapacity;
        public double[] NofRoundsH;
        public double[] NofRoundsV;
        public double[] PipeLengthOnReel;

        public ReelPackingReportData()
        {
            NofRoundsH = new double[2];
            NofRoundsV = new double[2];
            PipeLengthOnReel = new double[2];
        }
    }

    /// <summary>
    /// Strain is 4 rows of 6 values and Stress holds 6 values, so Strain[3][5] and Stress[5] are
    /// the last cells.
    /// </summary>
    public class ReelStrainingReportData
    {
        public double OverallDiameter;
        public double SMYS;
        public double SMTS;
        public double Emod;
        public double HardFact;
        public double ReelDiameter;
        public double AlignerDiameter;
        public double MinDiameterBetween;
        public double Utility;
        public double Tmin;
        public double Ovality;
        public double[][] Strain;
        public double[] Stress;

        public ReelStrainingReportData()
        {
            Strain = new double[4][];
            for (int i = 0; i < 4; i++)
            {
                Strain[i] = new double[6];
            }
            Stress = new double[6];
        }
    }

    /// <summary>
    /// nAnodes is the only array, with six double slots; the string fields Buried and AnodeMaterial
    /// start null.
    /// </summary>
    public class CathProtReportData
    {
        public double DesignLife;
        public double ContentTemperature;
        public string Buried;
        public string AnodeMaterial;
        public double AnodeLength;
        public double AnodeThickness;
        public double AnodeDiameter;
        public double AnodeAirGap;
        public double AnodeTemperature;
        public double AnodeElectroChemicalCapacity;
        public double CoatingBreakdown_LP_a;
        public double CoatingBreakdown_LP_b;
        public double CoatingBreakdown_FJ_a;
        public double CoatingBreakdown_FJ_b;
        public double CoatingLength_LP;
        public double CoatingLength_FJ;
        public double BraceletMass;
        public double[] nAnodes;

        public CathProtReportData()
        {
            nAnodes = new double[6];
        }
    }

    /// <summary>
    /// Current has four slots and Wave three. dInput has 6 rows and dResult 15 rows, each of four
    /// values, so dResult[14][3] is the last cell. BoundaryCondition starts null.
    /// </summary>
    public class FreeSpanReportData
    {
        public double OuterDiameter;
        public double ThermalExpansion;
        public double LayTension;
        public double[] Current;
        public double[] Wave;
        public double Gap;
        public double Trench;
        public string BoundaryCondition;
        public double[][] dInput;
        public double[][] dResult;

        public FreeSpanReportData()
        {
            Current = new double[4];
            Wave = new double[3];
            dInput = new double[6][];

            for (int i = 0; i < 6; i++)
            {
                dInput[i] = new double[4];
            }

            dResult = new double[15][];
            
            for (int i = 0; i < 15; i++)
            {
                dResult[i] = new double[4];
            }
        }
    }

    /// <summary>
    /// Position and Width are nullable, so an unset value stays distinct from 0; Protected is a
    /// plain bool and starts false.
    /// </summary>
    public class ViewFields {
        public System.Nullable<int> Position { get; set; }
        public string ViewFieldsGroup { get; set; }
        public string ViewFieldsName { get; set; }
        public string Field { get; set; }
        public string Caption { get; set; }
        public System.Nullable<double> Width { get; set; }
        public string Format { get; set; }
        public bool Protected { get; set; }

        /// <summary>
        /// XmlSerializer calls a public ShouldSerializeWidth method to decide whether to write
        /// Width, so a null Width is left out of the output. Position has no such method.
        /// </summary>
        public bool ShouldSerializeWidth()
        {
            return this.Width.HasValue;
        }
    }
}
