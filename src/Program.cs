/*
 * Starts the program by running mainForm's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace BUSDOWN
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new mainForm());
        }
    }
}
