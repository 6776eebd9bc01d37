using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using PdfSigner4SJ;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfSigner4SJ.Tests
{
    /// <summary>
    /// Drives MainForm as a user would: calls its handlers, reads its controls, and answers the
    /// message boxes it shows (their texts are kept in Shown).
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public readonly MainForm Form;
        public readonly List<string> Shown = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        /// <summary>The folder a folder dialog answers with.</summary>
        public string Folder;
        private readonly Timer answerer = new Timer { Interval = 50 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> uiWork = new System.Collections.Concurrent.BlockingCollection<Action>();

        static Harness()
        {
            // Every form lives on one STA thread, as in the program: xunit runs tests on pool threads.
            System.Threading.Thread ui = new System.Threading.Thread(() =>
            {
                foreach (Action work in uiWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();

            // The program reads its files beside the host process; its settings come from its
            // App.config, which points the servers at this machine's stand-ins.
            string output = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(output, "PdfConfig.xml"), Path.Combine(Application.StartupPath, "PdfConfig.xml"), true);
            var config = System.Xml.Linq.XDocument.Load(Path.Combine(output, "PdfSigner4SJ.exe.config"));
            foreach (var setting in config.Descendants("setting"))
            {
                Settings[(string)setting.Attribute("name")] = (string)setting.Element("value");
            }
        }

        /// <summary>Runs a test on the forms' thread and hands back its failure.</summary>
        public static void OnUiThread(Action test)
        {
            Exception error = null;
            using (var done = new System.Threading.ManualResetEventSlim())
            {
                uiWork.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public Harness()
        {
            Form = new MainForm();
            answerer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(answered.Add).ToList())
                {
                    if (f.GetType().FullName.Contains("MessageBox"))
                    {
                        Shown.Add(Field<string>(f, "msgbox_text"));
                        f.DialogResult = Answer;
                    }
                    else if (f.GetType().Name == "DialogForm" && Field<object>(f, "owner") is FolderBrowserDialog dialog)
                    {
                        dialog.SelectedPath = Folder;
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            answerer.Start();
            Form.Show();
            Until(() => !Get<System.Threading.Thread>("tCheckVersion").IsAlive);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pdfsigner4sj-" + Guid.NewGuid().ToString("N"), "in");
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void MakePdf(string path, int pages)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            using (FileStream fs = File.Create(path))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                document.Open();
                for (int i = 1; i <= pages; i++)
                {
                    document.NewPage();
                    document.Add(new iTextSharp.text.Paragraph("page " + i));
                }
                document.Close();
            }
        }

        /// <summary>Runs the action with a setting changed, then puts it back.</summary>
        public static void WithSetting(string name, string value, Action action)
        {
            object old = Settings[name];
            Settings[name] = value;
            try { action(); }
            finally { Settings[name] = old; }
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public void Set(string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
        }

        /// <summary>Calls an event handler as a click would.</summary>
        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>Pumps the message loop until the condition holds (at most 20 s).</summary>
        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("PdfSigner4SJ.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        public void Dispose()
        {
            answerer.Stop();
            Form.Close();
            Form.Dispose();
            // FormClosing calls Application.ExitThread and Application.Exit: each leaves a quit
            // message that would end the next modal loop at once, so two loops take them here.
            for (int i = 0; i < 2; i++)
            {
                using (Form absorber = new Form { ShowInTaskbar = false })
                {
                    absorber.Load += (s, e) => absorber.BeginInvoke(new MethodInvoker(absorber.Close));
                    absorber.ShowDialog();
                }
            }

        }
    }
}
