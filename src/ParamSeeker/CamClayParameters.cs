namespace ParamSeeker
{
    /// <summary>
    /// The six parameters of the isotropic consolidation fit, in the order of PanelIC's ranges.
    /// </summary>
    public class CamClayParameters
    {
        public double kappa;   // swelling index
        public double lambda;  // compression index
        public double e0;      // initial void ratio
        public double pc;      // preconsolidation pressure [kPa]
        public double K0;      // coefficient of permeability [m/s]
        public double m;       // rate of the cell pressure [kPa/min]

        public CamClayParameters(double[] vector)
        {
            kappa = vector[0];
            lambda = vector[1];
            e0 = vector[2];
            pc = vector[3];
            K0 = vector[4];
            m = vector[5];
        }
    }
}
