/*
 * Runs five ST-F101 limit-state checks on one pipe: burst, collapse, propagating buckling,
 * load-controlled and displacement-controlled combined loading. Each class points Result at its
 * own result object in Data and fills that object in Check. Check first fetches its case and
 * required inputs, which throw when absent, and then works in SI units, converting mm to m and
 * storing pressures in bar (×1e-5). It builds a closure that gives utilisation as a function of
 * nominal thickness, evaluates it at the nominal value, and passes it with the outside diameter to
 * MinimumThickness to get the required wall. Pressures, strengths and thicknesses all come from
 * the shared Model helpers.
 */
using System;
using PET.EngineeringModels.Calculations;

namespace STF101.Models
{
    /// <summary>
    /// Pressure containment for the operation case (incidental pressure, the case's safety class) and the system
    /// test: (p_li - p_e) γm γSC ≤ min(p_b(f_y), p_b(f_u / 1.15)), t1 = t - t_fab (- corrosion, erosion).
    /// </summary>
    public class Burst : Model
    {
        private protected override CheckResult Result => Data.Burst;

        /// <summary>
        /// Both cases are fetched before anything else, so a missing system test case stops the
        /// check even when no test pressure is given.
        /// </summary>
        private protected override void Check(CheckResult checkResult)
        {
            var result = (BurstResult)checkResult;
            var operation = NeedCase(BurstOperationCase, "burst operation");
            var test = NeedCase(BurstTestCase, "burst system test");
            var safetyClass = Need(operation.SafetyClass, "The burst safety class");
            // Only the operation pressure is required; every later use of TestPressure is
            // null-guarded.
            if (OperationPressure?.PressureInternal == null)
                throw new InputException("The operation pressure is missing.");
            double nominal = Need(Inputs.SteelWallThicknessNominal, "SteelWallThicknessNominal");
            double diameter = OutsideDiameter(nominal);
            double pe = ExternalPressure(), pli = LocalPressure(OperationPressure, true), plt = LocalPressure(TestPressure, false);
            // The pressures are held in Pa and stored in bar.
            result.ExternalPressure = pe * 1e-5;
            result.LocalIncidentalPressure = pli * 1e-5;
            result.LocalTestPressure = plt * 1e-5;

            // Each closure fixes its pressure difference and safety class so that only the
            // thickness varies. The test closure always uses BurstHoldTest, whatever class the
            // operation case has.
            Func<double, double> operationUtilisation = t => Utilisation(t, operation, safetyClass, "operation", pli - pe);
            Func<double, double> testUtilisation = t => Utilisation(t, test, SafetyClass.BurstHoldTest, "system test", plt - pe);
            // With external over-pressure the utilisation comes out negative, so it is clamped to
            // 0 below and no minimum thickness is sought.
            if (pli <= pe)
                RaiseWarning(result, "External over-pressure in burst calculations.");
            result.UtilisationOperation = Math.Max(0, operationUtilisation(nominal));
            result.WallThicknessMinimumOperation = pli > pe ? MinimumThickness(operationUtilisation, diameter) : 0;
            result.UtilisationTest = TestPressure?.PressureInternal == null ? 0 : Math.Max(0, testUtilisation(nominal));
            result.WallThicknessMinimumTest = plt > pe ? MinimumThickness(testUtilisation, diameter) : 0;
            // .Value cannot fail here because both parts were assigned just above.
            result.Utilisation = Math.Max(result.UtilisationOperation.Value, result.UtilisationTest.Value);
            result.WallThicknessMinimumRequired = Math.Max(result.WallThicknessMinimumOperation.Value, result.WallThicknessMinimumTest.Value);
            result.PressureContainmentResistance = Resistance(nominal, operation, "operation") * 1e-5;

            // The local system test pressure must be at least α_spt times the local incidental pressure, and the mill
            // test pressure at least α_mpt times the local design pressure (ST-F101 system and mill test factors).
            double spt = safetyClass == SafetyClass.Low ? 1.03 : 1.05;
            // Mill test factor: 1.0 for Low, 1.088 for Medium and 1.251 for any other class. For
            // example, with pli 110 bar and an incidental-to-design ratio of 1.1, the design
            // pressure is 100 bar and a Medium class gives 108.8 bar.
            double mpt = safetyClass == SafetyClass.Low ? 1.0 : safetyClass == SafetyClass.Medium ? 1.088 : 1.251;
            // Hydrostatic head of the test content between the water depth and the test reference
            // depth. It is subtracted so the minimum is stated at the reference level: with α_spt
            // 1.05 and pli 200 bar, the minimum is 210 bar less this head.
            double testHead = (TestPressure?.MassDensityInternal ?? 0) * G * (Inputs.WaterDepth.Value - (TestPressure?.ReferenceDepth ?? 0));
            result.MinimumSystemTestPressure = (spt * pli - testHead) * 1e-5;
            result.MinimumMillTestPressure = mpt * pli / Inputs.IncidentalToDesignPressureRatio.Value * 1e-5;
            // The warning is raised only when a test pressure exists; otherwise plt says nothing
            // about the test.
            if (TestPressure?.PressureInternal != null && plt < spt * pli)
                RaiseWarning(result, "The system test pressure is below the minimum system test pressure.");
        }

