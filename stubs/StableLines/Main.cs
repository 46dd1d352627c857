// Stand-in for the outside on-bottom stability engine "StableLines" (version 15.00), which can't be had here.
// It is NOT the standard's (RP-F109) method: it computes its outputs from its inputs with a simple static
// balance so that the stability check of Program runs. Only the members StabilityRPF109Model calls are here.
using System;

namespace PET.EngineeringModels.StableLines15_00
{
    public class PipeData
    {
        public double t_steel;
        public double t_conc;
        public double w_s_original;
    }

    public class Main
    {
        private const double G = 9.81, DragCoeff = 0.9, LiftCoeff = 0.9;

        public PipeData PD_ContentFilled = new PipeData();
        public double w_s_vertical_contentfilled;
        private double _maxWeightOperation;

        private double _depth, _rhoW, _tMgrt, _rhoMgrt, _rhoSteel, _rhoCont, _rhoConc, _z0, _curRefH, _gamma, _friction;
        private double[] _tCoat, _rhoCoat;
        private bool _neglectBL;

        public double ReturnMaxWeightOperation()
        {
            return _maxWeightOperation;
        }

        public void ExecuteStableLines(int directions, ref Array H_s, ref Array T_p, ref Array U_c, ref Array waveDir, ref Array curDir,
            double spreading, double t_storm, double theta, ref double curRefH, ref double depth, ref double od, double t_steel,
            double t_conc, double t_mgrt, ref Array t_coat, double cutback, double rho_w, ref Array rho_coat, double rho_fj,
            double rho_steel, double rho_cont, double rho_conc, double rho_mgrt, double theta_pipe, double z0, short rpvOp,
            short rpvEm, double my, double su, double gamma_s_mark, double gamma_s, string soil, string criterion, double r_perm_z,
            double z_t, double z_pi, double gsc_op, object gsc_empty, double gamma, bool gammaCheck, double y_int, bool wf_op,
            ref bool wf_empty, bool neglectBL, bool thickCalcs, ref bool bError, ref string err, ref bool bWarning, ref string warn,
            bool concDensity, object optimize)
        {
            if (depth <= 0 || od <= 0)
            {
                bError = true;
                err += "Stability: water depth and pipe diameter must be positive.\n";
                return;
            }
            _depth = depth; _rhoW = rho_w; _tMgrt = t_mgrt; _rhoMgrt = rho_mgrt; _rhoSteel = rho_steel; _rhoCont = rho_cont;
            _rhoConc = rho_conc; _z0 = z0; _curRefH = curRefH; _neglectBL = neglectBL || z0 <= 0;
            _gamma = gamma > 0 ? gamma : 1.0;
            _friction = (soil ?? "").ToLower().Contains("clay") ? 0.2 : 0.6;
            _tCoat = new double[t_coat.Length];
            _rhoCoat = new double[t_coat.Length];
            for (int i = 0; i < _tCoat.Length; i++)
            {
                _tCoat[i] = Convert.ToDouble(t_coat.GetValue(t_coat.GetLowerBound(0) + i));
                _rhoCoat[i] = Convert.ToDouble(rho_coat.GetValue(rho_coat.GetLowerBound(0) + i));
            }

            // Return period rows 1 = 1 year, 2 = 10 years, 3 = 100 years; the combination number picks two of them
            // and the worse pairing of wave and current counts.
            int[,] combinations = { { 1, 1 }, { 1, 2 }, { 1, 3 }, { 2, 2 }, { 2, 3 }, { 3, 3 } };
            int c = Math.Max(0, Math.Min(5, rpvOp - 1));
            int a = combinations[c, 0], b = combinations[c, 1];
            double hsA = Value(H_s, a), tpA = Value(T_p, a), ucA = Value(U_c, a);
            double hsB = Value(H_s, b), tpB = Value(T_p, b), ucB = Value(U_c, b);
            double angle = Math.Abs(Math.Sin(Value1(curDir) * Math.PI / 180));
            double waveAngle = Math.Abs(Math.Sin(Value1(waveDir) * Math.PI / 180));
            double uw1 = WaveVelocity(hsA, tpA) * waveAngle, uw2 = WaveVelocity(hsB, tpB) * waveAngle;
            double uc1 = ucB * angle, uc2 = ucA * angle;

            Func<double, double> required = d => Math.Max(RequiredWeight(d, uw1, uc1), RequiredWeight(d, uw2, uc2));
            double coated = od + 2 * _tMgrt;
            foreach (double t in _tCoat)
            {
                coated += 2 * t;
            }
            double outer = coated + 2 * t_conc;
            _maxWeightOperation = required(outer);
            PD_ContentFilled.w_s_original = SubmergedWeight(od, t_steel, t_conc);
            w_s_vertical_contentfilled = (1.1 - 1) * Buoyancy(outer);

            // Steel thickness that gives the required weight with the concrete as it is, and concrete thickness
            // that gives it with the steel as it is (the load grows with the concrete's outer diameter).
            double target = Math.Max(_maxWeightOperation, w_s_vertical_contentfilled), steelOd = od;
            PD_ContentFilled.t_steel = Bisect(t => SubmergedWeight(steelOd, t, t_conc) - target, od / 2, ref bWarning, ref warn, "steel");
            PD_ContentFilled.t_conc = Bisect(t => SubmergedWeight(steelOd, t_steel, t)
                - Math.Max(required(coated + 2 * t), (1.1 - 1) * Buoyancy(coated + 2 * t)), 1.0, ref bWarning, ref warn, "concrete");
        }

