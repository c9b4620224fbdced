/*
 * Checks the Drucker-Prager cap model against closed forms, and checks the objective function used
 * to fit it. Sample supplies one fixed parameter set. HydrostaticData and TriaxialData turn a
 * model into synthetic test curves, which PanelDPCapTests also uses as measured data. The triaxial
 * tests drive DP_cap one strain increment at a time, storing each returned stress in solver.state
 * before the next step, and check that the stress lies on or inside the cone.
 */
using System;
using System.Collections.Generic;
using NORRONEX.Solvitra;
using NORRONEX.Solvitra.DP_cap;
using ParamSeeker;
using Xunit;
using TestObjectiveFunction = NORRONEX.Solvitra.DP_cap.TestObjectiveFunction;

public class CapModelTests
{
    // E, nu, c, phi [deg], X0, W, D, R as ModelParameters orders them.
    internal static Model Sample()
    {
        // X0 100, W 0.05 and D 0.01 are the values the hydrostatic closed form and the objective
        // test rely on.
        Model model = new Model();
        model[Elastic.E] = 10000; model[Elastic.nu] = 0.25;
        model[Elastic.phi] = 30; model[Elastic.c] = 10;
        model[Cap.X0] = 100; model[Cap.W] = 0.05; model[Cap.D] = 0.01; model[Cap.R] = 0.5;
        return model;
    }

    internal static DataXY HydrostaticData(Model model, int rows)
    {
        DataXY strains = new DataXY();
        // Volumetric strains are 0, 0.002, 0.004 and so on. The zero y values are dropped, because
        // the result pairs these strains with the pressures HydrostaticCompression returns.
        for (int i = 0; i < rows; i++) strains.Add(0.002 * i, 0);
        return new DataXY(strains.x, model.HydrostaticCompression(strains));
    }

    [Fact]
    public void HydrostaticCurveFollowsTheClosedForm()
    {
        Model model = Sample();
        DataXY curve = HydrostaticData(model, 30);
        double K = model.BulkModulus;
        for (int i = 0; i < curve.Count; i++)
        {
            double p = curve.y[i];
            // The elastic strain is p/K up to X0 = 100; beyond that the cap adds W(1 - e^(-D(p -
            // X0))). For example, p = 150 gives 150/K + 0.05(1 - e^-0.5) ≈ 150/K + 0.0197.
            double ev = p <= 100 ? p / K : p / K + 0.05 * (1 - Math.Exp(-0.01 * (p - 100)));
            Assert.Equal(curve.x[i], ev, 6);
        }
        // A last pressure above 150 shows the curve ran well past X0, so the cap branch was
        // checked.
        Assert.True(curve.y[curve.Count - 1] > 150);
    }

    internal static List<DataXY> TriaxialData(Model model, double cell, int rows)
    {
        // Set 0 pairs axial strain with axial stress, and set 1 pairs radial strain with the cell
        // pressure. TriaxialCompression reads both sets, and its result replaces set 0's zero
        // stresses.
        List<DataXY> sets = new List<DataXY> { new DataXY(), new DataXY() };
        for (int i = 0; i < rows; i++)
        {
            sets[0].Add(0.001 * i, 0);
            sets[1].Add(-0.00025 * i, cell);
        }
        sets[0].y = model.TriaxialCompression(sets);
        return sets;
    }

    [Fact]
    public void TriaxialCurveStartsElasticAndFailsOnTheCone()
    {
        Model model = Sample();
        List<DataXY> sets = TriaxialData(model, 20, 40);
        List<double> axial = sets[0].y;
        // Radial strain -nu times the axial one keeps the radial stress: the axial slope is E.
        Assert.Equal(20 + 10000 * 0.001, axial[1], 6);

        DP_cap solver = new DP_cap(model);
        solver.state.SOLVER_PROPERTY_PARAMUPDATE = true;
        // The solver counts compression as negative, so the start is hydrostatic -20 in the three
        // normal components, matching the cell pressure of 20.
        for (int i = 0; i < 3; i++) solver.state.stress[i] = -20;
        double phi = 30 * Math.PI / 180;
        double MJP = 2 * Math.Sqrt(3) * Math.Sin(phi) / (3 + Math.Sin(phi));
        bool failed = false;
        for (int i = 1; i < sets[0].Count; i++)
        {
            Tensor increment = new Tensor(6);
            // These are the same increments as TriaxialData, in the solver's signs: axial -0.001
            // and radial +0.00025.
            increment[0] = -0.001;
            increment[1] = increment[2] = 0.00025;
            Tensor stress = new Tensor(6);
            solver.DruckerPragerCap(ref stress, increment);
            // The returned stress becomes the starting state of the next step.
            solver.state.stress = stress;
            Assert.Equal(axial[i], -stress[0], 6);
            double mean = (stress[0] + stress[1] + stress[2]) / 3;
            // This is the cone's J at this mean stress, MJP(c/tan phi - mean); with c = 10 and phi
            // = 30°, c/tan phi ≈ 17.32.
            double cone = MJP * (10 / Math.Tan(phi) - mean);
            // Failed, and on the cone side of L = (X0 - R c / tan(phi)) / (1 + R), where the cap
            // does not yet bend the surface.
            if (axial[i] < 10000 * 0.001 * i + 20 - 1e-6 && -mean < (100 - 0.5 * 10 / Math.Tan(phi)) / 1.5)
            {
                failed = true;
                // Here -mean is below (100 - 0.5 · 17.32) / 1.5 ≈ 60.9, so the stress must sit on
                // the cone, with J equal to the cone value to six decimals.
                Assert.Equal(cone, stress.InvariantJ(), 6);
            }
        }
        // At least one step must have yielded; otherwise the cone check never ran.
        Assert.True(failed);
    }

