/*
 * Runs as a timed wait: the stopwatch and the 100 ms timer start only when the form is shown, so
 * the wait counts from display. Each tick scales elapsed time to the bar, and the form closes
 * itself once the set time has passed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace WELNORA.Dialogs
{
    /// <summary>
    /// 定时等待框：驱动器执行命令期间模态显示，进度随时间推进，到时自动关闭
    /// </summary>
    public partial class ProgressDialog : Form
    {
        private int milliSecond;
        private Stopwatch watch = new Stopwatch();

        public ProgressDialog(int milliSecond)
        {
            InitializeComponent();
            this.milliSecond = milliSecond;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            watch.Start();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            long elapsed = watch.ElapsedMilliseconds;
            // Example: 10000 ms with 2500 ms elapsed gives 25 of 100. Max(1, …) avoids dividing by
            // zero, and Min caps late ticks at the maximum.
            progressBar1.Value = (int)Math.Min(progressBar1.Maximum, elapsed * progressBar1.Maximum / Math.Max(1, milliSecond));
            if (elapsed >= milliSecond)
            {
                timer1.Stop();
                Close();
            }
        }
    }
}
