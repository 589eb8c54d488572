using System;
using System.Windows.Forms;

namespace Garviza.Communication.Test
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before any form is created. Otherwise
            // Application.Run with the main form can fail or render controls inconsistently.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TstGarvizaDLL_TCPIP());
        }
    }
}
