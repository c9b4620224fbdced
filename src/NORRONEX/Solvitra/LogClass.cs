using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace NORRONEX.Solvitra
{
    ///-----------------------------------------------------------------
    /// <summary>Logging to TextBox control</summary>
    ///-----------------------------------------------------------------
    public class LogLabel : TextBox, ILog
    {
        /// <summary>Constructor</summary>
        public LogLabel()
        {
            // The box is read-only and multiline with word wrap off, so every logged line stays on
            // one row and long lines scroll sideways instead of wrapping.
            this.ReadOnly = true;
            this.BackColor = Color.White;
            this.Text = "";
            this.Multiline = true;
            this.WordWrap = false;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.ScrollBars = ScrollBars.Both;
        }

        /// <summary>Write text</summary>
        public void Write(string text) 
        { 
            this.AppendText(text);
            // Moving the caret to the end and then scrolling keeps the newest text in view after
            // each append.
            this.SelectionStart = this.Text.Length;
            this.ScrollToCaret();
        }
        
        /// <summary>Write text and end line</summary>
        public void WriteLine(string line) 
        { 
            // Lines end with CR LF, the line break a Windows TextBox shows as a new line.
            this.AppendText(line+"\r\n");
            this.SelectionStart = this.Text.Length;
            this.ScrollToCaret();
        }
        
        /// <summary>Write end line</summary>
        public void WriteLine() 
        { 
            this.AppendText("\r\n"); 
            this.SelectionStart = this.Text.Length;
            this.ScrollToCaret();
        }
    }

    /// <summary>void logging</summary>
    public class LogVoid : ILog
    {
        /// <summary>Write text</summary>
        public void Write(string text) { }

        /// <summary>Write text and end line</summary>
        public void WriteLine(string line) { }
        
        /// <summary>Write end line</summary>
        public void WriteLine() { }
    }

    ///-----------------------------------------------------------------
    /// <summary>Logging to file</summary>
    ///-----------------------------------------------------------------
    public class LogFile : ILog
    {
        /// <summary>
        /// The writer is opened in the constructor and flushes after every write, so no logged
        /// text is lost when the program ends.
        /// </summary>
        StreamWriter _sw; 

        /// <summary>Constructor</summary>
        public LogFile(string filename)
        {
            // File.CreateText overwrites an existing file of the same name.
            _sw = File.CreateText(filename);
            _sw.AutoFlush = true;
        }

        /// <summary>Write text</summary>
        public void Write(string text) { _sw.Write(text); }

        /// <summary>Write text and end line</summary>
        public void WriteLine(string line) { _sw.WriteLine(line); }
        
        /// <summary>Write end line</summary>
        public void WriteLine() { _sw.WriteLine(); }
    }
}
