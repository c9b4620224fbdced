namespace NORRONEX.Solvitra.DP_cap.controls
{
    /// <summary>
    /// Hydrostatic compression: fits X0, W, D to 2-column files (volumetric strain, mean pressure).
    /// </summary>
    public class ucHC : ucCompressionTest
    {
        public ucHC()
            : base(Constants.ETestKind.HydrostaticCompression, 2,
                   new string[] { "X0", "W", "D" }, new int[] { (int)Cap.X0, (int)Cap.W, (int)Cap.D },
                   new string[] { "Volumetric strain", "Mean pressure" })
        {
        }
    }
}
