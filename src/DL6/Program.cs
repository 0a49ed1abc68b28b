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

        /// <summary>
        /// Opens a document or link with the desktop. Mono on Linux no longer hands such a
        /// shell Process.Start on to xdg-open, so there xdg-open is called itself.
        /// </summary>
        internal static void Open(System.Diagnostics.ProcessStartInfo psi)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                psi.Arguments = "\"" + psi.FileName + "\"";
                psi.FileName = "xdg-open";
            }
            System.Diagnostics.Process.Start(psi);
        }
    }
}
