using System;
using System.Collections.Generic;
using PET.EngineeringModels.Calculations;
using STF101.Models.Interfaces.ResultInterfaces;

namespace STF101.Models
{
    /// <summary>
    /// The ST-F101 pipe wall model: inputs, the settings of each check (cases), the pressure cases and loads, and
    /// the five checks. Each check runs as its own model (Burst, Collapse, ...) on this model's data and writes its
    /// part of Results; a warning is raised with the check as sender.
    /// </summary>
    public class Model
    {
        protected const double G = 9.81;

        public InputData Inputs { get; set; }
        public ISTF101Results Results { get; set; }
        public List<object> Reports { get; } = new List<object>();
        public event EventHandler<ModelEventArgs> Warning;

        public ModelCase BurstOperationCase { get; set; }
        public ModelCase BurstTestCase { get; set; }
        public ModelCase CollapseCase { get; set; }
        public ModelCase PropagatingBucklingCase { get; set; }
        public ModelCase LccCase { get; set; }
        public ModelCase DccCase { get; set; }

        public PressureLoadCase OperationPressure { get; set; }
        public PressureLoadCase TestPressure { get; set; }
        public PressureLoadCase MinimumPressure { get; set; }

        public MomentLoads Moments { get; set; }
        public AxialForceLoads Forces { get; set; }
        public StrainLoads Strains { get; set; }

        public void Burst() => Run(new Burst());
        public void Collapse() => Run(new Collapse());
        public void PropagatingBuckling() => Run(new PropagatingBuckling());
        public void LoadEffect() => Run(new LoadEffect());
        public void DesignCriteria() => Run(new DesignCriteria());

        private void Run(Model check)
        {
            check.Inputs = Inputs;
            check.Results = Results;
            check.BurstOperationCase = BurstOperationCase;
            check.BurstTestCase = BurstTestCase;
            check.CollapseCase = CollapseCase;
            check.PropagatingBucklingCase = PropagatingBucklingCase;
            check.LccCase = LccCase;
            check.DccCase = DccCase;
            check.OperationPressure = OperationPressure;
            check.TestPressure = TestPressure;
            check.MinimumPressure = MinimumPressure;
            check.Moments = Moments;
            check.Forces = Forces;
            check.Strains = Strains;
            check.Warning += (sender, e) => Warning?.Invoke(sender, e);

            var result = check.Result;
            result.Reset();
            try
            {
                check.Check(result);
                result.Success = true;
            }
            catch (InputException e)
            {
                result.Error = true;
                result.Message = e.Message;
            }
        }

        private protected virtual CheckResult Result => null;

        private protected virtual void Check(CheckResult result)
        {
        }

        private protected ResultData Data => (ResultData)Results;

        private protected void RaiseWarning(CheckResult result, string warning)
        {
            result.Warning = result.Warning == null ? warning : result.Warning + "\n" + warning;
            Warning?.Invoke(this, new ModelEventArgs(warning));
        }

        /// <summary>Missing or unusable input: the check stops with Error and this message.</summary>
        private protected class InputException : Exception
        {
            public InputException(string message) : base(message)
            {
            }
        }

        private protected static double Need(double? value, string name)
        {
            return value ?? throw new InputException($"{name} is missing.");
        }

        private protected static T Need<T>(T? value, string name) where T : struct
        {
            return value ?? throw new InputException($"{name} is missing.");
        }

        private protected ModelCase NeedCase(ModelCase modelCase, string name)
        {
            return modelCase ?? throw new InputException($"The {name} case is missing.");
        }

        /// <summary>Nominal wall thickness (mm) and outside diameter (mm) for a trial nominal thickness.</summary>
        private protected double OutsideDiameter(double thickness)
        {
            double diameter = Need(Inputs.SteelDiameter, "SteelDiameter");
            if (diameter <= 0 || thickness <= 0 || thickness >= diameter / 2)
                throw new InputException("The steel diameter and wall thickness do not make a pipe.");
            return Inputs.SteelDiameterInputOption == DiameterType.InsideDiameterID ? diameter + 2 * thickness : diameter;
        }

        /// <summary>The wall thickness a check counts with (mm): nominal less fabrication tolerance, corrosion and erosion as the case says.</summary>
        private protected double CheckThickness(double nominal, ModelCase modelCase, bool lessFabricationTolerance)
        {
            double t = nominal;
            if (lessFabricationTolerance) t -= Inputs.SteelWallThicknessFabricationTolerance ?? 0;
            if (modelCase.IncludeCorrosionAllowance == true) t -= Inputs.SteelWallThicknessCorrosionAllowance ?? 0;
            if (modelCase.IncludeErosionAllowance == true) t -= Inputs.ErosionAllowance ?? 0;
            if (t <= 0)
                throw new InputException("Nothing of the wall thickness is left after tolerance and allowances.");
            return t;
        }

