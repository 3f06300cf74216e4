using System.Threading;
using System.Windows.Forms;
using WELNORA.Dialogs;
using Xunit;

namespace WELNORA.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ProgressDialog1ClosesItselfWhenCountIsReached()
        {
            // As in ParamModule: the worker starts before ShowDialog and reports from its own thread.
            var dialog = new ProgressDialog1(3);
            new Thread(() =>
            {
                for (int i = 1; i <= 3; i++)
                {
                    Thread.Sleep(50);
                    dialog.UpdateProgress(i);
                }
            }) { IsBackground = true }.Start();

            bool stuck = false;
            var watchdog = new System.Windows.Forms.Timer { Interval = 10000 };
            watchdog.Tick += (s, e) => { stuck = true; dialog.Close(); };
            watchdog.Start();
            dialog.ShowDialog();
            watchdog.Stop();
            Assert.False(stuck);
        }
    }
}