    [Fact]
    public void StepsAfterAReturnThatRunsOutOfIterationsStillYield()
    {
        // The second step needs more Newton iterations than allowed and keeps its trial stress;
        // the later steps must return to the surface again.
        Model model = new Model();
        model[Elastic.E] = 45000; model[Elastic.nu] = 0.35;
        model[Elastic.phi] = 40; model[Elastic.c] = 50;
        model[Cap.X0] = 200; model[Cap.W] = 0.05; model[Cap.D] = 0.1; model[Cap.R] = 0.15;
        DP_cap solver = new DP_cap(model);
        solver.state.SOLVER_PROPERTY_PARAMUPDATE = true;
        for (int i = 0; i < 3; i++) solver.state.stress[i] = -100;
        Tensor stress = new Tensor(6);
        for (int step = 0; step < 4; step++)
        {
            Tensor increment = new Tensor(6);
            // Each axial increment is six times the one in the triaxial test, and the radial
            // strain stays a quarter of it.
            increment[0] = -0.006;
            increment[1] = increment[2] = 0.0015;
            stress = new Tensor(6);
            solver.DruckerPragerCap(ref stress, increment);
            solver.state.stress = stress;
        }
        double phi = 40 * Math.PI / 180;
        double MJP = 2 * Math.Sqrt(3) * Math.Sin(phi) / (3 + Math.Sin(phi));
        double mean = (stress[0] + stress[1] + stress[2]) / 3;
        // After four steps, J may not exceed MJP(50/tan 40° - mean), where 50/tan 40° ≈ 59.6, with
        // 1e-6 of slack.
        Assert.True(stress.InvariantJ() <= MJP * (50 / Math.Tan(phi) - mean) + 1e-6);
    }

    [Fact]
    public void ObjectiveIsZeroAtTheSourceParametersLargerAwayAndInfiniteWhereTheModelFails()
    {
        Model source = Sample();
        List<List<DataXY>> data = new List<List<DataXY>> { new List<DataXY> { HydrostaticData(source, 20) } };
        DataXY limits = new DataXY(new double[] { 50, 0.01, 0.001 }, new double[] { 200, 0.2, 0.1 });
        Activity active = new Activity();
        active.GetActivity(limits);
        TestObjectiveFunction function = new TestObjectiveFunction(data, Sample(),
            Constants.ETestKind.HydrostaticCompression, limits, active);

        // The vector holds X0, W and D; 100, 0.05 and 0.01 are Sample's own values, so the model
        // reproduces the data exactly.
        Assert.True(function.LoadFromVector(new double[] { 100, 0.05, 0.01 }));
        Assert.Equal(0, function.Value, 6);
        // Moving X0 from 100 to 120 must raise the value above 1.
        Assert.True(function.LoadFromVector(new double[] { 120, 0.05, 0.01 }));
        Assert.True(function.Value > 1);

        Model broken = Sample();
        broken[Elastic.nu] = 0.5;
        function = new TestObjectiveFunction(data, broken, Constants.ETestKind.HydrostaticCompression, limits, active);
        // With nu at 0.5 the model fails, so LoadFromVector still accepts the vector but Value
        // becomes infinity.
        Assert.True(function.LoadFromVector(new double[] { 100, 0.05, 0.01 }));
        Assert.Equal(double.PositiveInfinity, function.Value);
        // Two numbers are given where three are needed, and the vector is refused.
        Assert.False(function.LoadFromVector(new double[] { 100, 0.05 }));
    }

    [Fact]
    public void InverseTimesMatrixIsIdentity()
    {
        Tensor a = Tensor.StiffnessMatrix(1000, 0.3);
        // The entries 7 and -3 break the stiffness matrix's symmetry, so the inverse is checked on
        // a general matrix.
        a[0, 3] = 7;
        a[4, 1] = -3;
        Tensor product = a.InverseMatrix() * a;
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                Assert.Equal(i == j ? 1 : 0, product[i, j], 9);
        // Assert.Throws requires exactly Exception, not a subclass of it.
        Assert.Throws<Exception>(() => new Tensor(2, 2).InverseMatrix());
    }
}
