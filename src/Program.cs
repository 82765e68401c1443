using System;
using System.Windows.Forms;

using fe5Randomiser;
using fe5Randomiser.Properties;

namespace fe5Randomiser
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before the first window is created, so they run before
            // Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormUI());
        }
    }
}
