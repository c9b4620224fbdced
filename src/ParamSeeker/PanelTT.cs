using System.Windows.Forms;

namespace ParamSeeker
{
    /// <summary>
    /// Panel for the triaxial shear test. BaseForm creates it; it holds no controls yet.
    /// </summary>
    public class PanelTT : UserControl
    {
        public PanelTT()
        {
            this.Name = "PanelTT";
            this.Size = new System.Drawing.Size(482, 318);
        }
    }
}
