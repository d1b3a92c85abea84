/*
 * Entry point that starts Windows Forms and runs Form1 until it closes, handing it the
 * command-line arguments only when any were given.
 */
using System;
using System.Windows.Forms;

namespace HydroModUpdater2
{
    static class Program
    {
        //HydroModUpdater.exe [server URL | -dllcall]
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new Form1(args) : new Form1());
        }
    }
}
