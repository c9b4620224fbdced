/*
 * Shows Young's modulus and Poisson's ratio in two text boxes and converts them to and from a
 * Model through its indexer. The getter builds a new Model with only these two values set, and the
 * setter copies a Model's two values back into the boxes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORRONEX.Garlevio.Controls;

namespace NORRONEX.Solvitra.DP_cap.controls
{
    /// <summary>
    /// Isotropic elastic material: Young's modulus E and Poisson's ratio nu.
    /// </summary>
    public class ucMaterial_iso : UserControl
    {
        private Label labelE;
        private Label labelNu;
        private DoubleTextBox dtbE;
        private DoubleTextBox dtbNu;

        public ucMaterial_iso()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new Model holding E and nu; set shows a Model's two, also from another thread.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Model param
        {
            get
            {
                Model result = new Model();
                result[Elastic.E] = dtbE.Value;
                result[Elastic.nu] = dtbNu.Value;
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
                dtbE.Value = value[Elastic.E];
                dtbNu.Value = value[Elastic.nu];
            }
        }

        private void InitializeComponent()
        {
            this.labelE = new System.Windows.Forms.Label();
            this.labelNu = new System.Windows.Forms.Label();
            this.dtbE = new NORRONEX.Garlevio.Controls.DoubleTextBox();
            this.dtbNu = new NORRONEX.Garlevio.Controls.DoubleTextBox();
            this.SuspendLayout();
            // 
            // labelE
            // 
            this.labelE.AutoSize = true;
            this.labelE.Location = new System.Drawing.Point(3, 6);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(100, 13);
            this.labelE.TabIndex = 0;
            this.labelE.Text = "Young's modulus E";
            // 
            // dtbE
            // 
            this.dtbE.Location = new System.Drawing.Point(150, 3);
            this.dtbE.Name = "dtbE";
            this.dtbE.Size = new System.Drawing.Size(100, 20);
            this.dtbE.TabIndex = 1;
            // 
            // labelNu
            // 
            this.labelNu.AutoSize = true;
            this.labelNu.Location = new System.Drawing.Point(3, 32);
            this.labelNu.Name = "labelNu";
            this.labelNu.Size = new System.Drawing.Size(100, 13);
            this.labelNu.TabIndex = 2;
            this.labelNu.Text = "Poisson's ratio nu";
            // 
            // dtbNu
            // 
            this.dtbNu.Location = new System.Drawing.Point(150, 29);
            this.dtbNu.Name = "dtbNu";
            this.dtbNu.Size = new System.Drawing.Size(100, 20);
            this.dtbNu.TabIndex = 3;
            // 
            // ucMaterial_iso
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelE);
            this.Controls.Add(this.dtbE);
            this.Controls.Add(this.labelNu);
            this.Controls.Add(this.dtbNu);
            this.Name = "ucMaterial_iso";
            this.Size = new System.Drawing.Size(406, 56);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
