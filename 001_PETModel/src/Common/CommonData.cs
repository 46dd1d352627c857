namespace PET.Model.Common
{
    public static class CommonData        
    {
        // Gravitational acceleration.
        public const double AccGravity981 = 9.81; // [m/s2]
        // Pressure measurments conversion.
        public const double BarToPa = 100000; // [Pa].
        public const double PaToBar = 0.00001; // [bar].
        public const double MPaToBar = 10; // [bar].
        public const double BarToMPa = 0.1; // [MPa].
        /// <summary>
        /// Multiply MPa by this to get Pa, so 2.5 MPa gives 2,500,000 Pa.
        /// </summary>
        public const double MPaToPa = 1000000.00; // [Pa].
        public const double GPaToPa = 1000000000.00; // [Pa].
        public const double PaToMPa = 0.000001; // [MPa].
        public const double PaToGPa = 0.000000001; // [GPa].
        /// <summary>
        /// Multiply psi by this to get Pa, so 10 psi gives about 68,947.57 Pa.
        /// </summary>
        public const double PsiToPa = 6894.757; // [Pa].
        public const double FractionToPercent = 100; // [-].
        public const double PercentToFraction = 0.01; // [-].
        // Conversion of force and moment measurments. 
        public const double kNToN = 1000; // [N].
        public const double NTokN = 0.001; // [kN].
        /// <summary>
        /// One kN·m is 1000 N times 1000 mm, so 2.5 kN·m gives 2,500,000 N·mm.
        /// </summary>
        public const double kNmToNmm = 1000000; // [N*mm].
        public const double NmmTokNm = 0.000001; // [kN*m].
        // Conversion of weight.
        public const double TToKg = 1000.00; // [kg].
        public const double kgToT = 0.001; // [t].
        // Conversion of lengths.
        public const double mTomm = 1000.00; // [mm].
        public const double mmTom = 0.001; // [m].
        public const double kmTom = 1000; // [m].
        public const double mTokm = 0.001; // [km].

        /// <summary>
        /// Multiply degrees by this to get radians, so 180 degrees gives about 3.14159.
        /// </summary>
        public const double degToRad = 0.0174532944444444444444444;

        public const double Tolerance = 0.000000001;

    }
}