        private double Resistance(double nominal, ModelCase modelCase, string condition)
        {
            // Diameter and thickness go from mm to m before the resistance formula.
            double diameter = OutsideDiameter(nominal) / 1000, t1 = CheckThickness(nominal, modelCase, true) / 1000;
            var (fy, fu) = Strengths(modelCase, condition);
            return ContainmentResistance(t1, diameter, fy, fu);
        }

        private double Utilisation(double nominal, ModelCase modelCase, SafetyClass safetyClass, string condition, double pressureDifference)
        {
            string name = SafetyClassName(safetyClass);
            // Utilisation is the factored pressure difference over the burst resistance at this
            // thickness. The safety class name selects γm and γSC.
            return pressureDifference * Calculator.gamma_m(name) * Calculator.gamma_SC("burst", name) / Resistance(nominal, modelCase, condition);
        }
    }

    /// <summary>System collapse: (p_e - p_min) γm γSC ≤ p_c, with p_el, p_p (α_fab) and the ovality f0 ≥ 0.5 %.</summary>
    public class Collapse : Model
    {
        private protected override CheckResult Result => Data.Collapse;

        private protected override void Check(CheckResult checkResult)
        {
            var result = (CollapseResult)checkResult;
            var modelCase = NeedCase(CollapseCase, "collapse");
            string safetyClass = SafetyClassName(Need(modelCase.SafetyClass, "The collapse safety class"));
            double nominal = Need(Inputs.SteelWallThicknessNominal, "SteelWallThicknessNominal");
            // The load is the external pressure less the internal pressure that belongs to the
            // case's pipeline condition.
            double pe = ExternalPressure(), pressureDifference = pe - ConditionPressure(modelCase);
            result.ExternalPressure = pe * 1e-5;
            var pressures = Pressures(nominal, modelCase);
            result.ElasticCollapsePressure = pressures.pel * 1e-5;
            result.PlasticCollapsePressure = pressures.pp * 1e-5;
            result.CollapsePressure = pressures.pc * 1e-5;
            // With no net external pressure the pressures computed above are kept, utilisation and
            // required thickness are set to 0, and the check returns.
            if (pressureDifference <= 0)
            {
                RaiseWarning(result, "Internal over-pressure in collapse calculations.");
                result.Utilisation = result.WallThicknessMinimumRequired = 0;
                return;
            }
            double factor = Calculator.gamma_m(safetyClass) * Calculator.gamma_SC("collapse", safetyClass);
            result.Utilisation = pressureDifference * factor / pressures.pc;
            // The required thickness recomputes p_c at each trial thickness, with the factored
            // pressure difference held fixed.
            result.WallThicknessMinimumRequired = MinimumThickness(t => pressureDifference * factor / Pressures(t, modelCase).pc, OutsideDiameter(nominal));
        }

        private (double pel, double pp, double pc) Pressures(double nominal, ModelCase modelCase)
        {
            double diameter = OutsideDiameter(nominal) / 1000, t = CheckThickness(nominal, modelCase, true) / 1000;
            // A Test condition takes system test strengths; every other condition, Operation
            // included, takes the empty strengths.
            var (fy, _) = Strengths(modelCase, modelCase.PipelineCondition == PipelineCondition.Test ? "system test" : "empty");
            return CollapsePressures(t, diameter, fy);
        }
    }

    /// <summary>
    /// Propagating buckling: (p_e - p_min) γm γSC ≤ p_pr = 35 f_y α_fab (t2/D)^2.5; with the buckle arrestor
    /// enabled also the crossover: 1.1 (p_e - p_min) γm γSC ≤ p_x.
    /// </summary>
    public class PropagatingBuckling : Model
    {
        private protected override CheckResult Result => Data.PropagatingBuckling;

