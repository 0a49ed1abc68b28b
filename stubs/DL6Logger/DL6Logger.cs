// DL6Logger stands in for attached DL6 USB loggers, which cannot be had here.
//
// Start:  mono DL6Logger.exe <devicefolder> <logger file> [<logger file> ...]
// For each logger file it makes <devicefolder>/<serial>/ holding two FIFOs, cmd and rsp, and
// answers there the commands of DL6_USB.DataLoggerUtils until it is stopped (Ctrl+C or SIGTERM);
// then it removes the FIFOs and the serial folders again. <devicefolder> is the folder named by
// the DL6DeviceFolder appSettings key in DL6.exe.config.
//
// Logger file: plain lines; blank lines and lines starting with # are skipped.
//   serial=00060101                 the serial, which is also the folder name
//   offset=00:02:30                 the logger's clock is the machine's clock plus this ([-]hh:mm:ss)
//   battery=3.45                    battery volts
//   install=2026-12-08 09:00:00     install date (yyyy-MM-dd HH:mm:ss)
//   removal=2026-12-10 17:30:00     removal date (yyyy-MM-dd HH:mm:ss)
//   2026-12-08 09:15:00,1,0         every other line is a record: date time,light,occupancy (0 or 1)
//
// One exchange: the program opens cmd for writing, writes one command line and closes it; then
// it opens rsp for reading and reads the reply to its end (this side closes rsp after the reply).
//   TIME   -> yyyy-MM-dd HH:mm:ss     the logger's clock
//   BATT   -> volts, e.g. 3.45       (invariant number)
//   INST   -> yyyy-MM-dd HH:mm:ss     install date
//   REMV   -> yyyy-MM-dd HH:mm:ss     removal date
//   DATA   -> one line per record, n,yyyy-MM-dd HH:mm:ss,light,occupancy (n counts from 1), then END
//   SETT yyyy-MM-dd HH:mm:ss -> OK   sets the clock: the offset becomes that time less the machine's
//   ERAS   -> OK                     empties the records (not the logger file)
//   other  -> ERR unknown command
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace DL6Logger
{
    class Logger
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        public string Serial = "";
        public TimeSpan Offset = TimeSpan.Zero;
        public double Battery = 0;
        public DateTime Install;
        public DateTime Removal;
        public List<string> Records = new List<string>();
        public string Folder, Cmd, Rsp;

        public static Logger Load(string file)
        {
            Logger l = new Logger();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#"))
                    continue;
                int eq = line.IndexOf('=');
                string key = eq > 0 ? line.Substring(0, eq).Trim() : "";
                string val = eq > 0 ? line.Substring(eq + 1).Trim() : "";
                if (key == "serial") l.Serial = val;
                else if (key == "offset") l.Offset = TimeSpan.Parse(val, CultureInfo.InvariantCulture);
                else if (key == "battery") l.Battery = double.Parse(val, CultureInfo.InvariantCulture);
                else if (key == "install") l.Install = DateTime.ParseExact(val, DateFormat, CultureInfo.InvariantCulture);
                else if (key == "removal") l.Removal = DateTime.ParseExact(val, DateFormat, CultureInfo.InvariantCulture);
                else
                {
                    // a record: check it, then keep it as date time,light,occupancy
                    string[] f = line.Split(',');
                    DateTime.ParseExact(f[0].Trim(), DateFormat, CultureInfo.InvariantCulture);
                    l.Records.Add(f[0].Trim() + "," + int.Parse(f[1]) + "," + int.Parse(f[2]));
                }
            }
            if (l.Serial == "")
                throw new Exception(file + ": no serial= line");
            return l;
        }

        public string Answer(string command)
        {
            string[] words = command.Trim().Split(new char[] { ' ' }, 2);
            switch (words[0].ToUpperInvariant())
            {
                case "SETT":
                    DateTime time;
                    if (words.Length < 2 || !DateTime.TryParseExact(words[1].Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        return "ERR bad time\n";
                    Offset = time - DateTime.Now;
                    return "OK\n";
                case "ERAS":
                    Records.Clear();
                    return "OK\n";
                case "TIME": return (DateTime.Now + Offset).ToString(DateFormat, CultureInfo.InvariantCulture) + "\n";
                case "BATT": return Battery.ToString(CultureInfo.InvariantCulture) + "\n";
                case "INST": return Install.ToString(DateFormat, CultureInfo.InvariantCulture) + "\n";
                case "REMV": return Removal.ToString(DateFormat, CultureInfo.InvariantCulture) + "\n";
                case "DATA":
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < Records.Count; i++)
                        sb.Append(i + 1).Append(',').Append(Records[i]).Append('\n');
                    return sb.Append("END\n").ToString();
                default: return "ERR unknown command " + command + "\n";
            }
        }

        public void Make(string deviceFolder)
        {
            Folder = Path.Combine(deviceFolder, Serial);
            Cmd = Path.Combine(Folder, "cmd");
            Rsp = Path.Combine(Folder, "rsp");
            Directory.CreateDirectory(Folder);
            foreach (string fifo in new string[] { Cmd, Rsp })
            {
                if (File.Exists(fifo))
                    File.Delete(fifo);
                if (Syscall.mkfifo(fifo, FilePermissions.DEFFILEMODE) != 0)
                    throw new Exception("mkfifo " + fifo + ": " + Stdlib.GetLastError());
            }
        }

        public void Remove()
        {
            try
            {
                File.Delete(Cmd);
                File.Delete(Rsp);
                Directory.Delete(Folder);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Answers one command per opening of cmd, for as long as the program runs.
        /// </summary>
        public void Serve()
        {
            while (true)
            {
                try
                {
                    string command;
                    // blocks until the program opens cmd for writing; the command is its first line
                    using (FileStream fs = new FileStream(Cmd, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader r = new StreamReader(fs, Encoding.ASCII))
                        command = r.ReadLine();
                    if (command == null || command.Trim() == "")
                        continue;

                    byte[] reply = Encoding.ASCII.GetBytes(Answer(command));
                    int fd = OpenReader();
                    if (fd < 0)
                    {
                        Console.WriteLine(Serial + ": " + command + " - nobody read the reply");
                        continue;
                    }
                    using (UnixStream s = new UnixStream(fd, true))
                        s.Write(reply, 0, reply.Length);
                    Console.WriteLine(Serial + ": " + command);
                }
                catch (ThreadAbortException)
                {
                    // stopping
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(Serial + ": " + ex.Message);
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Opens rsp for writing once the program has opened it for reading, giving up after 5
        /// seconds (a non-blocking open fails while no reader is there), so that a program that
        /// went away between cmd and rsp cannot hang this logger.
        /// </summary>
        private int OpenReader()
        {
            for (int i = 0; i < 250; i++)
            {
                int fd = Syscall.open(Rsp, OpenFlags.O_WRONLY | OpenFlags.O_NONBLOCK);
                if (fd >= 0)
                {
                    Syscall.fcntl(fd, FcntlCommand.F_SETFL, 0); // blocking writes from here on
                    return fd;
                }
                if (Stdlib.GetLastError() != Errno.ENXIO)
                    throw new Exception("open " + Rsp + ": " + Stdlib.GetLastError());
                Thread.Sleep(20);
            }
            return -1;
        }
    }

    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono DL6Logger.exe <devicefolder> <logger file> [<logger file> ...]");
                return 1;
            }

            List<Logger> loggers = new List<Logger>();
            try
            {
                Directory.CreateDirectory(args[0]);
                for (int i = 1; i < args.Length; i++)
                {
                    Logger l = Logger.Load(args[i]);
                    l.Make(args[0]);
                    loggers.Add(l);
                    Console.WriteLine("logger " + l.Serial + " at " + l.Folder + " (" + l.Records.Count + " records)");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                foreach (Logger l in loggers)
                    l.Remove();
                return 1;
            }

            foreach (Logger l in loggers)
            {
                Thread t = new Thread(l.Serve);
                t.IsBackground = true;
                t.Start();
            }

            UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
            foreach (Logger l in loggers)
                l.Remove();
            Console.WriteLine("stopped");
            return 0;
        }
    }
}
