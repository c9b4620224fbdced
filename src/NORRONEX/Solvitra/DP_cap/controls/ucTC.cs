namespace NORRONEX.Solvitra.DP_cap.controls
{
    /// <summary>
    /// Triaxial compression: fits c, phi, R to 3-column files (axial strain, radial strain, axial
    /// stress); the cell pressure is the first axial stress.
    /// </summary>
    public class ucTC : ucCompressionTest
    {
        public ucTC()
            : base(Constants.ETestKind.TriaxialCompression, 3,
                   new string[] { "c", "phi [deg]", "R" }, new int[] { (int)Elastic.c, (int)Elastic.phi, (int)Cap.R },
                   new string[] { "Axial strain", "Axial stress", "Radial strain", "Cell pressure" })
        {
        }
    }
}
