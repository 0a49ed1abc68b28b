using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DL6.Tests
{
    /// <summary>
    /// Reaches a window's controls as the user would, and answers its message boxes.
    /// </summary>
    internal static class UI
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Private).GetValue(form);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// Runs act and answers each message box it shows with the next answer (the first button
        /// when none is left), and accepts each common dialog; returns the messages and dialog
        /// titles shown.
        /// </summary>
        public static List<string> Answer(Action act, params string[] answers)
        {
            List<string> messages = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name == "DialogForm" && f.Visible && done.Add(f))
                    {
                        messages.Add(f.Text);
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible || !done.Add(f)) continue;
                    messages.Add((string)f.GetType().GetField("msgbox_text", Private).GetValue(f));
                    string want = messages.Count <= answers.Length ? answers[messages.Count - 1] : null;
                    Button b = ((Button[])f.GetType().GetField("buttons", Private).GetValue(f))
                        .First(x => x != null && (want == null || x.Text.Replace("&", "") == want));
                    b.PerformClick();
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// Runs act and returns the documents and links it hands to the desktop: xdg-open, with no
        /// desktop handler here, hands each to $BROWSER, a script that writes it down.
        /// </summary>
        public static string[] Opened(Action act, int count)
        {
            string log = Path.Combine(Path.GetTempPath(), "dl6-desktop.txt"), browser = log + ".sh";
            File.Delete(log);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> " + log + "\n");
            Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            act();
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log).OrderBy(s => s).ToArray() : new string[0];
        }

        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
        }
    }

    /// <summary>
    /// The web server stand-in on a port of its own, with a fresh data folder.
    /// </summary>
    internal class TestServer : IDisposable
    {
        public const int Port = 18086;
        public readonly string Data = Path.Combine(Path.GetTempPath(), "dl6server-test");
        private Process process;

        public TestServer()
        {
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
            string exe = Path.GetFullPath(Path.Combine(TestDb.Dir, "../../../../../stubs/DLServer/bin/Debug/net48/DLServer.exe"));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + Data + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += delegate { };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url + "DLServerParse.asp?command=11&data=x");
                    break;
                }
                catch (WebException)
                {
                    Thread.Sleep(100);
                }
            }
            Upload.Upload.ReadUploadConfig();
            Upload.Upload.gtURLToASPPages = Url;
            Upload.Upload.urlToRptPage = Url;
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
