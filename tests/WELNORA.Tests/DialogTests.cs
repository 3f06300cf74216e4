/*
 * Calls FFT_Form7's private FftRun by reflection on a known two-tone wave and checks its bin
 * labels and levels. It also runs ProgressDialog1 modally while a background thread reports
 * progress, with a watchdog timer that closes it after 10 s.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.Dialogs;
using Xunit;

namespace WELNORA.Tests
{
    public class DialogTests
    {
        [Fact]
        public void FftRunLabelsBinsFromZeroHzAndLevelsInDecibels()
        {
            // 16 samples at 16 Hz: a cosine on bin 2 and one a tenth as strong on bin 4.
            double[] wave = Enumerable.Range(0, 16).Select(i => Math.Cos(2 * Math.PI * 2 * i / 16) + 0.1 * Math.Cos(2 * Math.PI * 4 * i / 16)).ToArray();
            using (var form = new FFT_Form7())
            {
                // The byte is boxed as byte to match FftRun's parameter for Invoke; 16 samples at
                // 16 Hz put bins 1 Hz apart, so the labels run 0, 1, 2 and on.
                var result = (double[][])typeof(FFT_Form7).GetMethod("FftRun", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { wave, (byte)0, 16 });
                Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, result[0].Take(5));
                Assert.Equal(0, result[1][2], 6);
                // Levels are relative to the strongest bin: bin 2 is 0 dB, and bin 4, a tenth as
                // strong, is 20·log10(0.1) = -20 dB.
                Assert.Equal(-20, result[1][4], 6);
            }
        }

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
            // If the dialog does not close itself, the watchdog closes it and sets stuck, so the
            // test fails instead of hanging.
            watchdog.Tick += (s, e) => { stuck = true; dialog.Close(); };
            watchdog.Start();
            dialog.ShowDialog();
            watchdog.Stop();
            Assert.False(stuck);
        }
    }
}
