/*
 * Lets SOMA score a parameter vector. LoadFromVector turns the six values into CamClayParameters,
 * compares the model curve with the measured data by least squares, and keeps the misfit for
 * Value. The six domain slots start null and must be filled before RandomValidVector is read.
 */
using System;
using System.IO;

namespace ParamSeeker
{
    /// <summary>
    /// Least-squares misfit of the isotropic consolidation curve to the measured pore pressures.
    /// The vector holds kappa, lambda, e0, pc, K0, m; PanelIC fills the six domains.
    /// </summary>
    public class TestObjectiveFunction : IObjectiveFunction
    {
        LeastSquares _leastSquares;
        IDomain[] _domain = new IDomain[6];
        double _value;
        int _evaluations;

        public TestObjectiveFunction(DataXY ed)
        {
            _leastSquares = new LeastSquares(ed);
        }

        public IDomain[] Domain
        {
            get { return _domain; }
        }

        public double[] RandomValidVector
        {
            get
            {
                double[] vector = new double[_domain.Length];
                for (int i = 0; i < vector.Length; i++) vector[i] = _domain[i].Random;
                return vector;
            }
        }

        public bool LoadFromVector(double[] vector)
        {
            // A vector of the wrong length returns false, without counting an evaluation or
            // changing Value.
            if (!IsOK(vector)) return false;
            _evaluations++;
            try
            {
                _value = _leastSquares.Compare(new CamClayParameters(vector));
            }
            catch (Exception)
            {
                // A failing model run is given an infinite misfit instead of ending the
                // optimisation.
                _value = double.PositiveInfinity;
            }
            // NaN is mapped to the same infinite misfit, so Value never holds NaN.
            if (double.IsNaN(_value)) _value = double.PositiveInfinity;
            return true;
        }

        public double Value
        {
            get { return _value; }
        }

        public void Save(string name, double[] vector)
        {
            using (StreamWriter writer = File.CreateText(name))
            {
                // One number per line, in the same order as the vector, using the current culture.
                foreach (double number in vector) writer.WriteLine(number);
            }
        }

        public int NumberOfEvaluations
        {
            get { return _evaluations; }
        }

        public bool IsOK(double[] vector)
        {
            return vector.Length == _domain.Length;
        }
    }
}
