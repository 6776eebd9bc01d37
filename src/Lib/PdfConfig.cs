/*
 * Holds the signing positions for each kind of pdf and the about link, loaded by XmlSerializer
 * from PdfConfig.xml beside the program. PDFSignHelper looks up an entry by name and reads lx and
 * ly from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using PdfSigner4SJ.Log;

namespace PdfSigner4SJ.Lib
{
    /// <summary>
    /// 签章位置：左下角坐标和签章页码（-1 首页，-2 尾页，1 首页和尾页，-3 全部）
    /// </summary>
    public class CfgLocation
    {
        /// <summary>
        /// Lower-left x and y of the stamp in pdf units; PDFSignHelper adds the image size to these
        /// to get the box.
        /// </summary>
        public float lx;
        public float ly;
        public int page;
    }

    /// <summary>
    /// 一类 pdf 文件（图纸或文本）的签章位置
    /// </summary>
    public class CfgApp
    {
        public string name;
        public CfgLocation cfgLocation1 = new CfgLocation();    //项目负责人章
        public CfgLocation cfgLocation2 = new CfgLocation();    //设计出图章
        public CfgLocation cfgLocation3 = new CfgLocation();    //审查专用章
    }

    /// <summary>
    /// 应用配置，读自程序目录下的 PdfConfig.xml
    /// </summary>
    public class PdfConfig
    {
        public string AboutLink = "";
        public List<CfgApp> m_cfgList = new List<CfgApp>();

        public void LoadConfig()
        {
            // Because the list is cleared first, a failed read leaves no entries, so signing then
            // fails with the missing-configuration message; AboutLink keeps its old value.
            m_cfgList.Clear();
            try
            {
                using (FileStream fs = File.OpenRead(Path.Combine(Application.StartupPath, "PdfConfig.xml")))
                {
                    PdfConfig cfg = (PdfConfig)new XmlSerializer(typeof(PdfConfig)).Deserialize(fs);
                    m_cfgList.AddRange(cfg.m_cfgList);
                    AboutLink = cfg.AboutLink;
                }
            }
            catch (Exception ex)
            {
                LogManager.Write("读取配置文件失败：" + ex.Message, LogLevel.Error);
            }
        }
    }
}
