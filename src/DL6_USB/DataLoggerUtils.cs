using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DL6.Err;

namespace DL6_USB
{
    /// <summary>
    /// Finds the attached DL6 loggers and reads them. Each logger is a folder named by its serial
    /// under the device folder (appSettings key DL6DeviceFolder in DL6.exe.config; a relative path
    /// is taken from the executable's folder), holding two FIFOs: cmd, opened as WriteStream, and
    /// rsp, opened as ReadStream. A read writes one command line to cmd, closes it, and reads the
    /// reply from rsp to its end:
    ///   TIME, INST, REMV: yyyy-MM-dd HH:mm:ss (logger clock, install date, removal date)
    ///   BATT: volts as an invariant number
    ///   DATA: one record a line, n,yyyy-MM-dd HH:mm:ss,light,occupancy, then END
    ///   SETT yyyy-MM-dd HH:mm:ss: sets the logger clock, OK
    ///   ERAS: erases the records, OK
    ///   ERR text: the logger refused the command
    /// </summary>
    public class DataLoggerUtils
    {
        public const string DeviceFolderKey = "DL6DeviceFolder";
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private const int TimeoutMs = 5000;       // a logger that does not answer in time is taken as gone

        private static object sync = new object(); // one exchange at a time
        private dl6_device_collection devices = new dl6_device_collection();

        /// <summary>
        /// The loggers attached now: each sub-folder of the device folder holding cmd and rsp. No
        /// FIFO is opened here, so this never waits on a logger.
        /// </summary>
        public dl6_device_collection FindDevices()
        {
            dl6_device_collection found = new dl6_device_collection();
            try
            {
                string folder = ConfigurationManager.AppSettings[DeviceFolderKey];
                if (!String.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), folder);
                    if (Directory.Exists(folder))
                    {
                        string[] dirs = Directory.GetDirectories(folder);
                        Array.Sort(dirs, StringComparer.Ordinal);
                        foreach (string dir in dirs)
                        {
                            if (File.Exists(Path.Combine(dir, "cmd")) && File.Exists(Path.Combine(dir, "rsp")))
                            {
                                dl6_device dev = new dl6_device();
                                dev.devicePath = dir;
                                dev.deviceSN = Path.GetFileName(dir);
                                found.Add(dev);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                found.FindError = true;
                ErrorLog.LogErr(ex);
            }
            devices = found;
            return found;
        }

        /// <summary>
        /// The logger's clock in the current culture's format, or "" when it cannot be read.
        /// </summary>
        public string ReadLoggerTime(string sn)
        {
            return ReadDate(sn, "TIME");
        }

        /// <summary>
        /// The logger's install date in the current culture's format, or "" when it cannot be read.
        /// </summary>
        public string ReadInstallDate(string sn)
        {
            return ReadDate(sn, "INST");
        }

        /// <summary>
        /// The logger's removal date in the current culture's format, or "" when it cannot be read.
        /// </summary>
        public string ReadRemovalDate(string sn)
        {
            return ReadDate(sn, "REMV");
        }

        /// <summary>
        /// The logger's battery in volts, or 0 when it cannot be read.
        /// </summary>
        public double ReadBatteryVoltage(string sn)
        {
            try
            {
                List<string> reply = Exchange(sn, "BATT");
                return double.Parse(reply[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
                return 0;
            }
        }

        /// <summary>
        /// The logger's records as the lines LoggerData parses (n,date time,light,occupancy), or
        /// null when they cannot be read whole.
        /// </summary>
        public Collection<string> ReadLoggerRecords(string sn)
        {
            try
            {
                List<string> reply = Exchange(sn, "DATA");
                if (reply.Count == 0 || reply[reply.Count - 1] != "END")
                    throw new IOException("Logger " + sn + ": the records ended before END");
                reply.RemoveAt(reply.Count - 1);
                return new Collection<string>(reply);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
                return null;
            }
        }

        /// <summary>
        /// Sets the logger's clock to time; false when the logger cannot be reached or refuses.
        /// </summary>
        public bool SetLoggerTime(string sn, DateTime time)
        {
            return Command(sn, "SETT " + time.ToString(DateFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Erases the logger's records; false when the logger cannot be reached or refuses.
        /// </summary>
        public bool EraseLogger(string sn)
        {
            return Command(sn, "ERAS");
        }

        private bool Command(string sn, string command)
        {
            try
            {
                List<string> reply = Exchange(sn, command);
                if (reply[0] != "OK")
                    throw new IOException("Logger " + sn + ": " + command + " gave " + reply[0]);
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
                return false;
            }
        }

        private string ReadDate(string sn, string command)
        {
            try
            {
                List<string> reply = Exchange(sn, command);
                DateTime dt = DateTime.ParseExact(reply[0], DateFormat, CultureInfo.InvariantCulture);
                return dt.ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                ErrorLog.LogErr(ex);
                return "";
            }
        }

        /// <summary>
        /// Sends one command to the logger and returns the reply's lines (for DATA the last is
        /// END). Throws when the logger is not attached, refuses the command, gives no reply, or
        /// does not answer within TimeoutMs.
        /// </summary>
        private List<string> Exchange(string sn, string command)
        {
            dl6_device dev = devices.LocateLogger(sn);
            if (dev == null)
                dev = FindDevices().LocateLogger(sn);
            if (dev == null)
                throw new IOException("Logger " + sn + " is not attached");

            lock (sync)
            {
                List<string> reply = null;
                Exception err = null;
                // The exchange runs on its own thread, since opening a FIFO waits until the other
                // side opens it too; a logger that is gone would otherwise hang the caller.
                Thread t = new Thread(delegate ()
                {
                    try { reply = Talk(dev, command); }
                    catch (Exception ex) { err = ex; }
                });
                t.IsBackground = true;
                t.Start();
                if (!t.Join(TimeoutMs))
                {
                    devices = new dl6_device_collection(); // the stuck thread keeps this one; a later read finds the loggers anew
                    throw new TimeoutException("Logger " + sn + " did not answer " + command);
                }
                if (err != null)
                    throw new IOException("Logger " + sn + ": " + command + " failed: " + err.Message, err);
                if (reply.Count == 0)
                    throw new IOException("Logger " + sn + " gave no reply to " + command);
                if (reply[0].StartsWith("ERR"))
                    throw new IOException("Logger " + sn + ": " + reply[0]);
                return reply;
            }
        }

        private List<string> Talk(dl6_device dev, string command)
        {
            List<string> reply = new List<string>();
            try
            {
                dev.WriteStream = new FileStream(Path.Combine(dev.devicePath, "cmd"), FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                byte[] line = Encoding.ASCII.GetBytes(command + "\n");
                dev.WriteStream.Write(line, 0, line.Length);
                dev.WriteStream.Close();
                dev.WriteStream = null;

                dev.ReadStream = new FileStream(Path.Combine(dev.devicePath, "rsp"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader r = new StreamReader(dev.ReadStream, Encoding.ASCII);
                string s;
                while ((s = r.ReadLine()) != null)
                {
                    reply.Add(s.Trim());
                    if (s.Trim() == "END")
                        break;
                }
            }
            finally
            {
                if (dev.WriteStream != null)
                    dev.WriteStream.Close();
                if (dev.ReadStream != null)
                    dev.ReadStream.Close();
                dev.WriteStream = null;
                dev.ReadStream = null;
            }
            return reply;
        }
    }
}
