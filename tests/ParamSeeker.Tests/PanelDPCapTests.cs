using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORRONEX.Garlevio.Controls;
using NORRONEX.Solvitra.DP_cap;
using NORRONEX.Solvitra.DP_cap.controls;
using ParamSeeker;
using Xunit;

// The tests make windows and pump their messages; one at a time keeps each window to itself.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PanelDPCapTests
{
    static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// The Cap Model panel in a shown window, with E and nu typed and the sample's values in the
    /// Value boxes of both tests.
    /// </summary>
    static Form ShowPanel(out ucHC hc, out ucTC tc)
    {
        Form form = new Form { Width = 900, Height = 450 };
        PanelDPCap panel = new PanelDPCap();
        form.Controls.Add(panel);
        form.Show();
        Model sample = CapModelTests.Sample();
        Find<DoubleTextBox>(panel, "dtbE").Value = sample[Elastic.E];
        Find<DoubleTextBox>(panel, "dtbNu").Value = sample[Elastic.nu];
        hc = Find<ucHC>(panel, "ucHC1");
        tc = Find<ucTC>(panel, "ucTC1");
        hc.param = sample;
        tc.param = sample;
        return form;
    }

    static void SetLimits(Control test, double[] min, double[] max)
    {
        for (int i = 0; i < 3; i++)
        {
            Find<DoubleTextBox>(test, "dtbMin" + i).Value = min[i];
            Find<DoubleTextBox>(test, "dtbMax" + i).Value = max[i];
        }
        Find<IntegerTextBox>(test, "itbMigrations").Value = 150;
        // About one SOMA run in twenty settles early; the panel keeps the best of three.
        Find<IntegerTextBox>(test, "itbRealizations").Value = 3;
    }

    /// <summary>
    /// Clicks Run and keeps the window responsive until Run is enabled again.
    /// </summary>
    static void Run(Control test)
    {
        Button run = Find<Button>(test, "btnRun");
        run.PerformClick();
        DateTime end = DateTime.Now.AddMinutes(2);
        while (!run.Enabled && DateTime.Now < end) Application.DoEvents();
        Assert.True(run.Enabled);
    }

    [Fact]
    public void HydrostaticFitFindsX0WD()
    {
        ucHC hc; ucTC tc;
        using (Form form = ShowPanel(out hc, out tc))
        {
            hc.experimentData.Add(new List<DataXY> { CapModelTests.HydrostaticData(CapModelTests.Sample(), 60) });
            SetLimits(hc, new double[] { 60, 0.02, 0.003 }, new double[] { 150, 0.1, 0.03 });
            Run(hc);
            Model fitted = hc.param;
            Assert.InRange(fitted[Cap.X0], 98, 102);
            Assert.InRange(fitted[Cap.W], 0.045, 0.055);
            Assert.InRange(fitted[Cap.D], 0.009, 0.011);
            Assert.True(hc.error < 1);
        }
    }

    [Fact]
    public void TriaxialFitFindsCPhiR()
    {
        ucHC hc; ucTC tc;
        using (Form form = ShowPanel(out hc, out tc))
        {
            tc.experimentData.Add(CapModelTests.TriaxialData(CapModelTests.Sample(), 20, 40));
            SetLimits(tc, new double[] { 2, 20, 0.1 }, new double[] { 20, 40, 1 });
            Run(tc);
            Model fitted = tc.param;
            Assert.Equal(10, fitted[Elastic.c], 0);
            Assert.Equal(30, fitted[Elastic.phi], 0);
            Assert.Equal(0.5, fitted[Cap.R], 1);
            Assert.True(tc.error < 1);
        }
    }

    [Fact]
    public void RunWithNoDataStartsNothing()
    {
        ucHC hc; ucTC tc;
        using (Form form = ShowPanel(out hc, out tc))
        {
            bool started = false;
            hc.Optimalization += delegate { started = true; };
            // Closes the message box that Run shows.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (open != form) open.Close();
            };
            timer.Start();
            Find<Button>(hc, "btnRun").PerformClick();
            timer.Stop();
            Application.DoEvents();
            Assert.False(started);
            Assert.True(Find<Button>(hc, "btnRun").Enabled);
        }
    }
}