        private protected static string SafetyClassName(SafetyClass safetyClass)
        {
            return safetyClass == SafetyClass.BurstHoldTest ? "system test" : safetyClass.ToString().ToLower();
        }

        /// <summary>Characteristic yield and tensile strengths (Pa), with derating and the supplementary requirement U.</summary>
        private protected (double fy, double fu) Strengths(ModelCase modelCase, string condition)
        {
            double alphaU = Calculator.Alpha_U(Inputs.SupplementaryRequirementU == true ? "yes" : "no", condition);
            bool derate = modelCase.IncludeDerating == true;
            double fy = Calculator.CharYieldStress(Need(Inputs.SMYS, "SMYS"), Inputs.YieldStressTemperatureDerating ?? 0, derate, alphaU);
            double fu = Calculator.CharUltimateStrength(Need(Inputs.SMTS, "SMTS"), Inputs.TensileStrengthTemperatureDerating ?? 0, derate, alphaU);
            return (fy * 1e6, fu * 1e6);
        }

        /// <summary>Pressure containment resistance (Pa): the lesser of p_b(f_y) and p_b(f_u / 1.15); t and d in m.</summary>
        private protected static double ContainmentResistance(double t, double d, double fy, double fu)
        {
            return Math.Min(Calculator.PressureContainResistance(t, d, fy), Calculator.PressureContainResistance(t, d, fu / 1.15));
        }

        /// <summary>Elastic, plastic (α_fab) and characteristic collapse pressures (Pa), ovality f0 at least 0.5 %; t and d in m.</summary>
        private protected (double pel, double pp, double pc) CollapsePressures(double t, double d, double fy)
        {
            double e = Need(Inputs.Emodulus, "Emodulus") * 1e6, nu = Need(Inputs.PoissonsRatio, "PoissonsRatio");
            double f0 = Math.Max((Inputs.OutOfRoundness ?? 0) / 100, 0.005);
            double pel = Calculator.PressureElasticCollapse(t, d, e, nu);
            double pp = Calculator.PressurePlasticCollapse(t, d, fy, Inputs.FabricationFactor ?? 1);
            return (pel, pp, Calculator.PressureCollapse(pel, pp, fy, d, t, f0, e, nu));
        }

        /// <summary>External pressure at the water depth (Pa).</summary>
        private protected double ExternalPressure()
        {
            return Need(Inputs.WaterDensityExternal, "WaterDensityExternal") * G * Need(Inputs.WaterDepth, "WaterDepth");
        }

        /// <summary>
        /// Local internal pressure (Pa) at the water depth: the case's reference pressure, times the incidental ratio
        /// if asked, plus the content's head from the reference depth down. No case gives zero.
        /// </summary>
        private protected double LocalPressure(PressureLoadCase pressureCase, bool incidental)
        {
            if (pressureCase?.PressureInternal == null)
                return 0;
            double reference = pressureCase.PressureInternal.Value * 1e5;
            if (incidental)
                reference *= Need(Inputs.IncidentalToDesignPressureRatio, "IncidentalToDesignPressureRatio");
            double head = Need(Inputs.WaterDepth, "WaterDepth") - (pressureCase.ReferenceDepth ?? 0);
            return reference + (pressureCase.MassDensityInternal ?? 0) * G * head;
        }

        /// <summary>The internal pressure (Pa) a check takes from its pipeline condition: operation, system test, or else the minimum pressure case.</summary>
        private protected double ConditionPressure(ModelCase modelCase)
        {
            switch (modelCase.PipelineCondition)
            {
                case STF101.PipelineCondition.Operation: return LocalPressure(OperationPressure, true);
                case STF101.PipelineCondition.Test: return LocalPressure(TestPressure, false);
                default: return LocalPressure(MinimumPressure, false);
            }
        }

        /// <summary>The nominal wall thickness (mm) at which utilisation(t) is 1, found by bisection.</summary>
        private protected static double MinimumThickness(Func<double, double> utilisation, double diameter)
        {
            double low = 1e-3, high = diameter / 2 * 0.999;
            if (utilisation(high) > 1)
                return high;
            for (int i = 0; i < 100 && high - low > 1e-6; i++)
            {
                double mid = (low + high) / 2;
                double u;
                try { u = utilisation(mid); } catch (InputException) { u = double.PositiveInfinity; }
                if (double.IsNaN(u) || u > 1) low = mid; else high = mid;
            }
            return high;
        }
    }
}
