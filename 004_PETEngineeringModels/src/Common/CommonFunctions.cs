/*
 * Validates engineering input values and builds the help texts and status message shown on the
 * pipeline calculation forms. The per-module *_CheckInput methods read the static input-data
 * classes, such as FENVARIOInputData and WeightAndVolumeInputData. They pass each value to a small
 * Check helper, and each helper appends one line per problem to an error string and a warning
 * string, both held by reference. WriteWarningAndErrorMessages then turns those strings into one
 * displayed message and a background brush. Errors take priority and are reported as terminating
 * the calculation. GetHelpText maps a control name, and sometimes a form name and two extra
 * values, to a description; several of these depend on the shared code-version setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using PET.Model.Common;
using PET.Model.DataStructure;
using PET.Model;
using PET.EngineeringModels.Models;

namespace PET.EngineeringModels.Common
{
    /// <summary>
    /// Only static members, with no fields of its own. The shared state it touches is the static
    /// input-data classes, which the module checks read (and the stability check also writes), and
    /// the ComboBoxSettings read through Data.StoredData.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// Evaluated on every access rather than cached, so GetHelpText always sees the current
        /// Codeversion. The help texts branch on 2017, on 2007, and on any other value as a third
        /// case.
        /// </summary>
        private static ComboBoxSettings ComboBoxSettings => Data.StoredData.ComboBoxSettings;


        /// <summary>
        /// Writes Warning and Error messages to the defined textbox in the forms
        /// </summary>
        /// <param name="errorMsg">
        /// String Errors
        /// </param>
        /// <param name="warngMsg">
        /// String Warnings
        /// </param>
        /// <param name="outputMessage">
        /// Output string to be displayed
        /// </param>
        /// <param name="outputMessageBackground">
        /// Background color of the text display
        /// </param>
        public static void WriteWarningAndErrorMessages(string errorMsg, string warngMsg, string infoMsg, ref string outputMessage, ref Brush outputMessageBackground)
        {
            // Shows only the most severe non-empty category: errors first, then warnings, then
            // information. With error "A\n" and warning "B\n", only the error heading and "A"
            // reach outputMessage, on red. All three arguments must be non-null, because Equals is
            // called on each of them.
            if (!errorMsg.Equals(""))
            {
                // Duplicate lines are stripped because the module checks can append the same text
                // more than once. For example, the upheaval check runs CheckSoilDensity on both
                // covers, and two densities of 400 give the identical line "Soil density <
                // 500kg/m^3." twice.
                errorMsg = RemoveDuplicatesInString(errorMsg);
                outputMessage = "Errors, calculations are terminated:\n" + RemoveDuplicatesInString(errorMsg); 
                // Returning here means any warnings or information passed in are not shown at all
                // while an error is present. The red background together with this heading tells
                // the user that no results were produced.
                outputMessageBackground = new SolidColorBrush(Colors.Red);
                return;
            }
            else if (!warngMsg.Equals(""))
            {
                // Reached only when errorMsg is empty. Warnings alone do not stop a calculation,
                // so they are shown on light yellow.
                outputMessage = "Warnings:\n" + RemoveDuplicatesInString(warngMsg);
                outputMessageBackground = new SolidColorBrush(Colors.LightYellow);
                return;
            }
            else if (!infoMsg.Equals(""))
            {
                // Information is shown only when there are no errors and no warnings, on light
                // green.
                outputMessage = "Information:\n" + RemoveDuplicatesInString(infoMsg);
                outputMessageBackground = new SolidColorBrush(Colors.LightGreen);
                return;
            }
            // All three strings were empty at this point, so concatenation gives "". The display
            // is cleared and the background is reset to white.
            outputMessage = warngMsg + ""; //Remove null
            outputMessageBackground = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Removes the dublicates in the warning and error string
        /// </summary>
        /// <param name="message">Warning and Error string</param>
        /// <returns>Filtered warning and error string</returns>
        private static string RemoveDuplicatesInString(string message)
        {
            // Splits on '\n' because every Check helper, as called by the module checks, ends its
            // message with the "\n" postxt. Each message is therefore one line. A message with an
            // embedded newline, such as some help-style texts, would be deduplicated line by line
            // instead.
            string[] s = message.Split('\n');
            // Lines are compared with the default string equality, so lines that differ only in
            // case or in trailing spaces are both kept.
            List<string> ls = s.Distinct().ToList<string>();
            // Appends "\n" after every kept entry, including the empty entry left by a trailing
            // newline. Trace: "A\nB\nA\n" splits to A, B, A and "", keeps A, B and "", and returns
            // "A\nB\n\n".
            string strToReturn = ls.Aggregate("", (current, value) => current + value + "\n");
            return strToReturn;
        }

        /// <summary>
        /// Concrete coated pipe on reel, not recommended
        /// </summary>
        /// <param name="warngMsg">
        /// Warning message
        /// </param>
        /// <param name="T">
        /// Concrete thickness
        /// </param>
        /// <param name="pretxt">
        /// Text preceeding the error and warning message
        /// </param>
        /// <param name="postxt">
        /// Text following the error and warning message
        /// </param>
        public static void CheckConcrOnReel(ref string err, ref string wrn, double T, string pretxt, string postxt)
        {
            // Any positive concrete thickness only produces a warning, so reeling can still
            // proceed. err is accepted for a uniform signature but is never written.
            if ( T > 0.0 ) 
            { 
                // pretxt and postxt frame the message the same way as in every other helper. The
                // module checks pass "" and "\n", so each problem becomes exactly one line in the
                // accumulated string.
                wrn = wrn + pretxt + "It is not recommended to reel a concrete coated pipe, edit on 'Weight and Volume' module." + postxt;
            }
        }

        /// <summary>
        /// Reel and aligner sizes
        /// </summary>
        /// <param name="r">
        /// Size
        /// </param>
        /// <param name="what">
        /// Name of size
        /// </param>
        /// <param name="pretxt">
        /// Text preceeding the error and warning message
        /// </param>
        /// <param name="postxt">
        /// Text following the error and warning message
        /// </param>
        public static void CheckReelSize(ref string err, ref string wrn, double r, string what, string pretxt, string postxt)
        {
            // The three tests are independent ifs, not an else chain, so one value can add an
            // error and a warning together. r = 0 gives "< or = 0." as an error plus "< 1m." as a
            // warning; r = 0.5 only warns; r = 150 warns "> 100m.". The reel packing check sends
            // reel diameter, reel width and flange height all through here, so the same 1 to 100 m
            // band applies to each of them.
            if (r <= 0.0) { err = err + pretxt + what + " < or = 0." + postxt; }
            if (r < 1.0) { wrn = wrn + pretxt + what + " < 1m." + postxt; }
            if (r > 100.0) { wrn = wrn + pretxt + what + " > 100m." + postxt; }
        }

        /// <summary>
        /// Width between reel flanges, pipe joint outer diamater comparison
        /// </summary>
        /// <param name="r">
        /// Size
        /// </param>
        public static void CheckReelWidth(ref string err, ref string wrn, double r, double d)
        {
            // Compares the flange width to the pipe diameter as a ratio. Width 0.3 and diameter
            // 0.5 give 0.6, which is below 1 and raises an error. A width of 0 gives a ratio of
            // exactly 0, which is skipped here; CheckReelSize reports a zero width instead. The
            // message is appended without any prefix or trailing newline.
            if ((r / d) < 1.0 && (r / d) != 0.0) { err = err + "Reel width smaller than pipe outer diameter"; }
        }

        /// <summary>
        /// Reel load capacity
        /// </summary>
        /// <param name="m">
        /// Load capacity in metric tons
        /// </param>
        /// <param name="pretxt">
        /// Text preceeding the error and warning message
        /// </param>
        /// <param name="postxt">
        /// Text following the error and warning message
        /// </param>
        public static void CheckReelLoad(ref string err, ref string wrn, double m, string pretxt, string postxt)
        {
            // m is in metric tons; ReelPacking_CheckInput converts from its stored force value
            // before calling. For example, 50 t warns as under 100 Te, 0 t adds an error and that
            // warning, and 20000 t warns as over 10000 Te.
            if (m <= 0.0) { err = err + pretxt + "Load capacity < or = 0." + postxt; }
            if (m < 100.0) { wrn = wrn + pretxt + "Load capacity < 100Te." + postxt; }
            if (m > 10000.0) { wrn = wrn + pretxt + "Load capacity > 10000Te." + postxt; }
        }

        /// <summary>
        /// Steel pipe outer diameter
        /// </summary>
        public static void CheckSteelD(ref string err, ref string wrn, double d, string pretxt, string postxt)
        {
            // d is in metres. Values from 1 mm to 2 m pass silently. A non-positive diameter is an
            // error and, because it is also below 0.001, adds the "< 1 mm" warning as well.
            if (d <= 0) { err = err + pretxt + "Diameter < 0." + postxt; }
            if (d > 2) { wrn = wrn + pretxt + "Diameter > 2 metres" + postxt; }
            if (d < 0.001) { wrn = wrn + pretxt + "Diameter < 1 mm" + postxt; }
        }

        /// <summary>
        /// Steel pipe wall thickness
        /// </summary>
        public static void CheckSteelT(string frm, ref string err, ref string wrn, double T, double d, string pretxt, string postxt)
        {
            // The two ratio tests stack. With D = 0.5 m, T = 0.15 only warns (over 0.125), while T
            // = 0.3 both warns (over D/4) and errors (over D/2). frm is compared to "FENVARIO" by
            // exact, case-sensitive equality.
            if (T <= 0.0) { err = err + pretxt + "Wall thickness <= 0." + postxt; }
            if (T > (d / 4.0)) { wrn = wrn + pretxt + "Wall thickness > D/4" + postxt; }
            if (T > (d / 2.0)) { err = err + pretxt + "Wall thickness > D/2" + postxt; }
            // This applies only when the caller passes "FENVARIO". A thickness below D/45 means
            // D/t exceeds 45. Example: for D 0.45 m the threshold is t < 0.01 m.
            if (frm.Equals("FENVARIO") && T < (d / 45.0)) { wrn = wrn + pretxt + "D/t > 45." + postxt; } //FENVARIO Table C.7. Burst pressure formular not valid for D/t > 45
        }

        /// <summary>
        /// Pipe joint length
        /// </summary>
        public static void CheckJointLength(ref string err, ref string wrn, double l, string pretxt, string postxt)
        {
            // A length of exactly 0 passes the error test because the comparison is strict, but it
            // still warns as under 1.0 m. A standard 12.2 m joint passes both bands.
            if (l < 0) { err = err + pretxt + "Pipe joint length < 0." + postxt; }
            if (l < 1.0) { wrn = wrn + pretxt + "Pipe joint length < 1.0m." + postxt; }
            if (l > 100.0) { wrn = wrn + pretxt + "Pipe joint length > 100m." + postxt; }
        }

        /// <summary>
        ///  Steel mass density
        /// </summary>
        public static void CheckSteelDens(ref string err, ref string wrn, double rho, string pretxt, string postxt)
        {
            // Density is in kg/m³, with a quiet band of 7000 to 10000. A negative density adds
            // both the error and the "< 7000" warning.
            if (rho < 0) { err = err + pretxt + "Steel density < 0." + postxt; }
            if (rho < 7000) { wrn = wrn + pretxt + "Steel density < 7000kg/m^3." + postxt; }
            if (rho > 10000) { wrn = wrn + pretxt + "Steel density > 10.000kg/m^3." + postxt; }
        }

        /// <summary>
        /// Internal coating thickness
        /// </summary>
        public static void CheckIntCoatT(ref string err, ref string wrn, double T, double d, string pretxt, string postxt)
        {
            // Here d is the internal steel diameter, not the outer one; WeightAndVolume_CheckInput
            // passes OD − 2t. With OD 0.5 and t 0.02, d is 0.46, so any coating thicker than 0.23
            // m is an error, and anything above 0.030 m also warns.
            if (T < 0.0) { err = err + pretxt + "Internal coating thickness < 0." + postxt; }
            if (T > (d / 2.0)) { err = err + pretxt + "Internal coating thickness > half the internal steel diameter." + postxt; }
            if (T > 0.030) { wrn = wrn + pretxt + "Internal coating thickness > 30mm." + postxt; }
        }

        /// <summary>
        /// External coating thickness
        /// </summary>
        public static void CheckExtCoatT(ref string err, ref string wrn, double T, int i, string pretxt, string postxt)
        {
            // i only labels the layer in the message text. Thicknesses from 0 up to 0.5 m pass
            // silently, and a zero thickness means the layer is absent.
            if (T < 0.0) { err = err + pretxt + "External coating layer no. " + i.ToString() + ", thickness < 0." + postxt; }
            if (T > 0.5) { wrn = wrn + pretxt + "External coating layer no. " + i.ToString() + ", thickness > 0.5m." + postxt; }
        }

        /// <summary>
        /// Additional submerged weight
        /// </summary>
        public static void CheckAddSubWeight(ref string err, ref string wrn, double wgt, string pretxt, string postxt)
        {
            // wgt is a weight per metre in N/m, so 10.0e3 is the 10 kN/m stated in the message.
            // Zero is accepted with no message.
            if (wgt < 0.0) { err = err + pretxt + "Additional submerged weight < 0." + postxt; }
            if (wgt > 10.0e3) { wrn = wrn + pretxt + "Additional submerged weight > than 10kN/m." + postxt; }
        }

        /// <summary>
        /// Design temperature
        /// </summary>
        public static void CheckTemperature(ref string err, ref string wrn, double T, string pretxt, string postxt)
        {
            // Only warnings come from this helper: a temperature below 0 or above 200 never
            // produces an error, whatever its value.
            if (T < 0.0) { wrn = wrn + pretxt + "Design temperature < zero deg." + postxt; }
            if (T > 200.0) { wrn = wrn + pretxt + "Design temperature > 200 deg." + postxt; }
        }

        /// <summary>
        /// Additional dry weight
        /// </summary>
        public static void CheckAddDryWeight(ref string err, ref string wrn, double wgt, string pretxt, string postxt)
        {
            // Same bands as the submerged-weight check: negative is an error, and above 10000 N/m
            // warns.
            if (wgt < 0.0) { err = err + pretxt + "Additional dry weight < 0." + postxt; }
            if (wgt > 10.0e3) { wrn = wrn + pretxt + "Additional dry weight > than 10kN/m." + postxt; }
        }

        /// <summary>
        /// Lay angle
        /// </summary>
        public static void CheckJLayAngle(ref string err, ref string wrn, double a, string pretxt, string postxt)
        {
            // a is compared in radians even though the messages say degrees: π/2 ≈ 1.5708 rad is
            // 90°. For example, a = 0 is an error, a = 0.3 passes, and a = 1.6 warns.
            // JLay_CheckInput passes LayAngle directly, so that value is expected in radians.
            if (a <= 0) { err = err + pretxt + "Lay angle <= 0 degrees" + postxt; }
            if (a >= (System.Math.PI/2.0)) { wrn = wrn + pretxt + "Lay angle >= 90 degrees" + postxt; }
        }

        /// <summary>
        /// Stingger departure angle
        /// </summary>
        public static void CheckSLayAngle(ref string err, ref string wrn, double a, string pretxt, string postxt)
        {
            // Same radian comparison as the J-lay angle: the stinger departure angle must be
            // greater than 0, and π/2 (90°) or more only warns.
            if (a <= 0) { err = err + pretxt + "Stinge departure angle <= 0 degrees" + postxt; }
            if (a >= (System.Math.PI / 2.0)) { wrn = wrn + pretxt + "Stinge departure >= 90 degrees" + postxt; }
        }

        /// <summary>
        /// Tensioner height
        /// </summary>
        public static void CheckTensionerHeight(ref string err, ref string wrn, double h, string pretxt, string postxt)
        {
            // Height is in metres. A height of 0 is accepted, a negative one is an error, and
            // above 100 m warns.
            if (h < 0) { err = err + pretxt + "Tensioner height < 0." + postxt; }
            if (h > 100) { wrn = wrn + pretxt + "Tensioner height > 100m." + postxt; }
        }

        /// <summary>
        /// Concrete volume to weight absorption
        /// </summary>
        public static void CheckConcrAbs(ref string err, ref string wrn, double water, string pretxt, string postxt)
        {
            // water is a fraction, not a percentage: 0.10 is the 10% in the message. For example,
            // 0.05 passes, 0.2 warns, and −0.01 is an error.
            if (water < 0) { err = err + pretxt + "Concrete water absorption per cent < 0." + postxt; }
            if (water > 0.10) { wrn = wrn + pretxt + "Concrete water absorption > 10% by volume." + postxt; }
        }

        /// <summary>
        /// Uplift instability load factor
        /// </summary>
        public static void CheckUpLift_F(ref string err, ref string wrn, double f, string pretxt, string postxt)
        {
            // Zero is allowed without any message, which matches the 0.0 value that the
            // txtUpliftCoeffF help text lists for clay. Negative values are errors, and above 10
            // warns.
            if (f < 0) { err = err + pretxt + "Uplift coeffient 'f' < 0." + postxt; }
            if (f > 10) { wrn = wrn + pretxt + "Uplift coeffient 'f' > 10." + postxt; }
        }

        /// <summary>
        /// Cover height
        /// </summary>
        public static void CheckCoverHeight(ref string err, ref string wrn, double h, string pretxt, string postxt)
        {
            // Cover height is in metres. Zero is accepted, meaning no cover; negative is an error,
            // and over 100 m warns.
            if (h < 0) { err = err + pretxt + "Cover height < 0." + postxt; }
            if (h > 100) { wrn = wrn + pretxt + "Cover height > 100m." + postxt; }
        }

        /// <summary>
        /// Target safety margin
        /// </summary>
        public static void CheckTargetSM(ref string err, ref string wrn, double target, string pretxt, string postxt)
        {
            // UpHeavalBuckling_CheckInput passes the reciprocal of its target utilisation ratio
            // here. A stored ratio of 0.8 is checked as a margin of 1.25, and a ratio of 0 becomes
            // +∞ in double arithmetic, which warns as very large instead of throwing.
            if (target <= 0.0) { err = err + pretxt + "Target safety margin must be a positive number." + postxt; }
            if (target < 0.010) { wrn = wrn + pretxt + "Target safety margin is very small." + postxt; }
            if (target > 100.0) { wrn = wrn + pretxt + "Target safety margin is very large." + postxt; }
        }

        /// <summary>
        /// Imperfection height
        /// </summary>
        public static void CheckImpHeight(ref string err, ref string wrn, double h, string pretxt, string postxt)
        {
            // Height is in metres. 0.0005 only warns, 0 both errors and warns, and 12 warns as
            // over 10 m.
            if (h <= 0) { err = err + pretxt + "Imperfection height < or = 0." + postxt; }
            if (h < 0.001) { wrn = wrn + pretxt + "Imperfection height < 0.001m." + postxt; }
            if (h > 10) { wrn = wrn + pretxt + "Imperfection height > 10m." + postxt; }
        }

        /// <summary>
        /// Uplift instability load factor
        /// </summary>
        public static void CheckUpLift_B(ref string err, ref string wrn, double b, string pretxt, string postxt)
        {
            // b = 0 passes the error test, which is strict, but warns as under 0.001. Negative
            // values get both messages.
            if (b < 0) { err = err + pretxt + "Uplift coeffient 'b' < 0." + postxt; }
            if (b < 0.001) { wrn = wrn + pretxt + "Uplift coeffient 'b' < 0.001." + postxt; }
            if (b > 10) { wrn = wrn + pretxt + "Uplift coeffient 'b' > 10." + postxt; }
        }

        /// <summary>
        /// Soil density
        /// </summary>
        public static void CheckSoilDensity(ref string err, ref string wrn, double dens, string pretxt, string postxt)
        {
            // Band of 500 to 1500 kg/m³. The upheaval check calls this once for each of its two
            // cover entries, so two bad densities can produce two lines, and identical lines are
            // later merged by RemoveDuplicatesInString.
            if (dens < 0) { err = err + pretxt + "Soil density < 0." + postxt; }
            if (dens < 500) { wrn = wrn + pretxt + "Soil density < 500kg/m^3." + postxt; }
            if (dens > 1500) { wrn = wrn + pretxt + "Soil density > 1500kg/m^3." + postxt; }
        }

        /// <summary>
        /// FJC coating density
        /// </summary>
        public static void CheckFieldCoatDens(ref string err, ref string wrn, double rho, string pretxt, string postxt)
        {
            // Band of 50 to 2000 kg/m³. WeightAndVolume_CheckInput calls this only when concrete
            // is present.
            if (rho < 0) { err = err + pretxt + "Field joint coating density < 0." + postxt; }
            if (rho < 50) { wrn = wrn + pretxt + "Field joint coating density < 50kg/m^3." + postxt; }
            if (rho > 2000) { wrn = wrn + pretxt + "Field joint coating density > 2.000kg/m^3." + postxt; }
        }

        /// <summary>
        /// External coating density
        /// </summary>
        public static void CheckExtCoatDens(ref string err, ref string wrn, double rho, int i, string pretxt, string postxt)
        {
            // Called only for layers with a positive thickness. i labels the layer, and the quiet
            // band is 100 to 3000 kg/m³.
            if (rho < 0.0) { err = err + pretxt + "External coating layer no. " + i.ToString() + ", density < 0." + postxt; }
            if (rho < 100.0) { wrn = wrn + pretxt + "External coating layer no. " + i.ToString() + ", density < than 100kg/m^3." + postxt; }
            if (rho > 3000.0) { wrn = wrn + pretxt + "External coating layer no. " + i.ToString() + ", density > than 3.000kg/m^3." + postxt; }
        }

        /// <summary>
        /// Concrete coating density
        /// </summary>
        public static void CheckConcrDens(ref string err, ref string wrn, double rho, string pretxt, string postxt)
        {
            // Band of 500 to 5000 kg/m³. Called by the weight module only when concrete thickness
            // is positive.
            if (rho < 0) { err = err + pretxt + "Concrete coating density < 0." + postxt; }
            if (rho < 500) { wrn = wrn + pretxt + "Concrete coating density < 500kg/m^3." + postxt; }
            if (rho > 5000) { wrn = wrn + pretxt + "Concrete coating density > 5.000kg/m^3." + postxt; }
        }

        /// <summary>
        /// Internal coating density
        /// </summary>
        public static void CheckIntCoatDens(ref string err, ref string wrn, double rho, string pretxt, string postxt)
        {
            // Band of 100 to 3000 kg/m³. Called only when the internal coating thickness is
            // positive.
            if (rho < 0) { err = err + pretxt + "Internal coating density < 0." + postxt; }
            if (rho < 100) { wrn = wrn + pretxt + "Internal coating density < 100kg/m^3." + postxt; }
            if (rho > 3000) { wrn = wrn + pretxt + "Internal coating density > 3.000kg/m^3." + postxt; }
        }

        /// <summary>
        /// Cut back length
        /// </summary>
        /// <param name="l">
        /// Length of cut back
        /// </param>
        /// <param name="lj">
        /// Joint length
        /// </param>
        public static void CheckCutBackL(ref string err, ref string wrn, double l, double lj, string pretxt, string postxt)
        {
            // The cut back is applied at each end of a joint, so it may not exceed half the joint
            // length. With lj = 12.2 the limit is 6.1: l = 7 errors and also warns as over 1 m, l
            // = 0.5 passes, and l = 0.01 warns as under 20 mm.
            if (l < 0) { err = err + pretxt + "Cut back length < 0." + postxt; }
            if (l > lj/2.0) { err = err + pretxt + "Cut back length > half the pipe joint length" + postxt; }
            if (l < 0.020) { wrn = wrn + pretxt + "Cut back length < 20mm." + postxt; }
            if (l > 1.000) { wrn = wrn + pretxt + "Cut back length > 1m." + postxt; }
        }

        /// <summary>
        /// Concrete coating thickness thickness
        /// </summary>
        public static void CheckConcrT(ref string err, ref string wrn, double T, string pretxt, string postxt)
        {
            // A thickness of exactly 0 is silent because it means no concrete. Only a positive
            // thickness below 20 mm warns, so an absent coating is not flagged as thin.
            if (T < 0) { err = err + pretxt + "Concrete coating thickness < 0." + postxt; }
            if (T > 0 && T < 0.020) { wrn = wrn + pretxt + "Concrete coating thickness < 20mm." + postxt; }
            if (T > 0.5) { wrn = wrn + pretxt + "Concrete coating thickness > 0.5m." + postxt; }
        }


        /// <summary>
        /// Check content density
        /// </summary>
        public static void CheckContentDens(ref string err, ref string wrn, double rho, int i, string pretxt, string postxt)
        {
            // A non-negative i names the content in the message; the stability check passes −1 to
            // get the unnumbered wording. In both branches a density of 0 is silent, for an empty
            // pipe. For example, 5 kg/m³ warns, 2500 warns, and −1 is an error.
            if ( i >= 0 )
            {
                if (rho < 0) { err = err + pretxt + "Content no. " + i.ToString() + ", density < 0." + postxt; }
                if (rho > 0.0 && rho < 10.0) { wrn = wrn + pretxt + "Content no. " + i.ToString() + ", density < than 10kg/m^3." + postxt; }
                if (rho > 2000) { wrn = wrn + pretxt + "Content no. " + i.ToString() + ", density > than 2.000kg/m^3." + postxt; }
            }
            else //Calling without content number, no. argument = -1
            {
                if (rho < 0) { err = err + pretxt + "Content density < 0." + postxt; }
                if (rho > 0.0 && rho < 10.0) { wrn = wrn + pretxt + "Content density < than 10kg/m^3." + postxt; }
                if (rho > 2000) { wrn = wrn + pretxt + "Content density > than 2.000kg/m^3." + postxt; }
            }
        }

        /// <summary>
        /// Axial resistance
        /// </summary>
        public static void CheckAxialResistance(ref string err, ref string wrn, double resistance, string rtype, string pretxt, string postxt)
        {
            // rtype selects whether the value is a friction coefficient or a resistance per metre.
            // The test is a case-sensitive Contains on "coeff", the same test GetHelpText uses to
            // choose the txtAxialCoeffFriction text. For a coefficient, 0.05 to 1.0 is quiet; for
            // example, 0.5 passes and 1.2 warns.
            if ( rtype.Contains("coeff"))
            {
                if (resistance <= 0) { err = err + pretxt + "Axial coefficient of friction < or = 0." + postxt; }
                if (resistance < 0.05) { wrn = wrn + pretxt + "Axial coefficient of friction < 0.05." + postxt; }
                if (resistance > 1.0) { wrn = wrn + pretxt + "Axial coefficient of friction > 1.0." + postxt; }
            }
            else
            {
                if (resistance <= 0) { err = err + pretxt + "Axial resistance < or = 0." + postxt; }
                if (resistance < 0.05) { wrn = wrn + pretxt + "Axial coefficient of friction < 0.05." + postxt; }
            }
        }
        
        /// <summary>
        /// Grain size
        /// </summary>
        public static void CheckGrainSize(ref string err, ref string wrn, double size, string pretxt, string postxt)
        {
            // Size is in metres: 0.00001 m is the 0.01 mm in the message, and 1 m is the upper
            // bound. A non-positive size both errors and warns.
            if (size <= 0) { err = err + pretxt + "Grain size < or = 0." + postxt; }
            if (size < 0.00001) { wrn = wrn + pretxt + "Grain size < 0.01mm." + postxt; }
            if (size > 1) { wrn = wrn + pretxt + "Grain size > 1m." + postxt; }
        }

        /// <summary>
        /// Zero or a negative value is an error and, being below 0.1, also warns. The quiet band is
        /// 0.1 to 2.0; for example, 0.7 passes and 2.5 warns.
        /// </summary>
        public static void CheckDragCoeff(ref string err, ref string wrn, double coeff, string pretxt, string postxt) 
        {
            if ( coeff <= 0 ) { err = err + pretxt + "Drag coefficient < or = 0." + postxt; }
            if ( coeff < 0.1) { wrn = wrn + pretxt + "Drag coefficient < 0.1." + postxt; }
            if ( coeff > 2.0) { wrn = wrn + pretxt + "Drag coefficient > 2.0." + postxt; }
        }

        /// <summary>
        /// Same bands as the drag check: a non-positive value is an error, and values outside 0.1
        /// to 2.0 warn.
        /// </summary>
        public static void CheckLiftCoeff(ref string err, ref string wrn, double coeff, string pretxt, string postxt)
        {
            if (coeff <= 0) { err = err + pretxt + "Lift coefficient < or = 0." + postxt; }
            if (coeff < 0.1) { wrn = wrn + pretxt + "Lift coefficient < 0.1." + postxt; }
            if (coeff > 2.0) { wrn = wrn + pretxt + "Lift coefficient > 2.0." + postxt; }
        }

        /// <summary>
        /// The quiet band is 2.0 to 4.0, so a positive value of 1.5 warns and 0 both errors and
        /// warns.
        /// </summary>
        public static void CheckInertiaCoeff(ref string err, ref string wrn, double coeff, string pretxt, string postxt)
        {
            if (coeff <= 0) { err = err + pretxt + "Inertia coefficient < or = 0." + postxt; }
            if (coeff < 2.0) { wrn = wrn + pretxt + "Inertia coefficient < 2.0." + postxt; }
            if (coeff > 4.0) { wrn = wrn + pretxt + "Inertia coefficient > 4.0." + postxt; }
        }

        /// <summary>
        /// Lateral friction
        /// </summary>
        public static void CheckLateralFriction(ref string err, ref string wrn, double coeff, string pretxt, string postxt)
        {
            // Any coefficient of 0 or less is an error, and above 1 warns. J-lay and S-lay both
            // run this on their lateral friction input.
            if (coeff <= 0) { err = err + pretxt + "Lateral coefficient of friction < or = 0." + postxt; }
            if (coeff < 0.00001) { wrn = wrn + pretxt + "Lateral coefficient of friction < 0.05." + postxt; }
            if (coeff > 1) { wrn = wrn + pretxt + "Lateral coefficient of friction > 1.0." + postxt; }
        }

        /// <summary>
        /// Checks a current velocity, the angle between the current and the pipe, given in degrees
        /// and converted to radians for the sine, and the height at which the velocity is measured.
        /// Each quantity has its own independent tests, so one call can add several lines.
        /// </summary>
        public static void CheckCurrent(ref string err, ref string wrn, double vel, double angle, double refheight, string pretxt, string postxt)
        {
            if (vel < 0) { err = err + pretxt + "Current velocity < 0." + postxt; }
            if (vel < 0.001) { wrn = wrn + pretxt + "Current velocity < 0.01m/s." + postxt; }
            if (vel > 4) { wrn = wrn + pretxt + "Current velocity > 4m/s." + postxt; }
            // The warning fires when the sine is at or below 1e-10 rather than at exactly 0,
            // because of floating-point rounding. For example, 0° gives sin 0 and warns, 90° gives
            // 1 and passes, and 180° gives about 1.2e-16 and warns.
            if (System.Math.Sin(angle * System.Math.PI / 180.0) < 1.0E-010) { wrn = wrn + pretxt + "Current to pipe angle = 0.0." + postxt; }
            if (refheight <= 0) { err = err + pretxt + "Current reference height < or = 0." + postxt; }
            if (refheight < 0.1) { wrn = wrn + pretxt + "Current reference height < 0.1m." + postxt; }
            if (refheight > 10) { wrn = wrn + pretxt + "Current reference height > 10m." + postxt; }
        }

        /// <summary>
        /// Groups the wave inputs of one sea state: height, period, peakedness, angle in degrees,
        /// and the spreading exponent n. As in the other helpers every test is independent, so
        /// several lines can be appended from one call.
        /// </summary>
        public static void CheckWaves(ref string err, ref string wrn, double height, double period, double peakedness, double angle, double n, string pretxt, string postxt)
        {
            if (height < 0) { err = err + pretxt + "Wave height < 0." + postxt; }
            if (height < 0.01) { wrn = wrn + pretxt + "Wave height < 0.1m." + postxt; }
            if (height > 100) { wrn = wrn + pretxt + "Wave height > 100m." + postxt; }
            if (period < 0) { err = err + pretxt + "Wave period < or = 0." + postxt; }
            if (period < 0.1) { wrn = wrn + pretxt + "Wave period < 0.1m." + postxt; }
            if (period > 100) { wrn = wrn + pretxt + "Wave period > 100m." + postxt; }
            if (System.Math.Sin(angle * System.Math.PI / 180.0) < 1.0E-010) { wrn = wrn + pretxt + "Peakedness parameter < or = 0." + postxt; }
            if (peakedness < 0) { err = err + pretxt + "Current reference height < or = 0." + postxt; }
            if (peakedness < 1) { wrn = wrn + pretxt + "Peakedness parameter < 1." + postxt; }
            if (peakedness > 5) { wrn = wrn + pretxt + "Peakedness parameter > 5." + postxt; }
            // n is treated as zero within 1e-9 rather than by exact equality, so a value left at
            // 0.0 warns. A negative n, such as −1, adds only the error because its absolute value
            // is above the tolerance.
            if (System.Math.Abs(n) < 1.0E-009) { wrn = wrn + pretxt + "Spreading exponent = 0." + postxt; }
            if (n < 0.0) { err = err + pretxt + "Spreading exponent < 0." + postxt; }
        }

        /// <summary>
        /// Target utilisation ratio
        /// </summary>
        public static void CheckTargetURatio(ref string err, ref string wrn, double target, string pretxt, string postxt)
        {
            // Same bands as CheckTargetSM, applied to a utilisation ratio. The value must be
            // positive, below 0.01 warns as very small, and above 100 as very large.
            if (target <= 0.0) { err = err + pretxt + "Target utilisation ratio must be a positive number." + postxt; }
            if (target < 0.010) { wrn = wrn + pretxt + "Target utilisation ratio is very small." + postxt; }
            if (target > 100.0) { wrn = wrn + pretxt + "Target utilisation ratio is very large." + postxt; }
        }


        /// <summary>
        /// SMYS, check of steel minimum yield stress
        /// </summary>
        public static void CheckSmys(ref string err, ref string wrn, double smys, double smts, string pretxt, string postxt)
        {
            if (smys < 0) { err = err + pretxt + "SMYS < 0." + postxt; }
            // A yield above tensile only warns here. CheckSmts reports the mirror case, so the
            // inputs used by FENVARIO and ReelPipeStraining get both messages.
            if (smys > smts) { wrn = wrn + pretxt + "SMYS > SMTS." + postxt; }
            // SMYS is held in pascals and scaled by 1e-6 to MPa for the bands. For example, 450e6
            // Pa becomes 450 MPa and passes, while 5e6 becomes 5 MPa and warns.
            if (smys * 1.0E-006 < 10.0) { wrn = wrn + pretxt + "SMYS < 10MPa." + postxt; }
            if (smys * 1.0E-006 > 3.0E+003) { wrn = wrn + pretxt + "SMYS > 3000MPa." + postxt; }
        }
        
        /// <summary>
        /// SMTS, check of steel minimum tensile stress
        /// </summary>
        public static void CheckSmts(ref string err, ref string wrn, double smys, double smts, string pretxt, string postxt)
        {
            // Mirror of CheckSmys with the same pascal-to-MPa scaling. The 10 to 3000 MPa band
            // here applies to SMTS.
            if (smts < 0) { err = err + pretxt + "SMTS < 0." + postxt; }
            if (smts < smys) { wrn = wrn + pretxt + "SMTS < SMYS." + postxt; }
            if (smts * 1.0E-006 < 10.0) { wrn = wrn + pretxt + "SMTS < 10MPa." + postxt; }
            if (smts * 1.0E-006 > 3.0E+003) { wrn = wrn + pretxt + "SMTS > 3000MPa." + postxt; }
        }

        /// <summary>
        /// Steel youngs modulus
        /// </summary>
        public static void CheckYoungsModulus(ref string err, ref string wrn, double e, string pretxt, string postxt)
        {
            // E is held in pascals and scaled by 1e-9 to GPa. For example, 207e9 Pa becomes 207
            // GPa and passes, while 5e9 becomes 5 GPa and warns.
            if (e < 0) { err = err + pretxt + "Young's modulus < 0." + postxt; }
            if (e * 1.0E-009 < 10.0) { wrn = wrn + pretxt + "Young's modulus < 10GPa." + postxt; }
            if (e * 1.0E-009 > 60000.0) { wrn = wrn + pretxt + "Young's modulus > 60000GPa." + postxt; }
        }

        /// <summary>
        /// Water depth
        /// </summary>
        /// <param name="frm">
        /// Instance of calling form
        /// </param> 
        public static void CheckWaterDepth(string frm, ref string err, ref string wrn, double depth, string pretxt, string postxt)
        {
            // For FENVARIO, out-of-range depths are warnings only. Every other caller gets
            // errors, which stop the calculation in WriteWarningAndErrorMessages.
            if (frm.Equals("FENVARIO"))
            {
                if (depth <= 0) { wrn = wrn + pretxt + "Depth < or = 0." + postxt; }
                if (depth > 20000.0) { wrn = wrn + pretxt + "Depth > 20000m." + postxt; }  //Using warning instead of error as not allowed with Warning and Error messages when using Scenarios module.
            }
            else
            {
                // Every caller other than "FENVARIO" gets errors here. For example, depth 0 from
                // the J-lay or free span checks stops the calculation, and depth 25000 does too.
                if (depth <= 0) { err = err + pretxt + "Depth < or = 0." + postxt; }
                if (depth > 20000.0) { err = err + pretxt + "Depth > 20000m." + postxt; }
            }
        }

        /// <summary>
        /// Coefficient of themal expansion (strain per degree (F or C))
        /// </summary>
        /// <param name="alpha">
        /// Coefficient of themal expansion (strain per degree (F or C))
        /// </param>
        public static void CheckThermalExpansion(ref string err, ref string wrn, double alpha, string pretxt, string postxt)
        {
            // alpha is a strain per degree, with a quiet band of 1e-6 to 1e-4. For example, 1.2e-5
            // passes, 5e-7 warns, and a negative value both errors and warns.
            if (alpha < 0) { err = err + pretxt + "Coefficient of thermal expansion < 0." + postxt; }
            if (alpha < 1.0E-006) { wrn = wrn + pretxt + "Coefficient of thermal expansion < 1.0E-6." + postxt; }
            if (alpha > 1.0E-004) { wrn = wrn + pretxt + "Coefficient of thermal expansion > 1.0E-4." + postxt; }
        }

        /// <summary>
        /// Mass density of the external fluid, i.e. sea water 
        /// </summary>
        /// <param name="rho">
        /// External water mass density
        /// </param>
        public static void CheckWaterDens(ref string err, ref string wrn, double rho, string pretxt, string postxt)
        {
            // Band of 900 to 1100 kg/m³. Both the FENVARIO and weight-and-volume checks use this
            // for their external fluid.
            if (rho < 0) { err = err + pretxt + "External water mass density < 0." + postxt; }
            if (rho < 900) { wrn = wrn + pretxt + "External water mass density < 900kg/m^3." + postxt; }
            if (rho > 1100) { wrn = wrn + pretxt + "External water mass density > 1100kg/m^3." + postxt; }
        }

        /// <summary>
        /// Reel size and aligner size
        /// </summary>
        /// <param name="dr">
        /// Reel diameter
        /// </param> 
        /// <param name="ar">
        /// Aligner diameter
        /// </param> 
        /// <param name="BR">
        /// Bending radius between reel and aligner
        /// </param> 
        public static void CheckReelingUnreelingData(ref string err, ref string wrn, double dr, double ar, double BR, string pretxt, string postxt)
        {
            // dr and ar are diameters, each with the same 1 to 100 band as CheckReelSize. For a
            // negative diameter, both the error and the "< 1m" warning are added.
            if (dr < 0) { err = err + pretxt + "Reel diameter < or = 0." + postxt; }
            if (dr < 1.0) { wrn = wrn + pretxt + "Reel diameter < 1m." + postxt; }
            if (dr > 100) { wrn = wrn + pretxt + "Reel diameter > 100m." + postxt; }
            if (ar < 0) { err = err + pretxt + "Aligner diameter < or = 0." + postxt; }
            if (ar < 1.0) { wrn = wrn + pretxt + "Aligner diameter < 1m." + postxt; }
            if (ar > 100) { wrn = wrn + pretxt + "Aligner diameter > 100m." + postxt; }
            // The bending value BR between reel and aligner may not be smaller than either
            // diameter value it is compared with. An aligner smaller than the reel only warns. For
            // example, dr 16, ar 12 and BR 20 give the aligner warning, while BR 14 with the same
            // values adds the reel error.
            if (BR < dr) { err = err + pretxt + "Bending radius between reel and aligner is less than reel radius." + postxt; }
            if (BR < ar) { err = err + pretxt + "Bending radius between reel and aligner is less than aligner radius." + postxt; }
            if (ar < dr) { wrn = wrn + pretxt + "Aligner diameter is less than reel diameter." + postxt; }

        }

        /// <summary>
        /// Returns the input description of a field in a form
        /// </summary>
        /// <param name="formName">
        /// Name of form i.e. procedure code name
        /// </param>
        /// <param name="filedName">
        /// Name of input field
        /// </param>
        /// <param name="inValue1">
        /// Dependent on form and field, can be whatever value is needed e.g.age, load case 1 or 2,
        /// </param>
        /// <returns>
        /// Input description
        /// </returns>
        public static string GetHelpText( string formName, string filedName, double inValue1 = 0.0, object inValue2 = null )
        {
            // Returns a fixed description for most control names. Several storm and current texts
            // take inValue1 as a base-10 exponent of the return period: inValue1 = 2 gives
            // Math.Pow(10, 2) = 100, and inValue1 = 1 gives 10. Branches whose inner switch or if
            // matches nothing drop through to the final return "". filedName must not be null,
            // because Equals is called on it.
            if ( filedName.Equals("") ) { return ""; }  //No help description
            // Convert.ToString on a null object returns an empty string, so a missing inValue2
            // selects the weight-independent resistance text.
            if ( filedName.Equals("txtAxialCoeffFriction")) 
            {
                if (Convert.ToString(inValue2).Contains("coeff"))
                {
                    return "Coefficient of axial friction, dependent on weight.";
                }
                else
                {
                    return "Axial resistance per metre pipe, independent of weight.";
                }
            }
            else if (filedName.Equals("txtTExp")) { return "Coefficient of thermal expansion."; }
            else if (filedName.Equals("txtCurVelRefHeight")) { return "Height above seabed at which current velocity is measured."; }
            else if (filedName.Equals("txtInertiaCoeff")) { return "Hydrodynamic inertia force coefficient, RP-E305 requires a value of 3.29."; }
            else if (filedName.Equals("txtDragCoeff")) { return "Hydrodynamic drag coefficient, RP-E305 requires a value of 0.7 if Re > 3E5 and/or M < 0.8 and a value of 1.2 if Re < 3E5 and M > 0.8, i.e. in the sub critical regime."; }
            else if (filedName.Equals("cboSoilType")) { return "Select soil type; 'Sand' and 'Clay - CoF' use specified coefficient of friction whereas 'Clay' uses clay shear strength and Figure 5.11 in RP-E305."; }
            else if (filedName.Equals("cboPeakedness")) { return "Peakedness parameter in (three hour) storm with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period.\n = 1.0 for general (North Atlantic) conditions (Pierson-Moskowitz), and = 3.3 for North sea conditions (Jonswap)." ; }
            else if (filedName.Equals("txtSpreadingExponent")) { return "Exponent in the wave energy spreading function in the storm with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("txtWaveAngle")) { return "Angle between pipe and wave direction in the storm with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("txtWaveAngleMain")) { return "Wave angle relative to pipeline"; }
            else if (filedName.Equals("txtCurrentAngle")) { return "Angle between pipe and extreme current velocity with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("txtCurrentAngleMain")) { return "Current angle relative to pipeline"; }
            else if (filedName.Equals("txtSubmergedRP_F109")) { return "Submerged weight used in stability calculations. Data are taken from Weight and Volume calculation module. The submerged weight does not include internal coating and additional weights. The content which is used in the calculation is given above. Weight from FJC is calculated 12.2m pipe joints" ; }
            else if (filedName.Equals("txtCurrentVelocity")) { return "Extreme current velocity with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("txtWavePeakPeriod")) { return "Wave peak period in (three hour) storm with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("txtWaveSignHeight")) { return "Significant wave height in (three hour) storm with " + Math.Round(Math.Pow(10, inValue1), 0) + " year return period."; }
            else if (filedName.Equals("cboLoadCombination")) { return "Load case for lateral stability calculations, select normally '10 year current + 100 year waves' and '100 year current + 10 year waves' for operation, and  '1 year current + 10 year waves' and '10 year current + 1 year waves' for shorter temporary phases."; }
            else if (filedName.Equals("txtPipeSubmWeight")) { return "Submerged weight per metre pipe with relevant content. Editing of details regarding coating etc. are made on the Weight and Volume module."; }
            else if (filedName.Equals("txtLayTension")) { return "Horisontal lay tension reducing the effective axial compressive force."; }
            else if (filedName.Equals("txtPressure")) { return "Internal pressure giving rise to effective axial compressive force.\nEditing is made on the MELVENIX-OS-F101 Design Check module."; }
            else if (filedName.Equals("txtPressCriticalUpH")) { return "Critical internal pressure for trigging upheaval buckling."; }
            else if (filedName.Equals("txtRequiredCoverUhB")) { return "Required cover height for the target safety margin specified immedately above."; }
            else if (filedName.Equals("txtSafetyMarginUpH")) { return "Safety margin, upward to downward force ratio."; }
            else if (filedName.Equals("txtForceUp")) { return "Upward force driving upheaval buckling."; }
            else if (filedName.Equals("txtForceDown")) { return "Downward force resisting upheaval buckling."; }
            else if (filedName.Equals("txtAlignerDiameter")) { return "Aligner diameter, determines the third load cycle that adds to accumulated plastic strain.";}
            else if (filedName.Equals("txtMinDiameterBetween")) { return "Minimum pipe curvature between reel drum and aligner, determines the second load cycle that adds to accumulated plastic strain."; }
            else if (filedName.Equals("txtReelDiameter")) { return "Reel drum diameter, determines the minimum pipe curvature and thus maximum strain and ovality on reel, as well as the first load cycle that adds to accumulated plastic strain."; }
            else if (filedName.Equals("txtContentDensity")) { return "Mass density of content that adds weight to the load."; }
            else if (filedName.Equals("txtHubSize")) { return "Height of flanges, calculations does not allow TOP to extend above this. This may be voilated by the user by specifying a larger distance."; }
            else if (filedName.Equals("txtLoadCapacity")) { return "Total load capacity in terms of mass/weight." ; }
            else if (filedName.Equals("txtPipeDryWeight")) { return "Dry weight per metre pipe with relevant content. Editing of details regarding coating etc. are made on the Weight and Volume module."; }
            else if (filedName.Equals("txtReelWidth")) { return "Free distance between flanges." ; }
            else if (filedName.Equals("txtLayAngle")) { return "Pipe angle to the horisontal plane at barge/stinger departure."; }
            else if (filedName.Equals("txtLateralCoeffFriction")) { return "Coefficient of lateral friction, RP-E305 requires a value of 0.7 for sand."; }
            else if (filedName.Equals("txtBottomRoughness")) { return "Seabed roughness, see Table 3-1 MELVENIX-RP-F109"; }
            else if (filedName.Equals("txtInclination")) { return "Pipe angle to the horisontal plane on the barge/fire line."; }
            else if (filedName.Equals("txtStingerRadius")) { return "Stinger radius."; }
            else if (filedName.Equals("txtLiftCoeff")) { return "Hydrodynamic lift coefficient, RP-E305 requires a value of 0.9."; }
            else if (filedName.Equals("txtContentDensity0") && formName.Equals("frm_WeightAndVolume") ) { return "Mass density of internal fluid, e.g. operational fluid."; }
            else if (filedName.Equals("txtContentDensity1") && formName.Equals("frm_WeightAndVolume")) { return "Mass density of internal fluid, e.g. system test fluid."; }
            else if (filedName.Equals("txtKpStart")) { return "Lowest KP value for this section. See from main menu: Engineering -> Sectioning."; }
            else if (filedName.Equals("txtKpEnd")) { return "Highest KP value for this section. See from main menu: Engineering -> Sectioning."; }
            else if (filedName.Equals("cboSection")) { return "Select pipe section. See from main menu: Engineering -> Sectioning."; }
            else if (filedName.Equals("txtSteelDiameter")) { return "Nominal steel pipe diameter (inner or outer dependent on the combobox to the left)."; }
            else if (filedName.Equals("txtSteelThickness")) { return "Nominal steel wall thickness."; }
            else if (filedName.Equals("txtAddSubmWeight")) { return "Additional Submerged weight, e.g. anodes. Not included in dry weight and volume calculations."; }
            else if (filedName.Equals("txtAddDryWeight")) { return "Additional dry weight, e.g. anodes. Not included in submerged weight and volume calculations."; }
            else if (filedName.Equals("txtThickIntCoat")) { return "Internal coating thickness."; }
            else if (filedName.Equals("txtDensIntCoat")) { return "Internal coating material density."; }
            //"txtThickExtCoat" and "txtDensExtCoat" are found down at the bottom
            else if (filedName.Equals("txtImpCriticalUpH")) { return "Critical imperfection height for trigging upheaval buckling."; }
            else if (filedName.Equals("txtImperfection")) { return "Imperfection height in the prop shape assumed for calculations."; }
            else if (filedName.Equals("txtTargetUtilisationUhB")) { return "Target safety margin for the required cover height calculated immedately below."; }
            else if (filedName.Equals("txtTempCriticalUpH")) { return "Critical temperature for trigging upheaval buckling."; }
            else if (filedName.Equals("txtAverageBreakDown_LP")) { return "Average, over life time, linepipe coating breakdown."; }
            else if (filedName.Equals("txtFinalBreakDown_LP")) { return "Final, at end of life time, linepipe coating breakdown."; }
            else if (filedName.Equals("txtAverageBreakDown_FJ")) { return "Average, over life time, field joint coating breakdown."; }
            else if (filedName.Equals("txtFinalBreakDown_FJ")) { return "Final, at end of life time, field joint coating breakdown."; }
            else if (filedName.Equals("txtFractionOfLength_LP")) { return "Fraction of pipe length with linepipe coating; ratio between steel length and cut-back length given on the Weight and Volume module.";}
            else if (filedName.Equals("txtFractionOfLength_FJ")) { return "Fraction of pipe length with field joint coating; ratio between cut-back length and steel length given on the Weight and Volume module."; }
            else if (filedName.Equals("txtCoatingBreakDown_FJ_a")) { return "Initial breakdown of field joint coating, ref. RP-F103 Equations 2 and 5 and Table A.1."; }
            else if (filedName.Equals("txtCoatingBreakDown_FJ_b")) { return "Yearly breakdown of field joint coating, ref. RP-F103 Equations 2 and 5 and Table A.1."; }
            else if (filedName.Equals("txtCoatingBreakDown_LP_a")) { return "Initial breakdown of linepipe coating, ref. RP-F103 Equations 2 and 5 and Table A.1."; }
            else if (filedName.Equals("txtCoatingBreakDown_LP_b")) { return "Yearly breakdown of linepipe coating, ref. RP-F103 Equations 2 and 5 and Table A.1."; }
            else if (filedName.Equals("txtBraceletMass")) { return "Mass of one cylindrical half shell, or bracelet, including 0.001m^3 steel insert."; }
            else if (filedName.Equals("txtAnodeAirgap")) { return "The anode consists of two cylindrical half shells, bracelets, with the given length, thickness, inner diameter and air gap."; }
            else if (filedName.Equals("txtAnodeInnerDiameter")) { return "The anode consists of two cylindrical half shells, bracelets, with the given length, thickness, inner diameter and air gap."; }
            else if (filedName.Equals("txtAnodeThickness")) { return "The anode consists of two cylindrical half shells, bracelets, with the given length, thickness, inner diameter and air gap."; }
            else if (filedName.Equals("txtAnodeLength")) { return "The anode consists of two cylindrical half shells, bracelets, with the given length, thickness, inner diameter and air gap."; }
            else if (filedName.Equals("txtElectroChemicalCapacity")) { return "Electro chemical capacity assumes a value in the range 400 to 2500 depending on material, temperature and whether or not the pipe (and anodes) are buried."; }
            else if (filedName.Equals("txtConcreteDensity")) { return "Concrete material density. Normal density = 2250kg/m^3, low density = 1900kg/m^3, high density = 3200kg/m^3."; }
            else if (filedName.Equals("txtConcreteThickness")) { return "Concrete thickness. Normally between 40mm and 60mm, hardly less than 40mm.";}
            else if (filedName.Equals("txtConcreteWaterAbsorption")) { return "Concrete water absorption, only included in total submerged weight. Choose 'by volume' or 'by weight' from the combobox to the right."; }
            else if (filedName.Equals("txtThickFabr")) { if (ComboBoxSettings.Codeversion == 2017) { return "Thickness tolerance, nominal - tolerance = minimum used in burst checks. Typically 1mm for welded pipes and 12.5% for seamless pipes. Ref. DNVGL-ST-F101 Tables 7-18, 7-19, 7-20 and 7-21."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Thickness tolerance, nominal - tolerance = minimum used in burst checks. Typically 1mm for welded pipes and 12.5% for seamless pipes. Ref. MELVENIX-OS-F101 Tables 7-18 and 7-26."; } else { return "Thickness tolerance, nominal - tolerance = minimum used in burst checks. Typically 1mm for welded pipes and 12.5% for seamless pipes. Ref. MELVENIX-OS-F101 Tables 6-14 and 6-15."; } }
            else if (filedName.Equals("txtOvality")) { if (ComboBoxSettings.Codeversion == 2007 || ComboBoxSettings.Codeversion == 2017) { return "Pipe ovality reduces the strength with respect to external pressure, see Eqs. 5.11 - 5.14, minimum value = 0.5%."; } else { return "Pipe ovality reduces the strength with respect to external pressure, see Eqs. 5.18 - 5.21, minimum value = 0.5%."; } }
            else if (filedName.Equals("txtJointLength")) { return "Steel pipe joint or stalk length. Used to compute the weight contributions from concrete and field joint coating.\nDetermines also fraction of linepipe coating vs. field joint coating in CP calculations."; }
            else if (filedName.Equals("txtOODiameter")) { return "Overall outer pipe diameter including all coating layers. Editing of details regarding coating thicknesses are made on the Weight and Volume module."; }
            else if (filedName.Equals("txtSMYS")) { if (ComboBoxSettings.Codeversion == 2017) { return "Minimum Specified Yield Stress, Ref. DNVGL-ST-F101 Sec. 5.3.3 and Eq. 5.4."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Minimum Specified Yield Stress, Ref. MELVENIX-OS-F101 Sec. 5. C302 and Eq. 5.4."; } else { return "Minimum Specified Yield Stress, Ref. MELVENIX-OS-F101 Sec. 5.B604, Table 5-2."; } }
            else if (filedName.Equals("txtSMTS")) { if (ComboBoxSettings.Codeversion == 2017) { return "Minimum Specified Tensile Stress, Ref. DNVGL-ST-F101 Sec. 5.3.3 and Eq. 5.4."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Minimum Specified Tensile Strength, Ref. MELVENIX-OS-F101 Sec. 5. C302 and Eq. 5.5."; } else { return "Minimum Specified Tensile Stength, Ref. MELVENIX-OS-F101 Sec. 5.B604, Table 5-2."; } }
            else if (filedName.Equals("txtFyTemp")) { if (ComboBoxSettings.Codeversion == 2017) { return "Derating on yield stress due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. 5.3.3.2, 5.3.3.4 and Figure 5-2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Derating on yield stress due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. C302, C304 and Figure 5-2."; } else { return "Derating on yield stress due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. 5.B604, Table 5-2 and guidance note below."; } }
            else if (filedName.Equals("txtFuTemp")) { if (ComboBoxSettings.Codeversion == 2017) { return "Derating on ultimate strength due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. 5.3.3.2, 5.3.3.4 and Figure 5-2. Derating on ultimate strength is usually less than on yield stress, i.e. values in Figure 5-2 may conservatively be used."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Derating on ultimate strength due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. C302, C304 and Figure 2. Derating on ultimate strength is usually less than on yield stress, i.e. values in Figure 2 may conservatively be used."; } else { return "Derating on ultimate strength due to elevated temperature, Ref. MELVENIX-OS-F101 Sec. 5.B604, Table 5-2 and guidance note below. Derating on ultimate strength is usually less than on yield stress, i.e. values in Figure 5-1 may conservatively be used."; } }
            else if (filedName.Equals("txtEmod")) { return "Young's modulus.";  }
            else if (filedName.Equals("txtPoiss")) { return "Poisson's ratio."; }
            else if (filedName.Equals("txtSteelDensity")) { return "Steel Density."; }
            else if (filedName.Equals("txtFieldCoatDensity")) { return "Field coating material density."; }
            else if (filedName.Equals("txtCutBackLength")) { return "Cut back length, i.e. length from end of concrete coating to end of pipe joint (weld). Total length of field joint coating on one pipe joint is thus twice this given length.\nDetermines also fraction of linepipe coating vs. field joint coating in CP calculations."; }
            else if (filedName.Equals("txtAnisFact")) { if (ComboBoxSettings.Codeversion == 2007 || ComboBoxSettings.Codeversion == 2017) { return "Not used in the MELVENIX-OS-F101 2007 version nor in DNVGL-ST-F101 2017 version"; } else { return "Anisotropy factor that reduces the axial tensile strength due to relaxed testing requirements, Ref. MELVENIX-OS-F101 Sec. 5.B604, Table 5-2 and guidance note below.\nNormally equal to 0.95, can be set to 1.0 if it is documented that the SMTS requirement is met also in the axial direction."; } }
            else if (filedName.Equals("txtHardFact")) { if (ComboBoxSettings.Codeversion == 2017) { return "Hardening factor equal to yield stress to ultimate strength ratio used in displacement controlled load combination.\nRef. MELVENIX-OS-F101 Sec. 5.4.6.8, Eqs. 5.31 and Sec. 7, Table 7-5 and Table 7-11."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Hardening factor equal to yield stress to ultimate strength ratio used in displacement controlled load combination.\nRef. MELVENIX-OS-F101 Sec. 5 D608, Eqs. 5.30 and Sec. 7, Table 7-5 and Table 7-11."; } else { return "Hardening factor equal to yield stress to ultimate strength ratio used in displacement controlled load combination.\nRef. MELVENIX-OS-F101 Sec. 5.D506, Eqs. 5.25 and 5.26 and Sec. 6.C200 Table 6-3."; } }
            else if (filedName.Equals("txtFabrFact")) { if (ComboBoxSettings.Codeversion == 2017) { return "Fabrication factor that applies as a reduction factor on SMYS in the plastic collapse equation.\nRef. MELVENIX-OS-F101 Sec. 5.3.3.7, Table 5-4 and Sec. 5.4.4.2 Eq. 5.13."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Fabrication factor that applies as a reduction factor on SMYS in the plastic collapse equation.\nRef. MELVENIX-OS-F101 Sec. 5.C307, Table 5-5 and Sec. 5 D402 Eq. 5.13."; } else { return "Fabrication factor that applies as a reduction factor on SMYS in the plastic collapse equation.\nRef. MELVENIX-OS-F101 Sec. 5.B606, Table 5-3 and Sec. 5.D503 Eq. 5.20."; } }

            else if (filedName.Equals("txtThickExtCoat")) { return "External coating thickness, layer no. " + (inValue1 + 1) + ". (1st layer onto the steel.)"; }
            else if (filedName.Equals("txtDensExtCoat")) { return "External coating material density, layer no. " + (inValue1 + 1) + ". (1st layer onto the steel.)"; }
            else if (filedName.Equals("cboSupplU")) { if (ComboBoxSettings.Codeversion == 2017) { return "Supplementary requirement U that ensures increased confidence in yield stress. Yield stress is reduced by 4% if this requirement is not met.\nRef. MELVENIX-OS-F101 Sec. 5.3.3.2 Eqs. 5.4 and 5.5, and 5.3.3.6 Table 5-3. See also Sec. 7.I500."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Supplementary requirement U that ensures increased confidence in yield stress. Yield stress is reduced by 4% if this requirement is not met.\nRef. MELVENIX-OS-F101 Sec. 5.C302 Eqs. 5.4 and 5.5, and C306 Table 5-4. See also Sec. 7.I500."; } else { return "Supplementary requirement U that ensures increased confidence in yield stress. Yield stress is reduced by 4% if this requirement is not met.\nRef. MELVENIX-OS-F101 Sec. 5.B600, Tables 5-1 and 5-2, and Sec. 6.D500."; } }
            else if (filedName.Equals("txtGirthWeldFact")) { if (ComboBoxSettings.Codeversion == 2017) { return "Girth weld factor accounts for reduction in maximum bending strain capacity for thin pipes due to the presence of welds, see Eqs. 5.29 - 5.30 and Section 13.4.10."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Girth weld factor accounts for reduction in maximum bending strain capacity for thin pipes due to the presence of welds, see Eqs. 5.29 - 5.30 and Section 13 D1000."; } else { return "Girth weld factor accounts for reduction in maximum bending strain capacity for thin pipes due to the presence of welds, see Eqs. 5.25 - 5.26 and Section 12 F900."; } }
            else if (filedName.Equals("txtDesignRefPressure")) { if (ComboBoxSettings.Codeversion == 2017) { return "Reference design pressure taken at reference height.\nRequired minimum local system test pressure is 3% above design pressure for safety class LOW, and 5% above for safety classes NORMAL and HIGH.\nRef. DNVGL-ST-F101 Sec. 5.2.2.2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Reference design pressure taken at reference height.\nRequired minimum local system test pressure is 3% above design pressure for safety class LOW, and 5% above for safety classes NORMAL and HIGH.\nRef. MELVENIX-OS-F101 Sec. 5 B202."; } else { return "Reference design pressure taken at reference height.\nRequired minimum local system test pressure is 3% above design pressure for safety class LOW, and 5% above for safety classes NORMAL and HIGH.\nRef. MELVENIX-OS-F101 Sec. 5.B202."; } }
            else if (filedName.Equals("txtDesignRefHeight")) { if (ComboBoxSettings.Codeversion == 2017) { return "Reference height (positive above sea surface) at which the reference design pressure is given.\nRef. MELVENIX-OS-F101 Sec. 4.2.2.2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Reference height (positive above sea surface) at which the reference design pressure is given.\nRef. MELVENIX-OS-F101 Sec. 4.B202."; } else { return "Reference height (positive above sea surface) at which the reference design pressure is given.\nRef. MELVENIX-OS-F101 Sec. 3.B305."; } }
            else if (filedName.Equals("txtDesignMassDens")) { if (ComboBoxSettings.Codeversion == 2017) { return "Mass density of operational fluid.\nRef. MELVENIX-OS-F101 Sec. 4.2.2.2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Mass density of operational fluid.\nRef. MELVENIX-OS-F101 Sec. 4.B202."; } else { return "Mass density of operational fluid.\nRef. MELVENIX-OS-F101 Sec. 3.B305."; } }
            else if (filedName.Equals("txtTestRefPressure")) { if (ComboBoxSettings.Codeversion == 2007 || ComboBoxSettings.Codeversion == 2017) { return "Reference design pressure taken at reference height.\nRequired local (at given water depth) system test pressure is " + Math.Round(1.030 * inValue1, 1).ToString() + "bar for safety class LOW, and " + Math.Round(1.050 * inValue1, 1).ToString() + "bar for safety classes NORMAL and HIGH.\nrequired reference system test pressure is " + Math.Round(1.030 * inValue1 - Convert.ToInt32(inValue2), 1).ToString() + "bar for safety class LOW, and " + Math.Round(1.050 * inValue1 - Convert.ToInt32(inValue2), 1).ToString() + "bar for safety classes NORMAL and HIGH.\nRef. MELVENIX-OS-F101 Sec. 5.B202 and DNVGL-ST-F101 Sec.5.2.2.2."; } else { return "Reference design pressure taken at reference height.\nRequired local (at given water depth) system test pressure is " + Math.Round(1.030 * inValue1, 1).ToString() + "bar for safety class LOW, and " + Math.Round(1.050 * inValue1, 1).ToString() + "bar for safety classes NORMAL and HIGH.\nrequired reference system test pressure is " + Math.Round(1.030 * inValue1 - Convert.ToInt32(inValue2), 1).ToString() + "bar for safety class LOW, and " + Math.Round(1.050 * inValue1 - Convert.ToInt32(inValue2), 1).ToString() + "bar for safety classes NORMAL and HIGH.\nRef. MELVENIX-OS-F101 Sec. 5.B202."; } }
            else if (filedName.Equals("txtTestRefHeight")) { if (ComboBoxSettings.Codeversion == 2017) { return "Reference height (positive above sea surface) at which the reference design pressure is given.\nRef. MELVENIX-OS-F101 Sec. 4.2.2.2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Reference height (positive above sea surface) at which the reference test pressure is given.\nRef. MELVENIX-OS-F101 Sec. 4.B202."; } else { return "Reference height (positive above sea surface) at which the reference test pressure is given.\nRef. MELVENIX-OS-F101 Sec. 3.B305."; } }
            else if (filedName.Equals("txtTestMassDens")) { if (ComboBoxSettings.Codeversion == 2017) { return "Mass density of system test fluid.\nRef. MELVENIX-OS-F101 Sec. 4.2.2.2."; } else if (ComboBoxSettings.Codeversion == 2007) { return "Mass density of system test fluid.\nRef. MELVENIX-OS-F101 Sec. 4.B202."; } else { return "Mass density of system test fluid.\nRef. MELVENIX-OS-F101 Sec. 3.B305."; } }
            else if (filedName.Equals("txtIncDesPresRatio")) { return "Incidental to design pressure ratio. Normally equal to 1.10, but can be taken less (however minimum 1.05) if certain requirements to the pressure safety system are satisfied, see Table 3-1."; }
            else if (filedName.Equals("txtDepth")) { if (formName.Equals("frm_FENVARIO")) {return "Depth of pipe at which code checks are performed, positive below sea surface.";} else { return "Depth of pipe, positive below sea surface."; } }
            else if (filedName.Equals("txtExtMassDens")) { if ( formName.Equals("frm_FENVARIO")) {return "Mass density of external fluid giving rise to external pressure.";} else if ( formName.Equals("frm_WeightAndVolume") ) {return "Mass density of external fluid giving rise to bouyancy.";} }

            else if (filedName.Equals("txtTReq") && Convert.ToString(inValue2).Equals("ReelPipeStraining")) { return "Note that if pipe ID is used as input to the reeling module instead of OD then the required wall thickness given as output will be dependent on the inital wall thickness selected. This is due to the slight difference in strain on the reel as a result of different wall thicknesses. In this case the input wall thickness must be manually adjusted by iteration such that the correct required wall thickness is given as output."; }

            else if (filedName.Equals("txtResult") && formName.Equals("frm_WeightAndVolume"))
            {
                // inValue1 carries a result row index. Indexes 0 to 11 describe per-metre values,
                // and the same quantities at 12 to 23 describe totals from KP start to KP end.
                // inValue2 is the unit or quantity word placed at the front of each text.
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return Convert.ToString(inValue2) + " of steel per metre pipe."; };
                    case 12: { return Convert.ToString(inValue2) + " of steel from KP start to KP end."; };
                    case 1: { return Convert.ToString(inValue2) + " of internal coating per metre pipe."; };
                    case 13: { return Convert.ToString(inValue2) + " of internal coating from KP start to KP end."; };
                    // Rows 2 to 6 map to external coating layers 1 to 5 by subtracting 1. For
                    // example, row 4 gives "layer no. 3".
                    case 2: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1) + ") per metre pipe."; };
                    // The KP-total rows are offset by 12, so 13 is subtracted to get the layer.
                    // For example, row 16 gives 16 − 13 = layer 3, the same layer as per-metre row
                    // 4.
                    case 14: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1 - 12) + ") from KP start to KP end."; };
                    case 3: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1) + ") per metre pipe."; };
                    case 15: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1 - 12) + ") from KP start to KP end."; };
                    case 4: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1) + ") per metre pipe."; };
                    case 16: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1 - 12) + ") from KP start to KP end."; };
                    case 5: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1) + ") per metre pipe."; };
                    case 17: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1 - 12) + ") from KP start to KP end."; };
                    case 6: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1) + ") per metre pipe."; };
                    case 18: { return Convert.ToString(inValue2) + " of external coating (layer no. " + (inValue1 - 1 - 12) + ") from KP start to KP end."; };
                    case 7: { return Convert.ToString(inValue2) + " of concrete per metre pipe (smeared out over whole joint length, including the cut back length)."; };
                    case 19: { return Convert.ToString(inValue2) + " of concrete from KP start to KP end."; };
                    case 8: { return Convert.ToString(inValue2) + " of field joint coating per metre pipe (smeared out over whole joint length)."; }
                    case 20: { return Convert.ToString(inValue2) + " of concrete from KP start to KP end."; }
                    case 9: { return Convert.ToString(inValue2) + " of content no. 1 per metre pipe."; };
                    case 21: { return Convert.ToString(inValue2) + " of content no. 1 from KP start to KP end."; };
                    case 10: { return Convert.ToString(inValue2) + " of content no. 2 per metre pipe."; };
                    case 22: { return Convert.ToString(inValue2) + " of content no. 2 from KP start to KP end."; };
                    // When the quantity word is "volume", compared case-insensitively, the text
                    // says the volume of additional dry weight is not calculated. Any other word
                    // gets the smeared-out per-metre text.
                    case 11: { if (Convert.ToString(inValue2).ToLower().Equals("volume")) { return Convert.ToString(inValue2) + " of additional dry weight is not calculated."; } else { return Convert.ToString(inValue2) + " of additional dry weight per metre pipe (smeared out)."; }; }
                    case 23: { if (Convert.ToString(inValue2).ToLower().Equals("volume")) { return Convert.ToString(inValue2) + " of additional dry weight is not calculated."; } else { return Convert.ToString(inValue2) + " of additional dry weight from KP start to KP end."; }; }
                }
            }
            else if (filedName.Equals("txtResultTotal"))
            {
                // This control is described only on the weight and volume form; on any other form
                // it gets an empty text.
                if (!formName.Equals("frm_WeightAndVolume")) { return ""; }
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Dry weight per metre pipe. Content, concrete water absorption and additional submerged weight not included."; };
                    case 1: { return "Submerged weight per metre empty pipe. Additional dry weight not included."; };
                    case 2: { return "Submerged weight per metre pipe with content no. 1 (e.g. operational fluid). Additional dry weight not included."; };
                    case 3: { return "Submerged weight per metre pipe with content no. 2 (e.g. system test fluid). Additional dry weight not included."; };
                    case 4: { return "Specific gravity of empty pipe."; };
                    case 5: { return "Specific gravity of pipe with content no. 1 (e.g. operational fluid)."; };
                    case 6: { return "Specific gravity of pipe with content no. 2 (e.g. system test fluid)."; };
                }
            }
            else if (filedName.Equals("txtTemperature"))
            {
                // The index chooses the condition: 0 is the system pressure test, 1 is design, and
                // −1 is the generic text used where the temperature drives the axial force.
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Steel temperature (relative to that during installation) during the system pressure test. Assumed to be zero."; };
                    case 1: { return "Steel temperature (relative to that during installation) during design condition."; };
                    case -1: { return "Steel temperature (relative to that during installation) during chosen condition. Gives rise to Effective axial compressive force."; }
                }
            }
            else if (filedName.Equals("txtCoverHeight"))
            {
                // Index 0 is the backfill cover and 1 the artificial cover. The same two-index
                // convention is used for the soil weight, uplift coefficients and soil combobox
                // texts below.
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Backfill cover height."; };
                    case 1: { return "Artificial cover height."; };
                }
            }
            else if (filedName.Equals("txtSoilWeight"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Submerged weight for backfill cover."; };
                    case 1: { return "Submerged weight for artificial cover."; };
                }
            }
            else if (filedName.Equals("txtUpliftCoeffB"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Uplift coefficient 'b' for backfill cover: Rock, sand and silt: 1.0, and Clay: 1.5."; };
                    case 1: { return "Uplift coefficient 'b' for artificial cover: Rock, sand and silt: 1.0, and Clay: 1.5."; };
                }
            }
            else if (filedName.Equals("txtUpliftCoeffF"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Uplift coefficient 'f' for backfill cover, recommended values are: Rock: 0.5, Sand and silt: 0.1 and Clay: 0.0."; };
                    case 1: { return "Uplift coefficient 'f' for artificial cover, recommended values are: Rock: 0.5, Sand and silt: 0.1 and Clay: 0.0."; };
                }
            }
            else if (filedName.Equals("cboSoil"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Provides typical characteristics for backfill cover."; };
                    case 1: { return "Provides typical characteristics for artificial cover."; };
                }
            }
            else if (filedName.Equals("cboAnodeMaterial"))
            {
                // Tested in this order on the lowercased material name, so a name containing both
                // "al" and "zi" gets the aluminium text. A name matching neither falls through to
                // the empty return.
                if ( Convert.ToString(inValue2).ToLower().Contains("al") ) { return "Aluminium with specific density 2750kg/m^3.\nAnode utilisation is by default set to 0.80."; }
                if ( Convert.ToString(inValue2).ToLower().Contains("zi") ) { return "Zink with specific density 7100kg/m^3.\nAnode utilisation is by default set to 0.80."; }
            }

            else if (filedName.Equals("txtRequiredConcrete"))
            {
                // Indexes 0 and 1 are the two lateral stability load cases, and 2 is the buoyancy
                // case with its built-in 1.1 margin. The same scheme runs through the required
                // weight, safety margin and target utilisation texts.
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Required concrete thickness to obtain lateral stability for load case 1 with the given target safety level."; };
                    case 1: { return "Required concrete thickness to obtain lateral stability for load case 2 with the given target safety level."; };
                    case 2: { return "Required concrete thickness to avoid negative buoyancy with the given target safety level (including also the inherent safety margin of 1.1)."; };
                }
            }
            else if (filedName.Equals("txtReqWeight"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Required submerged pipe weight to obtain lateral stability for load case 1."; };
                    case 1: { return "Required submerged pipe weight to obtain lateral stability for load case 2."; };
                    case 2: { return "Required submerged pipe weight to avoid negative buoyancy (with a safety margin of 1.1)."; };
                }
            }
            else if (filedName.Equals("txtSafetyMargin"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Ratio between actual submerged weight and required submerged pipe weight to obtain lateral stability for load case 1."; };
                    case 1: { return "Ratio between actual submerged weight and required submerged pipe weight to obtain lateral stability for load case 2."; };
                    case 2: { return "Ratio between actual submerged weight and required submerged pipe weight to avoid negative buoyancy (with a safety margin of 1.1)."; };
                }
            }
            else if (filedName.Equals("txtTargetUtilisation"))
            {
                int iIndx = (int)inValue1;
                switch (iIndx)
                {
                    case 0: { return "Target ratio between actual submerged weight and required submerged pipe weight to obtain lateral stability for load case 1."; };
                    case 1: { return "Target ratio between actual submerged weight and required submerged pipe weight to obtain lateral stability for load case 2."; };
                    case 2: { return "Target ratio between actual submerged weight and required submerged pipe weight to avoid negative buoyancy (with a safety margin of 1.1)."; };
                }
            }
            else if ( filedName.Equals("testtest"))
            {
                return "";
            }
            else { return ""; }
            // Reached only when a matched control's inner switch or if finds no case, for example
            // txtCoverHeight with index 3.
            return "";
        }

        /// <summary>
        /// CheckInput function of the MELVENIX-OS-F101 class, checks input validity for the MELVENIX OS-F101 module
        /// </summary>
        ///
        /// <param name="errorMsg">
        /// Variable containing output physicailly not possible or legal input  
        /// </param>
        /// 
        /// <param name="warngMsg">
        /// Variable containing output warning message, legal but possibly not correct input
        /// </param>
        ///
        /// <returns></returns>
        public static void CheckFenvarioInput(ref string errorMsg, ref string warngMsg)
        {
            // Clears both message strings, then runs every FENVARIO input through the shared
            // helpers and some inline range tests. Errors mark physically impossible input, and
            // warnings mark legal but doubtful input. The pressure, moment and load limits are
            // scaled from SMYS and the pipe dimensions, so those inputs have to be sensible for
            // the warnings to mean anything.
            string pretxt;
            // One working variable holds three different limits in turn: a pressure limit, then a
            // bending moment limit, then an axial load limit, before it is set to a strain limit.
            // Each block must read it right after it is assigned.
            double MinSMTSxODxtxPI = 0.0;
            // These ref locals alias the caller's variables, so clearing eMsg and wMsg below
            // clears errorMsg and warngMsg themselves. Later appends through either name reach the
            // same strings.
            ref string eMsg = ref errorMsg;
            ref string wMsg = ref warngMsg;
            pretxt =      ""; 
            eMsg = ""; wMsg = ""; //Remove null

            //Dimensions:
            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, FENVARIOInputData.SteelOD, pretxt, "\n");

            #region Check user input for pressure containment check
            // Passing "FENVARIO" enables the extra D/t > 45 warning inside CheckSteelT, which the
            // other modules do not get.
            CommonFunctions.CheckSteelT("FENVARIO", ref errorMsg, ref warngMsg, FENVARIOInputData.SteelTh, FENVARIOInputData.SteelOD, pretxt, "\n");

            if (FENVARIOInputData.ThickFabr < 0) { errorMsg = errorMsg + pretxt + "Fabrication tolerance < 0." + "\n"; }
            // ThickFabrChk chooses how ThickFabr is read. With "[%]" it is a fraction of the wall
            // thickness; otherwise it is an absolute thickness compared to SteelTh.
            if (FENVARIOInputData.ThickFabrChk.Equals("[%]"))
            {
                // As a fraction, 1.00 means the whole wall. For example, 0.125 passes, 0.6 warns
                // as over 50%, and 1.2 both errors and warns.
                if (FENVARIOInputData.ThickFabr > 1.00) { errorMsg = errorMsg + pretxt + "Fabrication tolerance > t." + "\n"; }
                if (FENVARIOInputData.ThickFabr > 0.50) { warngMsg = warngMsg + pretxt + "Fabrication tolerance > 50%." + "\n"; }
            }
            else
            {
                // Absolute case with t = 0.02: a tolerance of 0.012 warns as over t/2, and 0.025
                // both errors and warns.
                if (FENVARIOInputData.ThickFabr > FENVARIOInputData.SteelTh * 1.00) { errorMsg = errorMsg + pretxt + "Fabrication tolerance > t." + "\n"; }
                if (FENVARIOInputData.ThickFabr > FENVARIOInputData.SteelTh * 0.50) { warngMsg = warngMsg + pretxt + "Fabrication tolerance > t/2." + "\n"; }
            }

            // Same pattern for the corrosion allowance against SteelTh. More than half the wall
            // warns, more than the whole wall is an error, and below 0 is an error.
            if (FENVARIOInputData.ThickCorr < 0) { errorMsg = errorMsg + pretxt + "Corrosion thickness < 0." + "\n"; }
            if (FENVARIOInputData.ThickCorr > FENVARIOInputData.SteelTh) { errorMsg = errorMsg + pretxt + "Corrosion thickness > t." + "\n"; }
            if (FENVARIOInputData.ThickCorr > FENVARIOInputData.SteelTh / 2.0) { warngMsg = warngMsg + pretxt + "Corrosion thickness > t/2." + "\n"; }

            // Ovality is a fraction. Negative values are errors, and above 1 only warns.
            if (FENVARIOInputData.Ovality < 0) { errorMsg = errorMsg + pretxt + "Ovality < 0." + "\n"; }
            if (FENVARIOInputData.Ovality > 1.0) { warngMsg = warngMsg + pretxt + "Ovality > 1." + "\n"; }

            // Girth weld factors inside 0.01 to 1.0 pass silently, values outside that band warn,
            // and negative values are errors.
            if (FENVARIOInputData.GirthWeldFact < 0) { errorMsg = errorMsg + pretxt + "Girth weld factor < 1." + "\n"; }
            if (FENVARIOInputData.GirthWeldFact < 0.01) { warngMsg = warngMsg + pretxt + "Girth weld factor < 0.01." + "\n"; }
            if (FENVARIOInputData.GirthWeldFact > 1.0) { warngMsg = warngMsg + pretxt + "Girth weld factor > 1." + "\n"; }

            // Both helpers are called with the same pair, so an SMYS above SMTS adds two warning
            // lines, one from each direction of the comparison.
            CommonFunctions.CheckSmys(ref errorMsg, ref warngMsg, FENVARIOInputData.SMYS, FENVARIOInputData.SMTS, pretxt, "\n");
            CommonFunctions.CheckSmts(ref errorMsg, ref warngMsg, FENVARIOInputData.SMYS, FENVARIOInputData.SMTS, pretxt, "\n");

            if (FENVARIOInputData.FyTemp < 0) { errorMsg = errorMsg + pretxt + "Derating on SMYS < 0." + "\n"; }
            // The else-if keeps the two messages exclusive. With SMYS 450e6, a derating of 500e6
            // gives only the error, 300e6 gives only the "> 0.5*SMYS" warning, and 100e6 passes.
            if (FENVARIOInputData.FyTemp > FENVARIOInputData.SMYS) { errorMsg = errorMsg + pretxt + "Derating on SMYS > SMYS." + "\n"; }
            else if (FENVARIOInputData.FyTemp > 0.5 * FENVARIOInputData.SMYS) { warngMsg = warngMsg + pretxt + "Derating on SMYS > 0.5*SMYS." + "\n"; }

            // Same exclusive error and warning pair, measured against SMTS.
            if (FENVARIOInputData.FuTemp < 0) { errorMsg = errorMsg + pretxt + "Derating on SMTS < 0." + "\n"; }
            if (FENVARIOInputData.FuTemp > FENVARIOInputData.SMTS) { errorMsg = errorMsg + pretxt + "Derating on SMTS > SMTS." + "\n"; }
            else if (FENVARIOInputData.FuTemp > 0.5 * FENVARIOInputData.SMTS) { warngMsg = warngMsg + pretxt + "Derating on SMTS > 0.5*SMTS." + "\n"; }

            // The FENVARIO modulus goes through the same pascal-to-GPa band as the other modules.
            CommonFunctions.CheckYoungsModulus(ref errorMsg, ref warngMsg, FENVARIOInputData.Emod, pretxt, "\n");

            // The quiet band for Poisson's ratio is 0.1 to 0.5. A negative value both errors and
            // warns.
            if (FENVARIOInputData.Poiss < 0) { errorMsg = errorMsg + pretxt + "Poisson's ratio < 0." + "\n"; }
            if (FENVARIOInputData.Poiss < 0.1) { warngMsg = warngMsg + pretxt + "Poisson's ratio < 0.1." + "\n"; }
            if (FENVARIOInputData.Poiss > 0.5) { warngMsg = warngMsg + pretxt + "Poisson's ratio. > 0.5" + "\n"; }

            // The quiet band is 0.95 to 1. The help text for txtAnisFact says the factor is unused
            // for code versions 2007 and 2017, but it is still checked here for every version.
            if (FENVARIOInputData.AnisFact < 0) { errorMsg = errorMsg + pretxt + "Anisotropy factor < 0." + "\n"; }
            if (FENVARIOInputData.AnisFact < 0.95) { warngMsg = warngMsg + pretxt + "Anisotropy factor < 0.95." + "\n"; }
            if (FENVARIOInputData.AnisFact > 1) { warngMsg = warngMsg + pretxt + "Anisotropy factor > 1." + "\n"; }

            // The quiet band for the hardening factor is 0.9 to 1.
            if (FENVARIOInputData.HardFact < 0) { errorMsg = errorMsg + pretxt + "Hardness factor < 0." + "\n"; }
            if (FENVARIOInputData.HardFact < 0.9) { warngMsg = warngMsg + pretxt + "Hardness factor < 0.9." + "\n"; }
            if (FENVARIOInputData.HardFact > 1) { warngMsg = warngMsg + pretxt + "Hardness factor > 1." + "\n"; }

            // Values from 0.8 to 1 pass silently, values outside that range warn, and negative
            // values are errors.
            if (FENVARIOInputData.FabrFact < 0) { errorMsg = errorMsg + pretxt + "Fabrication factor < 0." + "\n"; }
            if (FENVARIOInputData.FabrFact < 0.8) { warngMsg = warngMsg + pretxt + "Fabrication factor < 0." + "\n"; }
            if (FENVARIOInputData.FabrFact > 1) { warngMsg = warngMsg + pretxt + "Fabrication factor > 1." + "\n"; }

            // Guards the division below. If SteelOD is within CommonData.Tolerance of zero, the
            // limit stays 0.0, and any positive design or test pressure then warns as exceeding
            // it.
            if (Math.Abs(FENVARIOInputData.SteelOD) > CommonData.Tolerance)
            {
                // Trace with SMYS 450e6, t 0.02 and OD 0.5: 10 × 450e6 × 0.02 / 0.5 = 1.8e8.
                // Pressures above that limit warn.
                MinSMTSxODxtxPI = 10.0 * FENVARIOInputData.SMYS * FENVARIOInputData.SteelTh / FENVARIOInputData.SteelOD;
            }
           
            // Every pressure and fluid-density test in this block only warns, so none of them can
            // stop the FENVARIO calculation.
            if (FENVARIOInputData.DesignRefPressure < 0) { warngMsg = warngMsg + pretxt + "Reference design pressure < 0." + "\n"; }
            if (FENVARIOInputData.DesignRefPressure > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Reference design pressure > 10*SMYS*t/D." + "\n"; }

            if (FENVARIOInputData.DesignMassDens < 0) { warngMsg = warngMsg + pretxt + "Mass density on design product < 0." + "\n"; }

            if (FENVARIOInputData.TestRefPress < 0) { warngMsg = warngMsg + pretxt + "Reference test pressure < 0." + "\n"; }
            // A test pressure below the design pressure is legal but warns, since it is compared
            // directly to DesignRefPressure.
            if (FENVARIOInputData.TestRefPress < FENVARIOInputData.DesignRefPressure) { warngMsg = warngMsg + pretxt + "Reference test pressure < Reference design pressure" + "\n"; }
            if (FENVARIOInputData.TestRefPress > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Reference test pressure > 10*SMYS*t/D." + "\n"; }

            if (FENVARIOInputData.TestMassDens < 0) { warngMsg = warngMsg + pretxt + "Mass density on test product < 0." + "\n"; }

            // The quiet band is 1 to 1.1; for example, 1.05 passes and 1.2 warns. A negative ratio
            // is an error.
            if (FENVARIOInputData.IncDesPresRatio < 0) { errorMsg = errorMsg + pretxt + "Incidental to design pressure ratio < 0." + "\n"; }
            if (FENVARIOInputData.IncDesPresRatio < 1) { warngMsg = warngMsg + pretxt + "Incidental to design pressure ratio < 1." + "\n"; }
            if (FENVARIOInputData.IncDesPresRatio > 1.1) { warngMsg = warngMsg + pretxt + "Incidental to design pressure ratio > 1.1." + "\n"; }
            #endregion

            #region Check user input for external pressure check

            // The "FENVARIO" name makes depth problems warnings rather than errors for this
            // module.
            CommonFunctions.CheckWaterDepth("FENVARIO", ref errorMsg, ref warngMsg, FENVARIOInputData.Depth, pretxt, "\n");
            // Uses the same 900 to 1100 kg/m³ band as the weight and volume module.
            CommonFunctions.CheckWaterDens(ref errorMsg, ref warngMsg, FENVARIOInputData.ExtMassDens, pretxt, "\n");
            #endregion

            #region Check user input for combined loading check
            // The moment limit is 10·SMYS·OD²·t. With SMYS 450e6, OD 0.5 and t 0.02 it is 450e6 ×
            // 0.25 × 0.02 × 10 = 2.25e7.
            MinSMTSxODxtxPI = FENVARIOInputData.SMYS * FENVARIOInputData.SteelOD * FENVARIOInputData.SteelOD * FENVARIOInputData.SteelTh*10.0; //Bending Moment
            // Moments may be signed, so both −limit and +limit are tested, and the same message is
            // used for either side.
            if (FENVARIOInputData.Mfnc < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Munctional moment > 10*SMYS*OD*OD*t." + "\n"; }
            if (FENVARIOInputData.Mfnc > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Munctional moment > 10*SMYS*OD*OD*t." + "\n"; }
            if (FENVARIOInputData.Menv < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental moment > 10*SMYS*OD*OD*t." + "\n"; }
            if (FENVARIOInputData.Menv > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental moment > 10*SMYS*OD*OD*t." + "\n"; }

            // The axial limit is 10·π·SMYS·OD·t, which is the 31.4 in the message. With the same
            // inputs it is 450e6 × π × 0.5 × 0.02 × 10 ≈ 1.41e8.
            MinSMTSxODxtxPI = FENVARIOInputData.SMYS * Math.PI * FENVARIOInputData.SteelOD * FENVARIOInputData.SteelTh*10.0;   //Axial Load
            if (FENVARIOInputData.Sfnc < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Functional axial load > 31.4*SMYS*OD*t." + "\n"; }
            if (FENVARIOInputData.Sfnc > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Functional axial load > 31.4*SMYS*OD*t." + "\n"; }
            if (FENVARIOInputData.Senv < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental axial load > 31.4*SMYS*OD*t." + "\n"; }
            if (FENVARIOInputData.Senv > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental axial load > 31.4*SMYS*OD*t." + "\n"; }

            // The strain limit is a plain fraction: ±0.5 is the 50% in the messages. For example,
            // a functional strain of −0.6 warns.
            MinSMTSxODxtxPI = 0.5;   //Strain
            if (FENVARIOInputData.efnc < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Functional strain > 50%." + "\n"; }
            if (FENVARIOInputData.efnc > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Functional strain > 50%." + "\n"; }
            if (FENVARIOInputData.eenv < -MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental strain > 50%." + "\n"; }
            if (FENVARIOInputData.eenv > MinSMTSxODxtxPI) { warngMsg = warngMsg + pretxt + "Environmental strain > 50%." + "\n"; }

            // The quiet band is 0.7 to 1.2. A negative factor is an error.
            if (FENVARIOInputData.LoadEffFactor < 0) { errorMsg = errorMsg + pretxt + "Load condition factor < 0." + "\n"; }
            if (FENVARIOInputData.LoadEffFactor < 0.7) { warngMsg = warngMsg + pretxt + "Load condition factor < 0.7." + "\n"; }
            if (FENVARIOInputData.LoadEffFactor > 1.2) { warngMsg = warngMsg + pretxt + "Load condition factor > 1.2." + "\n"; }
            #endregion
        }

        /// <summary>
        /// CheckInput function of the Weight and Volume  class, checks input validity for the Weight and Volume module
        /// </summary>
        ///
        /// <param name="errorMsg">
        /// Variable containing output physicailly not possible or legal input  
        /// </param>
        /// 
        /// <param name="warngMsg">
        /// Variable containing output warning message, legal but possibly not correct input
        /// </param>
        ///
        /// <returns></returns>
        public static void WeightAndVolume_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt = "";
            //Check input:
            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.SteelOD, pretxt, "\n");     
            // Unlike most module checks, this method does not clear errorMsg and warngMsg first,
            // so its lines are appended to whatever text the caller passed in.
            CommonFunctions.CheckSteelT("WeightAndVolume", ref errorMsg, ref warngMsg, WeightAndVolumeInputData.SteelTh, WeightAndVolumeInputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckSteelDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.SteelDens, pretxt, "\n");
            CommonFunctions.CheckJointLength(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.JointLength, pretxt, "\n");

            // Passes the internal steel diameter, OD − 2t, so the "half the internal diameter"
            // limit is measured inside the steel wall.
            CommonFunctions.CheckIntCoatT(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.CoatIntTh, (WeightAndVolumeInputData.SteelOD - 2 * WeightAndVolumeInputData.SteelTh), pretxt, "\n");
            // Density is checked only when an internal coating exists, so a zero thickness with an
            // unset density produces no message.
            if (WeightAndVolumeInputData.CoatIntTh > 0) { CommonFunctions.CheckIntCoatDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.CoatIntDens, pretxt, "\n"); }

            // Checks external coating layers stored at indexes 1 to 5; element 0 of the arrays is
            // not read here. Each layer number is passed as i so the messages name it.
            for (int i = 1; i < 6; i++)
            {
                CommonFunctions.CheckExtCoatT(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.CoatExtTh[i], i, pretxt, "\n");
                // A layer with zero thickness skips its density check, just as the internal
                // coating does.
                if (WeightAndVolumeInputData.CoatExtTh[i] > 0) { CommonFunctions.CheckExtCoatDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.CoatExtDens[i], i, pretxt, "\n"); }
            }

            // Thickness is always checked. A zero thickness means no concrete and produces no
            // message.
            CommonFunctions.CheckConcrT(ref errorMsg, ref warngMsg, (WeightAndVolumeInputData.ConcrTh), pretxt, "\n");
            // Density, water absorption, field joint coating density and cut back length all
            // belong with the concrete coating, so each is checked only when ConcrTh is positive.
            if ( WeightAndVolumeInputData.ConcrTh > 0 ) { CommonFunctions.CheckConcrDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.ConcrDens, pretxt, "\n"); }
            if ( WeightAndVolumeInputData.ConcrTh > 0 ) { CommonFunctions.CheckConcrAbs(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.ConcrWater, pretxt, "\n"); }
            if ( WeightAndVolumeInputData.ConcrTh > 0 ) { CommonFunctions.CheckFieldCoatDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.FieldCoatDens, pretxt, "\n"); }
            // The cut back is checked against this module's own joint length. With JointLength
            // 12.2, a cut back over 6.1 is an error.
            if ( WeightAndVolumeInputData.ConcrTh > 0 ) { CommonFunctions.CheckCutBackL(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.CutBackLength, WeightAndVolumeInputData.JointLength, pretxt, "\n"); }

            // Checks the two content densities stored at indexes 1 and 2, numbered 1 and 2 in the
            // messages.
            for (int i = 1; i < 3; i++) { CommonFunctions.CheckContentDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.ContentDens[i], i, pretxt, "\n"); }

            // Additional submerged and dry weights are separate inputs, so each has its own check
            // with the same 10 kN/m warning.
            CommonFunctions.CheckAddSubWeight(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.AddSubmWeight, pretxt, "\n");
            CommonFunctions.CheckAddDryWeight(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.AddDryWeight, pretxt, "\n");

            // The external water density is checked last; the check does not depend on any of the
            // coating inputs.
            CommonFunctions.CheckWaterDens(ref errorMsg, ref warngMsg, WeightAndVolumeInputData.ExtWaterDens, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the Thermal Expansion class, checks input validity for the Thermal Expansion module
        /// </summary>
        ///
        /// <returns></returns>
        public static void Expansion_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Both message strings are reset before checking, so the messages from any earlier run
            // are dropped.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, ExpansionInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSteelT("Expansion", ref errorMsg, ref warngMsg, ExpansionInputData.SteelTh, ExpansionInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckYoungsModulus(ref errorMsg, ref warngMsg, ExpansionInputData.Emod, pretxt, "\n");
            CommonFunctions.CheckThermalExpansion(ref errorMsg, ref warngMsg, ExpansionInputData.TempExp, pretxt, "\n");
            // ResistanceType decides whether AxialResistance is checked as a friction coefficient
            // or as a resistance per metre. See the "coeff" test inside CheckAxialResistance.
            CommonFunctions.CheckAxialResistance(ref errorMsg, ref warngMsg, ExpansionInputData.AxialResistance, ExpansionInputData.ResistanceType, pretxt, "\n");
            // Checks the temperature stored at index 1 of DTemp. The upheaval check reads index 2
            // of its own array instead.
            CommonFunctions.CheckTemperature(ref errorMsg, ref warngMsg, ExpansionInputData.DTemp[1], pretxt, "\n");
        }


        /// <summary>
        /// CheckInput function of the upHeaval buckling class, checks input validity for the Upheaval buckling module
        /// </summary>
        ///
        /// <returns></returns>
        public static void UpHeavalBuckling_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Clears both strings, then checks the pipe, the thermal inputs, two sets of cover
            // data and the target ratios.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckSteelT("UpheavalBuckling", ref errorMsg, ref warngMsg, UpheavalBucklingInputData.SteelTh, UpheavalBucklingInputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckYoungsModulus(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.Emod, pretxt, "\n");
            CommonFunctions.CheckThermalExpansion(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.TempExp, pretxt, "\n");
            // Checks the temperature at index 2 of DTemp. It has the same 0 to 200 warning band as
            // every other temperature.
            CommonFunctions.CheckTemperature(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.DTemp[2], pretxt, "\n");

            // Indexes 0 and 1 are the two covers, backfill and artificial in the help-text
            // convention. Each cover's density, uplift coefficients and height are checked with
            // the same helpers.
            CommonFunctions.CheckSoilDensity(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.CoverDensity[0], pretxt, "\n");
            CommonFunctions.CheckSoilDensity(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.CoverDensity[1], pretxt, "\n");

            CommonFunctions.CheckUpLift_F(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.UpliftF[0], pretxt, "\n");
            CommonFunctions.CheckUpLift_F(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.UpliftF[1], pretxt, "\n");

            CommonFunctions.CheckUpLift_B(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.UpliftB[0], pretxt, "\n");
            CommonFunctions.CheckUpLift_B(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.UpliftB[1], pretxt, "\n");

            CommonFunctions.CheckCoverHeight(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.CoverHeight[0], pretxt, "\n");
            CommonFunctions.CheckCoverHeight(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.CoverHeight[1], pretxt, "\n");

            CommonFunctions.CheckImpHeight(ref errorMsg, ref warngMsg, UpheavalBucklingInputData.ImpHeight, pretxt, "\n");
            // The target ratios at indexes 1 and 2 are inverted before checking. A ratio of 0.5 is
            // checked as a margin of 2, and a ratio of 0 becomes +∞ and warns as very large.
            CommonFunctions.CheckTargetSM(ref errorMsg, ref warngMsg, (1.0 / UpheavalBucklingInputData.TargetURatio[1]), pretxt, "\n");
            CommonFunctions.CheckTargetSM(ref errorMsg, ref warngMsg, (1.0 / UpheavalBucklingInputData.TargetURatio[2]), pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the lateral stability class, checks input validity for the Lateral stability module
        /// </summary>
        ///
        /// <returns></returns>
        public static void Stability_RPF109_CheckInput(ref string errorMsg, ref string warngMsg, int loadcase) 
        {
            //Variables
            string pretxt;

            // Resets both strings, then checks the pipe, concrete, content and depth for the
            // stability module. One step also rewrites an input value.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, StabilityRPF109InputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckSteelT("StabilityRPF109", ref errorMsg, ref warngMsg, StabilityRPF109InputData.SteelTh, StabilityRPF109InputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckConcrT(ref errorMsg, ref warngMsg, StabilityRPF109InputData.ConcrTh, pretxt, "\n");

            // Concrete no denser than the surrounding water is replaced in the shared input data,
            // not just reported. For example, a density of 1000 with water at 1025 becomes 2250
            // for the calculation, and the value stays changed afterwards.
            if ( StabilityRPF109InputData.ConcrDens <= StabilityRPF109InputData.ExtWaterDens)
            {
                warngMsg = warngMsg + "Concrete density is less than water density, the value 2250kg/m^3 is used.\n";
                StabilityRPF109InputData.ConcrDens = 2250.0;
            }
            // Passes −1 so the content message is worded without a content number.
            CommonFunctions.CheckContentDens(ref errorMsg, ref warngMsg, StabilityRPF109InputData.ContentDens, -1, pretxt, "\n");
            // Any name other than "FENVARIO" makes depth problems errors, so a zero or very large
            // depth stops the stability calculation.
            CommonFunctions.CheckWaterDepth("StabilityRPF109",ref errorMsg, ref warngMsg, StabilityRPF109InputData.Depth, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the free span class, checks input validity for the free span module
        /// </summary>
        ///
        /// <returns></returns>
        public static void FreeSpan_CheckInput(ref string errorMsg, ref string warngMsg, int loadcase) 
        {
            //Variables
            string pretxt;

            // Like the weight and volume check, this method does not clear the incoming message
            // strings before appending.
            pretxt = "";

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, FreeSpanInputData.SteelOD, pretxt, "\n");
            CommonFunctions.CheckSteelT("FreeSpan", ref errorMsg, ref warngMsg, FreeSpanInputData.SteelTh, FreeSpanInputData.SteelOD, pretxt, "\n");
            // Out-of-range depths are errors for the free span module.
            CommonFunctions.CheckWaterDepth("FreeSpan",ref errorMsg, ref warngMsg, FreeSpanInputData.Depth, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the reel pipe straining class, checks input validity for the reel pipe straining module
        /// </summary>
        ///
        /// <returns></returns>
        public static void ReelPipeStraining_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Clears both strings, then checks the pipe, its strength, the reel and aligner
            // geometry, and any concrete coating.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSteelT("ReelPipeStraining", ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.SteelTh, ReelPipeStrainingInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSmys(ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.SMYS, ReelPipeStrainingInputData.SMTS, pretxt, "\n");
            CommonFunctions.CheckSmts(ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.SMYS, ReelPipeStrainingInputData.SMTS, pretxt, "\n");

            // Passes reel diameter, aligner diameter and the minimum diameter between them as dr,
            // ar and BR, in that order. CheckReelingUnreelingData compares BR against both of the
            // others.
            CommonFunctions.CheckReelingUnreelingData(ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.ReelDiameter, ReelPipeStrainingInputData.AlignerDiameter, ReelPipeStrainingInputData.MinDiameterBetween, pretxt, "\n");

            // Any positive concrete thickness adds the reeling warning.
            CommonFunctions.CheckConcrOnReel(ref errorMsg, ref warngMsg, ReelPipeStrainingInputData.ConcrTh, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the reel packing class, checks input validity for the reel packing module
        /// </summary>
        ///
        /// <returns></returns>
        public static void ReelPacking_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Clears both strings, then checks the pipe, the content density and the reel
            // dimensions and load.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, ReelPackingInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSteelT("ReelPacking", ref errorMsg, ref warngMsg, ReelPackingInputData.SteelTh, ReelPackingInputData.SteelOd, pretxt, "\n");

            // Only a negative content density is reported; there is no upper or lower warning band
            // here.
            if (ReelPackingInputData.Dens < 0) { errorMsg = errorMsg + pretxt + "Mass density on content < 0." + "\n"; }

            CommonFunctions.CheckReelSize(ref errorMsg, ref warngMsg, ReelPackingInputData.ReelDiameter, "Reel diameter ", pretxt, "\n");
            CommonFunctions.CheckReelSize(ref errorMsg, ref warngMsg, ReelPackingInputData.ReelWidth, "Reel width ", pretxt, "\n");
            // The flange width is compared with PipeOd, not with the steel SteelOd used in the
            // lines above.
            CommonFunctions.CheckReelWidth(ref errorMsg, ref warngMsg, ReelPackingInputData.ReelWidth, ReelPackingInputData.PipeOd);
            CommonFunctions.CheckReelSize(ref errorMsg, ref warngMsg, ReelPackingInputData.HubSize, "Flange height ", pretxt, "\n");
            // Loadcapacity is divided by 9.81 and multiplied by 0.001 to get tonnes. For example,
            // 9.81e6 becomes 1000 t, which passes the 100 to 10000 t band.
            CommonFunctions.CheckReelLoad(ref errorMsg, ref warngMsg, ReelPackingInputData.Loadcapacity / 9.81*0.001, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the J-lay class, checks input validity for the J-lay module
        /// </summary>
        ///
        /// <returns></returns>
        public static void JLay_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Clears both strings, then checks the pipe, the depth, the tensioner height, the lay
            // angle and the lateral friction.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, JLayInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSteelT("JLay", ref errorMsg, ref warngMsg, JLayInputData.SteelTh, JLayInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckWaterDepth("JLay", ref errorMsg, ref warngMsg, JLayInputData.Depth, pretxt, "\n");
            CommonFunctions.CheckTensionerHeight(ref errorMsg, ref warngMsg, JLayInputData.TensionerHeight, pretxt, "\n");
            // LayAngle goes to CheckJLayAngle unchanged, so the stored value is read as radians.
            CommonFunctions.CheckJLayAngle(ref errorMsg, ref warngMsg, JLayInputData.LayAngle, pretxt, "\n");
            CommonFunctions.CheckLateralFriction(ref errorMsg, ref warngMsg, JLayInputData.LateralCoeffFric, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the S-lay class, checks input validity for the S-lay module
        /// </summary>
        ///
        /// <returns></returns>
        public static void SLay_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Same as the J-lay check except that there is no tensioner height, and the angle is
            // checked as a stinger departure angle.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, SLayInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckSteelT("SLay", ref errorMsg, ref warngMsg, SLayInputData.SteelTh, SLayInputData.SteelOd, pretxt, "\n");
            CommonFunctions.CheckWaterDepth("SLay", ref errorMsg, ref warngMsg, SLayInputData.Depth, pretxt, "\n");
            CommonFunctions.CheckSLayAngle(ref errorMsg, ref warngMsg, SLayInputData.LayAngle, pretxt, "\n");
            CommonFunctions.CheckLateralFriction(ref errorMsg, ref warngMsg, SLayInputData.LateralCoeffFric, pretxt, "\n");
        }

        /// <summary>
        /// CheckInput function of the Cathodic Protection class, checks input validity for the Cathodic Protection module
        /// </summary>
        ///
        /// <returns></returns>
        public static void CathodicProtection_CheckInput(ref string errorMsg, ref string warngMsg)
        {
            //Variables
            string pretxt;

            // Clears both strings before the two pipe-dimension checks.
            pretxt = "";
            errorMsg = ""; warngMsg = "";       //Remove null

            // This check reads the steel dimensions from FENVARIOInputData rather than from
            // separate cathodic protection inputs.
            CommonFunctions.CheckSteelD(ref errorMsg, ref warngMsg, FENVARIOInputData.SteelOD, pretxt, "\n");
            // The frm name passed here is not "FENVARIO", so the D/t > 45 test in CheckSteelT does
            // not run for this module, even though the dimensions come from FENVARIOInputData.
            CommonFunctions.CheckSteelT("CathodicPrortection", ref errorMsg, ref warngMsg, FENVARIOInputData.SteelTh, FENVARIOInputData.SteelOD, pretxt, "\n");
        }
    }
}