        private protected override void Check(CheckResult checkResult)
        {
            var result = (PropagatingBucklingResult)checkResult;
            var modelCase = NeedCase(PropagatingBucklingCase, "propagating buckling");
            string safetyClass = SafetyClassName(Need(modelCase.SafetyClass, "The propagating buckling safety class"));
            double nominal = Need(Inputs.SteelWallThicknessNominal, "SteelWallThicknessNominal");
            double diameter = OutsideDiameter(nominal);
            double pe = ExternalPressure(), pmin = ConditionPressure(modelCase), pressureDifference = pe - pmin;
            double factor = Calculator.gamma_m(safetyClass) * Calculator.gamma_SC("propbuck", safetyClass);
            double ppr = Propagation(nominal, modelCase);
            result.ExternalPressure = pe * 1e-5;
            result.PropagationPressure = ppr * 1e-5;
            // Water depth at which the net external pressure reaches p_pr/(γm γSC): h =
            // (p_pr/factor + p_min)/(ρ G). It is stored even when the arrestor is disabled or the
            // pipe is over-pressured internally.
            result.ArrestorMinimumDepth = (ppr / factor + pmin) / (Inputs.WaterDensityExternal.Value * G);
            // Unlike Collapse, this branch does not return, so the arrestor check below still runs
            // under internal over-pressure.
            if (pressureDifference <= 0)
            {
                RaiseWarning(result, "Internal over-pressure in propagating buckling calculations.");
                result.Utilisation = result.WallThicknessMinimumRequired = 0;
            }
            else
            {
                result.Utilisation = pressureDifference * factor / ppr;
                result.WallThicknessMinimumRequired = MinimumThickness(t => pressureDifference * factor / Propagation(t, modelCase), diameter);
            }
            // A null ArrestorEnabled counts as disabled.
            if (Inputs.ArrestorEnabled != true)
                return;

            double length = Need(Inputs.NominalLengthArrestor, "NominalLengthArrestor") / 1000;
            double thickness = Need(Inputs.NominalThicknessArrestor, "NominalThicknessArrestor") / 1000;
            double arrestorDiameter = Need(Inputs.NominalDiameterArrestor, "NominalDiameterArrestor") / 1000;
            // An inside-diameter input is turned into an outside diameter: ID 0.50 m with t 0.03 m
            // gives 0.56 m.
            if (Inputs.ArrestorDiameterInputOption == DiameterType.InsideDiameterID)
                arrestorDiameter += 2 * thickness;
            // The arrestor yield stress is entered in MPa and converted to Pa. A missing
            // fabrication factor counts as 1.
            double arrestor = Calculator.PropPressure(Need(Inputs.fyArrestor, "fyArrestor") * 1e6, Inputs.FabricationFactor ?? 1, thickness, arrestorDiameter);
            double t2 = CheckThickness(nominal, modelCase, false) / 1000;
            double px = Calculator.PropPressure_X(ppr, arrestor, length, t2, diameter / 1000);
            result.CrossoverPressure = px * 1e-5;
            // The crossover check carries an extra factor of 1.1 on the factored pressure
            // difference, and a negative result is clamped to 0.
            result.ArrestorUtilisation = Math.Max(0, 1.1 * pressureDifference * factor / px);
        }

        private double Propagation(double nominal, ModelCase modelCase)
        {
            var (fy, _) = Strengths(modelCase, "empty");
            return Calculator.PropPressure(fy, Inputs.FabricationFactor ?? 1, CheckThickness(nominal, modelCase, false), OutsideDiameter(nominal));
        }
    }

    /// <summary>
    /// Load-controlled combined loading, load combinations a and b: the design moment, effective axial force and
    /// pressure against the plastic capacities (ST-F101 2017 interaction, as FENVARIO's 2017 branch).
    /// </summary>
    public class LoadEffect : Model
    {
        private protected override CheckResult Result => Data.LoadEffect;

        private protected override void Check(CheckResult checkResult)
        {
            var result = (CombinedLoadingResult)checkResult;
            var modelCase = NeedCase(LccCase, "load-controlled");
            string safetyClass = SafetyClassName(Need(modelCase.SafetyClass, "The load-controlled safety class"));
            double nominal = Need(Inputs.SteelWallThicknessNominal, "SteelWallThicknessNominal");
            // pi is the condition's internal pressure and pe the external one, both in Pa.
            double pi = ConditionPressure(modelCase), pe = ExternalPressure();
            result.LocalPressureDifference = (pi - pe) * 1e-5;
            Func<string, double, double> utilisation = (combination, t) => Utilisation(combination, t, modelCase, safetyClass, pi, pe);
            result.UtilisationA = utilisation("a", nominal);
            result.UtilisationB = utilisation("b", nominal);
            result.DesignLoadA = DesignMoment("a", safetyClass) * 1e-3;
            result.DesignLoadB = DesignMoment("b", safetyClass) * 1e-3;
            result.Utilisation = Math.Max(result.UtilisationA.Value, result.UtilisationB.Value);
            // The required thickness must satisfy the worse of combinations a and b at each trial
            // thickness.
            result.WallThicknessMinimumRequired = MinimumThickness(t => Math.Max(utilisation("a", t), utilisation("b", t)), OutsideDiameter(nominal));
        }

