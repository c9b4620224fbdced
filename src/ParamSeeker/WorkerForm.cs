/*
 * Modal dialog that runs a SOMA fit off the UI thread. Showing the form starts the worker, and
 * DoWork runs RunAllToOne with the worker for progress and cancellation. ProgressChanged moves the
 * bar. RunWorkerCompleted sets DialogResult, which ends the dialog. ccp is set only on an OK
 * result; an error shows a message box and gives Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ParamSeeker
{
    /// <summary>
    /// Progress dialog that runs SOMA in a background worker once it is shown. It closes with OK
    /// and the fitted ccp when the run ends, or with Cancel after the user stops the run.
    /// </summary>
    public class WorkerForm : Form
    {
        public CamClayParameters ccp;

        IObjectiveFunction _function;
        double _step;
        double _pathLength;
        int _maxMigrations;

        private ProgressBar progressBar1;
        private Button buttonCancel;
        private BackgroundWorker backgroundWorker1;

        public WorkerForm(IObjectiveFunction function, double step, double pathLength, int maxMigrations)
        {
            InitializeComponent();
            _function = function;
            _step = step;
            _pathLength = pathLength;
            _maxMigrations = maxMigrations;
        }

        private void WorkerForm_Shown(object sender, EventArgs e)
        {
            // Starting on Shown rather than in the constructor means completion can't set
            // DialogResult before the form is on screen.
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            e.Result = SOMA.GetNewSOMA(_function, _step, _pathLength, _maxMigrations, "Cam Clay optimization").RunAllToOne(worker);
            // SOMA checks for cancellation only between migrations, so a stop takes effect once
            // the current migration ends; e.Cancel then makes Cancelled true.
            e.Cancel = worker.CancellationPending;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped to the bar's maximum of 100.
            progressBar1.Value = Math.Min(100, e.ProgressPercentage);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Analysis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Reading Result is safe here only because the error and cancel branches come
                // first.
                ccp = new CamClayParameters(((Individual)e.Result).Chromosomes);
                DialogResult = DialogResult.OK;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Disabled so the stop request is sent once; with ControlBox off, this button is the
            // only way to stop the run.
            buttonCancel.Enabled = false;
            backgroundWorker1.CancelAsync();
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(260, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(105, 45);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // WorkerForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WorkerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Running analysis";
            this.Shown += new System.EventHandler(this.WorkerForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
