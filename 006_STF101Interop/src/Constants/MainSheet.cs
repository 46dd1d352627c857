/*
 * Lists, as string constants, the defined names on the main worksheet: steel geometry and material
 * inputs, pressures and depths, per-check settings, load inputs, liner and arrestor inputs, result
 * cells, status and message cells, enable flags and case-selection cells. An instance of MAINSHEET
 * passed to Names or Addresses yields every public constant here through reflection, SHNAME
 * included, and Addresses keys each address by the C# field name. The workbook only knows the
 * string values, so renaming a field changes only its Addresses key, while editing a value needs
 * the same rename in the workbook.
 */
using System.Runtime.InteropServices;

namespace STF101.Interop.Constants
{
    /// <summary>
    /// Hides the class from COM clients even if the assembly exposes other types to COM.
    /// </summary>
    [ComVisible(false)]
    public class MAINSHEET : IExcelNameContainer
    {
        /// <summary>
        /// The sheet's tab name; unlike the others it has no Main_ prefix, yet as a public const it
        /// is still returned by Names.
        /// </summary>
        public const string SHNAME = "Main";

        public const string ASSEMBLYVERSION = "Main_VersionProgram";
        /// <summary>
        /// Diameter and fabrication tolerance each have a companion InputOption name; the Burst and
        /// CPB report sheets carry both options, LCC and DCC only the diameter one.
        /// </summary>
        public const string STEELDIAMETER = "Main_SteelDiameter";
        public const string STEELDIAMETERINPUTOPTION = "Main_SteelDiameterInputOption";
        public const string STEELWALLTHICKNESSNOMINAL = "Main_SteelWallThicknessNominal";
        public const string STEELWALLTHICKNESSFABRICATIONTOLERANCE = "Main_SteelWallThicknessFabricationTolerance";
        public const string STEELWALLTHICKNESSFABRICATIONTOLERANCEINPUTOPTION = "Main_SteelWallThicknessFabricationToleranceInputOption";
        public const string STEELWALLTHICKNESSCORROSIONALLOWANCE = "Main_SteelWallThicknessCorrosionAllowance";
        public const string OUTOFROUNDNESS = "Main_OutOfRoundness";
        /// <summary>
        /// Material names follow; the liner block further down repeats the SMYS, SMTS, material
        /// class and both derating names with a Liner prefix.
        /// </summary>
        public const string GIRTHWELDFACTOR = "Main_GirthWeldFactor";
        public const string MATERIALCLASS = "Main_MaterialClass";
        public const string SMYS = "Main_SMYS";
        public const string SMTS = "Main_SMTS";
        public const string TEMPERATURE = "Main_Temperature";
        public const string YIELDSTRESSTEMPERATUREDERATING = "Main_YieldStressTemperatureDerating";
        public const string TENSILESTRENGTHTEMPERATUREDERATING = "Main_TensileStrengthTemperatureDerating";
        public const string EMODULUS = "Main_Emodulus";
        public const string POISSONSRATIO = "Main_PoissonsRatio";
        public const string MAXYIELDTOTENSILERATIO = "Main_MaxYieldToTensileRatio";
        public const string MANUFACTURINGPROCESS = "Main_ManufacturingProcess";
        public const string FABRICATIONFACTOR = "Main_FabricationFactor";
        public const string MATERIALHASLUDERPLATEAU = "Main_MaterialHasLuderPlateau";
        public const string SUPPLEMENTARYREQUIREMENTU = "Main_SupplementaryRequirementU";
        /// <summary>
        /// Pressure, reference depth and internal mass density each come as a set of three names,
        /// one each for operation, test and minimum.
        /// </summary>
        public const string PRESSUREINTERNALOPERATION = "Main_PressureInternalOperation";
        public const string PRESSUREINTERNALTEST = "Main_PressureInternalTest";
        public const string PRESSUREINTERNALMIN = "Main_PressureInternalMin";
        public const string REFERENCEDEPTHOPERATION = "Main_ReferenceDepthOperation";
        public const string REFERENCEDEPTHTEST = "Main_ReferenceDepthTest";
        public const string REFERENCEDEPTHMIN = "Main_ReferenceDepthMin";
        public const string MASSDENSITYINTERNALOPERATION = "Main_MassDensityInternalOperation";
        public const string MASSDENSITYINTERNALTEST = "Main_MassDensityInternalTest";
        public const string MASSDENSITYINTERNALMIN = "Main_MassDensityInternalMin";
        /// <summary>
        /// External conditions: the ratio of incidental to design pressure, water depth, external
        /// mass density and the two elevation bounds.
        /// </summary>
        public const string INCIDENTALTODESIGNPRESSURERATIO = "Main_IncidentalToDesignPressureRatio";
        public const string WATERDEPTH = "Main_WaterDepth";
        public const string MASSDENSITYEXTERNAL = "Main_MassDensityExternal";
        public const string MINELEVATION = "Main_MinElevation";
        public const string MAXELEVATION = "Main_MaxElevation";
        /// <summary>
        /// Burst alone splits its allowance and derating flags into an operation set and a test set
        /// of three each, and has a safety class name but no load condition name.
        /// </summary>
        public const string BURSTSAFETYCLASSOPERATION = "Main_BurstSafetyClassOperation";
        public const string BURSTINCLUDECORROSIONALLOWANCEOPERATION = "Main_BurstIncludeCorrosionAllowanceOperation";
        public const string BURSTINCLUDEEROSIONALLOWANCEOPERATION = "Main_BurstIncludeErosionAllowanceOperation";
        public const string BURSTINCLUDEDERATINGOPERATION = "Main_BurstIncludeDeratingOperation";
        public const string BURSTINCLUDECORROSIONALLOWANCETEST = "Main_BurstIncludeCorrosionAllowanceTest";
        public const string BURSTINCLUDEEROSIONALLOWANCETEST = "Main_BurstIncludeErosionAllowanceTest";
        public const string BURSTINCLUDEDERATINGTEST = "Main_BurstIncludeDeratingTest";
        /// <summary>
        /// Collapse, prop buckling, LCC and DCC each get the same five names: load condition,
        /// safety class and the three include flags for corrosion allowance, erosion allowance and
        /// derating.
        /// </summary>
        public const string COLLAPSELOADCONDITION = "Main_CollapseLoadCondition";
        public const string COLLAPSESAFETYCLASS = "Main_CollapseSafetyClass";
        public const string COLLAPSEINCLUDECORROSIONALLOWANCE = "Main_CollapseIncludeCorrosionAllowance";
        public const string COLLAPSEINCLUDEEROSIONALLOWANCE = "Main_CollapseIncludeErosionAllowance";
        public const string COLLAPSEINCLUDEDERATING = "Main_CollapseIncludeDerating";
        public const string PROPBUCKLINGLOADCONDITION = "Main_PropBucklingLoadCondition";
        public const string PROPBUCKLINGSAFETYCLASS = "Main_PropBucklingSafetyClass";
        public const string PROPBUCKLINGINCLUDECORROSIONALLOWANCE = "Main_PropBucklingIncludeCorrosionAllowance";
        public const string PROPBUCKLINGINCLUDEEROSIONALLOWANCE = "Main_PropBucklingIncludeErosionAllowance";
        public const string PROPBUCKLINGINCLUDEDERATING = "Main_PropBucklingIncludeDerating";
        /// <summary>
        /// Moment, force and strain each have a load effect factor, an input option, a functional
        /// value and an environmental value name, twelve names in all.
        /// </summary>
        public const string LOADEFFECTFACTORMOMENT = "Main_LoadEffectFactorMoment";
        public const string LOADEFFECTFACTORFORCE = "Main_LoadEffectFactorForce";
        public const string LOADEFFECTFACTORSTRAIN = "Main_LoadEffectFactorStrain";
        public const string MOMENTFUNCTIONAL = "Main_MomentFunctional";
        public const string MOMENTINPUTOPTION = "Main_MomentInputOption";
        public const string FORCEINPUTOPTION = "Main_ForceInputOption";
        public const string STRAININPUTOPTION = "Main_StrainInputOption";
        public const string FORCEFUNCTIONAL = "Main_ForceFunctional";
        public const string STRAINFUNCTIONAL = "Main_StrainFunctional";
        public const string MOMENTENVIRONMENTAL = "Main_MomentEnvironmental";
        public const string FORCEENVIRONMENTAL = "Main_ForceEnvironmental";
        public const string STRAINENVIRONMENTAL = "Main_StrainEnvironmental";
        public const string LCCLOADCONDITION = "Main_LccLoadCondition";
        public const string LCCSAFETYCLASS = "Main_LccSafetyClass";
        public const string LCCINCLUDECORROSIONALLOWANCE = "Main_LccIncludeCorrosionAllowance";
        public const string LCCINCLUDEEROSIONALLOWANCE = "Main_LccIncludeErosionAllowance";
        public const string LCCINCLUDEDERATING = "Main_LccIncludeDerating";
        public const string DCCLOADCONDITION = "Main_DccLoadCondition";
        public const string DCCSAFETYCLASS = "Main_DccSafetyClass";
        public const string DCCINCLUDECORROSIONALLOWANCE = "Main_DccIncludeCorrosionAllowance";
        public const string DCCINCLUDEEROSIONALLOWANCE = "Main_DccIncludeErosionAllowance";
        public const string DCCINCLUDEDERATING = "Main_DccIncludeDerating";
        /// <summary>
        /// Liner names cover the enable flag, type, material class, the two deratings, SMYS, SMTS
        /// and wall thickness.
        /// </summary>
        public const string LINERENABLED = "Main_LinerEnabled";
        public const string LINERTYPE = "Main_LinerType";
        public const string LINERMATERIALCLASS = "Main_LinerMaterialClass";
        public const string LINERYIELDSTRESSTEMPERATUREDERATING = "Main_LinerYieldStressTemperatureDerating";
        public const string LINERTENSILESTRENGTHTEMPERATUREDERATING = "Main_LinerTensileStrengthTemperatureDerating";
        public const string LINERSMYS = "Main_LinerSMYS";
        public const string LINERSMTS = "Main_LinerSMTS";
        public const string LINERWALLTHICKNESS = "Main_LinerWallThickness";
        /// <summary>
        /// The erosion allowance stands alone here, while the corrosion allowance is grouped with
        /// the steel wall thickness names; every check has an include flag for each.
        /// </summary>
        public const string EROSIONALLOWANCE = "Main_ErosionAllowance";
        /// <summary>
        /// Result cells: a minimum required wall thickness and a utilisation factor for each of
        /// burst, collapse, prop buckling, LCC and DCC, plus two burst test pressure minimums.
        /// </summary>
        public const string BURSTWALLTHICKNESSMINIMUMREQUIRED = "Main_BurstWallThicknessMinimumRequired";
        public const string BURSTUTILISATIONFACTOR = "Main_BurstUtilisationFactor";

