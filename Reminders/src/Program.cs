/*
 * Entry point: sets Windows Forms visual and text-rendering defaults, then runs Form1 until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Reminders
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
