/*
 * Main window: a menu strip above a scrolling panel, where each model menu choice swaps one model
 * panel into that panel. The panels are built once in the constructor, after InitializeComponent,
 * and then reused. A panel shown again is the same instance, with whatever state it held. Until
 * the first choice, the panel shows only a hint label, and the first swap removes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using NORRONEX.Solvitra.DP_cap.controls;

namespace ParamSeeker
{
	public class BaseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem izotropicConsolidationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem camClayToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem druckerPragerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem capModelToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dEBUGToolStripMenuItem;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		PanelIC panelIC;
		PanelTT panelTT;
		PanelDebug panelDebug;
		PanelDPCap panelDPCap;

		public BaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These instances live as long as the form does; the click handlers only move them in
			// and out of panel1 and never recreate them.
			panelIC = new PanelIC();
			panelTT = new PanelTT();
			panelDebug = new PanelDebug();
			panelDPCap = new PanelDPCap();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.camClayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.izotropicConsolidationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.druckerPragerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.capModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dEBUGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(0, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(909, 497);
			this.panel1.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.camClayToolStripMenuItem,
            this.druckerPragerToolStripMenuItem,
            this.dEBUGToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(909, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// camClayToolStripMenuItem
			// 
			this.camClayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.izotropicConsolidationToolStripMenuItem});
			this.camClayToolStripMenuItem.Name = "camClayToolStripMenuItem";
			this.camClayToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
			this.camClayToolStripMenuItem.Text = "Cam Clay";
			// 
			// izotropicConsolidationToolStripMenuItem
			// 
			this.izotropicConsolidationToolStripMenuItem.Name = "izotropicConsolidationToolStripMenuItem";
			this.izotropicConsolidationToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
			this.izotropicConsolidationToolStripMenuItem.Text = "Izotropic Consolidation";
			this.izotropicConsolidationToolStripMenuItem.Click += new System.EventHandler(this.izotropicConsolidationToolStripMenuItem_Click);
			// 
			// druckerPragerToolStripMenuItem
			// 
			this.druckerPragerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.capModelToolStripMenuItem});
			this.druckerPragerToolStripMenuItem.Name = "druckerPragerToolStripMenuItem";
			this.druckerPragerToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
			this.druckerPragerToolStripMenuItem.Text = "Drucker Prager";
			// 
			// capModelToolStripMenuItem
			// 
			this.capModelToolStripMenuItem.Name = "capModelToolStripMenuItem";
			this.capModelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.capModelToolStripMenuItem.Text = "Cap Model";
			this.capModelToolStripMenuItem.Click += new System.EventHandler(this.capModelToolStripMenuItem_Click);
			// 
			// dEBUGToolStripMenuItem
			// 
			this.dEBUGToolStripMenuItem.Name = "dEBUGToolStripMenuItem";
			this.dEBUGToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.dEBUGToolStripMenuItem.Text = "DEBUG";
			this.dEBUGToolStripMenuItem.Click += new System.EventHandler(this.dEBUGToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(384, 242);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select model from the menu.";
			// 
			// BaseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(909, 524);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "BaseForm";
			this.Text = "ParamSeeker";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The using block disposes the dialog once ShowDialog returns, because a form shown
			// modally is not disposed when it closes.
			using (AboutBox ab=new AboutBox())
				ab.ShowDialog();
		}

		private void izotropicConsolidationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Clear detaches whatever is shown, either the hint label or an earlier panel, without
			// disposing it, so that panel keeps its state for later. Fill docking makes the new
			// panel follow panel1's size.
			panel1.Controls.Clear();
			panelIC.Dock=DockStyle.Fill;
			panelIC.TabIndex=0;
			panel1.Controls.Add(panelIC);
		}

		private void triaxialShearTestToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			panel1.Controls.Clear();
			panelTT.Dock=DockStyle.Fill;
			panelTT.TabIndex=0;
			panel1.Controls.Add(panelTT);
		}

		private void dEBUGToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			panel1.Controls.Clear();
			panelDebug.Dock=DockStyle.Fill;
			panelDebug.TabIndex=0;
			panel1.Controls.Add(panelDebug);
		}

		private void capModelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			panel1.Controls.Clear();
			panelDPCap.Dock=DockStyle.Fill;
			panelDPCap.TabIndex=0;
			panel1.Controls.Add(panelDPCap);
		}
	}
}
