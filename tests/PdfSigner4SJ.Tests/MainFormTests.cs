/*
 * Drives MainForm through Harness on its UI thread and checks startup, the update check, the
 * network probe, reading the key, the kept signing record, feedback mail and the about box. The
 * tests rely on local helper servers, scripts in the stubs folder and the USBKEY variable. They
 * run one at a time because they share settings, files in the program folder and environment
 * variables.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace PdfSigner4SJ.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Goes up five levels from the test output folder to the repository's stubs folder, where
        /// the server and key scripts are.
        /// </summary>
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs"));

        [Fact]
        public void StartsWithFourTabsThePageOptionOfTheTextEntryAndTheHelpPage()
        {
            Harness.OnUiThread(() =>
            {
                // Deleting Help.html first makes the later check prove that startup writes the
                // help page again.
                File.Delete(Path.Combine(Application.StartupPath, "Help.html"));
                using (Harness h = new Harness())
                {
                    Assert.False(h.Form.IsDisposed);
                    Assert.Equal(new[] { "图纸签章", "签章记录", "帮助", "反馈建议" }, h.Get<TabControl>("PdfSetting").TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.True(h.Get<RadioButton>("rdofirstandlast").Checked);
                    Assert.Equal("当前版本：1.0.0.0", h.Get<Label>("lbVersion").Text);
                    Assert.Contains("使用说明", File.ReadAllText(Path.Combine(Application.StartupPath, "Help.html")));
                    Assert.Equal("http://www.downloads.example/digitalblueprint/", h.Get<LinkLabel>("lbLink").Text);
                    // Harness waits for the version check to finish, so an empty Shown means
                    // startup raised no message box.
                    Assert.Empty(h.Shown);
                }
            });
        }

        [Fact]
        public void ANewerVersionLocksTheTabsAndAServiceThatIsDownIsReported()
        {
            Harness.OnUiThread(() =>
            {
                Process newer = Process.Start("python3", "\"" + Path.Combine(Stubs, "standin.py") + "\" --version 9.9.9.9 --http-port 18086 --smtp-port 0");
                try
                {
                    // Polls until the server accepts a connection, so MainForm's check does not
                    // run before the server listens.
                    Assert.True(Harness.Until(() =>
                    {
                        try { new System.Net.Sockets.TcpClient("127.0.0.1", 18086).Close(); return true; }
                        catch (System.Net.Sockets.SocketException) { return false; }
                    }));
                    Harness.WithSetting("WebServiceUrl", "http://127.0.0.1:18086/WebService.asmx", () =>
                    {
                        using (Harness h = new Harness())
                        {
                            // Harness answers the update prompt with OK by default, and the tabs
                            // are then expected to be disabled.
                            Assert.Equal("当前应用程序版本非最新版本，是否现在更新?", h.Shown.First());
                            Assert.False(h.Get<TabControl>("PdfSetting").Enabled);
                        }
                    });
                }
                finally
                {
                    newer.Kill();
                }
                Harness.WithSetting("WebServiceUrl", "http://127.0.0.1:18087/WebService.asmx", () =>
                {
                    using (Harness h = new Harness())
                    {
                        // Single shows that an unreachable service gives exactly one notice and
                        // leaves the tabs usable.
                        Assert.Equal("无法连接到更新服务器，请保持网络畅通以获取最新版本", h.Shown.Single());
                        Assert.True(h.Get<TabControl>("PdfSetting").Enabled);
                    }
                });
            });
        }

        [Fact]
        public void TheNetworkStateFollowsTheProbeAndSigningIsRefusedOffline()
        {
            Harness.OnUiThread(() =>
            {
                using (Harness h = new Harness())
                {
                    // The probe thread uses the CheckHealthUrl loaded from App.config; the label
                    // changes only when timer1_Tick reads the flag.
                    Assert.True(Harness.Until(() => h.Get<bool>("m_bNetOK")));
                    h.Call("timer1_Tick", null, EventArgs.Empty);
                    Assert.Equal("已联网", h.Get<Label>("lbNet").Text);

                    Harness.WithSetting("CheckHealthUrl", "http://127.0.0.1:18087/Timestamp/checkHealth", () =>
                    {
                        // StartPing runs on a separate thread so this thread can keep pumping
                        // messages while it probes the unreachable address; the thread is aborted
                        // once the flag drops.
                        Thread probe = new Thread(() => h.Call("StartPing"));
                        probe.Start();
                        Assert.True(Harness.Until(() => !h.Get<bool>("m_bNetOK")));
                        probe.Abort();
                    });
                    h.Call("timer1_Tick", null, EventArgs.Empty);
                    Assert.Equal("未连接互联网", h.Get<Label>("lbNet").Text);
                    // With the flag false, the sign button is expected to refuse with the connect
                    // message.
                    h.Click("ProcessBtn_Click");
                    Assert.Equal("签章前请先连接互联网!", h.Shown.Last());
                }
            });
        }

        [Fact]
        public void CheckingTheStampShowsItsImageAndLocksTheTypeOfItsSignCode()
        {
            Harness.OnUiThread(() =>
            {
                using (Harness h = new Harness())
                {
                    // USBKEY is unset here, so the key is read from the usbkey folder in the user
                    // profile.
                    h.Click("btmCheck_Click");
                    Assert.NotNull(h.Get<PictureBox>("pictureStamp").Image);
                    Assert.NotNull(h.Get<X509Certificate2>("certificateData"));
                    // The sign code from the certificate selects the first type and locks the
                    // list.
                    Assert.Equal(0, h.Get<ComboBox>("ddlType").SelectedIndex);
                    Assert.False(h.Get<ComboBox>("ddlType").Enabled);
                    Assert.Empty(h.Shown);

                    // A key whose certificate the assistant has not registered.
                    string key = Harness.NewFolder();
                    // Makes a key in a fresh folder with make-test-key.sh; its certificate is
                    // expected to be rejected, which re-enables the type list.
                    Process.Start("bash", "\"" + Path.Combine(Stubs, "make-test-key.sh") + "\" 2011 \"" + key + "\"").WaitForExit();
                    Environment.SetEnvironmentVariable("USBKEY", key);
                    h.Click("btmCheck_Click");
                    Assert.Equal("未获取到电子证书，请检查是否插入电子印章介质\n请检查证书是否已经过期", h.Shown.Last());
                    Assert.True(h.Get<ComboBox>("ddlType").Enabled);

                    // A folder that does not exist means no key, and that should clear the held
                    // certificate.
                    Environment.SetEnvironmentVariable("USBKEY", Path.Combine(key, "absent"));
                    h.Click("btmCheck_Click");
                    // USBKEY is reset before the asserts, so a failure does not leave later tests
                    // pointed at the missing folder.
                    Environment.SetEnvironmentVariable("USBKEY", null);
                    Assert.Equal("请插入电子印章或重新插拔电子印章介质！", h.Shown.Last());
                    Assert.Null(h.Get<X509Certificate2>("certificateData"));
                }
            });
        }

        [Fact]
        public void TheSigningLogIsKeptAcrossRunsAndClosingStopsTheProbe()
        {
            Harness.OnUiThread(() =>
            {
                string errors = Path.Combine(Application.StartupPath, "PdfSigner4SJ.log");
                // Removing the file named log and the error log gives the first run an empty
                // record and lets the later check see whether that run wrote any error.
                File.Delete(Path.Combine(Application.StartupPath, "log"));
                File.Delete(errors);
                Thread probe;
                using (Harness h = new Harness())
                {
                    h.Get<TextBox>("DebugBox").AppendText("第一次运行的记录");
                    // The probe thread is read before Dispose closes the form, and it must then
                    // end within five seconds.
                    probe = h.Get<Thread>("tCheckInternet");
                }
                Assert.True(probe.Join(5000));
                Assert.False(File.Exists(errors), "a first run logs no error");
                using (Harness h = new Harness())
                {
                    // The second run is expected to reload the text that the first run wrote into
                    // DebugBox.
                    Assert.Equal("第一次运行的记录", h.Get<TextBox>("DebugBox").Text);
                    h.Call("pictureBox3_Click", null, EventArgs.Empty);
                    Assert.Equal("", h.Get<TextBox>("DebugBox").Text);
                }
            });
        }

        [Fact]
        public void FeedbackIsMailedWithContactAndTheCertificateSubject()
        {
            Harness.OnUiThread(() =>
            {
                // Folder where the mail server writes each received message as a .txt file; the
                // newest one by write time is read.
                string mails = "/tmp/pdfsigner4sj-mail";
                using (Harness h = new Harness())
                {
                    h.Get<RadioButton>("rdoFeedback").Checked = true;
                    h.Get<TextBox>("fbcontentBox").Text = "签章后图纸打不开";
                    h.Get<TextBox>("contactBox").Text = "13800000000";
                    DateTime before = DateTime.Now;
                    // The stand-in takes mail only after STARTTLS.
                    h.Click("fbbutton_Click");
                    Assert.Equal("发送成功！", h.Shown.Last());
                    string mail = File.ReadAllText(new DirectoryInfo(mails).GetFiles("*.txt").OrderBy(f => f.LastWriteTime).Last().FullName);
                    Assert.Contains("Subject: 问题反馈", mail);
                    // The body joins the content, the contact and the subject of the certificate
                    // MainForm holds, separated by </br>.
                    Assert.Contains("签章后图纸打不开</br>13800000000</br>" + h.Get<X509Certificate2>("certificateData").Subject, mail);

                    // A host name that cannot resolve makes sending fail, and WithSetting restores
                    // MailHost afterwards.
                    Harness.WithSetting("MailHost", "mail.invalid", () => h.Click("fbbutton_Click"));
                    Assert.Equal("发送失败！", h.Shown.Last());

                    h.Get<TextBox>("fbcontentBox").Text = " ";
                    h.Click("fbbutton_Click");
                    Assert.Equal("请输入内容！", h.Shown.Last());
                    h.Get<RadioButton>("rdoFeedback").Checked = false;
                    // With the type cleared and the blank content still set, the type message
                    // appears, so the type is checked before the content.
                    h.Click("fbbutton_Click");
                    Assert.Equal("请选择类型！", h.Shown.Last());
                }
            });
        }

        [Fact]
        public void TheHelpButtonOpensTheAboutBox()
        {
            Harness.OnUiThread(() =>
            {
                using (Harness h = new Harness())
                {
                    Assert.True(h.Form.HelpButton);
                    // The call returns with the about box still open, so the box is expected to be
                    // shown modelessly and is found through OpenForms.
                    h.Call("MainForm_HelpButtonClicked", h.Form, new CancelEventArgs());
                    Form about = Application.OpenForms.OfType<AboutBox1>().Single();
                    Assert.Contains("版本 1.0.0.0", about.Controls.Cast<Control>().Select(c => c.Text));
                    about.Close();
                }
            });
        }
    }
}
