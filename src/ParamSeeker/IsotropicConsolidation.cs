using System;

namespace ParamSeeker
{
    /// <summary>
    /// Pore pressure at the undrained base of a sample drained at its top, in an isotropic
    /// consolidation with a constant rate of loading: the cell pressure rises by m kPa a minute from
    /// a small seating pressure, with zero pore pressure at t = 0.
    /// du/dt = m + cv d2u/dz2, u = 0 at the top, du/dz = 0 at the base;
    /// cv = K0 * 60 / (gammaW * mv) in m2/min, with mv = kappa / ((1 + e0) p') while the effective
    /// pressure p' = cell pressure - u is below pc, and lambda / ((1 + e0) p') from pc on.
    /// Solved by implicit finite differences, cv taken at each node from the previous step.
    /// </summary>
    public class IsotropicConsolidation
    {
        const double DrainageHeight = 0.02;   // m
        const double GammaW = 9.81;           // kN/m3
        const double SeatingPressure = 10;    // kPa
        const int Intervals = 40;             // node 0 is the base, node Intervals the top
        const int StepsPerDeltaX = 10;

        public DataXY data;

        public IsotropicConsolidation(CamClayParameters ccp, double xmax, double deltaX)
        {
            if (!(deltaX > 0) || double.IsInfinity(xmax))
                throw new Exception("IsotropicConsolidation: the time step must be a positive number");
            data = new DataXY();
            int points = (int)Math.Round(xmax / deltaX) + 1;
            double dz = DrainageHeight / Intervals;
            double dt = deltaX / StepsPerDeltaX;
            double[] u = new double[Intervals + 1];
            double time = 0;
            data.Add(0, 0);
            for (int point = 1; point < points; point++)
            {
                for (int step = 0; step < StepsPerDeltaX; step++)
                {
                    time += dt;
                    Step(ccp, u, SeatingPressure + ccp.m * time, dt, dz);
                }
                data.Add(point * deltaX, u[0]);
            }
        }

        /// <summary>
        /// One implicit step of u over nodes 0..Intervals-1 (the top node stays 0), solved with the
        /// tridiagonal (Thomas) algorithm; the base node mirrors node 1, so du/dz = 0 there.
        /// </summary>
        static void Step(CamClayParameters ccp, double[] u, double cellPressure, double dt, double dz)
        {
            int n = Intervals;
            double[] upper = new double[n], right = new double[n];
            double[] r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = Cv(ccp, cellPressure - u[i]) * dt / (dz * dz);
            // Forward sweep; row i is -r u[i-1] + (1 + 2r) u[i] - r u[i+1] = u[i] + m dt, with
            // u[-1] = u[1] at the base and u[n] = 0 at the top.
            double previousUpper = 0, previousRight = 0;
            for (int i = 0; i < n; i++)
            {
                double lower = i == 0 ? 0 : -r[i];
                double up = i == 0 ? -2 * r[i] : -r[i];
                double denominator = 1 + 2 * r[i] - lower * previousUpper;
                upper[i] = up / denominator;
                right[i] = (u[i] + ccp.m * dt - lower * previousRight) / denominator;
                previousUpper = upper[i];
                previousRight = right[i];
            }
            u[n - 1] = right[n - 1];
            for (int i = n - 2; i >= 0; i--)
                u[i] = right[i] - upper[i] * u[i + 1];
        }

        /// <summary>
        /// Coefficient of consolidation [m2/min] at the effective pressure p' [kPa].
        /// </summary>
        static double Cv(CamClayParameters ccp, double effectivePressure)
        {
            double index = effectivePressure < ccp.pc ? ccp.kappa : ccp.lambda;
            double mv = index / ((1 + ccp.e0) * effectivePressure);
            return ccp.K0 * 60 / (GammaW * mv);
        }
    }
}
