/*
 * Entry point: runs the AllInOne form's message loop on an STA thread, as WinForms needs.
 */
using Setup.UI_2;
using System;
using System.Windows.Forms;

namespace Setup
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new AllInOne());
        }
    }
}
