/*
 * Sizes the allowable free-span length of a pipeline for one load case against three criteria:
 * in-line vibration, cross-flow vibration and static bending. FreeSpan_ReadInput fills the shared
 * static FreeSpanInputData from profile data, and it has to run before Calculate. Calculate reads
 * those fields, writes its results back into them and into Data.ResultsData, and appends report
 * text to FreeSpanAddResults. Each check starts from a span of 30 outer diameters and rescales it
 * by a small power of a ratio F1. It stops when F1 is within 0.001 of 1, when a limit is hit, or
 * when an iteration cap is reached. The static check passes its bending moment to a FENVARIOModel
 * code check, which returns its ratio through a ref argument.
 */
using System;
using PET.Model.DataStructure;
using PET.EngineeringModels.Calculations;

namespace PET.EngineeringModels.Models
{
    /// <summary>
    /// Has no instance state: every input and result is a static member of FreeSpanInputData,
    /// FENVARIOInputData or Data. A run for one load case therefore overwrites the fields left by a
    /// run for another.
    /// </summary>
    public class FreeSpanModel
    {
        /// <summary>
        /// Returns an empty string on success and also on the negative-buoyancy stop. It returns a
        /// fixed message only when an exception is caught. loadcase 1, 2 or 3 picks the message
        /// prefix and the code-check settings, and it also serves as the column index into dInput.
        /// Allowable lengths go to AllowableLength[0..2], holding -1 where a loop reached its
        /// iteration cap.
        /// </summary>
        public string Calculate(ref string errorMsg, ref string warngMsg, int loadcase)
        {
            // Set from loadcase only after the buoyancy check, so a message written before that
            // point carries no load-case prefix.
            string added_res = "";

            // Correction factors returned through ref by the two onset-velocity calls; they are
            // used only in the report text.
            double Ks = 0, Kp = 0, Kt = 0, Kalpha = 0, Kx = 0;
            // Ratio of effective axial force to the static Euler load. It is clamped to stay in
            // (-1, 0], so the moment magnifier 1/(1 + ratio) stays finite and never drops below 1.
            double dCS_actual = 0;

            try
            {
                double multiplier = 1;
                // Below a gap of 0.8 diameters the added mass grows as the gap closes. At
                // GapHeight/PipeOd = 0.2 the multiplier is 0.68 + 1.6/(1 + 1) = 1.48. At the 0.8
                // switch it is 0.68 + 1.6/5 = 1.0, which matches the else branch, so the curve has
                // no jump.
                if (FreeSpanInputData.GapHeight / FreeSpanInputData.PipeOd < 0.8)
                {
                    multiplier = 0.68 + (1.6 / (1 + (5 * FreeSpanInputData.GapHeight / FreeSpanInputData.PipeOd)));
                    FreeSpanInputData.PipeAddedMass = Calculator.Area(FreeSpanInputData.PipeOd, FreeSpanInputData.PipeOd / 2) * FreeSpanInputData.ExtWaterDens * multiplier;
                }
                else
                {
                    // multiplier stays at 1 on this branch and is still printed as Ca in the
                    // report.
                    FreeSpanInputData.PipeAddedMass = Calculator.Area(FreeSpanInputData.PipeOd, FreeSpanInputData.PipeOd / 2) * FreeSpanInputData.ExtWaterDens;
                }
                // PipeMass already includes the contents (see FreeSpan_ReadInput). The effective
                // mass divides the stiffness term in every frequency calculation below.
                FreeSpanInputData.PipeEffMass = FreeSpanInputData.PipeMass + FreeSpanInputData.PipeAddedMass;
                // Stiffness uses only the steel section (SteelOD, SteelTh), while the masses use
                // the overall diameter PipeOd.
                FreeSpanInputData.dEI = FreeSpanInputData.Emod * Calculator.Inertia(FreeSpanInputData.SteelOD, FreeSpanInputData.SteelTh);

                // The in-line onset velocity is fixed once, before any loop; Ks comes back through
                // ref for the report.
                FreeSpanInputData.dVr_onset[0] = Calculator.ReducedVelocityInLineOnset(ref Ks);
                // Only computed under compression (negative Seff), where -Seff is positive and the
                // square root is real.
                if (FreeSpanInputData.Seff < 0)
                {
                    FreeSpanInputData.dBuckLength = Math.Sqrt((Math.PI * Math.PI * FreeSpanInputData.dEI * FreeSpanInputData.dC_BC[2]) / -FreeSpanInputData.Seff);
                }
                // sqrt(Depth/9.81) has units of time; dividing it by the peak period gives the
                // dimensionless argument for ZeroUpCrossingPeriodNorm.
                double VelocityToPeriodRatio = Math.Sqrt(FreeSpanInputData.Depth / 9.81);
                double dPs = Calculator.ZeroUpCrossingPeriodNorm(VelocityToPeriodRatio / FreeSpanInputData.WavePeakPeriod, FreeSpanInputData.Peakedness);
                double dUs = Calculator.UsWave(FreeSpanInputData.WaveSignHeight, FreeSpanInputData.WavePeakPeriod,FreeSpanInputData.Peakedness, -FreeSpanInputData.Depth);

                double dZ0_actual = FreeSpanInputData.dZ0;
                // Scales the current at CurVelRefHeight to a value across the pipe diameter using
                // a ratio of LN terms built from the roughness dZ0. A dZ0 of zero divides by zero
                // here.
                double dUc = FreeSpanInputData.CurrentVelocity / Calculator.LN(FreeSpanInputData.CurVelRefHeight / dZ0_actual + 1)* ((1 + 1 / (FreeSpanInputData.PipeOd / dZ0_actual)) * Calculator.LN(FreeSpanInputData.PipeOd / dZ0_actual + 1) - 1);

                // Current flow ratio: 1 for current only, 0 for waves only. If dUc + dUs is 0,
                // this is 0/0 and gives NaN rather than an exception, and the in-line ratio below
                // also divides by it.
                FreeSpanInputData.dAlpha = dUc / (dUc + dUs);

                // Adds the contents weight to the value read in FreeSpan_ReadInput. Because +=
                // changes the shared field, each Calculate needs a fresh FreeSpan_ReadInput first,
                // or the contents are counted twice.
                FreeSpanInputData.PipeSubmWeight += (FreeSpanInputData.Dens * Calculator.Area(FreeSpanInputData.PipeId, FreeSpanInputData.PipeId / 2) * 9.81);

                // A negative value means the pipe floats. The method stops, clears the code-check
                // flag and returns "", so the caller sees the problem only through errorMsg.
                if (FreeSpanInputData.PipeSubmWeight < 0)
                {
                    errorMsg += string.Format("{0} Pipe has negative bouyancy, calculation of span length based on static bending moment is terminated.", added_res);
                    FENVARIOInputData.CodeCheckFromFreeSpanModule = false;
                    return "";
                }

                // Depends on dAlpha, so it has to follow the flow-ratio line.
                FreeSpanInputData.dVr_onset[1] = Calculator.ReducedVelocityCrossFlowOnset(ref Kp, ref Kt, ref Kalpha, ref Kx, FreeSpanInputData.dAlpha);
                // Starting span of 30 diameters, e.g. 15 m for a 0.5 m pipe; each of the three
                // checks restarts from this value.
                double Lres = 30 * FreeSpanInputData.PipeOd;

                // Euler load for the current Lres, proportional to 1/L²: doubling Lres quarters
                // dPE.
                FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                // dw is 0 here, so the first in-line frequency has no sag term. dMax_2 with 0
                // keeps a non-negative: if compression exceeds dPE the bracket turns negative, a
                // becomes 0 and the frequency drops to zero.
                double dw = 0;
                FreeSpanInputData.a = Calculator.dMax_2(((FreeSpanInputData.dEI / Math.Pow(Lres, 4)) / (FreeSpanInputData.PipeEffMass)) * (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE) + (FreeSpanInputData.dC_BC[3] * Math.Pow(dw, 2))), 0);

                // a scales as EI/L⁴, so the frequency scales as 1/L² and falls quickly as the span
                // grows.
                double dFf = FreeSpanInputData.dC_BC[1] * Math.Sqrt(1 + FreeSpanInputData.dCSF) * Math.Sqrt(FreeSpanInputData.a);
                // Factored ratio of actual to onset reduced velocity. Since dFf goes as 1/L², F1
                // rises with span, and F1 = 1 marks the allowable in-line span. The factor (1 -
                // Lres/(250·PipeOd)) equals 0.88 at the 30-diameter start.
                double F1 = ((dUc) / FreeSpanInputData.dVr_onset[0]) / FreeSpanInputData.PipeOd * (1 - Lres / (250 * FreeSpanInputData.PipeOd)) * FreeSpanInputData.dGamma_IL / FreeSpanInputData.dAlpha * FreeSpanInputData.dGamma_f / dFf;
                int iter_count = 1;
                // Any loadcase outside 1 to 3 leaves the prefix empty.
                switch (loadcase)
                {
                    case 1:
                        added_res = "Temporary condition:";
                        break;
                    case 2:
                        added_res = "System pressure test:";
                        break;
                    case 3:
                        added_res = "Operation:";
                        break;
                }
                // Stores the velocities in the column for this load case, next to those written by
                // FreeSpan_ReadInput.
                Data.ResultsData.FreeSpanReportData.dInput[1][loadcase] = dUc;
                Data.ResultsData.FreeSpanReportData.dInput[2][loadcase] = dUs;

                //Calculation of allowable span length for in-line VIV
                FreeSpanInputData.FreeSpanAddResults += string.Format("\n{0}\n---- General: ----\nOverall outer pipe diameter = {1}mm\nPipe submerged weight =       {2}N/m\nPipe mass =                   {3}kg/m\nAdded mass =                  {4}kg/m  (Ca = {5})\nEffective mass =              {6}kg/m\nPipe bending stiffness =      {7}kNm\nCurrent velocity =            {8}m/s\nWave velocity =               {9}m/s\nCurrent flow ratio =          {10}\nBoundary conditions =         {11}\n", added_res.ToUpper(), Math.Round(FreeSpanInputData.PipeOd * 1000, 1), Math.Round(FreeSpanInputData.PipeSubmWeight, 1), Math.Round(FreeSpanInputData.PipeMass, 1), Math.Round(FreeSpanInputData.PipeAddedMass, 1), Math.Round(multiplier, 2), Math.Round(FreeSpanInputData.PipeEffMass, 1), Math.Round(FreeSpanInputData.dEI * 0.001, 1), Math.Round(dUc, 2), Math.Round(dUs, 2), Math.Round(FreeSpanInputData.dAlpha, 2), FreeSpanInputData.strBC);

                while (Math.Abs(1 - F1) > 0.001)
                {
                    // Damped update: F1 = 2 gives a factor of 2^-0.1 ≈ 0.933, shortening the span
                    // by about 6.7%; F1 = 0.5 lengthens it by about 7.2%.
                    Lres = Lres * (Math.Pow(Math.Abs(F1), -0.1));
                    FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                    // dw is reset before a is computed, so the in-line frequency never includes
                    // sag; the dw computed later in the pass only feeds the sag limit and the
                    // report.
                    dw = 0;
                    FreeSpanInputData.a = Calculator.dMax_2(((FreeSpanInputData.dEI / Math.Pow(Lres, 4)) / (FreeSpanInputData.PipeEffMass)) * (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE) + (FreeSpanInputData.dC_BC[3] * Math.Pow(dw, 2))), 0);
                    dFf = FreeSpanInputData.dC_BC[1] * Math.Sqrt(1 + FreeSpanInputData.dCSF) * Math.Sqrt(FreeSpanInputData.a);
                    F1 = ((dUc) / FreeSpanInputData.dVr_onset[0]) / FreeSpanInputData.PipeOd * (1 - Lres / (250 * FreeSpanInputData.PipeOd)) * FreeSpanInputData.dGamma_IL / FreeSpanInputData.dAlpha * FreeSpanInputData.dGamma_f / dFf;

                    // Compression above 90% of the Euler load stops the loop and keeps the current
                    // Lres.
                    if (-FreeSpanInputData.Seff > 0.9 * FreeSpanInputData.dPE)
                    {
                        warngMsg += string.Format("{0} In-line VIV: Span length is close to buckling length ({1}%), iterations terminated.\n", added_res, Math.Round((-FreeSpanInputData.Seff / FreeSpanInputData.dPE) * 100, 1)); break;
                    }
                    // The three limits below act only while F1 < 1, that is, while the span still
                    // has margin and would keep growing.
                    if (FreeSpanInputData.bIgnoreRestrictions == false)
                    {
                        if (F1 < 1 && Lres / FreeSpanInputData.PipeOd > 140)
                        {
                            // Caps the span at 140 diameters, e.g. 70 m for a 0.5 m pipe.
                            Lres = FreeSpanInputData.PipeOd * 140;
                            warngMsg += string.Format("{0} In-line VIV: Span length is governed by L/D <= 140.\n", added_res);
                            break;
                        }
                        // Sag from dC_BC[6]·weight·L⁴/EI, raised by 1/(1 + Seff/dPE) under
                        // compression and divided by PipeOd; the report prints this value as the
                        // relative deflection.
                        dw = FreeSpanInputData.dC_BC[6] * FreeSpanInputData.PipeSubmWeight * Math.Pow(Lres, 4) / FreeSpanInputData.dEI / (1 + FreeSpanInputData.dCSF) / (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE)) / FreeSpanInputData.PipeOd;
                        if (F1 < 1 && dw / FreeSpanInputData.PipeOd > 2.5)
                        {
                            warngMsg += string.Format("{0} In-line VIV: Span length is governed by sag <= 2.5*D.\n", added_res); break;
                        }
                        if (F1 < 1 && -FreeSpanInputData.Seff > 0.499 * FreeSpanInputData.dPE)
                        {
                            // Solves dPE = -Seff/0.499 for L, then recomputes dPE so the reported
                            // force ratio comes out at 49.9%.
                            Lres = Math.Sqrt((1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / (-FreeSpanInputData.Seff / 0.499));
                            FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                            warngMsg += string.Format("{0} In-line VIV: Span length is governed by S_eff <= 0.5*P_E.\n", added_res); break;
                        }
                    }
                    iter_count++;
                    // After 100 passes Lres becomes -1, marking failure; dFf and dPE keep their
                    // values from the last pass.
                    if (iter_count > 100)
                    {
                        warngMsg += string.Format("{0} In-line VIV: Cannot find allowable span length.\n",
                        added_res);
                        Lres = -1;
                        break;
                    }
                }
                // Index 0 holds the in-line results. dVr[0] is the unfactored reduced velocity at
                // the frequency from the last pass.
                FreeSpanInputData.AllowableLength[0] = Lres;
                FreeSpanInputData.dFundFreq[0] = dFf;
                FreeSpanInputData.dVr[0] = (((dUc)) / FreeSpanInputData.dFundFreq[0]) / FreeSpanInputData.PipeOd;
                FreeSpanInputData.dBuckForce[0] = FreeSpanInputData.dPE;
                // This warning is checked even when the loop ended by converging.
                if (-FreeSpanInputData.Seff > 0.5 * FreeSpanInputData.dBuckForce[0])
                {
                    warngMsg += string.Format("{0} In-line VIV: The effective force is {1}% of the buckling load ({2}kN). The frequency and thus the allowable span length are not reliable.\n", added_res, Math.Round((-FreeSpanInputData.Seff / FreeSpanInputData.dBuckForce[0]) * 100, 1), Math.Round(FreeSpanInputData.dBuckForce[0] / 1000, 1));
                }
                // dw stays 0 in this report when restrictions are ignored, because it is only
                // recomputed inside that branch.
                FreeSpanInputData.FreeSpanAddResults += string.Format("---- In-line vibrations: ----\nStability parameter (incl. g_k) =     {0}\nOnset reduced velocity (incl. g_on) = {1}\nActual reduced velocity =             {2}\nEuler buckling force =                {3}kN\nActual to buckling force ratio =      {4}%\nRelative deflection =                 {5}\n", Math.Round(Ks, 3), Math.Round(FreeSpanInputData.dVr_onset[0], 3), Math.Round(FreeSpanInputData.dVr[0], 3), Math.Round(FreeSpanInputData.dPE * 0.001, 1), Math.Round(-FreeSpanInputData.Seff / FreeSpanInputData.dPE * 100.0, 1), Math.Round(dw, 3));

