using System.Collections.Generic;
using ParamSeeker;

namespace NORRONEX.Solvitra.DP_cap
{
    /// <summary>
    /// Cap model parameters with the laboratory curves they give. Data and results are
    /// compression-positive; DP_cap works tension-positive.
    /// </summary>
    public class Model : ModelParameters
    {
        public void Clear()
        {
            ClearParameters();
        }

        /// <summary>
        /// Mean pressure for every row of data (x = volumetric strain, y = mean pressure), each row
        /// driven as a hydrostatic strain increment from the previous row's strain.
        /// </summary>
        public List<double> HydrostaticCompression(DataXY data)
        {
            DP_cap model = NewSolver(0);
            List<double> result = new List<double>();
            double previous = 0;
            for (int i = 0; i < data.Count; i++)
            {
                double increment = -(data.x[i] - previous) / 3.0;
                previous = data.x[i];
                Tensor stress = Step(model, increment, increment, increment);
                result.Add(-(stress[0] + stress[1] + stress[2]) / 3.0);
            }
            return result;
        }

        /// <summary>
        /// Axial stress for every row of a triaxial test: sets[0] holds axial strain and axial
        /// stress, sets[1] radial strain and, as its y, the cell pressure. The test starts from the
        /// hydrostatic cell pressure; index 0 is the axial direction.
        /// </summary>
        public List<double> TriaxialCompression(List<DataXY> sets)
        {
            DP_cap model = NewSolver(sets[1].Count > 0 ? sets[1].y[0] : 0);
            List<double> result = new List<double>();
            double previousAxial = 0, previousRadial = 0;
            for (int i = 0; i < sets[0].Count; i++)
            {
                double axial = -(sets[0].x[i] - previousAxial);
                double radial = -(sets[1].x[i] - previousRadial);
                previousAxial = sets[0].x[i];
                previousRadial = sets[1].x[i];
                Tensor stress = Step(model, axial, radial, radial);
                result.Add(-stress[0]);
            }
            return result;
        }

        DP_cap NewSolver(double pressure)
        {
            DP_cap model = new DP_cap(this);
            model.state.SOLVER_PROPERTY_PARAMUPDATE = true;
            for (int i = 0; i < 3; i++) model.state.stress[i] = -pressure;
            return model;
        }

        static Tensor Step(DP_cap model, double strain11, double strain22, double strain33)
        {
            Tensor increment = new Tensor(6);
            increment[0] = strain11;
            increment[1] = strain22;
            increment[2] = strain33;
            Tensor stress = new Tensor(6);
            model.DruckerPragerCap(ref stress, increment);
            model.state.stress = stress;
            return stress;
        }
    }
}
