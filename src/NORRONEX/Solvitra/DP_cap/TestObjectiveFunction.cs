/*
 * Scores one candidate parameter vector of the cap model against the loaded test data, for use by
 * a search that draws vectors from Domain. The constructor picks the three parameter slots of the
 * test kind, keeps the active ones and gives each its own range. LoadFromVector writes the vector
 * into the shared Model, runs that model's curve for each data name and accumulates squared
 * residuals, which Value then reports. Solver failures and NaN are scored as positive infinity, so
 * such vectors rank below every finite result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ParamSeeker;

namespace NORRONEX.Solvitra.DP_cap
{
    /// <summary>
    /// Sum of squared differences between the cap model's curves and the measured y of set 0 of
    /// every data name. The vector holds the active parameters only, in the order X0, W, D for
    /// hydrostatic and c, phi, R for triaxial compression.
    /// </summary>
    public class TestObjectiveFunction : IObjectiveFunction
    {
        static readonly int[] HydrostaticParameters = { (int)Cap.X0, (int)Cap.W, (int)Cap.D };
        static readonly int[] TriaxialParameters = { (int)Elastic.c, (int)Elastic.phi, (int)Cap.R };

        List<List<DataXY>> _experimentData;
        Model _model;
        Constants.ETestKind _kind;
        List<int> _indexes = new List<int>();
        IDomain[] _domain;
        double _value;
        int _evaluations;

        public TestObjectiveFunction(List<List<DataXY>> experimentData, Model model, Constants.ETestKind kind,
            DataXY limits, Activity active)
        {
            _experimentData = experimentData;
            _model = model;
            _kind = kind;
            // Entry i of active and of limits belongs to slot i of the chosen three; for example,
            // hydrostatic activity {true, false, true} gives _indexes {X0, D} and a domain from
            // limits rows 0 and 2.
            int[] names = kind == Constants.ETestKind.HydrostaticCompression ? HydrostaticParameters : TriaxialParameters;
            List<IDomain> domain = new List<IDomain>();
            for (int i = 0; i < active.Count; i++)
            {
                if (!active.activity[i]) continue;
                _indexes.Add(names[i]);
                domain.Add(new DomainSimple(limits.x[i], limits.y[i]));
            }
            _domain = domain.ToArray();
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
            // A vector of the wrong length is refused before the evaluation count or Value
            // changes.
            if (!IsOK(vector)) return false;
            _evaluations++;
            // The values stay in _model after the call, so the model holds the last vector tried,
            // not the best one.
            for (int i = 0; i < vector.Length; i++) _model.parameters[_indexes[i]] = vector[i];
            _value = 0;
            try
            {
                foreach (List<DataXY> sets in _experimentData)
                {
                    List<double> curve = _kind == Constants.ETestKind.HydrostaticCompression
                        ? _model.HydrostaticCompression(sets[0]) : _model.TriaxialCompression(sets);
                    // Curve entry i is compared with row i of set 0; both curve methods return one
                    // entry per row of that set.
                    for (int i = 0; i < curve.Count; i++)
                        _value += Math.Pow(curve[i] - sets[0].y[i], 2);
                }
            }
            catch (Exception)
            {
                // A throw from any data name voids the whole score, and the call still returns
                // true.
                _value = double.PositiveInfinity;
            }
            // NaN compares false with every number and would not rank, so it is mapped to the same
            // worst score.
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
                foreach (double number in vector) writer.WriteLine(number);
            }
        }

        public int NumberOfEvaluations
        {
            get { return _evaluations; }
        }

        public bool IsOK(double[] vector)
        {
            // Only the length is checked; values outside a domain range pass.
            return vector.Length == _domain.Length;
        }
    }
}
