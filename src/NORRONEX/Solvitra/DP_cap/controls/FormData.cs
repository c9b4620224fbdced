/*
 * A dialog for editing experimental XY data kept as a list of names, each holding a list of sets.
 * The name and set combo boxes pick _activeIndex and _activeSet. LoadData copies the lists, reads
 * the line count from the active set and rebuilds the rows of text boxes through
 * nudN_lines_ValueChanged. Box edits are written into the active DataXY objects, and every change
 * ends in Plot. Plot draws the active set, and, when its toggles in _curves are on, a model curve
 * and the same-index sets of the other names.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using NORRONEX.Garlevio.Controls;
using System.ComponentModel;
using ParamSeeker;

namespace NORRONEX.Solvitra.DP_cap.controls
{
	public class FormData : Form
	{
        private int _nlines = 0;                                                // number of active lines (experimental + model)
        private List<DataXY> _activeData = new List<DataXY>();            // list of active Data
        private List<List<DataXY>> _dataList = new List<List<DataXY>>();  // list of all Data
        private int _activeIndex = 0;                                           // index of active Data (index of which will be calculated)
        /// <summary>
        /// Position of the shown set inside the active name's list; the rows edit
        /// _activeData[_activeSet].
        /// </summary>
        private int _activeSet = 0;
        private Model _modelParam = new Model();                            // model parameters
        private Constants.ETestKind _type = Constants.ETestKind.Empty;          // active experimental type: hydrostatic or triaxial compression
        /// <summary>
        /// Slot 0 is the active data, slot 1 the model curve and slot 2 the other names' curves;
        /// Plot reads slots 1 and 2.
        /// </summary>
        private Activity _curves = new Activity();
        /// <summary>
        /// Set by a name change so that the set handler, raised when LoadData resets cbDataSet,
        /// skips its own save prompt.
        /// </summary>
        private bool _nameChanged = false;
        // control for data
        private List<DoubleTextBox> _dtbXData = new List<DoubleTextBox>();
        /// <summary>
        /// These three lists run parallel, with index i belonging to row i; they only grow and are
        /// reused when the line count changes.
        /// </summary>
        private List<DoubleTextBox> _dtbYData = new List<DoubleTextBox>();
        private List<Label> _label = new List<Label>();
        
        /// <summary>
        /// True only during the constructor, so handlers raised by its SelectedIndex assignments
        /// show no save prompt and LoadData leaves _activeSet alone.
        /// </summary>
        private bool _initialization = true;
        
        public FormData(List<List<DataXY>> experimentData, int activeIndex,
                        Model modelParam, Constants.ETestKind type)
		{
			InitializeComponent();
            _activeIndex = activeIndex;
            // CurvesDefault must run before LoadData, because LoadData redraws through Plot, which
            // indexes _curves slots 1 and 2.
            _curves = CurvesDefault();
            LoadData(experimentData, false);
            // name
            cbDataName.Items.Clear();
            for (int i = 0; i < _dataList.Count; i++)
            {
                cbDataName.Items.Add(_dataList[i][_activeSet].name);
            }
            // Moving off the initial -1 raises cbDataName_SelectedIndexChanged, which reloads the
            // data without prompting while _initialization is still true.
            cbDataName.SelectedIndex = _activeIndex;
            // set
            cbDataSet.SelectedIndex = _activeSet;
            // labels
            ChangeLabels(experimentData[activeIndex][0].xLabel, experimentData[activeIndex][0].yLabel);
            _modelParam.Clear();
            _modelParam = modelParam;
            Plot(false, false);
            _initialization = false;
            _type = type;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<DataXY> dataXY
        {
            get
            {
                // Gives one DataXY for every set of the active name, passed through Collection
                // over 0 .. _nlines − 1; the combo box handlers store this list when the user
                // chooses to save.
                List<DataXY> data = new List<DataXY>();
                for (int i = 0; i < _activeData.Count; i++)
                {
                    // With _nlines of zero the range ends at -1.
                    data.Add(_activeData[i].Collection(0, _nlines - 1));
                }
                return data;
            }
        }
        public List<List<DataXY>> ListListDataXY
        {
            get
            {
                // Lists of the other names are copied as lists, so their DataXY objects are
                // shared. The active name's sets are trimmed to the current line count, the same
                // way dataXY trims them.
                List<List<DataXY>> data = new List<List<DataXY>>();
                for (int i = 0; i < _dataList.Count; i++)
                {
                    data.Add(new List<DataXY>());
                    if (i != _activeIndex)
                    {
                        data[i] = new List<DataXY>(_dataList[i]);
                    }
                    else
                    {
                        for (int j = 0; j < _dataList[i].Count; j++)
                        {
                            data[i].Add(_dataList[_activeIndex][j].Collection(0, _nlines - 1));
                        }
                    }
                }
                return data;
            }
            set
            {
                _dataList.Clear();
                _dataList = value;
            }
        }
        public int activeIndex
        {
            get
            {
                return _activeIndex;
            }
            set
            {
                _activeIndex = value;
            }
        }

        #region Input / Output

        /// <summary>
        /// Pads every set of the active name with (0, 0) points up to _nlines and grows the control
        /// lists to cover the set's length. It then rebuilds panel1 from the first _nlines rows and
        /// redraws. Lowering the count only hides rows; the extra points stay in the DataXY until
        /// Collection trims them.
        /// </summary>
        private void nudN_lines_ValueChanged(object sender, EventArgs e)
		{
            _nlines = Convert.ToInt32(nudN_lines.Value);
            // adapt data and controls
            for (int i = _activeData[_activeSet].Count; i < _nlines; i++)
			{
                for (int j = 0; j < _activeData.Count; j++)
                {
                    _activeData[j].Add(0.0, 0.0);
                }
				_label.Add(new Label());
				_dtbXData.Add(new DoubleTextBox());
				_dtbYData.Add(new DoubleTextBox());
			}
            // This covers a set that already holds more points than there are controls, as on
            // first load, so the row loop below cannot run past the control lists.
            for (int i = _label.Count; i < _activeData[_activeSet].Count; i++)
            {
				_label.Add(new Label());
				_dtbXData.Add(new DoubleTextBox());
				_dtbYData.Add(new DoubleTextBox());
            }
            // Old rows are removed and the first _nlines re-added, so a smaller count just drops
            // rows from view.
            panel1.Controls.Clear();
            
            for (int i = 0; i < _nlines; i++)
			{
				_label[i].AutoSize = true;
				_label[i].Location = new System.Drawing.Point(3, 6 + (i * 26));
				_label[i].Name = "line" + i.ToString();
				_label[i].Size = new System.Drawing.Size(37, 13);
				_label[i].Text = (i + 1).ToString();
				
				_dtbXData[i].Location = new System.Drawing.Point(45, 3 + (i * 26));
				_dtbXData[i].Name = "dtbX" + i.ToString();
				_dtbXData[i].Size = new System.Drawing.Size(100, 20);
				// Tab order runs x then y along each row: row 0 gets 1 and 2, and row 1 gets 3 and
				// 4.
				_dtbXData[i].TabIndex = 1 + (i * 2);
				_dtbXData[i].TextAlign = HorizontalAlignment.Right;
				_dtbXData[i].ValueChanged += new System.EventHandler(dtbX_ValueChanged);
				_dtbXData[i].Value = _activeData[_activeSet].x[i];
				
				_dtbYData[i].Location = new System.Drawing.Point(156, 3 + (i * 26));
				_dtbYData[i].Name = "dtbY" + i.ToString();
				_dtbYData[i].Size = new System.Drawing.Size(100, 20);
				_dtbYData[i].TabIndex = 2 + (i * 2);
				_dtbYData[i].TextAlign = HorizontalAlignment.Right;
				_dtbYData[i].ValueChanged += new System.EventHandler(dtbY_ValueChanged);
				_dtbYData[i].Value = _activeData[_activeSet].y[i];

                panel1.Controls.Add(_label[i]);
                panel1.Controls.Add(_dtbXData[i]);
                panel1.Controls.Add(_dtbYData[i]);
			}
            Plot(false, false);
		}

        void dtbX_ValueChanged(object sender, EventArgs e)
        {
            // Any x box change rewrites the x of all first _nlines points from their boxes, not
            // only the edited one; the y handler below does the same for y.
            for (int i = 0; i < _nlines; i++)
            {
                _activeData[_activeSet].x[i] = _dtbXData[i].Value;
            }
            Plot(false, false);
        }
        void dtbY_ValueChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < _nlines; i++)
            {
                _activeData[_activeSet].y[i] = _dtbYData[i].Value;
            }
            Plot(false, false);
        }

        void cbDataName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On OK the active name's list is replaced by the trimmed sets from dataXY. The view
            // then switches to the chosen name at set 0, resets the curve toggles and redraws.
            if (_initialization == false)
            {
                if (System.Windows.Forms.MessageBox.Show("Do you want to save data", _activeData[0].ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    _dataList[_activeIndex].Clear();
                    _dataList[_activeIndex] = new List<DataXY>(dataXY);
                }
            }
            // Must be set before LoadData, which resets cbDataSet and so raises the set handler.
            _nameChanged = true;
            
            _activeIndex = cbDataName.SelectedIndex;
            _activeSet = 0;
            LoadData(_dataList, false);
            _curves = CurvesDefault();
            Plot(false, false);
        }
        void cbDataSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A set change that comes from a name switch skips the prompt, because the name
            // handler has already asked.
            if (_initialization == false && _nameChanged == false)
            {
                if (System.Windows.Forms.MessageBox.Show("Do you want to save data", _activeData[0].ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    _dataList[_activeIndex].Clear();
                    _dataList[_activeIndex] = new List<DataXY>(dataXY);
                }
            }
            
            _activeIndex = cbDataName.SelectedIndex;
            _activeSet = cbDataSet.SelectedIndex;
            cbDataSet.SelectedIndex = _activeSet;
            // setChanged true keeps cbDataSet's items and selection, since rebuilding them would
            // raise this handler again.
            LoadData(_dataList, true);
            _curves = CurvesDefault();
            Plot(false, false);
            // Cleared here so the next user-driven set change asks to save again.
            _nameChanged = false;
        }
        
        public void LoadData(List<List<DataXY>> data, bool setChanged)
        {
        	// Only the lists are copied; the DataXY objects inside are shared with the caller's
        	// data, so edits to points reach them.
        	_dataList = new List<List<DataXY>>(data);
            _nlines = data[_activeIndex][_activeSet].Count;
            _activeData = new List<DataXY>(_dataList[_activeIndex]);
            // Assigning Value raises ValueChanged only when the number differs, so the direct call
            // rebuilds rows for new data even when the count is unchanged.
            nudN_lines.Value = _nlines;
            nudN_lines_ValueChanged(this, EventArgs.Empty);
            if (setChanged == false)
            {
                // sets
                cbDataSet.Items.Clear();
                for (int i = 0; i < _dataList[_activeIndex].Count; i++)
                {
                    cbDataSet.Items.Add(i + 1);
                }
                // During construction the constructor sets cbDataSet itself, so _activeSet is not
                // touched here.
                if (_initialization == false)
                {
                    _activeSet = 0;  // default from change dataname
                    cbDataSet.SelectedIndex = _activeSet;
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Do you want to clear all sets of data", cbDataName.Items[_activeIndex].ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                Clear(sender, e);
            }
        }
		void Clear(object sender, EventArgs e)
		{
			// clear old data
			_nlines = 0;
            // Names and axis labels are saved first because the next step drops the old DataXY
            // objects.
            List<List<string>> oldData = new List<List<string>>();
            int numberOfSets = _dataList[_activeIndex].Count;
            for (int i = 0; i < numberOfSets; i++)
            {
                oldData.Add(new List<string>());
                
                oldData[i].Add(_dataList[_activeIndex][i].name);
                oldData[i].Add(_dataList[_activeIndex][i].xLabel);
                oldData[i].Add(_dataList[_activeIndex][i].yLabel);
            }
            
            // Each set of the active name becomes an empty DataXY that keeps only its name and
            // labels. The reload then takes the line count from these new sets and keeps the set
            // list.
            _dataList[_activeIndex] = new List<DataXY>();
            for (int i = 0; i < numberOfSets; i++)
            {
                _dataList[_activeIndex].Add(new DataXY());
                _dataList[_activeIndex][i].name = oldData[i][0];
                _dataList[_activeIndex][i].xLabel = oldData[i][1];
                _dataList[_activeIndex][i].yLabel = oldData[i][2];
            }
           
            LoadData(_dataList, true);
		}

        private void ChangeLabels(string xLable, string yLable)
        {
            // Axis titles go to the column headers and to the graph panel alike.
            label_x.Text = xLable;
            label_y.Text = yLable;
            graphPanel1.titleX = xLable;
            graphPanel1.titleY = yLable;
        }

        #endregion
        #region Graph

        private void btnDisplayModel_Click(object sender, EventArgs e)
        {
            Plot(true, false);
        }
        private void btnDisplayOther_Click(object sender, EventArgs e)
        {
            Plot(false, true);
        }
        
        /// <summary>
        /// Builds the model curve on the x values of the active set's first _nlines points. The
        /// hydrostatic case passes only the active set. The triaxial case passes every set of the
        /// active name, each cut to _nlines points, and reads x from the active one.
        /// </summary>
        private DataXY ModelData()
        {
            DataXY data;
            switch (_type)
            {
                case Constants.ETestKind.HydrostaticCompression:
                    data = new DataXY(_activeData[_activeSet].Collection(0, _nlines - 1).x,
                                      _modelParam.HydrostaticCompression(_activeData[_activeSet].Collection(0, _nlines - 1)));
                    break;

                case Constants.ETestKind.TriaxialCompression:
                    List<DataXY> activeDataXY = new List<DataXY>();
                    for (int i = 0; i < _activeData.Count; i++)
                    {
                        activeDataXY.Add(new DataXY());
                        // Reads _nlines points from every set, so each set must hold at least that
                        // many.
                        for (int j = 0; j < _nlines; j++)
                        {
                            activeDataXY[i].Add(_activeData[i].x[j], _activeData[i].y[j]);
                        }
                    }
                    data = new DataXY(activeDataXY[_activeSet].x, _modelParam.TriaxialCompression(activeDataXY));
                    break;
                default:
                    // Any other test kind, including the initial Empty, throws; Plot shows the
                    // message as a warning.
                    throw new System.Exception("DP_cap: Controls: FormData: ModelData: wrong case!!!");

            }
            // A curve with non-real values or no points switches the model toggle and its button
            // text off before throwing, so Plot draws without it.
            if (data.OnlyRealNumbers() == false || data.Count == 0)
            {
                btnDisplayModel.Text = "Display model curve";
                _curves.activity[1] = false;
                throw new System.Exception("Model data are incorrect. Control model parameters or empty active experimental data");
            }
            return data;
        }
        /// <summary>
        /// Collects curves in draw order: the active set when there are lines, then the model
        /// curve, then the other names' sets. The two flags toggle those switches first, and the
        /// button text is what decides the new state.
        /// </summary>
        private void Plot(bool changeModel, bool changeOthers)
        {
            List<DataXY> filledData = new List<DataXY>();
            if (_nlines != 0)
            {
                filledData.Add(_activeData[_activeSet].Collection(0, _nlines - 1));
            }
            if (changeModel == true)
            {
                if (btnDisplayModel.Text == "Display model curve")
                {
                    btnDisplayModel.Text = "Hide model curve";
                    _curves.activity[1] = true;
                }
                else
                {
                    btnDisplayModel.Text = "Display model curve";
                    _curves.activity[1] = false;
                }
            }
            if (changeOthers == true)
            {
                if (btnDisplayOther.Text == "Display other curves")
                {
                    btnDisplayOther.Text = "Hide other curves";
                    _curves.activity[2] = true;
                }
                else
                {
                    btnDisplayOther.Text = "Display other curves";
                    _curves.activity[2] = false;
                }
            }
            if (_curves.activity[1] == true)
            {
                try
                {
                    filledData.Add(ModelData());
                }
                catch (Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(exc.Message, "Data plotting", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            if (_curves.activity[2] == true)
            {
                for (int i = 0; i < _dataList.Count; i++)
                {
                    // Names with fewer than _activeSet + 1 sets are skipped; for example, with
                    // _activeSet 2, a name holding two sets adds nothing.
                    if (i != _activeIndex && _activeSet < _dataList[i].Count)
                    {
                        filledData.Add(_dataList[i][_activeSet]);
                    }
                }
            }
            graphPanel1.DrawGraph(filledData);
        }

        /// <summary>
        /// Returns fresh flags with only the active curve on and resets both button texts to match.
        /// The other-curves button is disabled when there is a single name and is not re-enabled
        /// here.
        /// </summary>
        private Activity CurvesDefault()
        {
            Activity activity = new Activity();
            activity.activity.Add(true);
            activity.activity.Add(false);
            activity.activity.Add(false);
            btnDisplayModel.Text = "Display model curve";
            btnDisplayOther.Text = "Display other curves";
            if (_dataList.Count == 1) btnDisplayOther.Enabled = false;
            return activity;
        }

        #endregion
        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbValues;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_y;
        private System.Windows.Forms.Label label_x;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbGraph;
        private ParamSeeker.GraphPanel graphPanel1;
        private System.Windows.Forms.Button btnDisplayModel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDisplayOther;
        private System.Windows.Forms.ComboBox cbDataName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDataSet;
        private System.Windows.Forms.NumericUpDown nudN_lines;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and attaches the handlers for the combo boxes, the line count box
        /// and the display and clear buttons. OK and Cancel close the dialog through their
        /// DialogResult, with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbValues = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_y = new System.Windows.Forms.Label();
            this.label_x = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbGraph = new System.Windows.Forms.GroupBox();
            this.graphPanel1 = new ParamSeeker.GraphPanel();
            this.btnDisplayModel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDisplayOther = new System.Windows.Forms.Button();
            this.cbDataName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDataSet = new System.Windows.Forms.ComboBox();
            this.nudN_lines = new System.Windows.Forms.NumericUpDown();
            this.gbValues.SuspendLayout();
            this.gbGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudN_lines)).BeginInit();
            this.SuspendLayout();
            // 
            // gbValues
            // 
            this.gbValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gbValues.Controls.Add(this.panel1);
            this.gbValues.Controls.Add(this.label_y);
            this.gbValues.Controls.Add(this.label_x);
            this.gbValues.Location = new System.Drawing.Point(4, 85);
            this.gbValues.Name = "gbValues";
            this.gbValues.Size = new System.Drawing.Size(294, 333);
            this.gbValues.TabIndex = 3;
            this.gbValues.TabStop = false;
            this.gbValues.Text = "Values";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(6, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(282, 288);
            this.panel1.TabIndex = 3;
            // 
            // label_y
            // 
            this.label_y.Location = new System.Drawing.Point(165, 16);
            this.label_y.Name = "label_y";
            this.label_y.Size = new System.Drawing.Size(100, 13);
            this.label_y.TabIndex = 7;
            this.label_y.Text = "y";
            this.label_y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_x
            // 
            this.label_x.Location = new System.Drawing.Point(50, 16);
            this.label_x.Name = "label_x";
            this.label_x.Size = new System.Drawing.Size(100, 13);
            this.label_x.TabIndex = 6;
            this.label_x.Text = "x";
            this.label_x.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(136, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Number of lines";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(27, 424);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(123, 424);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 424);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // gbGraph
            // 
            this.gbGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGraph.Controls.Add(this.graphPanel1);
            this.gbGraph.Location = new System.Drawing.Point(304, 32);
            this.gbGraph.Name = "gbGraph";
            this.gbGraph.Size = new System.Drawing.Size(616, 386);
            this.gbGraph.TabIndex = 8;
            this.gbGraph.TabStop = false;
            this.gbGraph.Text = "Graph";
            // 
            // graphPanel1
            // 
            this.graphPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel1.Location = new System.Drawing.Point(3, 16);
            this.graphPanel1.Name = "graphPanel1";
            this.graphPanel1.Size = new System.Drawing.Size(610, 367);
            this.graphPanel1.TabIndex = 0;
            this.graphPanel1.titleX = null;
            this.graphPanel1.titleY = null;
            // 
            // btnDisplayModel
            // 
            this.btnDisplayModel.Location = new System.Drawing.Point(804, 9);
            this.btnDisplayModel.Name = "btnDisplayModel";
            this.btnDisplayModel.Size = new System.Drawing.Size(116, 23);
            this.btnDisplayModel.TabIndex = 7;
            this.btnDisplayModel.Text = "Display model curve";
            this.btnDisplayModel.UseVisualStyleBackColor = true;
            this.btnDisplayModel.Click += new System.EventHandler(this.btnDisplayModel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Data name";
            // 
            // btnDisplayOther
            // 
            this.btnDisplayOther.Location = new System.Drawing.Point(674, 9);
            this.btnDisplayOther.Name = "btnDisplayOther";
            this.btnDisplayOther.Size = new System.Drawing.Size(116, 23);
            this.btnDisplayOther.TabIndex = 12;
            this.btnDisplayOther.Text = "Display other curves";
            this.btnDisplayOther.UseVisualStyleBackColor = true;
            this.btnDisplayOther.Click += new System.EventHandler(this.btnDisplayOther_Click);
            // 
            // cbDataName
            // 
            this.cbDataName.FormattingEnabled = true;
            this.cbDataName.Location = new System.Drawing.Point(77, 11);
            this.cbDataName.Name = "cbDataName";
            this.cbDataName.Size = new System.Drawing.Size(215, 21);
            this.cbDataName.TabIndex = 13;
            this.cbDataName.SelectedIndexChanged += new System.EventHandler(this.cbDataName_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Data set";
            // 
            // cbDataSet
            // 
            this.cbDataSet.FormattingEnabled = true;
            this.cbDataSet.Location = new System.Drawing.Point(77, 48);
            this.cbDataSet.Name = "cbDataSet";
            this.cbDataSet.Size = new System.Drawing.Size(49, 21);
            this.cbDataSet.TabIndex = 15;
            this.cbDataSet.SelectedIndexChanged += new System.EventHandler(this.cbDataSet_SelectedIndexChanged);
            // 
            // nudN_lines
            // 
            this.nudN_lines.Location = new System.Drawing.Point(222, 49);
            this.nudN_lines.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
            this.nudN_lines.Name = "nudN_lines";
            this.nudN_lines.Size = new System.Drawing.Size(68, 20);
            this.nudN_lines.TabIndex = 16;
            this.nudN_lines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudN_lines.ValueChanged += new System.EventHandler(this.nudN_lines_ValueChanged);
            // 
            // FormData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(927, 456);
            this.Controls.Add(this.nudN_lines);
            this.Controls.Add(this.cbDataSet);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbDataName);
            this.Controls.Add(this.btnDisplayOther);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDisplayModel);
            this.Controls.Add(this.gbGraph);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.gbValues);
            this.Controls.Add(this.label1);
            this.Name = "FormData";
            this.Text = "Data";
            this.gbValues.ResumeLayout(false);
            this.gbGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudN_lines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