        /// <summary>Design moment (Nm): γF γC M_F + γE M_E.</summary>
        private double DesignMoment(string combination, string safetyClass)
        {
            // Moments are entered in kNm and converted to Nm. Without Moments the load effect
            // factor is 1 and both moments are 0.
            return Calculator.gamma_F(combination, safetyClass) * Calculator.gamma_C(Moments?.LoadEffectFactor ?? 1, safetyClass) * (Moments?.Functional ?? 0) * 1e3
                + Calculator.gamma_E(combination, safetyClass) * (Moments?.Environmental ?? 0) * 1e3;
        }

        private double Utilisation(string combination, double nominal, ModelCase modelCase, string safetyClass, double pi, double pe)
        {
            double d = OutsideDiameter(nominal) / 1000, t = CheckThickness(nominal, modelCase, false) / 1000;
            var (fy, fu) = Strengths(modelCase, modelCase.PipelineCondition == PipelineCondition.Test ? "system test" : "operation");
            double functionalForce = (Forces?.Functional ?? 0) * 1e3;
            // An apparent force becomes an effective one by subtracting pi on the inner area π/4
            // (d − 2t)² and adding pe on the outer area π/4 d².
            if (Forces?.InputOption == ForceInputOption.Apparent)
                functionalForce += -pi * Math.PI / 4 * Math.Pow(d - 2 * t, 2) + pe * Math.PI / 4 * d * d;
            double sd = Calculator.gamma_F(combination, safetyClass) * Calculator.gamma_C(Forces?.LoadEffectFactor ?? 1, safetyClass) * functionalForce
                + Calculator.gamma_E(combination, safetyClass) * (Forces?.Environmental ?? 0) * 1e3;
            double md = DesignMoment(combination, safetyClass);
            // γP factors the pressure only when it is net internal; a net external pressure stays
            // unfactored and negative.
            double pd = pi > pe ? Calculator.gamma_P(safetyClass) * (pi - pe) : pi - pe;

            double pb = ContainmentResistance(t, d, fy, fu);
            double pc = CollapsePressures(t, d, fy).pc;
            // β is 0.5 below D/t 15, 0 above D/t 60 and linear between. For example, D/t 30 gives
            // 30/90 ≈ 0.333.
            double beta = d / t < 15 ? 0.5 : d / t > 60 ? 0 : (60 - d / t) / 90;
            // With β 0.333 and fu/fy 1.2, α = 1 − 0.333 + 0.4 ≈ 1.067.
            double alpha = 1 - beta + beta * fu / fy;
            // The pressure term is 1 − β below two thirds of p_b and falls with the pressure ratio
            // above that.
            double pressureTerm = (pi - pe) / pb < 2.0 / 3 ? 1 - beta : 1 - 3 * beta * (1 - (pi - pe) / pb);
            double factor = Calculator.gamma_m(safetyClass) * Calculator.gamma_SC("loadcomb", safetyClass);
            // Axial force and moment are normalised by the plastic capacities and by α. The moment
            // enters by its magnitude.
            double sc = sd / Calculator.AxialCapacity(fy, d, t) / alpha, mc = Math.Abs(md) / Calculator.MomentCapacity(fy, d, t) / alpha;
            double loads = Math.Pow(factor * mc + Math.Pow(factor * sc, 2), 2);
            // Net internal pressure adds the capped burst ratio term; net external pressure adds
            // the factored pe/p_c term instead.
            double utilisation = pd >= 0
                ? loads + Math.Pow(pressureTerm * Math.Min(Math.Abs((pi - pe) / pb / alpha), 1), 2)
                : loads + Math.Pow(factor * Math.Abs(pe / pc), 2);
            return Math.Max(utilisation, 0);
        }
    }

    /// <summary>
    /// Displacement-controlled combined loading, load combinations a and b: the design compressive strain against
    /// ε_c = (t2/D - 0.01) (0.85/α_h)^1.5 α_gw, raised for internal overpressure and lowered for a Lüders plateau
    /// (ST-F101 2017, as FENVARIO's 2017 branch).
    /// </summary>
    public class DesignCriteria : Model
    {
        private protected override CheckResult Result => Data.DC;

