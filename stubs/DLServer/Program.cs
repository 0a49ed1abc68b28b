// Stand-in for DL6's web server (the ASP pages DLServerParse.asp, ProduceTheReportASP.asp and
// Reports.aspx), not the real one. A small HttpListener program on 127.0.0.1 that answers what
// the program sends (sign-in, job, groups, loggers, readings, rates, report, reports page), keeps
// what it receives in its data folder and gives out its own ids.
//   mono DLServer.exe [port, 8086 by default] [data folder, "data" beside the exe by default]
// Contractors come from contractors.txt beside the exe: user~password~key~first~last~company~email
//
// Data folder:
//   lastid.txt                         the last id given out (one sequence for jobs, groups,
//                                      loggers, rates and reports)
//   jobs/<job id>/job.txt              the job's data field as received
//   jobs/<job id>/groups.txt           <group id>~the group's data field, one a line
//   jobs/<job id>/loggers.txt          <logger id>~the logger's data field, one a line
//   jobs/<job id>/readings-<logger id>.txt   MMddyyHHmm~light~occupancy, one a line
//   jobs/<job id>/rates.txt            <rates id>~the rates' data field
//   jobs/<job id>/report.txt           <report id>~built; then per logger
//                                      serial~location~readings~hours lit~hours occupied~hours lit unoccupied
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace DLServer
{
    class NgException : Exception
    {
        public NgException(string message) : base(message) { }
    }

    static class Program
    {
        const string Day = "MM/dd/yyyy";                 // frmUpload's AmericanDateFormat
        const string DayTime = "MM/dd/yyyy hh:mm:ss tt"; // its date and AmericanTimeFormat
        const string Reading = "MMddyyHHmm";             // a reading's time in command 15
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string ExeDir = AppDomain.CurrentDomain.BaseDirectory;
        static string dataDir;

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8086;
            dataDir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(ExeDir, "data"));
            Directory.CreateDirectory(Path.Combine(dataDir, "jobs"));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("DLServer stand-in on http://127.0.0.1:{0}/, data in {1}", port, dataDir);

            // One request at a time, so the files need no locking.
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string type = "text/plain";
                string reply;
                try
                {
                    reply = Handle(ctx.Request, ref type);
                }
                catch (NgException e)
                {
                    reply = "NG~" + e.Message;
                }
                catch (Exception e)
                {
                    reply = "NG~server error: " + e.Message;
                    Console.WriteLine(e);
                }
                Console.WriteLine("{0} -> {1}", ctx.Request.RawUrl,
                    type == "text/plain" ? reply : "(page)");
                byte[] body = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = type + "; charset=utf-8";
                // No Content-Length: the body goes chunked on a connection closed after it.
                ctx.Response.KeepAlive = false;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        static string Handle(HttpListenerRequest req, ref string type)
        {
            string page = req.Url.Segments.Last().ToLowerInvariant();
            NameValueCollection q = req.QueryString;
            if (page == "dlserverparse.asp")
            {
                string data = q["data"] ?? "";
                if (data.IndexOf('\n') >= 0 || data.IndexOf('\r') >= 0)
                    throw new NgException("a field holds a line break");
                string[] f = data.Split('~');
                switch (q["command"])
                {
                    case "11": return SignIn(data);
                    case "12": return SaveJob(f);
                    case "13": return SaveGroup(f);
                    case "14": return SaveLogger(f);
                    case "15": return SaveReadings(f);
                    case "17": return SaveRates(f);
                    default: throw new NgException("unknown command " + q["command"]);
                }
            }
            if (page == "producethereportasp.asp")
                return ProduceReport(q["lvString"] ?? "");
            if (page == "reports.aspx")
            {
                type = "text/html";
                return ReportsPage(q["data"] ?? "");
            }
            throw new NgException("no such page " + req.Url.AbsolutePath);
        }

        // ---- command 11: user~password -> OK~key~first~last~company~email
        static string SignIn(string data)
        {
            int t = data.IndexOf('~');
            if (t < 0)
                throw new NgException("user name and password expected");
            string user = data.Substring(0, t), password = data.Substring(t + 1);
            string[] c = Contractors().FirstOrDefault(x => x[0] == user && x[1] == password);
            if (c == null)
                throw new NgException("unknown user name or wrong password");
            return "OK~" + string.Join("~", c, 2, 5);
        }

        // ---- command 12: key~company~project~installed~removed~building type~its id~
        // building size~its id~shifts, then frmUpload's repeated dates and spares, the last field
        // the overwrite flag -> OK~job id
        static string SaveJob(string[] f)
        {
            // frmUpload sends 17 fields. Fields 10 on are not read, but the last one.
            if (f.Length != 17)
                throw new NgException("a job has 17 fields, got " + f.Length);
            Contractor(f[0]);
            Date(f[3], Day, "install date");
            Date(f[4], Day, "removal date");
            Int(f[6], "building type id");
            Int(f[8], "building size id");
            Int(f[9], "number of shifts");
            string overwrite = f[f.Length - 1];
            if (overwrite != "0" && overwrite != "1")
                throw new NgException("overwrite flag must be 0 or 1");

            // Overwrite replaces this contractor's latest job with the same company and project,
            // keeping its id; otherwise the job is a new one next to the old.
            int id = 0;
            if (overwrite == "1")
                id = JobIds().Where(j => { string[] o = ReadJob(j); return o[0] == f[0] && o[1] == f[1] && o[2] == f[2]; })
                    .DefaultIfEmpty(0).Max();
            if (id != 0)
                Directory.Delete(JobDir(id), true);
            else
                id = NextId();
            Directory.CreateDirectory(JobDir(id));
            File.WriteAllText(Path.Combine(JobDir(id), "job.txt"), string.Join("~", f) + "\n");
            return "OK~" + id;
        }

        // ---- command 13: key~job id~name~location~area type~existing watts~retrofit watts~
        // installed~removed~area code -> OK~group id
        static string SaveGroup(string[] f)
        {
            if (f.Length != 10)
                throw new NgException("a group has 10 fields, got " + f.Length);
            int job = Job(f[0], f[1]);
            Int(f[5], "existing wattage");
            Int(f[6], "retrofit wattage");
            Date(f[7], Day, "install date");
            Date(f[8], Day, "removal date");
            int id = NextId();
            File.AppendAllText(Path.Combine(JobDir(job), "groups.txt"), id + "~" + string.Join("~", f) + "\n");
            return "OK~" + id;
        }

        // ---- command 14: key~job id~serial~location~shift sign (1|-1)~shift days~hours~minutes~
        // area type~existing watts~retrofit watts~group id (0 none)~first data~last data~
        // start of used data~end of used data~delay~area code -> OK~logger id~logger SERIAL stored
        static string SaveLogger(string[] f)
        {
            if (f.Length != 18)
                throw new NgException("a logger has 18 fields, got " + f.Length);
            int job = Job(f[0], f[1]);
            if (f[4] != "1" && f[4] != "-1")
                throw new NgException("shift sign must be 1 or -1");
            Int(f[5], "shift days");
            Int(f[6], "shift hours");
            Int(f[7], "shift minutes");
            Int(f[9], "existing wattage");
            Int(f[10], "retrofit wattage");
            int group = Int(f[11], "group id");
            if (group != 0 && !Lines(job, "groups.txt").Any(g => g[0] == group.ToString(Inv)))
                throw new NgException("group " + group + " is not in job " + job);
            Date(f[12], DayTime, "first data time");
            Date(f[13], DayTime, "last data time");
            // frmUpload formats a null used-data time as " ".
            if (f[14].Trim() != "") Date(f[14], DayTime, "start of used data");
            if (f[15].Trim() != "") Date(f[15], DayTime, "end of used data");
            Int(f[16], "delay");
            int id = NextId();
            File.AppendAllText(Path.Combine(JobDir(job), "loggers.txt"), id + "~" + string.Join("~", f) + "\n");
            // frmUpload counts a reply under 15 characters as failure.
            return "OK~" + id + "~logger " + f[2] + " stored";
        }

        // ---- command 15: key~logger id~n~then n times MMddyyHHmm~light (0|1)~occupancy (0|1)
        // -> OK~n~readings now held for that logger
        static string SaveReadings(string[] f)
        {
            if (f.Length < 3)
                throw new NgException("readings need key, logger id and count");
            Contractor(f[0]);
            int logger = Int(f[1], "logger id");
            int job = JobIds().FirstOrDefault(j => Lines(j, "loggers.txt").Any(l => l[0] == logger.ToString(Inv)));
            if (job == 0 || ReadJob(job)[0] != f[0])
                throw new NgException("no logger " + logger + " for contractor " + f[0]);
            int n = Int(f[2], "count");
            if (n < 1 || f.Length != 3 + 3 * n)
                throw new NgException("count " + f[2] + " does not match " + (f.Length - 3) / 3.0 + " readings");
            StringBuilder sb = new StringBuilder();
            for (int i = 3; i < f.Length; i += 3)
            {
                Date(f[i], Reading, "reading time");
                if ((f[i + 1] != "0" && f[i + 1] != "1") || (f[i + 2] != "0" && f[i + 2] != "1"))
                    throw new NgException("light and occupancy must be 0 or 1 at " + f[i]);
                sb.Append(f[i]).Append('~').Append(f[i + 1]).Append('~').Append(f[i + 2]).Append('\n');
            }
            string file = Path.Combine(JobDir(job), "readings-" + logger + ".txt");
            File.AppendAllText(file, sb.ToString());
            return "OK~" + n + "~" + File.ReadAllLines(file).Length;
        }

        // ---- command 17: key~job id~utility~schedule~same weekend (0|1)~same weekdays (0|1)~
        // then m rate names, m consumption rates, m demand rates, and m times for each day
        // Sunday..Saturday ("(none)" or MM/dd/yyyy hh:mm:ss tt), m = 4 or more, then END
        // -> OK~rates id (a job keeps its last rates)
        static string SaveRates(string[] f)
        {
            if (f.Length < 47 || (f.Length - 7) % 10 != 0 || f[f.Length - 1] != "END")
                throw new NgException("rates need 7 + 10 x (4 or more) fields ending in END, got " + f.Length);
            int job = Job(f[0], f[1]);
            if ((f[4] != "0" && f[4] != "1") || (f[5] != "0" && f[5] != "1"))
                throw new NgException("same-schedule flags must be 0 or 1");
            int m = (f.Length - 7) / 10;
            for (int i = 6 + m; i < 6 + 3 * m; i++)
            {
                decimal d;
                if (!decimal.TryParse(f[i], NumberStyles.Float, Inv, out d))
                    throw new NgException("rate " + f[i] + " is not a number");
            }
            for (int i = 6 + 3 * m; i < 6 + 10 * m; i++)
                if (f[i] != "(none)") Date(f[i], DayTime, "rate time");
            int id = NextId();
            File.WriteAllText(Path.Combine(JobDir(job), "rates.txt"), id + "~" + string.Join("~", f) + "\n");
            return "OK~" + id;
        }

        // ---- ProduceTheReportASP.asp?lvString=key,job id,company,project -> OK~report id
        // Per logger: readings, and hours lit, occupied, and lit while unoccupied, each reading's
        // state lasting until the next reading.
        static string ProduceReport(string lv)
        {
            string[] p = lv.Split(',');
            if (p.Length < 4)
                throw new NgException("key,job,company,project expected");
            int job = Job(p[0], p[1]);
            StringBuilder sb = new StringBuilder();
            int id = NextId();
            sb.Append(id).Append('~').Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm", Inv)).Append('\n');
            foreach (string[] l in Lines(job, "loggers.txt"))
            {
                string file = Path.Combine(JobDir(job), "readings-" + l[0] + ".txt");
                var r = (File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    .Select(x => x.Split('~'))
                    .Select(x => new { t = DateTime.ParseExact(x[0], Reading, Inv), light = x[1] == "1", occ = x[2] == "1" })
                    .OrderBy(x => x.t).ToList();
                double lit = 0, occ = 0, litEmpty = 0;
                for (int i = 0; i + 1 < r.Count; i++)
                {
                    double h = (r[i + 1].t - r[i].t).TotalHours;
                    if (r[i].light) lit += h;
                    if (r[i].occ) occ += h;
                    if (r[i].light && !r[i].occ) litEmpty += h;
                }
                sb.AppendFormat(Inv, "{0}~{1}~{2}~{3:0.00}~{4:0.00}~{5:0.00}\n", l[3], l[4], r.Count, lit, occ, litEmpty);
            }
            File.WriteAllText(Path.Combine(JobDir(job), "report.txt"), sb.ToString());
            return "OK~" + id;
        }

        // ---- Reports.aspx?data=number from Upload.encryptedKey: checksum, then (seconds + 35) as
        // two digits, then key x (seconds + 25) padded to 8 digits; the checksum adds the first
        // five digit pairs after it. -> an HTML page of that contractor's reports
        static string ReportsPage(string data)
        {
            string[] c = null;
            for (int len = 2; len <= 3 && c == null; len++)
            {
                long product;
                if (data.Length < len + 10 || !data.All(ch => ch >= '0' && ch <= '9')
                    || !long.TryParse(data.Substring(len + 2), out product))
                    break;
                string rest = data.Substring(len);
                int sum = 0;
                for (int i = 0; i < 5; i++)
                    sum += int.Parse(rest.Substring(i * 2, 2));
                int mult = int.Parse(rest.Substring(0, 2)) - 10;
                if (sum == int.Parse(data.Substring(0, len)) && mult >= 25 && product % mult == 0)
                    c = Contractors().FirstOrDefault(x => x[2] == (product / mult).ToString(Inv));
            }
            if (c == null)
                return "<html><body><p>Unknown contractor.</p></body></html>";

            StringBuilder sb = new StringBuilder("<html><head><title>DL6 reports</title></head><body>\n");
            sb.AppendFormat("<h1>Reports for {0} {1}, {2}</h1>\n", H(c[3]), H(c[4]), H(c[5]));
            int shown = 0;
            foreach (int job in JobIds())
            {
                string[] j = ReadJob(job);
                string file = Path.Combine(JobDir(job), "report.txt");
                if (j[0] != c[2] || !File.Exists(file))
                    continue;
                string[][] rep = File.ReadAllLines(file).Select(x => x.Split('~')).ToArray();
                sb.AppendFormat("<h2>Report {0}: {1}, {2}</h2>\n<p>Job {3}, installed {4}, removed {5}, built {6}</p>\n",
                    rep[0][0], H(j[1]), H(j[2]), job, j[3], j[4], rep[0][1]);
                sb.Append("<table border=\"1\">\n<tr><th>Logger</th><th>Location</th><th>Readings</th><th>Hours lit</th><th>Hours occupied</th><th>Hours lit, unoccupied</th></tr>\n");
                foreach (string[] r in rep.Skip(1))
                    sb.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td></tr>\n",
                        H(r[0]), H(r[1]), r[2], r[3], r[4], r[5]);
                sb.Append("</table>\n");
                shown++;
            }
            if (shown == 0)
                sb.Append("<p>No reports yet.</p>\n");
            return sb.Append("</body></html>\n").ToString();
        }

        // ---- helpers

        static string H(string s) { return WebUtility.HtmlEncode(s); }

        static List<string[]> Contractors()
        {
            return File.ReadAllLines(Path.Combine(ExeDir, "contractors.txt"))
                .Where(l => l.Trim() != "" && !l.StartsWith("#"))
                .Select(l => l.Split('~')).Where(x => x.Length == 7).ToList();
        }

        static void Contractor(string key)
        {
            if (!Contractors().Any(c => c[2] == key))
                throw new NgException("unknown contractor " + key);
        }

        // The job, which must be the contractor's.
        static int Job(string key, string jobId)
        {
            Contractor(key);
            int job = Int(jobId, "job id");
            if (!File.Exists(Path.Combine(JobDir(job), "job.txt")) || ReadJob(job)[0] != key)
                throw new NgException("no job " + jobId + " for contractor " + key);
            return job;
        }

        static string JobDir(int job)
        {
            return Path.Combine(dataDir, "jobs", job.ToString(Inv));
        }

        static IEnumerable<int> JobIds()
        {
            int n;
            return Directory.GetDirectories(Path.Combine(dataDir, "jobs"))
                .Select(d => int.TryParse(Path.GetFileName(d), out n) ? n : 0)
                .Where(j => j > 0 && File.Exists(Path.Combine(JobDir(j), "job.txt")))
                .OrderBy(j => j).ToList();
        }

        static string[] ReadJob(int job)
        {
            return File.ReadAllText(Path.Combine(JobDir(job), "job.txt")).TrimEnd('\n').Split('~');
        }

        static IEnumerable<string[]> Lines(int job, string name)
        {
            string file = Path.Combine(JobDir(job), name);
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('~')) : new string[0][];
        }

        static int NextId()
        {
            string file = Path.Combine(dataDir, "lastid.txt");
            int id = (File.Exists(file) ? int.Parse(File.ReadAllText(file).Trim()) : 0) + 1;
            File.WriteAllText(file, id.ToString(Inv));
            return id;
        }

        static int Int(string s, string what)
        {
            int i;
            if (!int.TryParse(s, NumberStyles.Integer, Inv, out i))
                throw new NgException(what + " " + s + " is not a whole number");
            return i;
        }

        static DateTime Date(string s, string format, string what)
        {
            DateTime d;
            if (!DateTime.TryParseExact(s, format, Inv, DateTimeStyles.None, out d))
                throw new NgException(what + " " + s + " is not " + format);
            return d;
        }
    }
}