        private static double Value(Array values, int row)
        {
            return Convert.ToDouble(values.GetValue(row, values.GetLowerBound(1)));
        }

        private static double Value1(Array values)
        {
            return Convert.ToDouble(values.GetValue(values.GetLowerBound(0)));
        }

        /// <summary>Seabed velocity amplitude of the significant wave by linear wave theory.</summary>
        private double WaveVelocity(double hs, double tp)
        {
            if (hs <= 0 || tp <= 0)
            {
                return 0;
            }
            double omega = 2 * Math.PI / tp, k = omega * omega / G;
            for (int i = 0; i < 100; i++)
            {
                k = omega * omega / (G * Math.Tanh(k * _depth));
            }
            return Math.PI * hs / (tp * Math.Sinh(k * _depth));
        }

        /// <summary>Weight per metre that static friction needs against drag and lift, with the safety factor.</summary>
        private double RequiredWeight(double outer, double waveVelocity, double current)
        {
            if (!_neglectBL && _curRefH > 0)
            {
                current = current / Math.Log(_curRefH / _z0 + 1) * ((1 + _z0 / outer) * Math.Log(outer / _z0 + 1) - 1);
            }
            double u = waveVelocity + current;
            double drag = 0.5 * _rhoW * outer * DragCoeff * u * u;
            double lift = 0.5 * _rhoW * outer * LiftCoeff * u * u;
            return _gamma * (drag / _friction + lift);
        }

        private double Buoyancy(double outer)
        {
            return _rhoW * G * Math.PI / 4 * outer * outer;
        }

        /// <summary>Submerged weight per metre filled with content: steel, coating layers, concrete, content, less buoyancy.</summary>
        private double SubmergedWeight(double od, double tSteel, double tConc)
        {
            double inner = od - 2 * tSteel;
            double mass = _rhoSteel * Ring(od, inner) + _rhoCont * Math.PI / 4 * inner * inner;
            double d = od;
            for (int i = 0; i < _tCoat.Length; i++)
            {
                mass += _rhoCoat[i] * Ring(d + 2 * _tCoat[i], d);
                d += 2 * _tCoat[i];
            }
            mass += _rhoConc * Ring(d + 2 * tConc, d) + _rhoMgrt * Ring(d + 2 * tConc + 2 * _tMgrt, d + 2 * tConc);
            d += 2 * tConc + 2 * _tMgrt;
            return mass * G - Buoyancy(d);
        }

        private static double Ring(double outer, double inner)
        {
            return Math.PI / 4 * (outer * outer - inner * inner);
        }

        private static double Bisect(Func<double, double> excess, double upper, ref bool bWarning, ref string warn, string what)
        {
            if (excess(0) >= 0)
            {
                return 0;
            }
            if (excess(upper) < 0)
            {
                bWarning = true;
                warn += "Stability: no " + what + " thickness gives the required weight.\n";
                return upper;
            }
            double low = 0;
            for (int i = 0; i < 60; i++)
            {
                double mid = (low + upper) / 2;
                if (excess(mid) >= 0) upper = mid; else low = mid;
            }
            return upper;
        }
    }
}
