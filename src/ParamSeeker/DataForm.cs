/*
 * Dialog listing the points of one DataXY as x/y rows, with the series name above the table and
 * the axis labels as column headers where set.
 */
using System.Windows.Forms;

namespace ParamSeeker
{
    /// <summary>
    /// Table of the points of one DataXY; null shows an empty table.
    /// </summary>
    public class DataForm : Form
    {
        private Label labelName;
        private ListView listView1;
        private ColumnHeader columnX;
        private ColumnHeader columnY;
        private Button buttonClose;

        public DataForm(DataXY data)
        {
            InitializeComponent();
            // With null, the designer defaults stay: "No data loaded" and the headers x and y.
            if (data == null) return;
            labelName.Text = data.name;
            if (!string.IsNullOrEmpty(data.xLabel)) columnX.Text = data.xLabel;
            if (!string.IsNullOrEmpty(data.yLabel)) columnY.Text = data.yLabel;
            // Values are formatted with the current culture.
            for (int i = 0; i < data.Count; i++)
                listView1.Items.Add(new ListViewItem(new string[] { data.x[i].ToString(), data.y[i].ToString() }));
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnX = new System.Windows.Forms.ColumnHeader();
            this.columnY = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.Location = new System.Drawing.Point(12, 9);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(260, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "No data loaded";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnX,
            this.columnY});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 29);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(260, 290);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnX
            // 
            this.columnX.Text = "x";
            this.columnX.Width = 120;
            // 
            // columnY
            // 
            this.columnY.Text = "y";
            this.columnY.Width = 120;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(197, 326);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            // 
            // DataForm
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(284, 361);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonClose);
            this.Name = "DataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data";
            this.ResumeLayout(false);
        }
    }
}
