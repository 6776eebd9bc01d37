/*
 * Marquee window shown while a BackgroundWorker signs; it closes itself when the worker completes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PdfSigner4SJ
{
    /// <summary>
    /// 签章进度窗口，后台任务完成后自行关闭
    /// </summary>
    public class processfrm : Form
    {
        public processfrm(BackgroundWorker worker)
        {
            InitializeComponent();
            // The window must be built before the worker finishes, or the completion is missed and
            // it stays open; the handler unsubscribes so the worker keeps no reference to the
            // closed form.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).RunWorkerCompleted -= worker_RunWorkerCompleted;
            this.Close();
        }

        #region 窗体设计器生成的代码

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Text = "正在签章，请稍候……";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 48);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // processfrm
            // 
            this.ClientSize = new System.Drawing.Size(340, 90);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "processfrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "签章";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