                Lres = 30 * FreeSpanInputData.PipeOd;
                FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                // Unlike the in-line loop, dw is computed before a here, so the sag term enters
                // the cross-flow frequency.
                dw = FreeSpanInputData.dC_BC[6] * FreeSpanInputData.PipeSubmWeight * Math.Pow(Lres, 4) / FreeSpanInputData.dEI / (1 + FreeSpanInputData.dCSF) / (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE)) / FreeSpanInputData.PipeOd;
                FreeSpanInputData.a = Calculator.dMax_2(((FreeSpanInputData.dEI / Math.Pow(Lres, 4)) / (FreeSpanInputData.PipeEffMass)) * (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE) + (FreeSpanInputData.dC_BC[3] * Math.Pow(dw, 2))), 0);
                dFf = FreeSpanInputData.dC_BC[1] * Math.Sqrt(1 + FreeSpanInputData.dCSF) * Math.Sqrt(FreeSpanInputData.a);
                // The cross-flow ratio uses wave plus current velocity with dVr_onset[1] and
                // dGamma_CF, with no length factor and no division by dAlpha.
                F1 = ((dUs + dUc) / FreeSpanInputData.dVr_onset[1] / FreeSpanInputData.PipeOd) * FreeSpanInputData.dGamma_CF * FreeSpanInputData.dGamma_f / dFf;
                iter_count = 1;
                while (Math.Abs(1 - F1) > 0.001)
                {
                    // Smaller exponent: F1 = 2 gives 2^-0.03 ≈ 0.979, a 2.1% step, which is why
                    // the cap below is 1000 passes.
                    Lres = Lres * (Math.Pow(Math.Abs(F1), -0.03));
                    FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                    dw = FreeSpanInputData.dC_BC[6] * FreeSpanInputData.PipeSubmWeight * Math.Pow(Lres, 4) / FreeSpanInputData.dEI / (1 + FreeSpanInputData.dCSF) / (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE)) / FreeSpanInputData.PipeOd;
                    FreeSpanInputData.a = Calculator.dMax_2(((FreeSpanInputData.dEI / Math.Pow(Lres, 4)) / (FreeSpanInputData.PipeEffMass)) * (1 + (FreeSpanInputData.Seff / FreeSpanInputData.dPE) + (FreeSpanInputData.dC_BC[3] * Math.Pow(dw, 2))), 0);
                    dFf = FreeSpanInputData.dC_BC[1] * Math.Sqrt(1 + FreeSpanInputData.dCSF) * Math.Sqrt(FreeSpanInputData.a);
                    F1 = ((dUs + dUc) / FreeSpanInputData.dVr_onset[1] / FreeSpanInputData.PipeOd) * FreeSpanInputData.dGamma_CF * FreeSpanInputData.dGamma_f / dFf;
                    // Same 90% guard as in the in-line loop.
                    if (-FreeSpanInputData.Seff > 0.9 * FreeSpanInputData.dPE)
                    {
                        warngMsg += string.Format("{0} Cross-flow VIV: Span length is close to buckling length ({1}%), iterations terminated.\n", added_res, Math.Round((-FreeSpanInputData.Seff / FreeSpanInputData.dPE) * 100, 1));
                        break;
                    }
                    if (FreeSpanInputData.bIgnoreRestrictions == false)
                    {
                        if (F1 < 1 && Lres / FreeSpanInputData.PipeOd > 140)
                        {
                            Lres = FreeSpanInputData.PipeOd * 140;
                            warngMsg += string.Format("{0} Cross-flow VIV: Span length is governed by L/D <= 140.\n", added_res);
                            break;
                        }
                        // dw here is the value from this pass, since it is recomputed before the
                        // frequency.
                        if (F1 < 1 && dw / FreeSpanInputData.PipeOd > 2.5)
                        {
                            warngMsg += string.Format("{0} Cross-flow VIV: Span length is governed by sag <= 2.5*D.\n", added_res); break;
                        }
                        if (F1 < 1 && -FreeSpanInputData.Seff > 0.499 * FreeSpanInputData.dPE)
                        {
                            // Same 49.9% solve as the in-line check, using the (1 + dCSF) Euler
                            // load.
                            Lres = Math.Sqrt((1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / (-FreeSpanInputData.Seff / 0.499));
                            FreeSpanInputData.dPE = (1 + FreeSpanInputData.dCSF) * FreeSpanInputData.dC_BC[2] * Math.Pow(Math.PI, 2) * FreeSpanInputData.dEI / Math.Pow(Lres, 2);
                            warngMsg += string.Format("{0} Cross-flow VIV: Span length is governed by S_eff <= 0.5*P_E.\n", added_res); break;
                        }
                    }

                    iter_count++;
                    // Reaching 1000 passes sets Lres to -1 as the failure marker.
                    if (iter_count > 1000)
                    {
                        warngMsg += string.Format("{0}Cross-flow VIV: Cannot find allowable span length.\n", added_res);
                        Lres = -1;
                        break;
                    }
                }
                // Index 1 holds the cross-flow results.
                FreeSpanInputData.AllowableLength[1] = Lres;
                FreeSpanInputData.dFundFreq[1] = dFf;
                // Combined velocity divided by frequency and diameter, without safety factors.
                FreeSpanInputData.dVr[1] = ((dUs + dUc)) / FreeSpanInputData.dFundFreq[1] / FreeSpanInputData.PipeOd;
                FreeSpanInputData.dBuckForce[1] = FreeSpanInputData.dPE;
                // Warns when compression exceeds half of the final buckling load, whatever ended
                // the loop.
                if (-FreeSpanInputData.Seff > 0.5 * FreeSpanInputData.dBuckForce[1])
                {
                    warngMsg += string.Format("{0} Cross-flow VIV: The effective force is {1}% of the buckling load ({2}kN). The frequency and thus the allowable span length are not reliable.\n", added_res, Math.Round((-FreeSpanInputData.Seff / FreeSpanInputData.dBuckForce[1]) * 100.0, 1), Math.Round(FreeSpanInputData.dBuckForce[1] / 1000, 1));
                }
                FreeSpanInputData.FreeSpanAddResults += string.Format("---- Cross-flow vibrations: ----\nCorrection factor, proximity =        {0}\nCorrection factor, mass =             {1}\nCorrection factor, current ratio =    {2}\nCorrection factor, trench =           {3}\nOnset reduced velocity (incl. g_on) = {4}\nActual reduced velocity =             {5}\nEuler buckling force =                {6}kN\nActual to buckling force ratio =      {7}%\nRelative deflection =                 {8}\n", Math.Round(Kp, 3), Math.Round(Kt, 3), Math.Round(Kalpha, 3), Math.Round(Kx, 3), Math.Round(FreeSpanInputData.dVr_onset[1], 3), Math.Round(FreeSpanInputData.dVr[1], 3), Math.Round(FreeSpanInputData.dPE * 0.001, 1), Math.Round(-FreeSpanInputData.Seff / FreeSpanInputData.dPE * 100.0, 1), Math.Round(dw, 3));

                //Static bending moment check for free span
                Lres = 30 * FreeSpanInputData.PipeOd;
                // The static Euler load leaves out the (1 + dCSF) factor; with dCSF set to 0 in
                // FreeSpan_ReadInput the two forms agree.
                FreeSpanInputData.dBuckForce[2] = FreeSpanInputData.dC_BC[2] * Math.PI * Math.PI * FreeSpanInputData.dEI / Lres / Lres;
                // E.g. Seff = -0.5·dBuckForce[2] gives -0.5, so the moment below is doubled.
                dCS_actual = FreeSpanInputData.Seff / FreeSpanInputData.dBuckForce[2];

                // Tension would give a positive ratio and shrink the moment, so it is clamped to
                // 0.
                if (dCS_actual > 0) { dCS_actual = 0; };
                if (dCS_actual < -1)
                {
                    dCS_actual = -0.999;
                };  //Modification in 2013, code violation to prevent crash
                // Static moment dC_BC[5]·weight·L², magnified by 1/(1 + dCS_actual); at -0.999 the
                // magnifier is 1000.
                FreeSpanInputData.BendingMoment = FreeSpanInputData.dC_BC[5] * FreeSpanInputData.PipeSubmWeight * Math.Pow(Lres, 2) / (1 + dCS_actual);

                // A new checker for each call; its inputs are set per load case just below.
                FENVARIOModel cc = new FENVARIOModel();
                // Load case 1 passes Height unchanged, while 2 and 3 pass Height - Depth; case 3
                // uses "medium" and the two true flags. For any other loadcase no input is set on
                // cc.
                switch (loadcase)
                {
                    case 1:
                        cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height, FreeSpanInputData.Dens, 1.07, "low", "operation", false, false);
                         break;
                    case 2:
                        cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height-FreeSpanInputData.Depth, FreeSpanInputData.Dens, 1.07, "low", "system test", false, false);
                        break;
                    case 3:
                        cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height-FreeSpanInputData.Depth, FreeSpanInputData.Dens, 1.07, "medium", "operation", true, true);
                         break;
                }
                // Stays true while the static code check runs, and is cleared after the static
                // results are written.
                FENVARIOInputData.CodeCheckFromFreeSpanModule = true;

                int selectedStdVersion = Data.StoredData.ComboBoxSettings.Codeversion;
                string tstr = "";
                // Overwrites F1 through ref with the checker's ratio and also writes ThRequired;
                // the loop below drives this ratio to 1.
                cc.FENVARIOLoadCombLCC(ref F1, ref FreeSpanInputData.ThRequired, "b", ref tstr, selectedStdVersion);
                iter_count = 1;
                while (Math.Abs(1 - F1) > 0.001)
                {
                    // Same damping as the in-line loop.
                    Lres *= Math.Pow(Math.Abs(F1), -0.1);
                    FreeSpanInputData.dBuckForce[2] = FreeSpanInputData.dC_BC[2] * Math.PI * Math.PI * FreeSpanInputData.dEI / Lres / Lres;
                    dCS_actual = FreeSpanInputData.Seff / FreeSpanInputData.dBuckForce[2];
                    if (dCS_actual > 0)
                    {
                        dCS_actual = 0;
                    }
                    if (dCS_actual < -1)
                    {
                        // Inside the loop the clamp is -0.95, which gives a magnifier of 20,
                        // against 1000 for the -0.999 clamp before the loop.
                        dCS_actual = -0.95;
                    };  //Modification in 2013, code violation to prevent crash
                    // Moment for the new length; it is passed to the checker again in the switch
                    // below.
                    FreeSpanInputData.BendingMoment = FreeSpanInputData.dC_BC[5] * FreeSpanInputData.PipeSubmWeight * Math.Pow(Lres, 2) / (1 + dCS_actual);
                    switch (loadcase)
                    {
                        case 1:
                            cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height, FreeSpanInputData.Dens, 1.07, "low", "operation", false, false);
                            break;
                        case 2:
                            cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height - FreeSpanInputData.Depth, FreeSpanInputData.Dens, 1.07, "low", "system test", false, false);
                            break;
                        case 3:
                            cc.FENVARIO_SetInputLCC(FreeSpanInputData.BendingMoment, FreeSpanInputData.Seff, FreeSpanInputData.Depth, FreeSpanInputData.Press, FreeSpanInputData.Height - FreeSpanInputData.Depth, FreeSpanInputData.Dens, 1.07, "medium", "operation", true, true);
                            break;
                    }
                    // Re-runs the code check with the updated moment.
                    cc.FENVARIOLoadCombLCC(ref F1, ref FreeSpanInputData.ThRequired, "b", ref tstr, selectedStdVersion);
                    // Once compression passes 90% of the static Euler load while the check still
                    // has margin, lengthening stops.
                    if (dCS_actual < -0.9 && F1 < 1)
                    {
                        warngMsg += string.Format("{0} Span length in static calculations is limited by the Euler buckling load.", added_res); break;
                    }
                    iter_count++;

                    if (FreeSpanInputData.bIgnoreRestrictions == false)
                    {
                        // The test uses the static Euler load from this pass.
                        if (F1 < 1 && -FreeSpanInputData.Seff > 0.499 * FreeSpanInputData.dBuckForce[2])
                        {
                            // Lres is set so that the compression is exactly 49.9% of the static
                            // Euler load.
                            Lres = Math.Sqrt(FreeSpanInputData.dC_BC[2] * Math.PI * Math.PI * FreeSpanInputData.dEI / (-FreeSpanInputData.Seff / 0.499));
                            // Recomputed so the reported static buckling load matches the new
                            // Lres.
                            FreeSpanInputData.dBuckForce[2] = FreeSpanInputData.dC_BC[2] * Math.PI * Math.PI * FreeSpanInputData.dEI / Lres / Lres;
                            warngMsg += string.Format("{0} Static free span: Span length is governed by S_eff <= 0.5*P_E.\n", added_res); break;
                        }
                    }
                    // After 100 passes Lres becomes -1.
                    if (iter_count > 100)
                    {
                        warngMsg += string.Format("{0} Static free span: Cannot find allowable span length.\n", added_res);
                        Lres = -1;
                        break;
                    }
                }
                // Index 2 holds the static span; the stored Euler ratio is the clamped value from
                // the last pass.
                FreeSpanInputData.AllowableLength[2] = Lres;
                FreeSpanInputData.StaticBendingMoment = FreeSpanInputData.BendingMoment;
                FreeSpanInputData.StaticEulerRatio = dCS_actual;
                // Replaces the cross-flow value left in dPE with the static Euler load at the
                // final length; -1 marks a pipe in tension.
                if (FreeSpanInputData.Seff < 0)
                    FreeSpanInputData.dPE = FreeSpanInputData.dC_BC[2] * Math.PI * Math.PI * FreeSpanInputData.dEI / FreeSpanInputData.AllowableLength[2] / FreeSpanInputData.AllowableLength[2];
                else
                    FreeSpanInputData.dPE = -1;

                FreeSpanInputData.FreeSpanAddResults += string.Format("---- Static: ----\nEvenly distributed weight =           {0}kNm\nBending moment in load check =        {1}kNm\nEffective axial force in load check = {2}kN\n", Math.Round(FreeSpanInputData.PipeSubmWeight, 1), Math.Round(FreeSpanInputData.BendingMoment * 0.001, 1), Math.Round(FreeSpanInputData.Seff * 0.001, 1));
                // No Euler load is reported for a pipe in tension.
                if (FreeSpanInputData.Seff < 0)
                {
                    FreeSpanInputData.FreeSpanAddResults += string.Format("Buckling load           =             {0}kN\n", Math.Round(FreeSpanInputData.dBuckForce[2] * 0.001, 1));
                }
                else
                {
                    FreeSpanInputData.FreeSpanAddResults += string.Format("Buckling load           =             N.A. Pipe in tension\n");
                }
                // Cleared so later code checks are not treated as coming from this module.
                FENVARIOInputData.CodeCheckFromFreeSpanModule = false;
            }
            catch (Exception)
            {
                // Any exception, including ones from Calculator or FENVARIOModel, becomes this
                // message, and fields already written stay as they are.
                return "Error in free span calculations. Check input.";
            }

            return "";
        }

        /// <summary>
        /// Fills FreeSpanInputData for one load case in the order Calculate relies on: code-check
        /// inputs, steel section, contents and pressure, safety factors, weights and masses,
        /// environment, axial force, then boundary-condition coefficients. ignoreRestrictions is
        /// kept for Calculate's span limits.
        /// </summary>
        public static void FreeSpan_ReadInput(ref string errorMsg, bool ignoreRestrictions, int loadcase)
        {
            FENVARIOModel.FENVARIO_ReadInput();
            // Diameter and thickness are read in millimetres and converted to metres.
            FreeSpanInputData.SteelDChk = ProfileDataOperations.GetStringValue("OdIdChoice", Data.ProfileIndex);
            FreeSpanInputData.SteelD = ProfileDataOperations.GetDoubleValue("Diameter", Data.ProfileIndex) * 0.001;
            FreeSpanInputData.SteelTh = ProfileDataOperations.GetDoubleValue("ThicknessNom", Data.ProfileIndex) * 0.001;
            // Matched without regard to case; any other value treats Diameter as the inner
            // diameter.
            if (FreeSpanInputData.SteelDChk.ToLower().Equals("od"))
            {
                FreeSpanInputData.SteelOD = FreeSpanInputData.SteelD;
                FreeSpanInputData.SteelID = FreeSpanInputData.SteelOD - (2 * FreeSpanInputData.SteelTh);
            }
            else
            {
                FreeSpanInputData.SteelOD = FreeSpanInputData.SteelD + (2 * FreeSpanInputData.SteelTh);
                // SteelID is recomputed from SteelOD further down, so both branches end with the
                // same relation.
                FreeSpanInputData.SteelID = FreeSpanInputData.SteelOD;
            }
            // Modulus read in units 1e9 times larger than those used by the stiffness calculation.
            FreeSpanInputData.Emod = ProfileDataOperations.GetDoubleValue("Emod", Data.ProfileIndex) * 1e+9;
            FreeSpanInputData.Poiss = ProfileDataOperations.GetDoubleValue("Poiss", Data.ProfileIndex);
            FreeSpanInputData.TempExp = ProfileDataOperations.GetDoubleValue("SteelTempExpansion", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.ThermalExpansion = FreeSpanInputData.TempExp;

            // Temporary case: no pressure, height or temperature change, and the 10-year current.
            if (loadcase == 1)
            {
                FreeSpanInputData.Press = 0;
                FreeSpanInputData.Dens = ProfileDataOperations.GetDoubleValue("TemporaryMassDens", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.dInput[5][1] = FreeSpanInputData.Dens;
                FreeSpanInputData.Height = 0;
                FreeSpanInputData.dP_i = 0;
                Data.ResultsData.FreeSpanReportData.dInput[4][1] = FreeSpanInputData.dP_i;
                FreeSpanInputData.DTemp = 0;
                Data.ResultsData.FreeSpanReportData.dInput[3][1] = FreeSpanInputData.DTemp;
                FreeSpanInputData.CurrentVelocity = ProfileDataOperations.GetDoubleValue("CurrVel010yr", Data.ProfileIndex);
            }
            else if (loadcase == 2)
            {
                // Pressure is scaled by 100000 here and by 0.00001 back for the report.
                FreeSpanInputData.Press = ProfileDataOperations.GetDoubleValue("TestRefPress", Data.ProfileIndex) * 100000;
                FreeSpanInputData.Dens = ProfileDataOperations.GetDoubleValue("TestMassDens", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.dInput[5][2] = FreeSpanInputData.Dens;
                // Pressure height is measured from Depth.
                FreeSpanInputData.Height = ProfileDataOperations.GetDoubleValue("TestPressHeight", Data.ProfileIndex) + ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex);
                FreeSpanInputData.dP_i = Calculator.LocalPressure(FreeSpanInputData.Press, 1, FreeSpanInputData.Height, FreeSpanInputData.Dens);
                Data.ResultsData.FreeSpanReportData.dInput[4][2] = FreeSpanInputData.dP_i * 0.00001;
                FreeSpanInputData.DTemp = 0;
                Data.ResultsData.FreeSpanReportData.dInput[3][2] = FreeSpanInputData.DTemp;
                FreeSpanInputData.CurrentVelocity = ProfileDataOperations.GetDoubleValue("CurrVel010yr", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.Current[1] = FreeSpanInputData.CurrentVelocity;
            }
            else if (loadcase == 3)
            {
                FreeSpanInputData.Press = ProfileDataOperations.GetDoubleValue("DesignRefPressure", Data.ProfileIndex) * 100000;
                FreeSpanInputData.Dens = ProfileDataOperations.GetDoubleValue("DesignMassDens", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.dInput[5][3] = FreeSpanInputData.Dens;
                FreeSpanInputData.Height = ProfileDataOperations.GetDoubleValue("DesignPressHeight", Data.ProfileIndex) + ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex);
                FreeSpanInputData.dP_i = Calculator.LocalPressure(FreeSpanInputData.Press, 1, FreeSpanInputData.Height, FreeSpanInputData.Dens);
                Data.ResultsData.FreeSpanReportData.dInput[4][3] = FreeSpanInputData.dP_i * 0.00001;
                FreeSpanInputData.DTemp = ProfileDataOperations.GetDoubleValue("Temperature", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.dInput[3][3] = FreeSpanInputData.DTemp;
                // Design case uses the 100-year current and the profile temperature.
                FreeSpanInputData.CurrentVelocity = ProfileDataOperations.GetDoubleValue("CurrVel100yr", Data.ProfileIndex);
                Data.ResultsData.FreeSpanReportData.Current[2] = FreeSpanInputData.CurrentVelocity;
            }

            // Two independent tests: if neither matches, the factors keep earlier values; if both
            // match, the 2006 values win.
            if(Data.StoredData.ComboBoxSettings.RPVersion.Contains("2002"))
            {
                FreeSpanInputData.dGamma_IL = 1.15;
                FreeSpanInputData.dGamma_CF = 1.3;
            }
            if (Data.StoredData.ComboBoxSettings.RPVersion.Contains("2006"))
            {
                FreeSpanInputData.dGamma_IL = 1.4;
                FreeSpanInputData.dGamma_CF = 1.4;
            }
            FreeSpanInputData.dGamma_f = 1.2;

            // Needs no load-case data, but PipeMass below uses its PipeDryWeight and PipeId
            // together with Dens, so it has to run after the load-case block.
            errorMsg = errorMsg + Calculator.GetWeightsAndDiameters(ref FreeSpanInputData.PipeSubmWeight, ref FreeSpanInputData.PipeDryWeight, ref FreeSpanInputData.PipeOd, ref FreeSpanInputData.PipeId);
            Data.ResultsData.FreeSpanReportData.OuterDiameter = FreeSpanInputData.PipeOd * 1000;

            // Mass per length is the dry weight divided by g plus the contents mass.
            FreeSpanInputData.PipeMass = (FreeSpanInputData.PipeDryWeight / 9.81) + (FreeSpanInputData.Dens * Calculator.Area(FreeSpanInputData.PipeId, FreeSpanInputData.PipeId / 2));
            FreeSpanInputData.PipeDensity = (FreeSpanInputData.PipeMass) / Calculator.Area(FreeSpanInputData.PipeOd, FreeSpanInputData.PipeOd / 2);
            FreeSpanInputData.ExtWaterDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", Data.ProfileIndex);
            FreeSpanInputData.Depth = ProfileDataOperations.GetDoubleValue("Depth", Data.ProfileIndex);
            FreeSpanInputData.CurVelRefHeight = ProfileDataOperations.GetDoubleValue("CurrRefHeight", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.Current[3] = FreeSpanInputData.CurVelRefHeight;
            FreeSpanInputData.WaveSignHeight = ProfileDataOperations.GetDoubleValue("WaveHeight001yr", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.Wave[1] = FreeSpanInputData.WaveSignHeight;
            FreeSpanInputData.WavePeakPeriod = ProfileDataOperations.GetDoubleValue("WavePeriod001yr", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.Wave[2] = FreeSpanInputData.WavePeakPeriod;
            FreeSpanInputData.Peakedness = ProfileDataOperations.GetDoubleValue("PeakParam001yr", Data.ProfileIndex);
            FreeSpanInputData.GapHeight = ProfileDataOperations.GetDoubleValue("FreeSpanGapHeight", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.Gap = FreeSpanInputData.GapHeight;
            FreeSpanInputData.TrenchDepth = ProfileDataOperations.GetDoubleValue("FreeSpanTrenchDepth", Data.ProfileIndex);
            Data.ResultsData.FreeSpanReportData.Trench = FreeSpanInputData.TrenchDepth;
            FreeSpanInputData.dZ0 = ProfileDataOperations.GetDoubleValue("BottomRoughness", Data.ProfileIndex);
            // Scaled by 1000 here and back by 1/1000 for the report.
            FreeSpanInputData.LayTension = ProfileDataOperations.GetDoubleValue("LayTension", Data.ProfileIndex) * 1000;
            Data.ResultsData.FreeSpanReportData.LayTension = FreeSpanInputData.LayTension / 1000;
            FreeSpanInputData.SteelID = FreeSpanInputData.SteelOD - (2 * FreeSpanInputData.SteelTh);
            // Thermal force uses DTemp, which is 0 for load cases 1 and 2.
            FreeSpanInputData.AxFtemp = Calculator.AxialForceTemp(Calculator.Area(FreeSpanInputData.SteelOD, FreeSpanInputData.SteelTh), FreeSpanInputData.Emod, FreeSpanInputData.TempExp, FreeSpanInputData.DTemp);
            FreeSpanInputData.AxFpi = Calculator.AxialForcePress(Calculator.Area(FreeSpanInputData.SteelID, FreeSpanInputData.SteelID / 2), FreeSpanInputData.dP_i, FreeSpanInputData.Poiss);
            // Both are set to 0 and are not part of the sum below.
            FreeSpanInputData.AxFpe = 0;
            FreeSpanInputData.AxFPoiss = 0;
            // Calculate treats a negative sum as compression.
            FreeSpanInputData.Seff = FreeSpanInputData.AxFtemp + FreeSpanInputData.AxFpi + FreeSpanInputData.LayTension;
            FreeSpanInputData.strBC = Data.StoredData.ComboBoxSettings.BoundaryConditions;
            Data.ResultsData.FreeSpanReportData.BoundaryCondition = FreeSpanInputData.strBC;
            // Coefficients by use in Calculate: [1] scales frequency, [2] scales the Euler load,
            // [3] weights the sag term in frequency, [5] gives the static moment and [6] gives
            // sag. Any other string leaves the array as it was.
            if (FreeSpanInputData.strBC.Equals("pinned-pinned"))
            {
                FreeSpanInputData.dC_BC[1] = 1.57;
                FreeSpanInputData.dC_BC[2] = 1;
                FreeSpanInputData.dC_BC[3] = 0.8;
                FreeSpanInputData.dC_BC[5] = 0.125;
                FreeSpanInputData.dC_BC[6] = 0.013020833333333334;
            }
            else if (FreeSpanInputData.strBC.Equals("fixed-fixed"))
            {
                FreeSpanInputData.dC_BC[1] = 3.56;
                FreeSpanInputData.dC_BC[2] = 4;
                FreeSpanInputData.dC_BC[3] = 0.2;
                FreeSpanInputData.dC_BC[5] = 0.08333333333333333;
                FreeSpanInputData.dC_BC[6] = 0.0026041666666666665;
            }
            else if (FreeSpanInputData.strBC.Equals("RP-F105 Single Span"))
            {
                FreeSpanInputData.dC_BC[1] = 3.56;
                FreeSpanInputData.dC_BC[2] = 4;
                FreeSpanInputData.dC_BC[3] = 0.4;
                FreeSpanInputData.dC_BC[5] = 0.08333333333333333;
                FreeSpanInputData.dC_BC[6] = 0.0026041666666666665;
            }

            // With 0 here, every (1 + dCSF) factor in Calculate equals 1.
            FreeSpanInputData.dCSF=0;

            // Read by Calculate to skip the length, sag and half-Euler limits.
            FreeSpanInputData.bIgnoreRestrictions = ignoreRestrictions;
        }
    }
}
