using System;
using System.Drawing;
using System.Windows.Forms;

namespace ParamSeeker
{
    /// <summary>
    /// Read-only multiline text box that shows each written text as a line of its own.
    /// </summary>
    public class LogTextBox : TextBox, ILog
    {
        public LogTextBox()
        {
            this.ReadOnly = true;
            this.BackColor = Color.White;
            this.Multiline = true;
            this.WordWrap = false;
            this.ScrollBars = ScrollBars.Both;
        }

        public void Write(string s)
        {
            this.AppendText(s + Environment.NewLine);
        }

        public void Write()
        {
            Write("");
        }

        public void Clean()
        {
            this.Clear();
        }
    }
}
