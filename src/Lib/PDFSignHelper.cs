/*
 * Signs a pdf with the key's certificate and draws the key's stamp image as the visible signature.
 * SignWithThisCert reads the source into memory and picks a position from PdfConfig by page count
 * and stamp role. It then signs each page chosen by GetPages, feeding each signed result into the
 * next pass, while GetStampImage supplies the image from the device. Failures go to the caller's
 * text box and to LogManager instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using PdfSigner4SJ.Log;

using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;

using CACanLib;

namespace PdfSigner4SJ.Lib
{
    /// <summary>
    /// 签章操作类：用介质证书给 pdf 签名，并在配置的位置盖上介质中的印章图片
    /// </summary>
    public class PDFSignHelper
    {
        /// <summary>
        /// 证书中的签章类型代码
        /// </summary>
        public string SignCode { get; set; }

        /// <summary>
        /// 签章成功返回 1，失败把原因写入签章记录并返回 0。
        /// 多页文档用“文本”配置，单页用“图纸”配置；项目负责人用位置1，设计出图章用位置2，其他用位置3。
        /// </summary>
        public int SignWithThisCert(X509Certificate2 cert, string src, string dst, TextBox log, PdfConfig cfg, int stampType, int signPage, bool isManager)
        {
            try
            {
                // The whole source is held in memory before any write, so dst may be the same path
                // as src, and dst is written only after every page is signed.
                byte[] pdf = File.ReadAllBytes(src);
                PdfReader reader = new PdfReader(pdf);
                int pageCount = reader.NumberOfPages;
                reader.Close();

                string cfgName = pageCount > 1 ? "文本" : "图纸";
                CfgApp cfgApp = cfg.m_cfgList.Find(c => c.name == cfgName);
                if (cfgApp == null)
                {
                    throw new Exception("没有" + cfgName + "的签章位置配置");
                }
                CfgLocation location = isManager ? cfgApp.cfgLocation1 : (stampType == (int)StampType.设计出图章 ? cfgApp.cfgLocation2 : cfgApp.cfgLocation3);

                iTextSharp.text.Image stamp = GetStampImage();
                // The stamp's lower-left corner sits at the configured point and the box takes the
                // image's size: lx 100, ly 50 and a 120 by 120 image give a box from 100,50 to
                // 220,170.
                iTextSharp.text.Rectangle rect = new iTextSharp.text.Rectangle(location.lx, location.ly, location.lx + stamp.Width, location.ly + stamp.Height);
                // The chain holds only the signer's certificate, parsed from its DER bytes into
                // the BouncyCastle type that iText takes.
                var chain = new List<Org.BouncyCastle.X509.X509Certificate> { new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(cert.RawData) };

                // 每页一次增量签名，之前的签名保持有效
                foreach (int page in GetPages(signPage, pageCount))
                {
                    reader = new PdfReader(pdf);
                    MemoryStream os = new MemoryStream();
                    // Append mode adds an incremental revision; '\0' keeps the pdf version, and a
                    // null temp file keeps the output in the MemoryStream.
                    PdfStamper stamper = PdfStamper.CreateSignature(reader, os, '\0', null, true);
                    PdfSignatureAppearance appearance = stamper.SignatureAppearance;
                    appearance.Image = stamp;
                    appearance.Layer2Text = "";
                    appearance.Acro6Layers = true;
                    // Names count the signatures already in the current bytes, so a document with
                    // two signatures gets Signature3, and each page pass gets a new name.
                    appearance.SetVisibleSignature(rect, page, "Signature" + (reader.AcroFields.GetSignatureNames().Count + 1));
                    // No CRL, OCSP or timestamp client is passed, and size 0 lets iText estimate
                    // the space needed for the CMS signature.
                    MakeSignature.SignDetached(appearance, new X509Certificate2Signature(cert, "SHA-256"), chain, null, null, null, 0, CryptoStandard.Cms);
                    pdf = os.ToArray();
                }
                File.WriteAllBytes(dst, pdf);
                return 1;
            }
            catch (Exception ex)
            {
                string msg = "[" + DateTime.Now.ToLongTimeString() + "]" + src + " 签章失败：" + ex.Message + Environment.NewLine;
                // The method may run on a worker thread, so writes to the text box are marshalled
                // to the box's UI thread.
                if (log.InvokeRequired)
                {
                    log.Invoke(new MethodInvoker(() => log.AppendText(msg)));
                }
                else
                {
                    log.AppendText(msg);
                }
                LogManager.Write(src + " 签章失败：" + ex.Message, LogLevel.Error);
                return 0;
            }
        }

        /// <summary>
        /// 页码代码：-1 首页，-2 尾页，1 首页和尾页，-3 全部
        /// </summary>
        private static List<int> GetPages(int signPage, int pageCount)
        {
            List<int> pages = new List<int>();
            // signPage 1 on a 5-page file gives pages 1 and 5, and on a one-page file page 1 is
            // both first and last and is added once. A code outside the list gives no pages, so
            // the source bytes are written unchanged and 1 is returned.
            for (int i = 1; i <= pageCount; i++)
            {
                bool first = i == 1, last = i == pageCount;
                if (signPage == -3 || (first && (signPage == -1 || signPage == 1)) || (last && (signPage == -2 || signPage == 1)))
                {
                    pages.Add(i);
                }
            }
            return pages;
        }

        private static iTextSharp.text.Image GetStampImage()
        {
            // A missing image throws here, and SignWithThisCert catches it and returns 0.
            System.Drawing.Image img = USBDevice.GetImgFromDevice();
            if (img == null)
            {
                throw new Exception("未读取到电子印章图片");
            }
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return iTextSharp.text.Image.GetInstance(ms.ToArray());
            }
        }
    }
}
