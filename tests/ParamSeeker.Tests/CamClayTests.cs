/*
 * Checks the Cam-clay isotropic consolidation curve and the SOMA optimiser that fits it. Curve
 * turns a six-number parameter vector into a computed pore-pressure curve. The fit tests give SOMA
 * a TestObjectiveFunction built around such a curve and compare its best Individual with known
 * points. The Bowl objective records every value it returns, so tests can count and inspect SOMA's
 * evaluations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ParamSeeker;
using Xunit;

public class CamClayTests
{
    // kappa, lambda, e0, pc, K0, m in PanelIC's order.
    static readonly double[] Source = { 0.01, 0.1, 1, 50, 1e-9, 5 };

    /// <summary>
    /// Every test builds IsotropicConsolidation with the same 60 and 1, so two curves differ only
    /// by their parameter vectors.
    /// </summary>
    static DataXY Curve(double[] vector)
    {
        return new IsotropicConsolidation(new CamClayParameters(vector), 60, 1).data;
    }

    [Fact]
    public void FitThroughPanelICsPathBeatsTheDomainCentre()
    {
        // The measured curve is the model's own output at Source, and Source lies inside every
        // domain (0.7 to 1.6 times each value), so the exact curve can be reached.
        DataXY measured = Curve(Source);
        IObjectiveFunction function = new TestObjectiveFunction(measured);
        for (int i = 0; i < 6; i++)
            function.Domain[i] = new DomainSimple(Source[i] * 0.7, Source[i] * 1.6);

        // Runs without a BackgroundWorker and returns the best Individual found.
        Individual best = SOMA.GetNewSOMA(function, 0.5, 2, 80, "test").RunAllToOne(null);

        double[] centre = new double[6];
        // The centre for kappa, for example, is (0.007 + 0.016) / 2 = 0.0115; the fit must beat
        // the value there by a factor of 100.
        for (int i = 0; i < 6; i++) centre[i] = (function.Domain[i].Min + function.Domain[i].Max) / 2;
        function.LoadFromVector(centre);
        Assert.True(best.ValueAsDouble < function.Value / 100);
    }

    [Fact]
    public void HigherPermeabilityGivesLowerPorePressure()
    {
        // Clone leaves Source unchanged for the other tests; index 4 is K0, doubled from 1e-9 to
        // 2e-9.
        double[] permeable = (double[])Source.Clone();
        permeable[4] *= 2;
        DataXY slow = Curve(Source), fast = Curve(permeable);
        // Point 0 is not compared; from point 1 on, the more permeable curve must lie strictly
        // below the other.
        for (int i = 1; i < slow.Count; i++)
            Assert.True(fast.y[i] < slow.y[i]);
    }

    [Fact]
    public void PorePressureRisesOncePcIsPassed()
    {
        double[] neverYields = (double[])Source.Clone();
        // pc is raised from 50 to 1e6 so that the effective pressure never passes it.
        neverYields[3] = 1e6;
        DataXY yielding = Curve(Source), elastic = Curve(neverYields);
        // Both start alike; once the effective pressure passes pc, lambda makes the soil softer,
        // consolidation slower and the pore pressure higher.
        Assert.Equal(elastic.y[2], yielding.y[2], 9);
        Assert.True(yielding.y[30] > elastic.y[30] * 1.5);
    }

    [Fact]
    public void ObjectiveIsInfiniteWhereTheCurveCannotBeComputed()
    {
        // LoadFromVector still returns true for a vector inside the domains, but Value is positive
        // infinity because the curve cannot be computed for these points.
        DataXY measured = new DataXY(new double[] { 0, 1, 3 }, new double[] { 0, 1, 2 });
        TestObjectiveFunction function = new TestObjectiveFunction(measured);
        for (int i = 0; i < 6; i++) function.Domain[i] = new DomainSimple(Source[i], Source[i] * 2);
        Assert.True(function.LoadFromVector(Source));
        Assert.Equal(double.PositiveInfinity, function.Value);
        // A five-number vector against six domains is refused with false rather than an exception.
        Assert.False(function.LoadFromVector(new double[] { 1, 1, 1, 1, 1 }));
    }

    [Fact]
    public void RunWithAMinAboveItsMaxFinishes()
    {
        TestObjectiveFunction function = new TestObjectiveFunction(Curve(Source));
        for (int i = 0; i < 6; i++) function.Domain[i] = new DomainSimple(Source[i], Source[i] * 2);
        // Domain 3 (pc) has its Min of 60 above its Max of 40; even a short run must end with a
        // finite best value.
        function.Domain[3] = new DomainSimple(60, 40);
        Individual best = SOMA.GetNewSOMA(function, 0.5, 2, 2, "test").RunAllToOne(null);
        Assert.True(best.ValueAsDouble < double.PositiveInfinity);
    }

    /// <summary>
    /// Squared distance from 0.3 in every coordinate; remembers every value it gives.
    /// </summary>
    class Bowl : IObjectiveFunction
    {
        /// <summary>
        /// SomaNeverReturnsWorseThanItsBestStart reads the first PopulationSize entries as the
        /// values of the starting population.
        /// </summary>
        public List<double> Values = new List<double>();
        IDomain[] _domain = { new DomainSimple(-1, 1), new DomainSimple(-1, 1) };
        double _value;
        public IDomain[] Domain { get { return _domain; } }
        public double[] RandomValidVector { get { return new double[] { _domain[0].Random, _domain[1].Random }; } }
        public bool LoadFromVector(double[] v)
        {
            // The minimum is 0 at (0.3, 0.3); for example, (0.9, 0.9) gives 0.36 + 0.36 = 0.72.
            _value = Math.Pow(v[0] - 0.3, 2) + Math.Pow(v[1] - 0.3, 2);
            Values.Add(_value);
            return true;
        }
        public double Value { get { return _value; } }
        public void Save(string name, double[] vector) { }
        /// <summary>
        /// Counts every LoadFromVector call, which lets the cancel test check how many evaluations
        /// ran.
        /// </summary>
        public int NumberOfEvaluations { get { return Values.Count; } }
        public bool IsOK(double[] vector) { return true; }
    }

    [Fact]
    public void SomaNeverReturnsWorseThanItsBestStart()
    {
        // The leader never moves, so a run can settle a little short of 0.3 (below 1e-2 in 30000
        // tries); a run that does not move starts below it one time in seven, so three runs.
        for (int run = 0; run < 3; run++)
        {
            Bowl bowl = new Bowl();
            Individual best = SOMA.GetNewSOMA(bowl, 0.5, 2, 10, "test").RunAllToOne(null);
            double bestStart = double.MaxValue;
            // The best of the first PopulationSize evaluations, which belong to the starting
            // population.
            for (int i = 0; i < SOMA.PopulationSize; i++) bestStart = Math.Min(bestStart, bowl.Values[i]);
            Assert.True(best.ValueAsDouble <= bestStart);
            Assert.True(best.ValueAsDouble < 1e-2);
        }
    }

    [Fact]
    public void ImproveSimpleScansEachCoordinateWithTheBestOfTheEarlierOnes()
    {
        Bowl bowl = new Bowl();
        Individual individual = new Individual(new double[] { 0.9, 0.9 }, bowl);
        bool improved = false;
        // Starts from value 0.72; afterwards both coordinates must lie within 0.1 of 0.3.
        individual.ImproveSimple(ref improved, bowl, 0.05, 0, null);
        Assert.True(improved);
        foreach (double chromosome in individual.Chromosomes) Assert.True(Math.Abs(chromosome - 0.3) < 0.1);
    }

    [Fact]
    public void SimpleDomainDistanceDoesNotWrapRound()
    {
        // The simple domain gives (9 - 1)^2 = 64. The periodic domain of width 10 goes the shorter
        // way round, 10 - 8 = 2, so it gives 4.
        Assert.Equal(64, new DomainSimple(0, 10).SquareDistanceOf(1, 9));
        Assert.Equal(4, new DomainPeriodic(0, 10).SquareDistanceOf(1, 9));
    }

    [Fact]
    public void CancelledWorkerStopsBeforeTheFirstMigration()
    {
        Bowl bowl = new Bowl();
        BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
        // Cancellation is requested before the run, so only the PopulationSize starting
        // evaluations may take place.
        worker.CancelAsync();
        SOMA.GetNewSOMA(bowl, 0.5, 2, 10, "test").RunAllToOne(worker);
        Assert.Equal(SOMA.PopulationSize, bowl.NumberOfEvaluations);
    }
}
