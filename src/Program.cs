/*
 * Entry point: sets up visual styles and text rendering, then runs MainForm's message loop until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace FlashShow
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must come before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
