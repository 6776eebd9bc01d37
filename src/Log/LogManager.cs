/*
 * Appends timestamped, levelled lines to PdfSigner4SJ.log in the program folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PdfSigner4SJ.Log
{
    public enum LogLevel
    {
        Debug,
        Error
    }

    /// <summary>
    /// 运行日志：每条带时间和级别，追加到程序目录下的 PdfSigner4SJ.log
    /// </summary>
    public static class LogManager
    {
        private static readonly object m_lock = new object();

        public static void Write(string message, LogLevel level)
        {
            try
            {
                // The lock keeps lines written from the UI and worker threads from interleaving,
                // and any write failure is swallowed so logging never throws to its caller.
                lock (m_lock)
                {
                    File.AppendAllText(Path.Combine(Application.StartupPath, "PdfSigner4SJ.log"),
                        "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "][" + level + "] " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