        /// <summary>
        /// These two field names do not follow their values, Main_PressureMinTest and
        /// Main_PressureMinMillTest; lookups use the values, and only the Addresses keys use the
        /// field names.
        /// </summary>
        public const string BURSTPRESSURESYSTEMTESTMINIMUM = "Main_PressureMinTest";
        public const string BURSTPRESSUREMILLTESTMINIMUM = "Main_PressureMinMillTest";
        public const string COLLAPSEWALLTHICKNESSMINIMUMREQUIRED = "Main_CollapseWallThicknessMinimumRequired";
        public const string COLLAPSEUTILISATIONFACTOR = "Main_CollapseUtilisationFactor";
        public const string PROPBUCKLINGWALLTHICKNESSMINIMUMREQUIRED = "Main_PropBucklingWallThicknessMinimumRequired";
        public const string PROPBUCKLINGUTILISATIONFACTOR = "Main_PropBucklingUtilisationFactor";
        public const string LCCWALLTHICKNESSMINIMUMREQUIRED = "Main_LccWallThicknessMinimumRequired";
        public const string LCCUTILISATIONFACTOR = "Main_LccUtilisationFactor";
        public const string DCCWALLTHICKNESSMINIMUMREQUIRED = "Main_DccWallThicknessMinimumRequired";
        public const string DCCUTILISATIONFACTOR = "Main_DccUtilisationFactor";
        /// <summary>
        /// Input validation has a status and a message name, and each of the five checks has its
        /// own calculation status name.
        /// </summary>
        public const string STATUSINPUTVALIDATION = "Main_StatusInputValidation";
        public const string MESSAGEINPUTVALIDATION = "Main_StatusMessage";
        public const string STATUSBURSTCALCULATIONS = "Main_StatusBurstCalculations";
        public const string STATUSCOLLAPSECALCULATIONS = "Main_StatusCollapseCalculations";
        public const string STATUSPROPBUCKLINGCALCULATIONS = "Main_StatusPropBucklingCalculations";
        public const string STATUSLCCCALCULATIONS = "Main_StatusLccCalculations";
        public const string STATUSDCCCALCULATIONS = "Main_StatusDccCalculations";
        public const string VALIDATIONENABLED = "Main_ValidationEnabled";
        public const string LICENCESTATUS = "Main_LicenceStatus";
        /// <summary>
        /// Collapse and prop buckling share one enable flag, in step with their shared CPB report
        /// sheet; burst, LCC and DCC have one flag each.
        /// </summary>
        public const string BURSTCALCULATIONSENABLED = "Main_BurstCalculationsEnabled";
        public const string COLLAPSEANDPROPBUCKLINGCALCULATIONSENABLED = "Main_CollapseAndPropBucklingCalculationsEnabled";
        public const string LCCCALCULATIONSENABLED = "Main_LccCalculationsEnabled";
        public const string DCCCALCULATIONSENABLED = "Main_DccCalculationsEnabled";
        /// <summary>
        /// Case-selection cells: the chosen case sheet, its data format, how many columns to write
        /// and which case column to load.
        /// </summary>
        public const string SELECTEDCASESHEET = "Main_SelectedCaseSheet";
        public const string SELECTEDCASEDATAFORMAT = "Main_SelectedCaseDataFormat";
        public const string NUMBEROFCOLUMNSTOWRITE = "Main_SelectedCaseDataColumns";
        public const string CASECOLUMNNUMBERTOLOAD = "Main_CaseColumnNumberToLoad";
        
        /// <summary>
        /// Arrestor names: utilisation, enable flag, fyArrestor, nominal thickness, diameter and
        /// length, the diameter input option and minimum depth; field names and values differ in
        /// word order, so NOMINALTHICKNESSARRESTOR maps to Main_ArrestorThicknessNominal.
        /// </summary>
        public const string ARRESTORUTILISATION = "Main_ArrestorUtilisationFactor";
        public const string ARRESTORENABLED = "Main_ArrestorCalculationsEnabled";
        public const string FYARRESTOR = "Main_fyArrestor";
        public const string NOMINALTHICKNESSARRESTOR = "Main_ArrestorThicknessNominal";
        public const string NOMINALARRESTORDIAMETER = "Main_ArrestorDiameterNominal";
        public const string NOMINALLENGTHARRESTOR = "Main_ArrestorLengthNominal";
        public const string ARRESTORDIAMETERINPUTOPTION = "Main_ArrestorDiameterInputOption";
        public const string ARRESTORMINDEPTHREQ = "Main_ArrestorMinimumDepth";

    }
}
