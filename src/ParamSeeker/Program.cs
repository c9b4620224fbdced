/*
 * Entry point: enables visual styles, then runs the message loop on BaseForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace ParamSeeker
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new BaseForm());
        }
    }
}
