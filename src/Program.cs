/*
 * Runs the launcher form on the UI thread, passing it the first command-line argument when one is
 * given.
 */
using System;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new Form1(args[0]) : new Form1());
        }
    }
}