        private protected override void Check(CheckResult checkResult)
        {
            var result = (CombinedLoadingResult)checkResult;
            var modelCase = NeedCase(DccCase, "displacement-controlled");
            var safetyClass = Need(modelCase.SafetyClass, "The displacement-controlled safety class");
            double nominal = Need(Inputs.SteelWallThicknessNominal, "SteelWallThicknessNominal");
            double pi = ConditionPressure(modelCase), pe = ExternalPressure();
            // These two Need calls only throw early; their values are read with .Value in
            // Utilisation.
            Need(Inputs.GirthWeldFactor, "GirthWeldFactor");
            Need(Inputs.MaxYieldToTensileRatio, "MaxYieldToTensileRatio");
            result.LocalPressureDifference = (pi - pe) * 1e-5;
            // The design strain is a fraction and is stored in %.
            result.DesignLoadA = DesignStrain("a", safetyClass) * 100;
            result.DesignLoadB = DesignStrain("b", safetyClass) * 100;
            Func<string, double, double> utilisation = (combination, t) => Utilisation(DesignStrain(combination, safetyClass), t, modelCase, safetyClass, pi, pe);
            result.UtilisationA = utilisation("a", nominal);
            result.UtilisationB = utilisation("b", nominal);
            result.Utilisation = Math.Max(result.UtilisationA.Value, result.UtilisationB.Value);
            result.WallThicknessMinimumRequired = MinimumThickness(t => Math.Max(utilisation("a", t), utilisation("b", t)), OutsideDiameter(nominal));
        }

        /// <summary>Design compressive strain (fraction): γF γC ε_F + γE ε_E, strains given in %.</summary>
        private double DesignStrain(string combination, SafetyClass safetyClass)
        {
            string name = SafetyClassName(safetyClass);
            return (Calculator.gamma_F(combination, name) * Calculator.gamma_C(Strains?.LoadEffectFactor ?? 1, name) * (Strains?.Functional ?? 0)
                + Calculator.gamma_E(combination, name) * (Strains?.Environmental ?? 0)) / 100;
        }

        private double Utilisation(double strain, double nominal, ModelCase modelCase, SafetyClass safetyClass, double pi, double pe)
        {
            string name = SafetyClassName(safetyClass);
            double d = OutsideDiameter(nominal) / 1000, t = CheckThickness(nominal, modelCase, false) / 1000;
            var (fy, fu) = Strengths(modelCase, modelCase.PipelineCondition == PipelineCondition.Test ? "system test" : "operation");
            // The strain resistance factor depends on supplementary requirement U and the 2017
            // edition. A null flag counts as "no".
            double gammaEps = Calculator.gamma_eps(Inputs.SupplementaryRequirementU == true ? "yes" : "no", name, 2017);
            // For example, t/D 0.04, α_h 0.9 and α_gw 1 give 0.03 × (0.85/0.9)^1.5 ≈ 0.0275.
            double capacity = (t / d - 0.01) * Math.Pow(0.85 / Inputs.MaxYieldToTensileRatio.Value, 1.5) * Inputs.GirthWeldFactor.Value;
            if (pi >= pe)
            {
                double pb = ContainmentResistance(t, d, fy, fu);
                // Internal over-pressure raises the capacity by 1 + 20/3 (Δp/p_b)²; a ratio of 0.3
                // gives a factor of 1.6.
                return strain / Luders(capacity * (1 + 20.0 / 3 * Math.Pow((pi - pe) / pb, 2))) * gammaEps;
            }
            double pc = CollapsePressures(t, d, fy).pc;
            // External over-pressure combines the strain ratio raised to 0.8 with the factored
            // pe/p_c, so the two effects add.
            return Math.Pow(Math.Abs(strain) / Luders(capacity) * gammaEps, 0.8) + pe / pc * Calculator.gamma_SC("loadcomb", name) * Calculator.gamma_m(name);
        }

        private double Luders(double capacity)
        {
            // The plateau reduction applies only when the flag is true and the capacity is at most
            // 0.025.
            if (Inputs.MaterialHasLuderPlateau != true || capacity > 0.025)
                return capacity;
            // Below 0.015 the capacity is scaled by 0.6; between 0.015 and 0.025 the factor rises
            // linearly to 1.0. For example, 0.02 gives 0.8 × 0.02 = 0.016.
            return capacity < 0.015 ? capacity * 0.6 : capacity * (0.6 + 40 * (capacity - 0.015));
        }
    }
}
