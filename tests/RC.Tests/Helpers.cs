using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms and RC's shared state are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RC.Tests
{
    /// <summary>Drives the forms as a user would: controls by name, clicks, and the message boxes shown.</summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, Members).GetValue(form);
        }

        /// <summary>Raises the control's Click as a mouse click would.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Members).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the action; each message box it shows is read and answered from a WinForms timer, which
        /// ticks inside the box's modal loop. Boxes past the given answers get OK. Returns their texts.
        /// </summary>
        public static List<string> Boxes(Action action, params DialogResult[] answers)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            OnDialog(action, f =>
            {
                if (f.GetType().Name != "MessageBoxForm" || !seen.Add(f)) return;
                texts.Add((string)f.GetType().GetField("msgbox_text", Members).GetValue(f));
                f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
            });
            return texts;
        }

        /// <summary>Runs the action, handing every open form to onTick from a timer while it runs.</summary>
        public static void OnDialog(Action action, Action<Form> onTick)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms) forms.Add(f);
                foreach (Form f in forms) onTick(f);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }
    }

    /// <summary>A logger stand-in (stubs/logger.py) of the test's own, at a link path of its own.</summary>
    sealed class Logger : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Path = "/tmp/rc-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public Logger(string options = "")
        {
            ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3",
                "-u " + Root + "/stubs/logger.py --path " + Path + " " + options)
            { UseShellExecute = false, RedirectStandardOutput = true };
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !File.Exists(Path); i++) Thread.Sleep(50);
            Assert.True(File.Exists(Path), "the logger stand-in did not start");
        }

        /// <summary>What the stand-in printed: each request and its state after it.</summary>
        public string Output
        {
            get { lock (lines) return string.Join("\n", lines); }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(Path);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(System.IO.Path.Combine(dir, "stubs"))) dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}
