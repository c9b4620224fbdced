/*
 * Hosts one log text box anchored to fill the control. On construction it writes a fixed set of
 * numbers, each shown by ToString next to Common.DoubleToString, so the two formats can be
 * compared.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORRONEX.Solvitra;

namespace ParamSeeker 
{
    public class PanelDebug : UserControl
    {
        private LogTextBox logTextBox1;

        public PanelDebug()
        {
            InitializeComponent();
            // The values cover large and tiny magnitudes, negatives, values on either side of 100,
            // and runs of repeated fives.
            double[] numbers = new double[] { 1, 123456789, 1.23456789e21, -123456789, 1.23456789e-16,
                0.125, 0.1255, 99.9999, 100, 100.001, -99.9999, -100, -100.001,
                555.5555555, 5.555555555, 5555.5555555, 55.55555555 };
            foreach (double number in numbers)
                logTextBox1.Write(number.ToString() + "\t" + Common.DoubleToString(number));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.logTextBox1 = new LogTextBox();
            this.SuspendLayout();
            // 
            // logTextBox1
            // 
            this.logTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logTextBox1.Location = new System.Drawing.Point(3, 3);
            this.logTextBox1.Name = "logTextBox1";
            this.logTextBox1.Size = new System.Drawing.Size(476, 312);
            this.logTextBox1.TabIndex = 0;
            // 
            // PanelDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.logTextBox1);
            this.Name = "PanelDebug";
            this.Size = new System.Drawing.Size(482, 318);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
    }


}
