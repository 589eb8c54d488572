/*
 * Starts the program by showing the TstGarvizaDLL_TCPIP form modally; the process exits once it
 * closes.
 */
using Garviza.Communication.Test;
using System.Windows.Forms;

namespace Garviza.Communication
{
    class Program
    {
        static void Main(string[] args)
        {
            Form frmTest = new TstGarvizaDLL_TCPIP();
            // ShowDialog runs its own message loop, so no Application.Run call is needed.
            frmTest.ShowDialog();
        }
    }
}
