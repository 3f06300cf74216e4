/*
 * The worker thread only writes the volatile current field, and the UI timer reads it every 100 ms
 * to update the bar and label. This way no control is touched off the UI thread.
 */
using System;
using System.Windows.Forms;

namespace WELNORA.Dialogs
{
    /// <summary>
    /// 计数进度框：工作线程用 UpdateProgress 报告已完成的项数（可在显示之前调用），界面定时刷新，
    /// 达到总数时自动关闭；总数为 0 时显示后即关闭
    /// </summary>
    public partial class ProgressDialog1 : Form
    {
        private int count;
        private volatile int current;

        public ProgressDialog1(int count)
        {
            InitializeComponent();
            this.count = count;
            // A count of 0 still gives a valid bar range of 1, and the first tick then sees 0 >= 0
            // and closes.
            progressBar1.Maximum = Math.Max(1, count);
        }

        public void UpdateProgress(int value)
        {
            current = value;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Reads current once so the bar, the label and the close test all use one value. For
            // example, 37 of 50 shows 37/50, and out-of-range reports are clamped for the bar
            // only.
            int value = current;
            progressBar1.Value = Math.Max(0, Math.Min(progressBar1.Maximum, value));
            label1.Text = string.Format("已完成 {0}/{1}", value, count);
            if (value >= count)
            {
                timer1.Stop();
                Close();
            }
        }
    }
}
