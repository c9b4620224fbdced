/*
 * Collects material parameters from three input controls into one Model and fits part of them to
 * experiment data by repeated SOMA runs. The `parameters` getter builds a fresh Model from the
 * material, hydrostatic and triaxial controls, and the setter hands one Model to all three. When
 * the hydrostatic or triaxial control raises Optimalization, the matching handler runs that
 * control's nRealizations searches, each starting from a new snapshot of the current parameters.
 * It then writes the lowest-error snapshot back through the setter and reports that error to the
 * control. Both handlers reuse the same `_parameters`, `_error` and `_best` fields, clearing them
 * at the start of each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ParamSeeker;

namespace NORRONEX.Solvitra.DP_cap.controls
{
    public partial class PanelDPCap : UserControl
    {
        /// <summary>
        /// One Model per realization of the latest run, indexed like `_error`.
        /// </summary>
        List<Model> _parameters = new List<Model>();
        List<double> _error = new List<double>();
        /// <summary>
        /// Index of the realization with the lowest non-NaN error; stays 0 when every error is NaN.
        /// </summary>
        int _best;

        public PanelDPCap()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Model with parameters that are currently in the panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Model parameters
        {
            get
            {
                // Each read builds a new Model, so callers that add the result to a list get a
                // separate object each time.
                Model result = new Model();
                result[Elastic.E] = ucMaterial_iso1.param[Elastic.E];
                result[Elastic.nu] = ucMaterial_iso1.param[Elastic.nu];
                result[Cap.X0] = ucHC1.param[Cap.X0];
                result[Cap.W] = ucHC1.param[Cap.W];
                result[Cap.D] = ucHC1.param[Cap.D];
                result[Elastic.phi] = ucTC1.param[Elastic.phi];
                result[Elastic.c] = ucTC1.param[Elastic.c];
                result[Cap.R] = ucTC1.param[Cap.R];
                return result;
            }
            set
            {
                ucMaterial_iso1.param = value;
                ucHC1.param = value;
                ucTC1.param = value;
            }
        }
        #endregion

        #region ucHC events

        /// <summary>
        /// Optimalization of parametrs for hydrostatic compression.
        /// </summary>
        /// <param name="sender">Parent.</param>
        /// <param name="e">Standard event.</param>
        private void ucHC_Optimalization(object sender, EventArgs e)
        {
            // Activity is filled from the control's limits; if it reports no active parameters,
            // nothing is optimized and the panel is left unchanged.
            Activity active = new Activity();
            active.GetActivity(ucHC1.limits);

            if (active.numberOfActive != 0)
            {
                // This is null when the event was not raised by a BackgroundWorker.
                BackgroundWorker worker = sender as BackgroundWorker;
                double minimumError = double.PositiveInfinity;
                _error.Clear();
                _parameters.Clear();
                _best = 0;

                for (int i = 0; i < ucHC1.nRealizations; i++)
                {
                    // Every realization starts from the same panel values, because the panel is
                    // only updated after the loop.
                    _parameters.Add(parameters);

                    Individual result = SOMA.GetNewSOMA(new TestObjectiveFunction(ucHC1.experimentData, _parameters[i],
                        Constants.ETestKind.HydrostaticCompression, ucHC1.limits, active),
                    ucHC1.StepSize, ucHC1.PathLength, ucHC1.MaximumMigrations, "Test function optimization").RunAllToOne(worker);

                    // Chromosomes hold only the active parameters, packed in X0, W, D order. For
                    // example, with only W and D active, Chromosomes[0] goes to W and
                    // Chromosomes[1] to D.
                    int index = 0;
                    if (active.activity[0])
                    {
                        _parameters[i][Cap.X0] = result.Chromosomes[index];
                        index++;
                    }
                    if (active.activity[1])
                    {
                        _parameters[i][Cap.W] = result.Chromosomes[index];
                        index++;
                    }
                    if (active.activity[2])
                    {
                        _parameters[i][Cap.D] = result.Chromosomes[index];
                        index++;
                    }

                    _error.Add(result.ValueAsDouble);
                    // NaN errors are never chosen. For example, errors [0.5, NaN, 0.2] give
                    // `_best` = 2 and a minimum of 0.2. If every error is NaN, `_best` stays 0 and
                    // the reported error stays +Infinity.
                    if ((minimumError > _error[i] || i == 0) && !double.IsNaN(_error[i]))
                    {
                        minimumError = _error[i];
                        _best = i;
                    }
                }
                // The setter pushes the winning Model to all three controls.
                parameters = _parameters[_best];
                ucHC1.error = minimumError;
            }
        }

        /// <summary>
        /// Provide current material parameters to Hydrostatic compression user control.
        /// </summary>
        /// <param name="sender">Parent.</param>
        /// <param name="e">Standard event.</param>
        private void ucHC_GetMaterial(object sender, EventArgs e)
        {
            // Gives the control a snapshot built from all three controls at this moment.
            ucHC1.modelParam = parameters;
        }

        #endregion

        #region ucTC events

        /// <summary>
        /// Optimalization of parameters for triaxial compression.
        /// </summary>
        /// <param name="sender">Parent.</param>
        /// <param name="e">Standard event.</param>
        private void ucTC_Optimalization(object sender, EventArgs e)
        {
            // This is only a warning: the optimization below still runs with W and D as they are.
            if (parameters[Cap.W] < 1e-10 || parameters[Cap.D] < 1e-10)
            {
                MessageBox.Show("Triaxial compression: W, D parameters are missing!!!", "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Activity active = new Activity();
            active.GetActivity(ucTC1.limits);

            if (active.numberOfActive != 0)
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                double minimumError = double.PositiveInfinity;
                _error.Clear();
                _parameters.Clear();
                _best = 0;

                for (int i = 0; i < ucTC1.nRealizations; i++)
                {
                    _parameters.Add(parameters);

                    Individual result = SOMA.GetNewSOMA(new TestObjectiveFunction(ucTC1.experimentData, _parameters[i],
                        Constants.ETestKind.TriaxialCompression, ucTC1.limits, active),
                    ucTC1.StepSize, ucTC1.PathLength, ucTC1.MaximumMigrations, "Test function optimization").RunAllToOne(worker);

                    // The order here is c, phi, R, which differs from the getter's phi, c order.
                    // For example, with only phi and R active, Chromosomes[0] goes to phi and
                    // Chromosomes[1] to R.
                    int index = 0;
                    if (active.activity[0])
                    {
                        _parameters[i][Elastic.c] = result.Chromosomes[index];
                        index++;
                    }
                    if (active.activity[1])
                    {
                        _parameters[i][Elastic.phi] = result.Chromosomes[index];
                        index++;
                    }
                    if (active.activity[2])
                    {
                        _parameters[i][Cap.R] = result.Chromosomes[index];
                        index++;
                    }

                    _error.Add(result.ValueAsDouble);
                    // Same selection rule as the hydrostatic run: the lowest non-NaN error wins,
                    // and realization 0 is kept when all errors are NaN.
                    if ((minimumError > _error[i] || i == 0) && !double.IsNaN(_error[i]))
                    {
                        minimumError = _error[i];
                        _best = i;
                    }
                }

                // The fitted W and D from an earlier hydrostatic run carry over, because each
                // snapshot copied them from the hydrostatic control.
                parameters = _parameters[_best];
                ucTC1.error = minimumError;
            }            
        }

        /// <summary>
        /// Provide current material parameters to Triaxial compression user control.
        /// </summary>
        /// <param name="sender">Parent.</param>
        /// <param name="e">Standard event.</param>
        private void ucTC_GetMaterial(object sender, EventArgs e)
        {
            // Gives the control a snapshot built from all three controls at this moment.
            ucTC1.modelParam = parameters;
        }

        #endregion

    }
}
