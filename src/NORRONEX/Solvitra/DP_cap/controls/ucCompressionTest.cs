/*
 * Lets a user load laboratory data files, set three parameter values with their search ranges, and
 * start a fit. Each loaded file becomes one entry of _experimentData, and cbDataName lists these
 * by name in the same order, so its selected index picks the entry to edit or save. The three
 * parameter rows are built in code after InitializeComponent, and param and limits translate
 * between their text boxes and Model slots through _parameterIndexes. The Optimalization handler
 * runs on the worker thread, can report progress through its sender, and writes results back
 * through the param and error setters, which marshal onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NORRONEX.Garlevio.Controls;
using ParamSeeker;

namespace NORRONEX.Solvitra.DP_cap.controls
{
    /// <summary>
    /// One laboratory test of the cap model: loaded data names, three parameters with their search
    /// limits, and the SOMA settings. Run raises Optimalization on a background worker, with the
    /// worker as sender; ucHC and ucTC set the test kind, file columns and parameter names.
    /// </summary>
    public class ucCompressionTest : UserControl
    {
        Constants.ETestKind _kind;
        int _columns;
        /// <summary>
        /// Row i of the table reads and writes this Model parameter slot.
        /// </summary>
        int[] _parameterIndexes;
        string[] _axisLabels;
        /// <summary>
        /// One entry per loaded file, holding the sets read from it; index order matches the
        /// cbDataName items.
        /// </summary>
        List<List<DataXY>> _experimentData = new List<List<DataXY>>();
        double _error;

        /// <summary>
        /// An exception thrown by a handler ends the worker and is shown from RunWorkerCompleted.
        /// </summary>
        public event EventHandler Optimalization;
        /// <summary>
        /// Raised before the edit form opens, so a handler can fill modelParam, which the form
        /// receives.
        /// </summary>
        public event EventHandler GetMaterialParam;

        /// <summary>
        /// axisLabels holds an x and a y label for each set of a file.
        /// </summary>
        protected ucCompressionTest(Constants.ETestKind kind, int columns, string[] parameterNames, int[] parameterIndexes, string[] axisLabels)
        {
            _kind = kind;
            _columns = columns;
            _parameterIndexes = parameterIndexes;
            _axisLabels = axisLabels;
            InitializeComponent();
            // Rows sit at y 50, 76 and 102, below the Min, Max and Value headers at y 34.
            for (int i = 0; i < 3; i++) AddParameterRow(i, parameterNames[i]);
            // Defaults for the search settings that the properties below read back.
            itbRealizations.Minimum = 1;
            itbRealizations.Value = 1;
            dtbStep.Minimum = 0.1;
            dtbStep.Maximum = 1.0;
            dtbStep.Value = 0.5;
            dtbPath.Minimum = 2;
            dtbPath.Maximum = 3;
            dtbPath.Value = 2;
            itbMigrations.Minimum = 5;
            itbMigrations.Maximum = 5000;
            itbMigrations.Value = 40;
        }

        #region Properties

        /// <summary>
        /// A new Model holding the three values; set shows a Model's three, also from another
        /// thread.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Model param
        {
            get
            {
                Model result = new Model();
                // Each get builds a fresh Model, so changing it does not touch the text boxes.
                for (int i = 0; i < 3; i++) result.parameters[_parameterIndexes[i]] = _value[i].Value;
                return result;
            }
            set
            {
                if (InvokeRequired)
                {
                    // Invoke waits for the UI thread, which re-enters this setter with
                    // InvokeRequired false.
                    Invoke(new MethodInvoker(delegate { param = value; }));
                    return;
                }
                for (int i = 0; i < 3; i++) _value[i].Value = value.parameters[_parameterIndexes[i]];
            }
        }

        /// <summary>
        /// One row a parameter: x is its Min, y its Max.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataXY limits
        {
            get
            {
                DataXY result = new DataXY();
                // Row i becomes limits.x[i] and limits.y[i], the range TestObjectiveFunction gives
                // parameter i.
                for (int i = 0; i < 3; i++) result.Add(_min[i].Value, _max[i].Value);
                return result;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<List<DataXY>> experimentData
        {
            get { return _experimentData; }
            set
            {
                // An empty list leaves the combo box with no selection; otherwise the last name is
                // selected.
                _experimentData = value;
                cbDataName.Items.Clear();
                foreach (List<DataXY> sets in _experimentData) cbDataName.Items.Add(sets[0].name);
                if (cbDataName.Items.Count > 0) cbDataName.SelectedIndex = cbDataName.Items.Count - 1;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Model modelParam { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int nRealizations { get { return itbRealizations.Value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double StepSize { get { return dtbStep.Value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double PathLength { get { return dtbPath.Value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int MaximumMigrations { get { return itbMigrations.Value; } }

        /// <summary>
        /// Error of the last fit, shown read-only; it may be set from another thread.
        /// </summary>
        public double error
        {
            get { return _error; }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { error = value; }));
                    return;
                }
                _error = value;
                tbError.Text = Common.DoubleToString(value);
            }
        }

        #endregion

        bool HasData()
        {
            // Load, Edit, Save and Run all stop here when no file is loaded.
            if (_experimentData.Count != 0) return true;
            MessageBox.Show("No experimetal data loaded.\nThe analysis can not be performed.");
            return false;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            List<DataXY> sets;
            try
            {
                // On a read failure nothing is added and the current list stays unchanged.
                sets = DataXY.ReadFromFile(dialog.FileName, _columns);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Load", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < sets.Count; i++)
            {
                // All sets from one file share the file name; set i takes labels 2i and 2i+1, so
                // the single hydrostatic set takes entries 0 and 1.
                sets[i].name = Path.GetFileName(dialog.FileName);
                sets[i].xLabel = _axisLabels[2 * i];
                sets[i].yLabel = _axisLabels[2 * i + 1];
            }
            _experimentData.Add(sets);
            // The list is extended in place, so the combo box is updated by hand instead of
            // through the experimentData setter.
            cbDataName.Items.Add(sets[0].name);
            cbDataName.SelectedIndex = cbDataName.Items.Count - 1;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!HasData()) return;
            if (GetMaterialParam != null) GetMaterialParam(this, EventArgs.Empty);
            // FormData edits the sets it is given, so it gets copies and Cancel leaves these as they were.
            List<List<DataXY>> copy = _experimentData.ConvertAll(sets => sets.ConvertAll(set => new DataXY(set)));
            FormData form = new FormData(copy, cbDataName.SelectedIndex, modelParam, _kind);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Read before the setter below, which selects the last name; the form's active
                // index is restored afterwards.
                int active = form.activeIndex;
                experimentData = form.ListListDataXY;
                cbDataName.SelectedIndex = active;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!HasData()) return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // Only the selected file's sets are written, with the column count of this test kind.
            DataXY.WriteToFile(dialog.FileName, _experimentData[cbDataName.SelectedIndex], _columns);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (!HasData()) return;
            // Stays disabled until RunWorkerCompleted, since RunWorkerAsync throws while the
            // worker is still busy.
            btnRun.Enabled = false;
            progressBar1.Value = 0;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is backgroundWorker1, which a handler can use for ReportProgress because
            // WorkerReportsProgress is set.
            if (Optimalization != null) Optimalization(sender, EventArgs.Empty);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A ProgressBar throws on values above its Maximum, which is 100 by default, so larger
            // reports are capped.
            progressBar1.Value = Math.Min(100, e.ProgressPercentage);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnRun.Enabled = true;
            // Error is set when the DoWork handler threw; the button is enabled again in either
            // case.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Optimalization", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region Component Designer generated code

        /// <summary>
        /// Filled by AddParameterRow, with index i being table row i.
        /// </summary>
        private DoubleTextBox[] _min = new DoubleTextBox[3];
        private DoubleTextBox[] _max = new DoubleTextBox[3];
        private DoubleTextBox[] _value = new DoubleTextBox[3];
        private System.Windows.Forms.ComboBox cbDataName;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label labelRealizations;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Label labelMigrations;
        private System.Windows.Forms.Label labelError;
        private NORRONEX.Garlevio.Controls.IntegerTextBox itbRealizations;
        private NORRONEX.Garlevio.Controls.DoubleTextBox dtbStep;
        private NORRONEX.Garlevio.Controls.DoubleTextBox dtbPath;
        private NORRONEX.Garlevio.Controls.IntegerTextBox itbMigrations;
        private System.Windows.Forms.TextBox tbError;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Row i of the parameter table: name, Min, Max and Value, 26 px apart.
        /// </summary>
        private void AddParameterRow(int i, string name)
        {
            Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            // Each label sits 3 px lower than its boxes so its text lines up with theirs.
            label.Location = new System.Drawing.Point(3, 53 + i * 26);
            label.Name = "labelParameter" + i;
            label.Text = name;
            this.Controls.Add(label);
            // Tab indexes 10 + 3i to 12 + 3i run Min, Max, Value row by row (row 1 gets 13, 14,
            // 15), all before the search settings at 20 and up.
            _min[i] = AddBox("dtbMin" + i, 110, 50 + i * 26, 10 + i * 3);
            _max[i] = AddBox("dtbMax" + i, 210, 50 + i * 26, 11 + i * 3);
            _value[i] = AddBox("dtbValue" + i, 310, 50 + i * 26, 12 + i * 3);
        }

        private DoubleTextBox AddBox(string name, int x, int y, int tabIndex)
        {
            DoubleTextBox box = new NORRONEX.Garlevio.Controls.DoubleTextBox();
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(94, 20);
            box.TabIndex = tabIndex;
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Fixed layout: the search settings at y 131 and 157 and Run at y 182 sit below the last
        /// parameter row, which ends at y 122.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbDataName = new System.Windows.Forms.ComboBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.labelRealizations = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.labelPath = new System.Windows.Forms.Label();
            this.labelMigrations = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.itbRealizations = new NORRONEX.Garlevio.Controls.IntegerTextBox();
            this.dtbStep = new NORRONEX.Garlevio.Controls.DoubleTextBox();
            this.dtbPath = new NORRONEX.Garlevio.Controls.DoubleTextBox();
            this.itbMigrations = new NORRONEX.Garlevio.Controls.IntegerTextBox();
            this.tbError = new System.Windows.Forms.TextBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // cbDataName
            // 
            this.cbDataName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataName.Location = new System.Drawing.Point(3, 4);
            this.cbDataName.Name = "cbDataName";
            this.cbDataName.Size = new System.Drawing.Size(160, 21);
            this.cbDataName.TabIndex = 0;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(172, 3);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(251, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(330, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(110, 34);
            this.labelMin.Name = "labelMin";
            this.labelMin.Text = "Min";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(210, 34);
            this.labelMax.Name = "labelMax";
            this.labelMax.Text = "Max";
            // 
            // labelValue
            // 
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(310, 34);
            this.labelValue.Name = "labelValue";
            this.labelValue.Text = "Value";
            // 
            // labelRealizations
            // 
            this.labelRealizations.AutoSize = true;
            this.labelRealizations.Location = new System.Drawing.Point(3, 134);
            this.labelRealizations.Name = "labelRealizations";
            this.labelRealizations.Text = "Realizations";
            // 
            // itbRealizations
            // 
            this.itbRealizations.Location = new System.Drawing.Point(110, 131);
            this.itbRealizations.Name = "itbRealizations";
            this.itbRealizations.Size = new System.Drawing.Size(94, 20);
            this.itbRealizations.TabIndex = 20;
            // 
            // labelStep
            // 
            this.labelStep.AutoSize = true;
            this.labelStep.Location = new System.Drawing.Point(210, 134);
            this.labelStep.Name = "labelStep";
            this.labelStep.Text = "Step Size";
            // 
            // dtbStep
            // 
            this.dtbStep.Location = new System.Drawing.Point(310, 131);
            this.dtbStep.Name = "dtbStep";
            this.dtbStep.Size = new System.Drawing.Size(94, 20);
            this.dtbStep.TabIndex = 21;
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(3, 160);
            this.labelPath.Name = "labelPath";
            this.labelPath.Text = "Path Length";
            // 
            // dtbPath
            // 
            this.dtbPath.Location = new System.Drawing.Point(110, 157);
            this.dtbPath.Name = "dtbPath";
            this.dtbPath.Size = new System.Drawing.Size(94, 20);
            this.dtbPath.TabIndex = 22;
            // 
            // labelMigrations
            // 
            this.labelMigrations.AutoSize = true;
            this.labelMigrations.Location = new System.Drawing.Point(210, 160);
            this.labelMigrations.Name = "labelMigrations";
            this.labelMigrations.Text = "Max Migrations";
            // 
            // itbMigrations
            // 
            this.itbMigrations.Location = new System.Drawing.Point(310, 157);
            this.itbMigrations.Name = "itbMigrations";
            this.itbMigrations.Size = new System.Drawing.Size(94, 20);
            this.itbMigrations.TabIndex = 23;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(3, 182);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 24;
            this.btnRun.Text = "Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(84, 182);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(120, 23);
            this.progressBar1.TabIndex = 25;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Location = new System.Drawing.Point(210, 187);
            this.labelError.Name = "labelError";
            this.labelError.Text = "Error";
            // 
            // tbError
            // 
            this.tbError.Location = new System.Drawing.Point(310, 184);
            this.tbError.Name = "tbError";
            this.tbError.ReadOnly = true;
            this.tbError.Size = new System.Drawing.Size(94, 20);
            this.tbError.TabIndex = 26;
            this.tbError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // ucCompressionTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cbDataName);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelRealizations);
            this.Controls.Add(this.itbRealizations);
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.dtbStep);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.dtbPath);
            this.Controls.Add(this.labelMigrations);
            this.Controls.Add(this.itbMigrations);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.tbError);
            this.Name = "ucCompressionTest";
            this.Size = new System.Drawing.Size(408, 207);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
