/*
 * Lets the user load a measured pore-pressure-versus-time curve, set min/max search ranges for six
 * Cam-Clay parameters and optimizer settings, and run a backward analysis. The domain array holds
 * the ranges and UpdateBoxes pushes them into the text boxes. A run reads the boxes back, builds
 * an objective function over the loaded data and hands it to a WorkerForm. On success the fitted
 * parameters fill the Value boxes and the graph shows the measured curve next to the simulated
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORRONEX.Garlevio.Controls;

namespace ParamSeeker {
  public class PanelIC : UserControl {

    DataXY ed; // experimental data
    CamClayParameters ccp;
    /// <summary>
    /// Ranges in index order kappa, lambda, e0, pc, K0, m; only feeds the boxes, since a run reads
    /// the boxes directly.
    /// </summary>
    IDomain[] domain;

    /// <summary>
    /// Curves drawn on the graph; each load appends, a successful run replaces the list with two
    /// curves.
    /// </summary>
    List<DataXY> dataList = new List<DataXY>();

    /// <summary>
    /// Length of domain; must cover the six indices 0..5 used throughout.
    /// </summary>
    int dim = 6;

    public PanelIC() {
      InitializeComponent();
      graphPanel1.titleX = "Time [min]";
      graphPanel1.titleY = "Pore pressure [kPa]";
      SetLimits();
      // The array must exist before SetDefaultRanges writes into it, and SetLimits runs first so
      // the boxes have their bounds before defaults are written.
      domain = new DomainSimple[dim];
      SetDefaultRanges();
      SetLimitsOptimizer();
      SetDefaultValuesOptimizer();
    }

    /// <summary>
    /// Cancelling leaves the previous data and label untouched; a missing file clears ed so a run
    /// is refused.
    /// </summary>
    void LoadData() {

      OpenFileDialog fDialog = new OpenFileDialog();
      fDialog.InitialDirectory = ".\\";
      fDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
      fDialog.FilterIndex = 0;
      fDialog.RestoreDirectory = false;
      if (fDialog.ShowDialog() == DialogResult.Cancel)
        return;
      FileInfo fi = new FileInfo(fDialog.FileName);
      if (!fi.Exists) {
        MessageBox.Show("File does not exist.");
        ed = null;
        label2.Text = "No file loaded";
      } else {
        ed = new DataXY(fi);
        label2.Text = fi.Name;
        // Loaded curves accumulate on the graph until a successful run clears the list.
        dataList.Add(ed);
        graphPanel1.DrawGraph(dataList);
      }
    }

    void DisplayData() {
      using (DataForm form = new DataForm(ed))
        form.ShowDialog();
    }

    /// <summary>
    /// Sets default values for parameters range.
    /// </summary>
    void SetDefaultRanges() {
      domain[0] = new DomainSimple(0.0001, 0.1);
      domain[1] = new DomainSimple(0.001, 1);
      domain[2] = new DomainSimple(0.2, 5);
      domain[3] = new DomainSimple(1, 200);
      domain[4] = new DomainSimple(1E-10, 0.0001);
      domain[5] = new DomainSimple(1, 10);
      UpdateBoxes();
    }

    /// <summary>
    /// Sets maximal values for parameters range.
    /// </summary>
    void SetMaximalRanges() {
      // Uses the box bounds from SetLimits, so kappa spans 1E-6 to 10, pc 1 to 10000, and so on.
      domain[0] = new DomainSimple(kappaMin.Minimum, kappaMax.Maximum);
      domain[1] = new DomainSimple(lambdaMin.Minimum, lambdaMax.Maximum);
      domain[2] = new DomainSimple(e0Min.Minimum, e0Max.Maximum);
      domain[3] = new DomainSimple(pcMin.Minimum, pcMax.Maximum);
      domain[4] = new DomainSimple(K0Min.Minimum, K0Max.Maximum);
      domain[5] = new DomainSimple(mMin.Minimum, mMax.Maximum);
      UpdateBoxes();
    }

    void UpdateBoxes() {
      kappaMin.Value = domain[0].Min;
      kappaMax.Value = domain[0].Max;
      lambdaMin.Value = domain[1].Min;
      lambdaMax.Value = domain[1].Max;
      e0Min.Value = domain[2].Min;
      e0Max.Value = domain[2].Max;
      pcMin.Value = domain[3].Min;
      pcMax.Value = domain[3].Max;
      K0Min.Value = domain[4].Min;
      K0Max.Value = domain[4].Max;
      mMin.Value = domain[5].Min;
      mMax.Value = domain[5].Max;
    }

    /// <summary>
    /// ccp is null until a run succeeds, so the Value boxes stay as they are before that.
    /// </summary>
    void UpdateCCP() {
      if (ccp != null) {
        kappa.Value = ccp.kappa;
        lambda.Value = ccp.lambda;
        e0.Value = ccp.e0;
        pc.Value = ccp.pc;
        K0.Value = ccp.K0;
        m.Value = ccp.m;
      }
    }

    /// <summary>
    /// Min and max boxes of a parameter share the same bounds.
    /// </summary>
    void SetLimits() {
      kappaMin.Minimum = kappaMax.Minimum = 1E-6;
      kappaMin.Maximum = kappaMax.Maximum = 10;
      lambdaMin.Minimum = lambdaMax.Minimum = 1E-5;
      lambdaMin.Maximum = lambdaMax.Maximum = 100;
      e0Min.Minimum = e0Max.Minimum = 0.001;
      e0Min.Maximum = e0Max.Maximum = 100;
      pcMin.Minimum = pcMax.Minimum = 1;
      pcMin.Maximum = pcMax.Maximum = 10000;
      K0Min.Minimum = K0Max.Minimum = 1E-12;
      K0Min.Maximum = K0Max.Maximum = 1;
      mMin.Minimum = mMax.Minimum = 0.01;
      mMin.Maximum = mMax.Maximum = 100;

    }

    /// <summary>
    /// Defaults of 0.5, 2 and 40 all fall inside these bounds.
    /// </summary>
    void SetLimitsOptimizer() {
      box_step.Minimum = 0.1;
      box_step.Maximum = 1.0;
      box_pathLength.Minimum = 2;
      box_pathLength.Maximum = 3;
      box_maxMigrations.Minimum = 5;
      box_maxMigrations.Maximum = 5000;
    }

    void SetDefaultValuesOptimizer() {
      box_step.Value = 0.5;
      box_pathLength.Value = 2;
      box_maxMigrations.Value = 40;
    }

    void RunOptimizer() {
      if (ed == null) {
        MessageBox.Show("No experimetal data loaded.\nThe analysis can not be performed.");
      } else {
        // Domain slots follow the same parameter order as the domain array; values come from the
        // boxes, so manual edits count.
        IObjectiveFunction function = new TestObjectiveFunction(ed);
        function.Domain[0] = new DomainSimple(kappaMin.Value, kappaMax.Value);
        function.Domain[1] = new DomainSimple(lambdaMin.Value, lambdaMax.Value);
        function.Domain[2] = new DomainSimple(e0Min.Value, e0Max.Value);
        function.Domain[3] = new DomainSimple(pcMin.Value, pcMax.Value);
        function.Domain[4] = new DomainSimple(K0Min.Value, K0Max.Value);
        function.Domain[5] = new DomainSimple(mMin.Value, mMax.Value);
        // The dialog performs the search; its step, path length and migration count come from the
        // optimizer boxes.
        WorkerForm form = new WorkerForm(function, box_step.Value, box_pathLength.Value, box_maxMigrations.Value);
        DialogResult result = form.ShowDialog();
        if (result == DialogResult.OK) {
          ccp = form.ccp;
          UpdateCCP();
          // Re-simulates with the fitted parameters over the measured x range and step so the two
          // curves line up on the graph.
          IsotropicConsolidation ic = new IsotropicConsolidation(ccp, ed.Xmax, ed.DeltaX);
          dataList.Clear();
          dataList.Add(ed);
          dataList.Add(ic.data);
          graphPanel1.DrawGraph(dataList);
        }
        // Disposed whether or not the dialog returned OK.
        form.Dispose();
      }
    }

    // Button Load
    void button1_Click(object sender, EventArgs e) {
      LoadData();
    }

    // Button Display
    void button2_Click(object sender, EventArgs e) {
      DisplayData();
    }

    // Button Default Range
    void button4_Click(object sender, EventArgs e) {
      SetDefaultRanges();
    }

    // Button Maximal Range
    void button3_Click(object sender, EventArgs e) {
      SetMaximalRanges();
    }

    // Button Default Values
    void button5_Click(object sender, EventArgs e) {
      SetDefaultValuesOptimizer();
    }

    // Button Run
    void button6_Click(object sender, EventArgs e) {
      RunOptimizer();
    }

    GroupBox groupBox1;
    Button button2;
    Button button1;
    Label label2;
    Label label1;
    Button button5;
    GroupBox groupBox3;
    Button button6;
    Label label11;
    Label label12;
    Label label13;
    /// <summary>
    /// Optimizer settings, read as step, path length and migration limit in RunOptimizer.
    /// </summary>
    IntegerTextBox box_maxMigrations;
    DoubleTextBox box_pathLength;
    DoubleTextBox box_step;
    GroupBox groupBox4;
    GraphPanel graphPanel1;
    Panel panel1;
    GroupBox groupBox2;
    Button button3;
    Button button4;
    Label label8;
    Label label7;
    Label label6;
    /// <summary>
    /// Min and max range boxes per parameter.
    /// </summary>
    DoubleTextBox mMax;
    DoubleTextBox mMin;
    Label label5;
    DoubleTextBox K0Max;
    DoubleTextBox K0Min;
    Label label4;
    DoubleTextBox pcMax;
    DoubleTextBox pcMin;
    Label label3;
    DoubleTextBox e0Max;
    DoubleTextBox e0Min;
    Label label9;
    DoubleTextBox lambdaMax;
    DoubleTextBox lambdaMin;
    Label label10;
    DoubleTextBox kappaMax;
    DoubleTextBox kappaMin;
    Label label14;
    /// <summary>
    /// Value boxes showing the fitted parameters.
    /// </summary>
    DoubleTextBox m;
    DoubleTextBox K0;
    DoubleTextBox pc;
    DoubleTextBox e0;
    DoubleTextBox lambda;
    DoubleTextBox kappa;

    System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The left panel scrolls and stays anchored to the left, while the graph group is anchored on
    /// all sides so it stretches with the control.
    /// </summary>
    void InitializeComponent() {
      groupBox1 = new GroupBox();
      button2 = new Button();
      button1 = new Button();
      label2 = new Label();
      label1 = new Label();
      button5 = new Button();
      groupBox3 = new GroupBox();
      button6 = new Button();
      label11 = new Label();
      label12 = new Label();
      label13 = new Label();
      box_maxMigrations = new IntegerTextBox();
      box_pathLength = new DoubleTextBox();
      box_step = new DoubleTextBox();
      groupBox4 = new GroupBox();
      graphPanel1 = new GraphPanel();
      panel1 = new Panel();
      groupBox2 = new GroupBox();
      label14 = new Label();
      m = new DoubleTextBox();
      K0 = new DoubleTextBox();
      pc = new DoubleTextBox();
      e0 = new DoubleTextBox();
      lambda = new DoubleTextBox();
      kappa = new DoubleTextBox();
      button3 = new Button();
      button4 = new Button();
      label8 = new Label();
      label7 = new Label();
      label6 = new Label();
      mMax = new DoubleTextBox();
      mMin = new DoubleTextBox();
      label5 = new Label();
      K0Max = new DoubleTextBox();
      K0Min = new DoubleTextBox();
      label4 = new Label();
      pcMax = new DoubleTextBox();
      pcMin = new DoubleTextBox();
      label3 = new Label();
      e0Max = new DoubleTextBox();
      e0Min = new DoubleTextBox();
      label9 = new Label();
      lambdaMax = new DoubleTextBox();
      lambdaMin = new DoubleTextBox();
      label10 = new Label();
      kappaMax = new DoubleTextBox();
      kappaMin = new DoubleTextBox();
      groupBox1.SuspendLayout();
      groupBox3.SuspendLayout();
      groupBox4.SuspendLayout();
      panel1.SuspendLayout();
      groupBox2.SuspendLayout();
      SuspendLayout();
      //
      // groupBox1
      //
      groupBox1.Controls.Add(button2);
      groupBox1.Controls.Add(button1);
      groupBox1.Controls.Add(label2);
      groupBox1.Controls.Add(label1);
      groupBox1.Location = new Point(3, 0);
      groupBox1.Name = "groupBox1";
      groupBox1.Size = new Size(306, 65);
      groupBox1.TabIndex = 0;
      groupBox1.TabStop = false;
      groupBox1.Text = "Experimental Data";
      //
      // button2
      //
      button2.Location = new Point(87, 32);
      button2.Name = "button2";
      button2.Size = new Size(75, 23);
      button2.TabIndex = 3;
      button2.Text = "Display";
      button2.UseVisualStyleBackColor = true;
      button2.Click += new EventHandler(button2_Click);
      //
      // button1
      //
      button1.Location = new Point(6, 32);
      button1.Name = "button1";
      button1.Size = new Size(75, 23);
      button1.TabIndex = 2;
      button1.Text = "Load";
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler(button1_Click);
      //
      // label2
      //
      label2.AutoSize = true;
      label2.Location = new Point(62, 16);
      label2.Name = "label2";
      label2.Size = new Size(72, 13);
      label2.TabIndex = 1;
      label2.Text = "No file loaded";
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(6, 16);
      label1.Name = "label1";
      label1.Size = new Size(50, 13);
      label1.TabIndex = 0;
      label1.Text = "Input file:";
      //
      // button5
      //
      button5.Location = new Point(9, 95);
      button5.Name = "button5";
      button5.Size = new Size(93, 23);
      button5.TabIndex = 7;
      button5.Text = "Default Values";
      button5.UseVisualStyleBackColor = true;
      button5.Click += new EventHandler(button5_Click);
      //
      // groupBox3
      //
      groupBox3.Controls.Add(button5);
      groupBox3.Controls.Add(button6);
      groupBox3.Controls.Add(label11);
      groupBox3.Controls.Add(label12);
      groupBox3.Controls.Add(label13);
      groupBox3.Controls.Add(box_maxMigrations);
      groupBox3.Controls.Add(box_pathLength);
      groupBox3.Controls.Add(box_step);
      groupBox3.Location = new Point(3, 71);
      groupBox3.Name = "groupBox3";
      groupBox3.Size = new Size(306, 127);
      groupBox3.TabIndex = 2;
      groupBox3.TabStop = false;
      groupBox3.Text = "Backward Analysis";
      //
      // button6
      //
      button6.Location = new Point(114, 95);
      button6.Name = "button6";
      button6.Size = new Size(100, 23);
      button6.TabIndex = 6;
      button6.Text = "Run Analysis";
      button6.UseVisualStyleBackColor = true;
      button6.Click += new EventHandler(button6_Click);
      //
      // label11
      //
      label11.AutoSize = true;
      label11.Location = new Point(6, 72);
      label11.Name = "label11";
      label11.Size = new Size(102, 13);
      label11.TabIndex = 5;
      label11.Text = "Maximum Migrations";
      //
      // label12
      //
      label12.AutoSize = true;
      label12.Location = new Point(6, 46);
      label12.Name = "label12";
      label12.Size = new Size(65, 13);
      label12.TabIndex = 4;
      label12.Text = "Path Length";
      //
      // label13
      //
      label13.AutoSize = true;
      label13.Location = new Point(6, 20);
      label13.Name = "label13";
      label13.Size = new Size(52, 13);
      label13.TabIndex = 3;
      label13.Text = "Step Size";
      //
      // box_maxMigrations
      //
      box_maxMigrations.Location = new Point(114, 69);
      box_maxMigrations.Name = "box_maxMigrations";
      box_maxMigrations.Size = new Size(100, 20);
      box_maxMigrations.TabIndex = 2;
      //
      // box_pathLength
      //
      box_pathLength.Location = new Point(114, 43);
      box_pathLength.Name = "box_pathLength";
      box_pathLength.Size = new Size(100, 20);
      box_pathLength.TabIndex = 1;
      //
      // box_step
      //
      box_step.Location = new Point(114, 17);
      box_step.Name = "box_step";
      box_step.Size = new Size(100, 20);
      box_step.TabIndex = 0;
      //
      // groupBox4
      //
      groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      groupBox4.Controls.Add(graphPanel1);
      groupBox4.Location = new Point(315, 0);
      groupBox4.Name = "groupBox4";
      groupBox4.Size = new Size(519, 487);
      groupBox4.TabIndex = 3;
      groupBox4.TabStop = false;
      groupBox4.Text = "Graph Area";
      //
      // graphPanel1
      //
      graphPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      graphPanel1.Location = new Point(6, 16);
      graphPanel1.Name = "graphPanel1";
      graphPanel1.Size = new Size(507, 465);
      graphPanel1.TabIndex = 0;
      graphPanel1.titleX = null;
      graphPanel1.titleY = null;
      //
      // panel1
      //
      panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
      panel1.AutoScroll = true;
      panel1.Controls.Add(groupBox1);
      panel1.Controls.Add(groupBox3);
      panel1.Controls.Add(groupBox2);
      panel1.Location = new Point(0, 0);
      panel1.Name = "panel1";
      panel1.Size = new Size(314, 490);
      panel1.TabIndex = 4;
      //
      // groupBox2
      //
      groupBox2.Controls.Add(label14);
      groupBox2.Controls.Add(m);
      groupBox2.Controls.Add(K0);
      groupBox2.Controls.Add(pc);
      groupBox2.Controls.Add(e0);
      groupBox2.Controls.Add(lambda);
      groupBox2.Controls.Add(kappa);
      groupBox2.Controls.Add(button3);
      groupBox2.Controls.Add(button4);
      groupBox2.Controls.Add(label8);
      groupBox2.Controls.Add(label7);
      groupBox2.Controls.Add(label6);
      groupBox2.Controls.Add(mMax);
      groupBox2.Controls.Add(mMin);
      groupBox2.Controls.Add(label5);
      groupBox2.Controls.Add(K0Max);
      groupBox2.Controls.Add(K0Min);
      groupBox2.Controls.Add(label4);
      groupBox2.Controls.Add(pcMax);
      groupBox2.Controls.Add(pcMin);
      groupBox2.Controls.Add(label3);
      groupBox2.Controls.Add(e0Max);
      groupBox2.Controls.Add(e0Min);
      groupBox2.Controls.Add(label9);
      groupBox2.Controls.Add(lambdaMax);
      groupBox2.Controls.Add(lambdaMin);
      groupBox2.Controls.Add(label10);
      groupBox2.Controls.Add(kappaMax);
      groupBox2.Controls.Add(kappaMin);
      groupBox2.Location = new Point(3, 204);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new Size(306, 220);
      groupBox2.TabIndex = 1;
      groupBox2.TabStop = false;
      groupBox2.Text = "Parameters";
      //
      // label14
      //
      label14.AutoSize = true;
      label14.Location = new Point(245, 16);
      label14.Name = "label14";
      label14.Size = new Size(34, 13);
      label14.TabIndex = 21;
      label14.Text = "Value";
      //
      // m
      //
      m.Location = new Point(248, 162);
      m.Name = "m";
      m.Size = new Size(48, 20);
      m.TabIndex = 26;
      //
      // K0
      //
      K0.Location = new Point(248, 136);
      K0.Name = "K0";
      K0.Size = new Size(48, 20);
      K0.TabIndex = 25;
      //
      // pc
      //
      pc.Location = new Point(248, 110);
      pc.Name = "pc";
      pc.Size = new Size(48, 20);
      pc.TabIndex = 24;
      //
      // e0
      //
      e0.Location = new Point(248, 84);
      e0.Name = "e0";
      e0.Size = new Size(48, 20);
      e0.TabIndex = 23;
      //
      // lambda
      //
      lambda.Location = new Point(248, 58);
      lambda.Name = "lambda";
      lambda.Size = new Size(48, 20);
      lambda.TabIndex = 22;
      //
      // kappa
      //
      kappa.Location = new Point(248, 32);
      kappa.Name = "kappa";
      kappa.Size = new Size(48, 20);
      kappa.TabIndex = 20;
      //
      // button3
      //
      button3.Location = new Point(112, 192);
      button3.Name = "button3";
      button3.Size = new Size(100, 23);
      button3.TabIndex = 19;
      button3.Text = "Maximal Range";
      button3.UseVisualStyleBackColor = true;
      button3.Click += new EventHandler(button3_Click);
      //
      // button4
      //
      button4.Location = new Point(6, 192);
      button4.Name = "button4";
      button4.Size = new Size(100, 23);
      button4.TabIndex = 18;
      button4.Text = "Default Range";
      button4.UseVisualStyleBackColor = true;
      button4.Click += new EventHandler(button4_Click);
      //
      // label8
      //
      label8.AutoSize = true;
      label8.Location = new Point(191, 16);
      label8.Name = "label8";
      label8.Size = new Size(27, 13);
      label8.TabIndex = 1;
      label8.Text = "Max";
      //
      // label7
      //
      label7.AutoSize = true;
      label7.Location = new Point(137, 16);
      label7.Name = "label7";
      label7.Size = new Size(24, 13);
      label7.TabIndex = 17;
      label7.Text = "Min";
      //
      // label6
      //
      label6.AutoSize = true;
      label6.Location = new Point(9, 165);
      label6.Name = "label6";
      label6.Size = new Size(66, 13);
      label6.TabIndex = 15;
      label6.Text = "Parameter m";
      //
      // mMax
      //
      mMax.Location = new Point(194, 162);
      mMax.Name = "mMax";
      mMax.Size = new Size(48, 20);
      mMax.TabIndex = 16;
      //
      // mMin
      //
      mMin.Location = new Point(140, 162);
      mMin.Name = "mMin";
      mMin.Size = new Size(48, 20);
      mMin.TabIndex = 14;
      //
      // label5
      //
      label5.AutoSize = true;
      label5.Location = new Point(9, 139);
      label5.Name = "label5";
      label5.Size = new Size(125, 13);
      label5.TabIndex = 12;
      label5.Text = "Coeficient of Permeability";
      //
      // K0Max
      //
      K0Max.Location = new Point(194, 136);
      K0Max.Name = "K0Max";
      K0Max.Size = new Size(48, 20);
      K0Max.TabIndex = 13;
      //
      // K0Min
      //
      K0Min.Location = new Point(140, 136);
      K0Min.Name = "K0Min";
      K0Min.Size = new Size(48, 20);
      K0Min.TabIndex = 11;
      //
      // label4
      //
      label4.AutoSize = true;
      label4.Location = new Point(9, 113);
      label4.Name = "label4";
      label4.Size = new Size(129, 13);
      label4.TabIndex = 9;
      label4.Text = "Preconsolidation Pressure";
      //
      // pcMax
      //
      pcMax.Location = new Point(194, 110);
      pcMax.Name = "pcMax";
      pcMax.Size = new Size(48, 20);
      pcMax.TabIndex = 10;
      //
      // pcMin
      //
      pcMin.Location = new Point(140, 110);
      pcMin.Name = "pcMin";
      pcMin.Size = new Size(48, 20);
      pcMin.TabIndex = 8;
      //
      // label3
      //
      label3.AutoSize = true;
      label3.Location = new Point(9, 87);
      label3.Name = "label3";
      label3.Size = new Size(83, 13);
      label3.TabIndex = 6;
      label3.Text = "Initial Void Ratio";
      //
      // e0Max
      //
      e0Max.Location = new Point(194, 84);
      e0Max.Name = "e0Max";
      e0Max.Size = new Size(48, 20);
      e0Max.TabIndex = 7;
      //
      // e0Min
      //
      e0Min.Location = new Point(140, 84);
      e0Min.Name = "e0Min";
      e0Min.Size = new Size(48, 20);
      e0Min.TabIndex = 5;
      //
      // label9
      //
      label9.AutoSize = true;
      label9.Location = new Point(9, 61);
      label9.Name = "label9";
      label9.Size = new Size(45, 13);
      label9.TabIndex = 3;
      label9.Text = "Lambda";
      //
      // lambdaMax
      //
      lambdaMax.Location = new Point(194, 58);
      lambdaMax.Name = "lambdaMax";
      lambdaMax.Size = new Size(48, 20);
      lambdaMax.TabIndex = 4;
      //
      // lambdaMin
      //
      lambdaMin.Location = new Point(140, 58);
      lambdaMin.Name = "lambdaMin";
      lambdaMin.Size = new Size(48, 20);
      lambdaMin.TabIndex = 2;
      //
      // label10
      //
      label10.AutoSize = true;
      label10.Location = new Point(9, 35);
      label10.Name = "label10";
      label10.Size = new Size(38, 13);
      label10.TabIndex = 1;
      label10.Text = "Kappa";
      //
      // kappaMax
      //
      kappaMax.Location = new Point(194, 32);
      kappaMax.Name = "kappaMax";
      kappaMax.Size = new Size(48, 20);
      kappaMax.TabIndex = 1;
      //
      // kappaMin
      //
      kappaMin.Location = new Point(140, 32);
      kappaMin.Name = "kappaMin";
      kappaMin.Size = new Size(48, 20);
      kappaMin.TabIndex = 0;
      //
      // PanelIC
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(panel1);
      Controls.Add(groupBox4);
      Name = "PanelIC";
      Size = new Size(837, 490);
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      groupBox3.ResumeLayout(false);
      groupBox3.PerformLayout();
      groupBox4.ResumeLayout(false);
      panel1.ResumeLayout(false);
      groupBox2.ResumeLayout(false);
      groupBox2.PerformLayout();
      ResumeLayout(false);
    }
  }
}
