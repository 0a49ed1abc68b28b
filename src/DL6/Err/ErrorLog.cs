using System;
using System.IO;
using System.Windows.Forms;

namespace DL6.Err
{
    /// <summary>
    /// Appends each caught exception, with its time and stack, to ErrorLog.txt beside the
    /// executable.
    /// </summary>
    public class ErrorLog
    {
        public static void LogErr(Exception ex)
        {
            try
            {
                string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ErrorLog.txt");
                File.AppendAllText(path, DateTime.Now + "  " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
