/*
 * Main window of a batch PDF signing tool. The user picks a source folder, reads a certificate
 * from a USB seal through a COM engine and the CurrentUser store, and picks a stamp type and page
 * mode. A BackgroundWorker then walks the folder tree and signs each PDF through
 * PDFSignHelper.SignWithThisCert, mirroring subfolders into the output folder and copying failures
 * into a parallel failed folder. Two helper threads run alongside: one fetches version and help
 * text from a web service, and one pings a health URL every minute into m_bNetOK, which a 3-second
 * timer and the sign button read. Log text survives restarts through a "log" file beside the
 * executable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;


using PdfSigner4SJ.Lib;
using PdfSigner4SJ.Log;

using PdfSigner4SJ.Properties;

using App.Common;

using iTextSharp.text;
using iTextSharp.text.pdf;

using CACanLib;


namespace PdfSigner4SJ
{
    /// <summary>
    /// State here is shared between the UI thread, the version and ping threads, and the
    /// BackgroundWorker thread. certificateData, faildDir and the radio and combo selections must
    /// all be in place before ProcessBtn_Click starts a run.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Recomputed from ddlType at the start of every run and passed to SignWithThisCert as an
        /// int.
        /// </summary>
        private StampType m_stampType = StampType.未知;
        /// <summary>
        /// Signature used by debugMsg to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void MessageDelegate(string message);

        /// <summary>
        /// Serves two roles: a filter (compared after ToLower) and the extension given to every
        /// output file. "a.PDF" is therefore written as "a.pdf".
        /// </summary>
        public const string DealedSuffix = ".pdf";    //已经签名的pdf名称后缀
        public float ScaleSize = 1.0f;

        /// <summary>
        /// 印章操作类
        /// </summary>
        PickBox pb = new PickBox();
        
        /// <summary>
        /// 企业或个人
        /// </summary>
        public bool? IsQy = null;

        //应用配置
        private PdfConfig m_pdfCfg = new PdfConfig();

        //签章操作类
        PDFSignHelper signHelper = new PDFSignHelper();

        /// <summary>
        /// Compared as a plain string with rVersion, so any textual difference counts as "not
        /// latest".
        /// </summary>
        string lVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        PdfReader reader;

        /// <summary>
        /// Counts attempted files, failures included. It is reset per run and used with
        /// ProcessCount for the completion summary.
        /// </summary>
        int SignCount = 0;

        /// <summary>
        /// Set only through GetStampCert (by btmCheck_Click and SendMail). While it is null,
        /// ProcessBtn_Click refuses to sign.
        /// </summary>
        X509Certificate2 certificateData;
        /// <summary>
        /// Stays "" when the web service call throws, which ShowVersionInfo treats as "server
        /// unreachable".
        /// </summary>
        string rVersion = "";
        /// <summary>
        /// Certificate extension looked up in GetStampCert; only a 6-byte value is decoded.
        /// </summary>
        string oid = "1.2.156.112570.13.101";
        /// <summary>
        /// Written by the ping thread and read by timer1_Tick and ProcessBtn_Click. It stays false
        /// until the first ping finishes, so signing is blocked until then.
        /// </summary>
        bool m_bNetOK;
        public MainForm()
        {
            // Controls must exist before the saved log text can be placed into DebugBox. A missing
            // log file is created empty, so the read always has a file.
            InitializeComponent();

            try
            {
                if (!File.Exists(Application.StartupPath + "\\log"))
                {
                    File.Create(Application.StartupPath + "\\log").Close();
                }
                this.DebugBox.Text = File.ReadAllText(Application.StartupPath + "\\log");
            }
            catch (Exception ex) { LogManager.Write(ex.Message, LogLevel.Error); }
        }
        /// <summary>
        /// Both threads loop or block outside the UI thread; MainForm_FormClosing aborts them.
        /// </summary>
        Thread tCheckInternet, tCheckVersion;
        /// <summary>
        /// FileCount is decremented per attempted file. SignAllCount accumulates successes across
        /// runs and is never reset. ProcessCount holds the current run's success total from
        /// BatchSignPDF.
        /// </summary>
        int FileCount = 0, SignAllCount = 0, ProcessCount = 0;
        /// <summary>
        /// Runs on tCheckVersion. A failure only leaves rVersion empty; the UI update and the ping
        /// thread start happen either way.
        /// </summary>
        void CheckVersion()
        {

            try
            {

                WebService ws = new WebService();

                if (ws.Url.StartsWith("https"))
                {

                    // Uses += on the process-wide callback, so each call adds another handler.
                    // Each handler accepts a server certificate only when there are no SSL policy
                    // errors.
                    ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback((object s, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; });

                    // This setting is process-wide and also applies to later HttpWebRequest calls,
                    // such as the health check in StartPing.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                }

                // If GetVersion throws, GetHelpFile is skipped and any Help.html from an earlier
                // run is kept.
                rVersion = ws.GetVersion();//最新版本
                string htmlHelp = ws.GetHelpFile();
                if (htmlHelp.Length > 0)
                {
                    File.WriteAllText(Application.StartupPath + "\\Help.html", htmlHelp);
                }
            }
            catch (Exception ex)
            {
                LogManager.Write(ex.Message, LogLevel.Error);
            }

            // Invoke is synchronous. If ShowVersionInfo shows a message box, this thread waits for
            // the user to dismiss it, and only then is the ping thread started. Until then
            // m_bNetOK stays false.
            this.Invoke(new MethodInvoker(this.ShowVersionInfo));
            tCheckInternet = new Thread(StartPing);
            tCheckInternet.Start();
        }
        /// <summary>
        /// Has three outcomes: unreachable server (rVersion empty), a differing version (offers
        /// Update.exe), or a matching version. The version label and the about link are refreshed
        /// afterwards in every case.
        /// </summary>
        void ShowVersionInfo()
        {
            if (rVersion == "")
            {
                this.lbVersion.Text = "当前版本：" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                MessageBox.Show("无法连接到更新服务器，请保持网络畅通以获取最新版本");
                LogManager.Write("无法连接到更新服务器，请保持网络畅通以获取最新版本", LogLevel.Debug);
            }
            else if (lVersion != rVersion)  //版本号不同
            {
                if (MessageBox.Show("当前应用程序版本非最新版本，是否现在更新?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (File.Exists(Application.StartupPath + "\\Update.exe"))
                    {
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\Update.exe");
                    }
                    else
                    {
                        MessageBox.Show("没有找到更新程序，无法执行自动更新");
                        LogManager.Write("没有找到更新程序，无法执行自动更新", LogLevel.Debug);
                    }
                }
                // Runs whether or not the user accepts the update, so an out-of-date copy has the
                // whole tab control disabled.
                this.PdfSetting.Enabled = false;
                this.lbVersion.Text = "当前版本：" + lVersion;
            }
            // Overwrites the label text set in either branch above with the local assembly
            // version.
            lbVersion.Text = "当前版本：" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.lbLink.Text = m_pdfCfg.AboutLink;

            // May show a Help.html written during an earlier run if this run's download failed.
            if (File.Exists(Application.StartupPath + "\\Help.html"))
            {
                this.webBrowser1.Navigate(Application.StartupPath + "\\Help.html");
            }

          }
        /// <summary>
        /// 获取文件所在路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SourceFiles_Click(object sender, EventArgs e)
        {
            // Choosing a source folder also derives a default output folder and the failed-file
            // folder, and empties earlier failures. faildDir is only ever set here.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择文件路径";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string dialogFileName = dialog.SelectedPath;

            // The list is rebuilt from scratch, recursively through GetAllPDF.
            listView1.Items.Clear();
            if (Directory.Exists(dialogFileName))
            {
                System.IO.DirectoryInfo theInfo = new DirectoryInfo(dialogFileName);
                GetAllPDF(theInfo);
            }
            // On an empty folder the input box is cleared, but outputBox and faildDir keep their
            // earlier values.
            if (listView1.Items.Count == 0)
            {
                MessageBox.Show("当前目录没有pdf文件");
                inputBox.Text = "";
                return;
            }
            this.lb_File.Text = "共计" + listView1.Items.Count.ToString() + "个文件";
            FileCount = listView1.Items.Count;
            inputBox.Text = dialog.SelectedPath;
            //设置一个默认目录
            
            var num = System.Text.RegularExpressions.Regex.Match(inputBox.Text, @"\(\d+\)");
            // Both patterns look for a parenthesised number: the ASCII form first, then the
            // full-width form. The first match found decides the output name.
            var num2 = System.Text.RegularExpressions.Regex.Match(inputBox.Text, @"\（\d+\）");
            int count = 1;
            if (num.Groups[0].Success)
            {
                // Example: "D:\图纸(2)" gives count 3 and outputBox "D:\图纸(3)". Replace swaps every
                // occurrence of "(2)" in the path, not just the first. A digit run too large for
                // int makes int.Parse throw OverflowException.
                count = count + int.Parse(num.Groups[0].Value.Replace("(", "").Replace(")", ""));
                outputBox.Text = inputBox.Text.Replace(num.Groups[0].Value, "(" + count.ToString() + ")");
            }
            else if (num2.Groups[0].Success)
            {
                count = count + int.Parse(num2.Groups[0].Value.Replace("（", "").Replace("）", ""));
                outputBox.Text = inputBox.Text.Replace(num2.Groups[0].Value, "（" + count.ToString() + "）");
            }
            else
            {
                // Example: "D:\图纸" becomes "D:\图纸(1)".
                outputBox.Text = inputBox.Text + "(1)";
            }
            // Example: "D:\图纸" gives "D:\图纸(faildDir)", a sibling of the input folder. Files left
            // from an earlier run are deleted straight away.
            faildDir = inputBox.Text + "(faildDir)";
            clearFailerDir(faildDir);
        }
       /// <summary>
       /// Deletes every file under the path, recursing into subfolders, but keeps the directories
       /// themselves. A path that does not exist is a no-op.
       /// </summary>
       void clearFailerDir(string failedDirPath)
        {
            if (Directory.Exists(failedDirPath))
            {
                string[] FilesPath = Directory.GetFiles(failedDirPath);
                foreach (string FilePath in FilesPath)
                {
                    File.Delete(FilePath);
                }

                string[] FilesDirectory = Directory.GetDirectories(failedDirPath);
                foreach (string dir in FilesDirectory)
                {
                    clearFailerDir(dir);
                }

            }
        }

        /// <summary>
        /// Depth-first: files of a folder are added before its subfolders are visited. The
        /// extension test is case-insensitive, Tag keeps the full path, and image 0 is the PDF icon
        /// in imageList1.
        /// </summary>
        private void GetAllPDF(DirectoryInfo dir)
        {
            ListViewItem item;
            foreach (FileInfo theinfo in dir.GetFiles())
            {
                if (theinfo.Extension.ToUpper() == ".PDF")
                {
                    item = new ListViewItem();
                    item.Text = theinfo.Name;
                    item.Tag = theinfo.FullName;
                    item.ImageIndex = 0;
                    this.listView1.Items.Add(item);
                }
            }
            DirectoryInfo[] theDirectory = dir.GetDirectories();

            foreach (DirectoryInfo theinfo in theDirectory)
            {
                GetAllPDF(theinfo);
            }
        }

        /// <summary>
        /// 选择保存文件目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelectTarget_Click(object sender, EventArgs e)
        {
            // Only replaces outputBox. faildDir still follows the last source folder chosen.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择文件夹保存路径";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            outputBox.Text = dialog.SelectedPath;
        }

        /// <summary>
        /// 获得印章
        /// </summary>
        private X509Certificate2 GetStampCert()
        {
            // Besides returning the certificate, this resets IsQy, shows the device image, sets
            // signHelper.SignCode, and locks or unlocks ddlType. A null return means no matching
            // certificate or a failure.
            X509Certificate2 ret = null;
            bool oneCertType = true;
      
            this.IsQy = null;

         
            try
            {
                System.Drawing.Image img1 = USBDevice.GetImgFromDevice();
                pictureStamp.Image = img1;



                App.Common.SignHelp theSignHelper = new App.Common.SignHelp();

                ret = GetUsbCert(ref oneCertType);

                // The extension is decoded only when present with exactly 6 raw bytes. Characters
                // 2–5 of the Encoding.Default text form the code. If decoding yields fewer than
                // six characters, Substring throws and the catch below reports it.
                if (ret != null && ret.Extensions != null && ret.Extensions[oid] != null && ret.Extensions[oid].RawData.Length == 6)
                {
                    string signCode = System.Text.Encoding.Default.GetString(ret.Extensions[oid].RawData).Substring(2, 4);
                    signHelper.SignCode = signCode;
                    // Code to ddlType index mapping: 1011→0, 1013→1, 2011→2, 2012→3, 2013→4,
                    // 2014→5, 2015→6. Code 1012 sets IsQy but leaves the selection unchanged. An
                    // unknown code leaves IsQy null. Each index change fires
                    // ddlType_SelectedIndexChanged.
                    if (signCode == "1011")
                    {
                        this.IsQy = true;
                        this.ddlType.SelectedIndex = 0;
                    }
                    else if (signCode == "1012")
                    {
                        this.IsQy = true;
                    }
                    else if (signCode == "1013")
                    {
                        this.IsQy = true;
                        this.ddlType.SelectedIndex = 1;
                    }
                    else if (signCode == "2011")
                    {
                        this.IsQy = false;
                        this.ddlType.SelectedIndex = 2;
                    }
                    else if (signCode == "2012")
                    {
                        this.IsQy = false;
                        this.ddlType.SelectedIndex = 3;
                    }
                    else if (signCode == "2013")
                    {
                        this.IsQy = false;
                        this.ddlType.SelectedIndex = 4;
                    }
                    else if (signCode == "2014")
                    {
                        this.IsQy = false;
                        this.ddlType.SelectedIndex = 5;
                    }

                    else if (signCode == "2015")
                    {
                        this.IsQy = false;
                        this.ddlType.SelectedIndex = 6;
                    }
                    debug("检测到签章证书 : " + ret.Subject);

                }
                else
                {
                    debug("未检测到签章证书或证书已过期");

                }
                // The combo is locked whenever a code was recognised. It stays editable only when
                // IsQy is null, which includes the case where no certificate was found.
                this.ddlType.Enabled = false;
                if (!IsQy.HasValue)
                {
                    this.ddlType.Enabled = true;
                }






            }
            catch (Exception ex)
            {
                // ret keeps whatever GetUsbCert returned before the exception, so the caller may
                // still get a certificate.
                MessageBox.Show(ex.Message);
                LogManager.Write(ex.Message, LogLevel.Error);
            }

            return ret;
        }


        /// <summary>
        /// Reads the seal's certificate text through the COM engine, then returns the matching
        /// CurrentUser store certificate, found by serial number, rather than the in-memory copy.
        /// The engine's ErrorCode is checked after each step, and any nonzero code returns null.
        /// IsOneCert is only written when every engine step succeeds.
        /// </summary>
        public X509Certificate2 GetUsbCert(ref bool IsOneCert)
        {
           SAFEENGINECOMLib.ISafeEngineCtl oISafeEngineCtl=new SAFEENGINECOMLib.SafeEngineCtlClass();
            X509Certificate2 usbCert = null;

            if (oISafeEngineCtl != null)
            {
                try
                {
                  

                    // Clearing first means a session left open by an earlier early return does not
                    // carry over.
                    oISafeEngineCtl.SEH_ClearSession();
                    oISafeEngineCtl.SEH_InitialSession(2, "", "", 0, 2, "", "");

                    //SEH_GetSelfCertificate参数
                    int iCertType = 10;
                    string strDev = "com1";
                    string strPin = "";

                    int iRes = oISafeEngineCtl.ErrorCode;
                    if (iRes != 0)
                    {
                        return usbCert;
                    }

                    System.Threading.Thread.Sleep(100);
                    string temcert = oISafeEngineCtl.SEH_GetSelfCertificate(iCertType, strDev, strPin);
                    iRes = oISafeEngineCtl.ErrorCode;
                    if (iRes != 0)
                    {
                        return usbCert;
                    }

                    // The returned text is turned into bytes with the system ANSI encoding.
                    // X509Certificate2 accepts these bytes as either DER or Base64 content.
                    byte[] bCert = System.Text.Encoding.Default.GetBytes(temcert);
                    X509Certificate2 cert = new X509Certificate2(bCert); //内存证书
                    int oneCertType = oISafeEngineCtl.SEH_IsOneCertType(temcert); //是否是签章证书
                    iRes = oISafeEngineCtl.ErrorCode;
                    if (iRes != 0)
                    {
                        return usbCert;
                    }
                    IsOneCert = false;
                    if (oneCertType == 1)
                    {
                        IsOneCert = true;
                    }

                    // Reached only on the success path; the early returns above skip this clear.
                    oISafeEngineCtl.SEH_ClearSession();
                    string serialNumber = cert.SerialNumber; //获得证书序列号

                    using (X509Store store = new X509Store(StoreLocation.CurrentUser))
                    {
                        store.Open(OpenFlags.ReadOnly);

                        // With validOnly false, expired certificates are matched too. The first
                        // match is used when several share a serial number.
                        X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
                        if (collection.Count > 0)
                        {
                            usbCert = collection[0];
                        }
                        store.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Write(ex.Message, LogLevel.Error);
                }
            }
            return usbCert;
        }

        /// <summary>
        /// Must run on the UI thread; debugMsg is the thread-safe entry. Lines not starting with
        /// "-" get a time prefix, for example "[14:03:05]检测到…". Empty text is appended bare as a
        /// blank line.
        /// </summary>
        private void debug(string txt)
        {
            if (txt.Length > 0 && txt.Substring(0, 1) != "-")
            {
                this.DebugBox.AppendText("[" + DateTime.Now.ToLongTimeString() + "]" + txt + Environment.NewLine);
            }
            else
            {
                this.DebugBox.AppendText(txt + Environment.NewLine);
            }
        }

        /// <summary>
        /// Checks run in order (network, certificate, input folder, output folder, folder overlap,
        /// file list, stamp type, manager choice, position configuration), and the first failure
        /// stops the run. Only then is the worker started behind a modal progress form.
        /// </summary>
        private void ProcessBtn_Click(object sender, EventArgs e)
        {
            // Each run starts with an empty log. The log file is written only when the form
            // closes.
            this.DebugBox.Clear();

            this.ProcessCount = 0;
            try
            {

                if (!m_bNetOK)
                {
                    MessageBox.Show("签章前请先连接互联网!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (certificateData == null)
                {
                    MessageBox.Show("请先检查印章后再签章!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!System.IO.Directory.Exists(inputBox.Text))
                {
                    MessageBox.Show("请确认是否正确选择待签文件夹!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A missing output folder is created here. A creation failure is reported as a bad
                // folder choice.
                if (!System.IO.Directory.Exists(outputBox.Text))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(outputBox.Text);
                    }
                    catch
                    {
                        MessageBox.Show("请确认是否正确选择已签文件夹!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // A directory separator is added to both paths before the containment test, so
                // sibling folders are not mistaken for nested ones. "C:\a" and "C:\ab" pass, but
                // "C:\a" and "C:\a\b" are rejected. The comparison is a plain case-sensitive string
                // match.
                if (inputBox.Text == outputBox.Text || (inputBox.Text + Path.DirectorySeparatorChar).Contains(outputBox.Text + Path.DirectorySeparatorChar) || (outputBox.Text + Path.DirectorySeparatorChar).Contains(inputBox.Text + Path.DirectorySeparatorChar))
                {
                    MessageBox.Show("已签文件夹和待签文件夹不能相同或者相互包含!", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The list is rescanned so that the count reflects the folder's contents at the
                // moment of signing.
                listView1.Items.Clear();
                if (System.IO.Directory.Exists(inputBox.Text))
                {
                    System.IO.DirectoryInfo theInfo = new DirectoryInfo(inputBox.Text);
                    GetAllPDF(theInfo);
                }
                if (listView1.Items.Count == 0)
                {
                    MessageBox.Show("当前目录没有pdf文件");
                    inputBox.Text = "";
                    return;
                }
                this.lb_File.Text = "共计" + listView1.Items.Count.ToString() + "个文件";
                FileCount = listView1.Items.Count;

              

                // Index mapping: 0–1 give 设计出图章, 2–6 give 项目经理负责人章, and 7 gives 其他. No selection
                // (-1) leaves 未知 and aborts.
                m_stampType = StampType.未知;
                if (ddlType.SelectedIndex == 0 || ddlType.SelectedIndex == 1)
                {
                    m_stampType = StampType.设计出图章;
                }
                if (ddlType.SelectedIndex == 2 || ddlType.SelectedIndex == 3 || ddlType.SelectedIndex == 4 || ddlType.SelectedIndex == 5 || ddlType.SelectedIndex == 6)
                {
                    m_stampType = StampType.项目经理负责人章;
                }
                if (ddlType.SelectedIndex == 7)
                {
                    m_stampType = StampType.其他;
                }
                if (m_stampType == StampType.未知)
                {
                    MessageBox.Show("请选择印章类型！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Applies to index 7 as well. The two radios are visible only for index 2 and up,
                // and ddlType_SelectedIndexChanged unchecks them below 2.
                if (ddlType.SelectedIndex >= 2 && !(rdoisManager.Checked || rdoNoManager.Checked))
                {
                    MessageBox.Show("请选择是否为项目负责人！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Reset on the UI thread before the worker starts, since BatchSignPDF only
                // increments it.
                SignCount = 0;
                string configMsg = "";
                bool isParamSetOk = !neadCheck;
                // Once the user accepts an incomplete configuration, neadCheck stays false for the
                // session. Later runs skip the check and the prompt.
                if (neadCheck)
                {
                    isParamSetOk = CheckpdfCfg(ref configMsg);
                }
                if (!isParamSetOk)
                {
                    System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("签章位置没有设置完成，\n" + configMsg + "是否继续？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Yes)
                    {
                        neadCheck = false;
                        // The worker starts before the modal progress form opens. This handler
                        // stays inside ShowDialog until that form closes.
                        backgroundWorker1.RunWorkerAsync();
                        processfrm theprocessfrm = new processfrm(this.backgroundWorker1);
                        theprocessfrm.ShowDialog(this);
                        theprocessfrm.Close();

                    }

                }
                else
                {
                    backgroundWorker1.RunWorkerAsync();
                    processfrm theprocessfrm = new processfrm(this.backgroundWorker1);
                    theprocessfrm.ShowDialog(this);
                    theprocessfrm.Close();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                LogManager.Write(ex.Message, LogLevel.Error);
                debugMsg(" ==> Continue ... the document will not be signed !");
            }
        }

        /// <summary>
        /// Every configuration entry must have all three stamp positions set; a position counts as
        /// unset when its lx is 0. Each gap adds one line to configMsg, such as "文本pdf文件…没有配置！\n".
        /// An empty list returns true.
        /// </summary>
        bool CheckpdfCfg(ref string configMsg)
        {
            bool isParmSetOk = true; //所有配置都没有设置就为true
            foreach (CfgApp cfg
in this.m_pdfCfg.m_cfgList)
            {
                if (cfg.cfgLocation1.lx == 0 && cfg.cfgLocation1.lx == 0)
                {
                    configMsg += cfg.name + "pdf文件项目负责人签章位置没有配置！" + "\n";
                    isParmSetOk = false;
                }
                if (cfg.cfgLocation2.lx == 0 && cfg.cfgLocation2.lx == 0)
                {
                    configMsg += cfg.name + "pdf文件设计出图章签章位置没有配置！" + "\n";
                    isParmSetOk = false;
                }
                if (cfg.cfgLocation3.lx == 0 && cfg.cfgLocation3.lx == 0)
                {
                    configMsg += cfg.name + "pdf文件审查专用章签章位置没有配置！" + "\n";
                    isParmSetOk = false;
                }
            }
            return isParmSetOk;
        }
        /// <summary>
        /// Callable from any thread. Invoke is synchronous, so the worker waits until the line is
        /// appended.
        /// </summary>
        public void debugMsg(string msg)
        {
            if (this.DebugBox.InvokeRequired)
            {
                MessageDelegate md = new MessageDelegate(debugMsg);
                this.DebugBox.Invoke(md, msg);
            }
            else this.debug(msg);
        }
        /// <summary>
        /// Runs on the UI thread. An exception from DoWork arrives as e.Error and only its message
        /// is shown. If any file failed, the view switches to tab 1, the 签章记录 log page.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
            }
            else
            {
                string str = "";
                if (SignCount - ProcessCount > 0)
                {
                    // Example: SignCount 5 and ProcessCount 3 report 2 failures and point to
                    // faildDir.
                    str = "签章完毕,总计签章" + SignCount.ToString() + "个文件，成功" + ProcessCount + "个文件，失败" + (SignCount - ProcessCount).ToString() + "个文件,失败文件在" + faildDir + "文件夹中，详情查看签章记录！";
                    PdfSetting.SelectedIndex = 1;
                }
                else
                    str = "签章完毕,总计签章" + SignCount.ToString() + "个文件，成功" + ProcessCount + "个文件";
                MessageBox.Show(str, "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                debugMsg(str);
            }
        }
        /// <summary>
        /// Runs on a worker thread. The total returned by the recursive walk replaces ProcessCount,
        /// which the completion handler then compares with SignCount.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessCount = 0;
            ProcessCount = BatchSignPDF(inputBox.Text, outputBox.Text, faildDir);
        }

        /// <summary>
        /// Page codes passed to SignWithThisCert: first page -1, last page -2, all pages -3, and
        /// first and last 1. The value 1 is also the default when no radio is checked. LoadConfig
        /// maps the same codes back to radios.
        /// </summary>
        private int GetSignPage()
        {
            int signpage = 1;
            if (rdofirst.Checked)
            {
                signpage = -1;
            }
            else if (rdolast.Checked)
            {
                signpage = -2;
            }
            else if (rdofirstandlast.Checked)
            {
                signpage = 1;
            }
            else if (rdoall.Checked)
            {
                signpage = -3;
            }

            return signpage;
        }

        /// <summary>
        /// Root of the failed-file mirror. It is empty until a source folder is chosen with
        /// btn_SourceFiles_Click.
        /// </summary>
        string faildDir = "";
        /// <summary>
        /// Starts true and becomes false for the rest of the session once the user accepts an
        /// incomplete configuration.
        /// </summary>
        bool neadCheck = true;
        /// <summary>
        /// 批量文件签名
        /// </summary>
        /// <param name="InitalPath"></param>
        /// <param name="TargetPath"></param>
        /// <param name="faildDirPath"></param>
        /// <returns></returns>
        public int BatchSignPDF(string InitalPath, string TargetPath, string faildDirPath)
        {
            // Signs the PDFs directly inside InitalPath, then recurses into each subfolder with
            // matching target and failed subpaths. It returns the total success count for the
            // whole tree.
            int signpage = GetSignPage();
            int ret = 0;
            string[] FilesPath = Directory.GetFiles(InitalPath);

            System.IO.DirectoryInfo theInfo = new DirectoryInfo(InitalPath);
            // Items go into a local ListView that is never displayed, so the status icons set
            // below do not appear in listView1.
            ListView ltv = new ListView();
            ListViewItem item;
            foreach (FileInfo theinfo in theInfo.GetFiles())
            {
                if (theinfo.Extension.ToUpper() == ".PDF")
                {
                    item = new ListViewItem();
                    item.Text = theinfo.Name;
                    item.Tag = theinfo.FullName;
                    item.ImageIndex = 0;
                    ltv.Items.Add(item);
                }
            }
            foreach (ListViewItem fileItem in ltv.Items)
            {
                {
                    int tem = 0;
                    if (Path.GetExtension(fileItem.Tag.ToString()).ToLower() == DealedSuffix)
                    {
                        string oldFilePath = fileItem.Tag.ToString();
                        // Example: "plan.v2.PDF" keeps everything before the last dot and becomes
                        // "plan.v2.pdf" under TargetPath.
                        string itemFd = fileItem.Text.Substring(0, fileItem.Text.LastIndexOf('.')) + DealedSuffix;
                        string theNewFileName = TargetPath + "\\" + itemFd;

                        string faildfd = faildDirPath + "\\" + itemFd;
                        // The target folder is created only when the current folder holds at least
                        // one PDF, so folders without PDFs get no output folder.
                        if (!Directory.Exists(TargetPath))
                        {
                            Directory.CreateDirectory(TargetPath);
                        }
                       
                        // Counted before the attempt, so SignCount includes failures.
                        SignCount++;
                        // Only a return value of 1 counts as success. The helper also receives
                        // DebugBox, the configuration, the stamp type, the page code and the
                        // manager flag.
                        tem = signHelper.SignWithThisCert(certificateData, oldFilePath, theNewFileName, DebugBox, m_pdfCfg, (int)m_stampType, signpage, this.rdoisManager.Checked);
                        FileCount--;
                        if (tem == 1)
                        {
                            fileItem.ImageIndex = 1;
                            ret++;
                            SignAllCount++;
                        }
                        else
                        {
                            try
                            {
                                fileItem.ImageIndex = 2;
                                // The partial output is removed before the untouched source file
                                // is copied into the failed mirror. The failed folder is created
                                // only on the first failure.
                                File.Delete(theNewFileName);//删除签章失败生成的文件
                                if (!Directory.Exists(faildDirPath))
                                    Directory.CreateDirectory(faildDirPath);
                                // A copy left by an earlier run under the same name is replaced.
                                File.Copy(oldFilePath, faildfd, true);
                            }
                            catch (Exception ex1)
                            {
                                // A delete or copy error is only logged; the file still counts as
                                // a failure.
                                debugMsg(oldFilePath + "：" + ex1.Message);
                            }
                        }
                    }
                }
            }

            string[] SubDirs = Directory.GetDirectories(InitalPath);

            if (SubDirs.Length > 0)
            {
                foreach (string SubDir in SubDirs)
                {
                    // Example: "D:\in\sub1" gives "sub1", which is appended to both the target
                    // path and the failed path. Mixing "/" and "\\" in these paths is accepted by
                    // Windows file APIs.
                    string SubDirName = SubDir.Substring(SubDir.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    string TargetSubDir = TargetPath + "/" + SubDirName; //目标子目录 
                    ret = ret + BatchSignPDF(SubDir, TargetSubDir, faildDirPath+"/"+ SubDirName);
                }
            }

            return ret;
        }				//签名函数 

        /// <summary>
        /// The version thread is started before the process check. If the required helper process
        /// is not running, the form closes, and MainForm_FormClosing aborts that thread.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            LoadConfig();

            tCheckVersion = new Thread(CheckVersion);
            tCheckVersion.Start();
          

            bool isRuning = false;
            Process[] pPro = Process.GetProcesses();
            foreach (Process p in pPro)
            {
                // ToUpper makes the process name comparison case-insensitive.
                if (p.ProcessName.ToUpper() == "UNICLIENT")
                {
                    isRuning = true;
                    break;
                }
            }
            if (!isRuning)
            {
                MessageBox.Show("请先前往一证通官网下载安装证书助手并启动后再运行本程序！");
                Application.ExitThread();
                this.Close();
            }

        }

       

        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void LoadConfig()
        {
           
            // Only the first entry named "文本" sets the page radio, from its cfgLocation1.page
            // code. An unrecognised code leaves the designer default, first and last page.
            m_pdfCfg.LoadConfig();
            foreach (CfgApp cfgApp in m_pdfCfg.m_cfgList)
            {
                if (cfgApp.name == "文本")
                {
                    if (cfgApp.cfgLocation1.page == 1)
                    {
                        rdofirstandlast.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -1)
                    {
                        rdofirst.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -2)
                    {
                        rdolast.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -3)
                    {
                        rdoall.Checked = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 检测印章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btmCheck_Click(object sender, EventArgs e)
        {
            // Cleared first, so a failed check leaves no stale certificate that would let signing
            // proceed.
            certificateData = null;
            pictureStamp.Image = USBDevice.GetImgFromDevice();

            if(pictureStamp.Image==null)
            {
                MessageBox.Show("请插入电子印章或重新插拔电子印章介质！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // GetStampCert reads the device image again and replaces the picture set above.
            certificateData = GetStampCert();
            if (certificateData == null)
            {
               
                MessageBox.Show("未获取到电子证书，请检查是否插入电子印章介质\n请检查证书是否已经过期", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        
            }
        }

        /// <summary>
        /// Same page-code mapping as LoadConfig, but continue instead of break means the last "文本"
        /// entry wins.
        /// </summary>
        private void listConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (CfgApp cfgApp in m_pdfCfg.m_cfgList)
            {
             
                if (cfgApp.name == "文本")
                {
                    if (cfgApp.cfgLocation1.page == 1)
                    {
                        rdofirstandlast.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -1)
                    {
                        rdofirst.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -2)
                    {
                        rdolast.Checked = true;
                    }
                    else if (cfgApp.cfgLocation1.page == -3)
                    {
                        rdoall.Checked = true;
                    }
                    continue;
                }

            }
        }

        /// <summary>
        /// Fires every 3000 ms on the UI thread, so the label lags m_bNetOK by up to three seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
                this.lbNet.Text =  m_bNetOK ? "已联网":"未连接互联网";
        }

        /// <summary>
        /// Runs until aborted on close. Each pass makes one request with a 30 s timeout and then
        /// sleeps a minute, so a state change can take up to about 90 s to show.
        /// </summary>
        void StartPing()
        {

            while (true)
            {
                bool pingstate = false;
                System.Net.HttpWebRequest request = null;
                System.Net.HttpWebResponse response = null;
                string strUrl;
                try
                {
                    strUrl = Settings.Default.CheckHealthUrl;
                    request = (System.Net.HttpWebRequest)(System.Net.WebRequest.Create(strUrl));
                    request.Timeout = 30000; //设置超时时间为30秒
                    // HttpWebRequest throws WebException for error status codes and timeouts, so
                    // only a successful response sets pingstate.
                    response = (System.Net.HttpWebResponse)request.GetResponse();
                    if (response != null)
                    {
                        pingstate = true;
                        response.Close();
                    }
                }
                catch (Exception )
                {
                    pingstate = false;
                }
                finally
                {
                    request = null;
                    response = null;
                }
                m_bNetOK = pingstate;
                TimeSpan span = new TimeSpan(0, 1, 0);

                Thread.Sleep(span);
            }
        }

        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            // The pressed image is shown while the mouse button is down; MouseUp restores the
            // normal one.
            btnProcress.Image = Resources.btn_start_c;
        }

        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            btnProcress.Image = Resources.btn_start;
        }

        private void lbNet_Click(object sender, EventArgs e)
        {
        }

        private void btnCheck_MouseDown(object sender, MouseEventArgs e)
        {
            // Same pressed/released swap as the sign button.
            btnCheck.Image = Resources.btn2_c;
        }

        private void btnCheck_MouseUp(object sender, MouseEventArgs e)
        {
            btnCheck.Image = Resources.btn2;
        }

        /// <summary>
        /// Saves the current log text before the threads are stopped. Any exception during shutdown
        /// is swallowed so that closing always continues.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                File.WriteAllText(Application.StartupPath + "\\log", this.DebugBox.Text);
                if(tCheckInternet!=null)
                tCheckInternet.Abort();
                if (tCheckVersion != null)
                    tCheckVersion.Abort();
                Application.ExitThread();

                Application.Exit();
            }
            catch
            {
            }
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Clears only the on-screen log; the file is rewritten with the box contents on close.
            DebugBox.Text = "";
        }

        private void pictureBox3_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox3.Image = Resources.btn6_c;
        }

        private void pictureBox3_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox3.Image = Resources.btn6;
        }

        private void lbLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the label text with explorer.exe. ShowVersionInfo fills that text from
            // m_pdfCfg.AboutLink.
            System.Diagnostics.Process.Start("explorer.exe", lbLink.Text);
        }

        private void DocTabPage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A type and non-empty content are required, while contact may be empty. The result of
        /// SendMail is reported only as success or failure.
        /// </summary>
        private void fbbutton_Click(object sender, EventArgs e)
        {
            string Subject;
            if (rdoFeedback.Checked)
            {
                Subject = "问题反馈";
            }
            else if (rdoSuggest.Checked)
            {
                Subject = "改善建议";
            }
            else
            {
                Subject = "";
            }
            string Content = fbcontentBox.Text.Trim();
            string Contact = contactBox.Text.Trim();
            if (Subject == "")
            {
                MessageBox.Show("请选择类型！");
                return;
            }
            if (Content == "")
            {
                MessageBox.Show("请输入内容！");
                return;
            }
            if (SendMail(Subject, Content, Contact))
            {
                MessageBox.Show("发送成功！");
            }
            else
            {
                MessageBox.Show("发送失败！");
            }
        }

        private void fbbutton_MouseDown(object sender, MouseEventArgs e)
        {
            fbbutton.Image = global::PdfSigner4SJ.Properties.Resources.btn7_c;
        }

        private void fbbutton_MouseUp(object sender, MouseEventArgs e)
        {
            fbbutton.Image = global::PdfSigner4SJ.Properties.Resources.btn7;
        }
        /// <summary>
        /// Reads the seal again through GetStampCert and overwrites certificateData. If the seal
        /// was removed, signing stays blocked until the next check. Any exception yields false and
        /// the exception is discarded.
        /// </summary>
        public bool SendMail(string Subject, string Content, string Contact)
        {
            bool Result = false;
            string Subjoin = "";
            certificateData = GetStampCert();
            if (certificateData != null && certificateData.Subject != null)
            {
                Subjoin = certificateData.Subject;
            }
            try
            {
                SmtpClient client = new SmtpClient();
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                // SmtpClient with EnableSsl upgrades the connection on port 25 with STARTTLS.
                client.EnableSsl = true;
                client.Host = Settings.Default.MailHost;
                client.Port = 25;//邮件端口
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential(Settings.Default.MailUser, Settings.Default.MailPassword);

                MailMessage msg = new MailMessage();
                msg.Priority = MailPriority.High;
                //发件人和发件人的电子邮箱地址
                msg.From = new MailAddress("mailsender@update.example", "建筑制图--设计", Encoding.GetEncoding(936));
                //这是进行回复的时候使用的
                msg.ReplyTo = new System.Net.Mail.MailAddress("mailsender@update.example", "建筑制图--设计", Encoding.GetEncoding(936));

                //收件人和收件人的电子邮箱地址 
                msg.To.Add("support@support.example");
                msg.To.Add("feedback@support.example");
                //邮件标题
                msg.Subject = Subject;
                // Code page 936 is the simplified Chinese GBK encoding; the subject, body and
                // display names all use it.
                msg.SubjectEncoding = System.Text.Encoding.GetEncoding(936);    //主题编码
                msg.IsBodyHtml = true;
                msg.BodyEncoding = Encoding.GetEncoding(936);   //正文编码
                // The body is sent as HTML, so the content, contact and certificate subject appear
                // as separate lines.
                msg.Body = Content + "</br>" + Contact + "</br>" + Subjoin;
                // Both are released once the mail is sent or sending fails.
                using (client)
                using (msg)
                {
                    client.Send(msg);
                }
                Result = true;

            }
            catch (Exception ex)
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Opened non-modal, so each click opens another about window.
        /// </summary>
        private void MainForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AboutBox1 about = new AboutBox1();
            about.Show();
        }

        private void rdoall_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Manager radios are shown for index 2 and up. Below 2 they are hidden and unchecked, so a
        /// hidden choice never reaches SignWithThisCert.
        /// </summary>
        private void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlType.SelectedIndex >= 2)
            {
                this.lblManager.Visible = true;
                this.rdoisManager.Visible = true;
                this.rdoNoManager.Visible = true;
            }
            else
            {
                this.lblManager.Visible = false;
                this.rdoisManager.Visible = false;
                this.rdoNoManager.Visible = false;
                this.rdoisManager.Checked = false;
                this.rdoNoManager.Checked = false;
            }
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TabPage feedbackPage;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton rdoFeedback;
        private System.Windows.Forms.RadioButton rdoSuggest;
        private System.Windows.Forms.TextBox contactBox;
        private System.Windows.Forms.TextBox fbcontentBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox fbbutton;
        private System.Windows.Forms.TabPage aboutTab;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.LinkLabel lbLink;
        private System.Windows.Forms.TabPage ConsTabPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox DebugBox;
        private System.Windows.Forms.TabPage DocTabPage;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.PictureBox btnProcress;
        private System.Windows.Forms.Label lbNet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lb_File;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblManager;
        private System.Windows.Forms.ComboBox ddlType;
        private System.Windows.Forms.PictureBox btnCheck;
        private System.Windows.Forms.PictureBox pictureStamp;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl PdfSetting;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.RadioButton rdoall;
        private System.Windows.Forms.RadioButton rdofirstandlast;
        private System.Windows.Forms.RadioButton rdolast;
        private System.Windows.Forms.RadioButton rdofirst;
        private System.Windows.Forms.PictureBox btn_SelectTarget;
        private System.Windows.Forms.PictureBox btn_SourceFiles;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox inputBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox outputBox;
        private System.Windows.Forms.CheckBox chkIaManager;
        private System.Windows.Forms.RadioButton rdoNoManager;
        private System.Windows.Forms.RadioButton rdoisManager;

        /// <summary>
        /// Disposes designer components, including timer1 and imageList1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Several values here are relied on elsewhere: the ddlType item order defines the indexes
        /// in ProcessBtn_Click and GetStampCert, tab 1 is the log page, imageList1 images 0–2 are
        /// the list status icons, and timer1 ticks every 3000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.feedbackPage = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.rdoFeedback = new System.Windows.Forms.RadioButton();
            this.rdoSuggest = new System.Windows.Forms.RadioButton();
            this.contactBox = new System.Windows.Forms.TextBox();
            this.fbcontentBox = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.fbbutton = new System.Windows.Forms.PictureBox();
            this.aboutTab = new System.Windows.Forms.TabPage();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.lbLink = new System.Windows.Forms.LinkLabel();
            this.ConsTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.DebugBox = new System.Windows.Forms.TextBox();
            this.DocTabPage = new System.Windows.Forms.TabPage();
            this.chkIaManager = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.btnProcress = new System.Windows.Forms.PictureBox();
            this.lbNet = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb_File = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdoNoManager = new System.Windows.Forms.RadioButton();
            this.rdoisManager = new System.Windows.Forms.RadioButton();
            this.lblManager = new System.Windows.Forms.Label();
            this.ddlType = new System.Windows.Forms.ComboBox();
            this.btnCheck = new System.Windows.Forms.PictureBox();
            this.pictureStamp = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.rdoall = new System.Windows.Forms.RadioButton();
            this.rdofirstandlast = new System.Windows.Forms.RadioButton();
            this.rdolast = new System.Windows.Forms.RadioButton();
            this.rdofirst = new System.Windows.Forms.RadioButton();
            this.btn_SelectTarget = new System.Windows.Forms.PictureBox();
            this.btn_SourceFiles = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.outputBox = new System.Windows.Forms.TextBox();
            this.PdfSetting = new System.Windows.Forms.TabControl();
            this.feedbackPage.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fbbutton)).BeginInit();
            this.aboutTab.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ConsTabPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.DocTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcress)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureStamp)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SelectTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SourceFiles)).BeginInit();
            this.PdfSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "PDF.png");
            this.imageList1.Images.SetKeyName(1, "preferences.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // feedbackPage
            // 
            this.feedbackPage.Controls.Add(this.groupBox10);
            this.feedbackPage.Location = new System.Drawing.Point(4, 30);
            this.feedbackPage.Name = "feedbackPage";
            this.feedbackPage.Padding = new System.Windows.Forms.Padding(3);
            this.feedbackPage.Size = new System.Drawing.Size(794, 477);
            this.feedbackPage.TabIndex = 6;
            this.feedbackPage.Text = "反馈建议";
            this.feedbackPage.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.rdoFeedback);
            this.groupBox10.Controls.Add(this.rdoSuggest);
            this.groupBox10.Controls.Add(this.contactBox);
            this.groupBox10.Controls.Add(this.fbcontentBox);
            this.groupBox10.Controls.Add(this.label24);
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.label23);
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Controls.Add(this.fbbutton);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox10.Location = new System.Drawing.Point(3, 3);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox10.Size = new System.Drawing.Size(788, 442);
            this.groupBox10.TabIndex = 21;
            this.groupBox10.TabStop = false;
            // 
            // rdoFeedback
            // 
            this.rdoFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoFeedback.AutoSize = true;
            this.rdoFeedback.Location = new System.Drawing.Point(52, 65);
            this.rdoFeedback.Margin = new System.Windows.Forms.Padding(4);
            this.rdoFeedback.Name = "rdoFeedback";
            this.rdoFeedback.Size = new System.Drawing.Size(86, 22);
            this.rdoFeedback.TabIndex = 120;
            this.rdoFeedback.TabStop = true;
            this.rdoFeedback.Text = "问题反馈";
            this.rdoFeedback.UseVisualStyleBackColor = true;
            // 
            // rdoSuggest
            // 
            this.rdoSuggest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoSuggest.AutoSize = true;
            this.rdoSuggest.Location = new System.Drawing.Point(209, 65);
            this.rdoSuggest.Margin = new System.Windows.Forms.Padding(4);
            this.rdoSuggest.Name = "rdoSuggest";
            this.rdoSuggest.Size = new System.Drawing.Size(86, 22);
            this.rdoSuggest.TabIndex = 121;
            this.rdoSuggest.TabStop = true;
            this.rdoSuggest.Text = "改善建议";
            this.rdoSuggest.UseVisualStyleBackColor = true;
            // 
            // contactBox
            // 
            this.contactBox.Location = new System.Drawing.Point(52, 327);
            this.contactBox.Multiline = true;
            this.contactBox.Name = "contactBox";
            this.contactBox.Size = new System.Drawing.Size(668, 54);
            this.contactBox.TabIndex = 119;
            // 
            // fbcontentBox
            // 
            this.fbcontentBox.Location = new System.Drawing.Point(52, 141);
            this.fbcontentBox.Multiline = true;
            this.fbcontentBox.Name = "fbcontentBox";
            this.fbcontentBox.Size = new System.Drawing.Size(668, 134);
            this.fbcontentBox.TabIndex = 118;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label24.Location = new System.Drawing.Point(47, 289);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(399, 20);
            this.label24.TabIndex = 117;
            this.label24.Text = "联系方式（留下您的手机、邮箱，便于我们及时回复您）：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label22.Location = new System.Drawing.Point(47, 108);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(429, 20);
            this.label22.TabIndex = 115;
            this.label22.Text = "详细描述（欢迎提出您在使用过程中遇到的问题或宝贵建议）：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label23.Location = new System.Drawing.Point(47, 22);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(84, 20);
            this.label23.TabIndex = 116;
            this.label23.Text = "反馈类型：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(121, 198);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(0, 18);
            this.label25.TabIndex = 110;
            // 
            // fbbutton
            // 
            this.fbbutton.Image = global::PdfSigner4SJ.Properties.Resources.btn7;
            this.fbbutton.Location = new System.Drawing.Point(274, 394);
            this.fbbutton.Name = "fbbutton";
            this.fbbutton.Size = new System.Drawing.Size(162, 40);
            this.fbbutton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.fbbutton.TabIndex = 109;
            this.fbbutton.TabStop = false;
            this.fbbutton.Click += new System.EventHandler(this.fbbutton_Click);
            this.fbbutton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fbbutton_MouseDown);
            this.fbbutton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fbbutton_MouseUp);
            // 
            // aboutTab
            // 
            this.aboutTab.BackColor = System.Drawing.Color.Gainsboro;
            this.aboutTab.Controls.Add(this.webBrowser1);
            this.aboutTab.Controls.Add(this.tableLayoutPanel1);
            this.aboutTab.Location = new System.Drawing.Point(4, 30);
            this.aboutTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aboutTab.Name = "aboutTab";
            this.aboutTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aboutTab.Size = new System.Drawing.Size(794, 477);
            this.aboutTab.TabIndex = 4;
            this.aboutTab.Text = "帮助";
            this.aboutTab.UseVisualStyleBackColor = true;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(4, 5);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(786, 409);
            this.webBrowser1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.24932F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.75068F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbLink, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 414);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(786, 58);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(4, 29);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 29);
            this.label14.TabIndex = 30;
            this.label14.Text = "Downloaded from ";
            // 
            // lbLink
            // 
            this.lbLink.AutoSize = true;
            this.lbLink.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLink.Location = new System.Drawing.Point(78, 29);
            this.lbLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLink.Name = "lbLink";
            this.lbLink.Size = new System.Drawing.Size(142, 29);
            this.lbLink.TabIndex = 31;
            this.lbLink.TabStop = true;
            this.lbLink.Text = "http://www.downloads.example/digitalblueprint/";
            this.lbLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbLink_LinkClicked);
            // 
            // ConsTabPage
            // 
            this.ConsTabPage.Controls.Add(this.tableLayoutPanel2);
            this.ConsTabPage.Controls.Add(this.DebugBox);
            this.ConsTabPage.Location = new System.Drawing.Point(4, 30);
            this.ConsTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ConsTabPage.Name = "ConsTabPage";
            this.ConsTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ConsTabPage.Size = new System.Drawing.Size(794, 477);
            this.ConsTabPage.TabIndex = 3;
            this.ConsTabPage.Text = "签章记录";
            this.ConsTabPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.24932F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67.75068F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 549F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanel2.Controls.Add(this.pictureBox3, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 422);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(786, 50);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::PdfSigner4SJ.Properties.Resources.btn6;
            this.pictureBox3.Location = new System.Drawing.Point(578, -5);
            this.pictureBox3.Name = "pictureBox3";
            this.tableLayoutPanel2.SetRowSpan(this.pictureBox3, 2);
            this.pictureBox3.Size = new System.Drawing.Size(162, 40);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 108;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            this.pictureBox3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseDown);
            this.pictureBox3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox3_MouseUp);
            // 
            // DebugBox
            // 
            this.DebugBox.BackColor = System.Drawing.SystemColors.Info;
            this.DebugBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DebugBox.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DebugBox.Location = new System.Drawing.Point(4, 5);
            this.DebugBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.DebugBox.Multiline = true;
            this.DebugBox.Name = "DebugBox";
            this.DebugBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DebugBox.Size = new System.Drawing.Size(786, 407);
            this.DebugBox.TabIndex = 0;
            // 
            // DocTabPage
            // 
            this.DocTabPage.Controls.Add(this.chkIaManager);
            this.DocTabPage.Controls.Add(this.label27);
            this.DocTabPage.Controls.Add(this.lbVersion);
            this.DocTabPage.Controls.Add(this.btnProcress);
            this.DocTabPage.Controls.Add(this.lbNet);
            this.DocTabPage.Controls.Add(this.groupBox1);
            this.DocTabPage.Controls.Add(this.groupBox5);
            this.DocTabPage.Controls.Add(this.groupBox2);
            this.DocTabPage.Location = new System.Drawing.Point(4, 30);
            this.DocTabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.DocTabPage.Name = "DocTabPage";
            this.DocTabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.DocTabPage.Size = new System.Drawing.Size(794, 477);
            this.DocTabPage.TabIndex = 0;
            this.DocTabPage.Text = "图纸签章";
            this.DocTabPage.UseVisualStyleBackColor = true;
            this.DocTabPage.Click += new System.EventHandler(this.DocTabPage_Click);
            // 
            // chkIaManager
            // 
            this.chkIaManager.AutoSize = true;
            this.chkIaManager.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkIaManager.Location = new System.Drawing.Point(655, 401);
            this.chkIaManager.Name = "chkIaManager";
            this.chkIaManager.Size = new System.Drawing.Size(109, 26);
            this.chkIaManager.TabIndex = 78;
            this.chkIaManager.Text = "项目负责人";
            this.chkIaManager.UseVisualStyleBackColor = true;
            this.chkIaManager.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(488, 459);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(308, 17);
            this.label27.TabIndex = 77;
            this.label27.Text = "Copyright © 示例软件有限公司";
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVersion.Location = new System.Drawing.Point(42, 452);
            this.lbVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(0, 20);
            this.lbVersion.TabIndex = 76;
            // 
            // btnProcress
            // 
            this.btnProcress.Image = global::PdfSigner4SJ.Properties.Resources.btn_start;
            this.btnProcress.Location = new System.Drawing.Point(296, 408);
            this.btnProcress.Name = "btnProcress";
            this.btnProcress.Size = new System.Drawing.Size(209, 45);
            this.btnProcress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnProcress.TabIndex = 75;
            this.btnProcress.TabStop = false;
            this.btnProcress.Click += new System.EventHandler(this.ProcessBtn_Click);
            this.btnProcress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseDown);
            this.btnProcress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseUp);
            // 
            // lbNet
            // 
            this.lbNet.AutoSize = true;
            this.lbNet.Location = new System.Drawing.Point(42, 420);
            this.lbNet.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbNet.Name = "lbNet";
            this.lbNet.Size = new System.Drawing.Size(74, 21);
            this.lbNet.TabIndex = 74;
            this.lbNet.Text = "网络状态";
            this.lbNet.Click += new System.EventHandler(this.lbNet_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lb_File);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(9, 148);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(411, 252);
            this.groupBox1.TabIndex = 73;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文件列表";
            // 
            // lb_File
            // 
            this.lb_File.AutoSize = true;
            this.lb_File.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_File.Location = new System.Drawing.Point(13, 222);
            this.lb_File.Name = "lb_File";
            this.lb_File.Size = new System.Drawing.Size(93, 20);
            this.lb_File.TabIndex = 78;
            this.lb_File.Text = "共计0个文件";
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(12, 35);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(387, 177);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 77;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rdoNoManager);
            this.groupBox5.Controls.Add(this.rdoisManager);
            this.groupBox5.Controls.Add(this.lblManager);
            this.groupBox5.Controls.Add(this.ddlType);
            this.groupBox5.Controls.Add(this.btnCheck);
            this.groupBox5.Controls.Add(this.pictureStamp);
            this.groupBox5.Location = new System.Drawing.Point(428, 148);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox5.Size = new System.Drawing.Size(356, 252);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "印章检查";
            // 
            // rdoNoManager
            // 
            this.rdoNoManager.AutoSize = true;
            this.rdoNoManager.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoNoManager.Location = new System.Drawing.Point(309, 28);
            this.rdoNoManager.Name = "rdoNoManager";
            this.rdoNoManager.Size = new System.Drawing.Size(38, 21);
            this.rdoNoManager.TabIndex = 130;
            this.rdoNoManager.Text = "否";
            this.rdoNoManager.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoNoManager.UseVisualStyleBackColor = true;
            this.rdoNoManager.Visible = false;
            // 
            // rdoisManager
            // 
            this.rdoisManager.AutoSize = true;
            this.rdoisManager.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdoisManager.Location = new System.Drawing.Point(268, 28);
            this.rdoisManager.Name = "rdoisManager";
            this.rdoisManager.Size = new System.Drawing.Size(38, 21);
            this.rdoisManager.TabIndex = 129;
            this.rdoisManager.Text = "是";
            this.rdoisManager.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoisManager.UseVisualStyleBackColor = true;
            this.rdoisManager.Visible = false;
            // 
            // lblManager
            // 
            this.lblManager.AutoSize = true;
            this.lblManager.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblManager.Location = new System.Drawing.Point(187, 28);
            this.lblManager.Name = "lblManager";
            this.lblManager.Size = new System.Drawing.Size(71, 17);
            this.lblManager.TabIndex = 9;
            this.lblManager.Tag = "0";
            this.lblManager.Text = "项目负责人:";
            this.lblManager.Visible = false;
            // 
            // ddlType
            // 
            this.ddlType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlType.Enabled = false;
            this.ddlType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ddlType.FormattingEnabled = true;
            this.ddlType.Items.AddRange(new object[] {
            "设计出图章",
            "勘察出图章",
            "注册建筑师章",
            "注册结构师章",
            "注册土木工程师章",
            "注册公用设备工程师",
            "注册电气工程师",
            "其他"});
            this.ddlType.Location = new System.Drawing.Point(17, 25);
            this.ddlType.Name = "ddlType";
            this.ddlType.Size = new System.Drawing.Size(155, 25);
            this.ddlType.TabIndex = 8;
            this.ddlType.SelectedIndexChanged += new System.EventHandler(this.ddlType_SelectedIndexChanged);
            // 
            // btnCheck
            // 
            this.btnCheck.Image = global::PdfSigner4SJ.Properties.Resources.btn2;
            this.btnCheck.Location = new System.Drawing.Point(54, 212);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(250, 35);
            this.btnCheck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnCheck.TabIndex = 5;
            this.btnCheck.TabStop = false;
            this.btnCheck.Click += new System.EventHandler(this.btmCheck_Click);
            this.btnCheck.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCheck_MouseDown);
            this.btnCheck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCheck_MouseUp);
            // 
            // pictureStamp
            // 
            this.pictureStamp.Location = new System.Drawing.Point(19, 62);
            this.pictureStamp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureStamp.Name = "pictureStamp";
            this.pictureStamp.Size = new System.Drawing.Size(319, 142);
            this.pictureStamp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureStamp.TabIndex = 1;
            this.pictureStamp.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.rdoall);
            this.groupBox2.Controls.Add(this.rdofirstandlast);
            this.groupBox2.Controls.Add(this.rdolast);
            this.groupBox2.Controls.Add(this.rdofirst);
            this.groupBox2.Controls.Add(this.btn_SelectTarget);
            this.groupBox2.Controls.Add(this.btn_SourceFiles);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.inputBox);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.outputBox);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(4, 5);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Size = new System.Drawing.Size(786, 133);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PDF图纸文档";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label28.Location = new System.Drawing.Point(147, 101);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(144, 20);
            this.label28.TabIndex = 129;
            this.label28.Text = "多页文本签章页码：";
            // 
            // rdoall
            // 
            this.rdoall.AutoSize = true;
            this.rdoall.Location = new System.Drawing.Point(540, 101);
            this.rdoall.Name = "rdoall";
            this.rdoall.Size = new System.Drawing.Size(56, 22);
            this.rdoall.TabIndex = 128;
            this.rdoall.Text = "全部";
            this.rdoall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoall.UseVisualStyleBackColor = true;
            this.rdoall.CheckedChanged += new System.EventHandler(this.rdoall_CheckedChanged);
            // 
            // rdofirstandlast
            // 
            this.rdofirstandlast.AutoSize = true;
            this.rdofirstandlast.Checked = true;
            this.rdofirstandlast.Location = new System.Drawing.Point(299, 101);
            this.rdofirstandlast.Name = "rdofirstandlast";
            this.rdofirstandlast.Size = new System.Drawing.Size(101, 22);
            this.rdofirstandlast.TabIndex = 127;
            this.rdofirstandlast.TabStop = true;
            this.rdofirstandlast.Text = "首页和尾页";
            this.rdofirstandlast.UseVisualStyleBackColor = true;
            // 
            // rdolast
            // 
            this.rdolast.AutoSize = true;
            this.rdolast.Location = new System.Drawing.Point(477, 101);
            this.rdolast.Name = "rdolast";
            this.rdolast.Size = new System.Drawing.Size(56, 22);
            this.rdolast.TabIndex = 126;
            this.rdolast.Text = "尾页";
            this.rdolast.UseVisualStyleBackColor = true;
            // 
            // rdofirst
            // 
            this.rdofirst.AutoSize = true;
            this.rdofirst.Location = new System.Drawing.Point(408, 101);
            this.rdofirst.Name = "rdofirst";
            this.rdofirst.Size = new System.Drawing.Size(56, 22);
            this.rdofirst.TabIndex = 125;
            this.rdofirst.Text = "首页";
            this.rdofirst.UseVisualStyleBackColor = true;
            // 
            // btn_SelectTarget
            // 
            this.btn_SelectTarget.Image = global::PdfSigner4SJ.Properties.Resources.btn1;
            this.btn_SelectTarget.Location = new System.Drawing.Point(640, 64);
            this.btn_SelectTarget.Name = "btn_SelectTarget";
            this.btn_SelectTarget.Size = new System.Drawing.Size(120, 34);
            this.btn_SelectTarget.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_SelectTarget.TabIndex = 124;
            this.btn_SelectTarget.TabStop = false;
            this.btn_SelectTarget.Click += new System.EventHandler(this.btn_SelectTarget_Click);
            // 
            // btn_SourceFiles
            // 
            this.btn_SourceFiles.Image = global::PdfSigner4SJ.Properties.Resources.btn1;
            this.btn_SourceFiles.Location = new System.Drawing.Point(640, 19);
            this.btn_SourceFiles.Name = "btn_SourceFiles";
            this.btn_SourceFiles.Size = new System.Drawing.Size(120, 34);
            this.btn_SourceFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btn_SourceFiles.TabIndex = 123;
            this.btn_SourceFiles.TabStop = false;
            this.btn_SourceFiles.Click += new System.EventHandler(this.btn_SourceFiles_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(27, 66);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 20);
            this.label3.TabIndex = 120;
            this.label3.Text = "已签文件夹：";
            // 
            // inputBox
            // 
            this.inputBox.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.inputBox.Location = new System.Drawing.Point(154, 25);
            this.inputBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.inputBox.Name = "inputBox";
            this.inputBox.Size = new System.Drawing.Size(472, 27);
            this.inputBox.TabIndex = 119;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(27, 28);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 121;
            this.label2.Text = "待签文件夹：";
            // 
            // outputBox
            // 
            this.outputBox.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.outputBox.Location = new System.Drawing.Point(154, 63);
            this.outputBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.outputBox.Name = "outputBox";
            this.outputBox.Size = new System.Drawing.Size(472, 27);
            this.outputBox.TabIndex = 122;
            // 
            // PdfSetting
            // 
            this.PdfSetting.Controls.Add(this.DocTabPage);
            this.PdfSetting.Controls.Add(this.ConsTabPage);
            this.PdfSetting.Controls.Add(this.aboutTab);
            this.PdfSetting.Controls.Add(this.feedbackPage);
            this.PdfSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PdfSetting.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PdfSetting.Location = new System.Drawing.Point(0, 0);
            this.PdfSetting.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.PdfSetting.Name = "PdfSetting";
            this.PdfSetting.SelectedIndex = 0;
            this.PdfSetting.Size = new System.Drawing.Size(802, 511);
            this.PdfSetting.TabIndex = 32;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 511);
            this.Controls.Add(this.PdfSetting);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(818, 550);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(818, 550);
            this.Name = "MainForm";
            this.Text = "设计图纸签章";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.feedbackPage.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fbbutton)).EndInit();
            this.aboutTab.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ConsTabPage.ResumeLayout(false);
            this.ConsTabPage.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.DocTabPage.ResumeLayout(false);
            this.DocTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcress)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureStamp)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SelectTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SourceFiles)).EndInit();
            this.PdfSetting.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
