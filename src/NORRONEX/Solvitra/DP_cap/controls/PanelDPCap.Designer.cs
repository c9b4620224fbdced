namespace NORRONEX.Solvitra.DP_cap.controls
{
    partial class PanelDPCap
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gbInputData = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucTC1 = new ucTC();
            this.ucHC1 = new ucHC();
            this.ucMaterial_iso1 = new ucMaterial_iso();
            this.gbInputData.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "Project name";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(90, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(227, 20);
            this.textBox1.TabIndex = 9;
            // 
            // gbInputData
            // 
            this.gbInputData.Controls.Add(this.ucMaterial_iso1);
            this.gbInputData.Location = new System.Drawing.Point(3, 35);
            this.gbInputData.Name = "gbInputData";
            this.gbInputData.Size = new System.Drawing.Size(428, 85);
            this.gbInputData.TabIndex = 10;
            this.gbInputData.TabStop = false;
            this.gbInputData.Text = "General data";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucTC1);
            this.groupBox2.Location = new System.Drawing.Point(437, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 355);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Triaxial compression";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucHC1);
            this.groupBox1.Location = new System.Drawing.Point(3, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(428, 264);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hydrostatic compression";
            // 
            // ucTC1
            // 
            this.ucTC1.error = 0D;
            this.ucTC1.Location = new System.Drawing.Point(17, 18);
            this.ucTC1.Name = "ucTC1";
            this.ucTC1.Size = new System.Drawing.Size(408, 331);
            this.ucTC1.TabIndex = 0;
            this.ucTC1.Optimalization += new System.EventHandler(this.ucTC_Optimalization);
            this.ucTC1.GetMaterialParam += new System.EventHandler(this.ucTC_GetMaterial);
            // 
            // ucHC1
            // 
            this.ucHC1.error = 0D;
            this.ucHC1.Location = new System.Drawing.Point(17, 51);
            this.ucHC1.Name = "ucHC1";
            this.ucHC1.Size = new System.Drawing.Size(408, 207);
            this.ucHC1.TabIndex = 0;
            this.ucHC1.Optimalization += new System.EventHandler(this.ucHC_Optimalization);
            this.ucHC1.GetMaterialParam += new System.EventHandler(this.ucHC_GetMaterial);
            // 
            // ucMaterial_iso1
            // 
            this.ucMaterial_iso1.Location = new System.Drawing.Point(16, 19);
            this.ucMaterial_iso1.Name = "ucMaterial_iso1";
            this.ucMaterial_iso1.Size = new System.Drawing.Size(406, 56);
            this.ucMaterial_iso1.TabIndex = 0;
            // 
            // PanelDPCap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbInputData);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "PanelDPCap";
            this.Size = new System.Drawing.Size(871, 395);
            this.gbInputData.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox gbInputData;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private ucMaterial_iso ucMaterial_iso1;
        private ucTC ucTC1;
        private ucHC ucHC1;
    }
}
