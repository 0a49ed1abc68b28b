using System;
using System.Windows.Forms;

namespace DL6
{
    static class Program
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment for clipboard and dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmSplash());
        }
    }
}
