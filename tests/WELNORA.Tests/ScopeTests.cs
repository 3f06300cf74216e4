/*
 * Runs the scope tab of the drive windows against a DriveFixture, with a Modbus Mediator opened by
 * the test. OnScope builds the window, shows the scope tab, opens the mediator on the fixture's
 * port and hands it to the module before running the test body. The test body uses the same
 * mediator to read back the registers the capture wrote. Cleanup closes the mediator, then the
 * form, then the fixture. One test calls the gain calculation of FFT_Form7 directly with a sine
 * whose peak is known.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Forms;
using WELNORA.Module;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The 图形监控 tab (ScopeModule on ChartControl) of the drive windows against the drive
    /// stand-in. The scope module gets a Modbus mediator opened on the stand-in, as FormBase1
    /// hands its mediator on after connecting (the parameter tabs are left unconnected).
    /// </summary>
    public class ScopeTests
    {
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        private static void WaitFor(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>
        /// Runs the test on the chosen drive window (scope tab shown) with a connected mediator.
        /// </summary>
        private static void OnScope(string registerFile, Func<FormBase1> window, Action<ScopeModule, Mediator> test)
        {
            using (var drive = new DriveFixture(registerFile, false))
            {
                FormBase1 form = window();
                var mediator = new Mediator();
                try
                {
                    form.Show();
                    var scope = (ScopeModule)form.Modules["scopeModule1"];
                    ((TabControl)scope.Parent.Parent).SelectedTab = (TabPage)scope.Parent;
                    // The port name is placed in PublicInfo before mediator.Open is called.
                    PublicInfo.PortName = drive.PortName;
                    Assert.True(mediator.Open());
                    scope.SetMediator(mediator);
                    test(scope, mediator);
                }
                finally
                {
                    mediator.Close();
                    form.Close();
                }
            }
        }

        private static FormBase1 Window(string name, string db)
        {
            GlobalHelper.WriteSettings("FullName", "WELNORA.Forms." + name);
            GlobalHelper.WriteSettings("DefaultFile", db);
            // Every name other than BLD1Form yields an ESS42Form.
            return name == "BLD1Form" ? (FormBase1)new BLD1Form() : new ESS42Form();
        }

        private static DataTable Table(Control parent) => Find<ChartControl>(parent, "chartControl1").GetDataTable();

        [Fact]
        public void SingleCapturePlotsTheSamplesTheDriveComputed()
        {
            OnScope("ESS42.txt", () => Window("ESS42Form", "ESS42.db"), (scope, mediator) =>
            {
                Find<ColorComboBox>(scope, "cmbChannel1Color").SelectColorName = "Blue";
                // Choosing a colour is saved to the settings at once.
                Assert.Equal("Blue", GlobalHelper.ReadSettings("Channel1Color"));
                Find<NumericUpDown>(scope, "numberInterval").Value = 3;
                Find<Button>(scope, "btnSignleAcquire").PerformClick();
                WaitFor(() => Table(scope).Rows.Count == 500);

                // ESS42: channels 1 and 2 (速度给定, 速度反馈), 500 samples each from register 200.
                ushort[] block = new ushort[1000], settings = new ushort[3];
                // A status of 0 means the read succeeded; block holds the 1000 sample words the
                // capture asked for, 500 for each channel.
                Assert.Equal(0, mediator.Read(200, ref block, 1000));
                Assert.Equal(0, mediator.Read(105, ref settings, 3));
                // The three settings words at 105 read back as 1, 2, 3.
                Assert.Equal(new ushort[] { 1, 2, 3 }, settings);
                DataTable table = Table(scope);
                Assert.Equal(new[] { "速度给定", "速度反馈" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // Each word is cast to short before double, so words of 0x8000 and above plot as
                // negatives: 0xFFFF gives -1.
                Assert.Equal(block.Take(500).Select(v => (double)(short)v), table.Rows.Cast<DataRow>().Select(r => (double)r[0]));
                Assert.Equal(block.Skip(500).Select(v => (double)(short)v), table.Rows.Cast<DataRow>().Select(r => (double)r[1]));
                // The average is a coarse check that the plotted samples are real drive data, not
                // zeros.
                Assert.InRange(table.Rows.Cast<DataRow>().Average(r => (double)r[0]), 500, 700);
            });
        }

        [Fact]
        public void ContinuousCaptureTakesTheFramesThenReturnsToIdle()
        {
            OnScope("ESS42.txt", () => Window("ESS42Form", "ESS42.db"), (scope, mediator) =>
            {
                var workTypes = new List<int>();
                // Every work-type change the mediator reports is recorded, so the BUSY then IDLE
                // order can be checked.
                mediator.ObserverWorkTypeHandler += args => workTypes.Add(args.EnumType);
                // The count box is cleared and mistyped before the count is typed.
                foreach (string text in new[] { "", "x", "300" })
                    Find<ComboBox>(scope, "cmbRequestNumber").Text = text;
                Find<Button>(scope, "btnMultiAcquire").PerformClick();
                // Two changes mean the capture both started and finished.
                WaitFor(() => workTypes.Count == 2);

                Assert.Equal(new[] { (int)WorkType.BUSY, (int)WorkType.IDLE }, workTypes);
                Assert.Equal(300, Table(scope).Rows.Count);
                Assert.InRange(Table(scope).Rows.Cast<DataRow>().Average(r => (double)r[1]), 500, 700);
                ushort value = 0;
                Assert.Equal(0, mediator.Read(0x006D, ref value));
                // The drive's register 0x006D holds the count 300, which shows the typed count was
                // sent despite the empty and non-numeric text typed before it.
                Assert.Equal(300, value);
            });
        }

        [Fact]
        public void Bld1WithAlphaTriggersAContinuousCaptureAndShowsItsGain()
        {
            // Alpha enables the trigger and FFT buttons. The finally block resets it, so a failing
            // test does not leave it set for later tests.
            PublicInfo.Alpha = true;
            try
            {
                OnScope("BLD1.txt", () => Window("BLD1Form", "BLD1.db"), (scope, mediator) =>
                {
                    Find<ComboBox>(scope, "cmbRequestNumber").Text = "1000";
                    Find<Button>(scope, "btnTrigger").PerformClick();
                    WaitFor(() => Table(scope).Rows.Count == 1000);
                    // Reads are refused (1) until the capture sets the work type back to idle.
                    ushort trigger = 0;
                    // Reads return 1 while the capture is busy, so the loop retries until a read
                    // succeeds.
                    WaitFor(() => mediator.Read(0x007B, ref trigger) == 0);
                    Assert.Equal(1, trigger);

                    Find<Button>(scope, "btnCalculateFFT").PerformClick();
                    Form fft = Application.OpenForms.OfType<FFT_Form7>().Last();
                    // The FFT window holds 512 rows, half of the 1000 samples padded to 1024.
                    Assert.Equal(512, Table(fft).Rows.Count);
                    fft.Close();

                    PublicInfo.Alpha = false;
                    // StartModule checks Alpha again, and without it both buttons are disabled.
                    scope.StartModule();
                    Assert.False(Find<Button>(scope, "btnTrigger").Enabled || Find<Button>(scope, "btnCalculateFFT").Enabled);
                });
            }
            finally
            {
                PublicInfo.Alpha = false;
            }
        }

        [Fact]
        public void GainOfASineOverAnImpulsePeaksAtTheSineFrequency()
        {
            // 1000 samples at 1 kHz are padded to 1024: 125 Hz falls on bin 128.
            double[] impulse = new double[1000], sine = new double[1000];
            // A unit impulse has a flat magnitude of 1 in every bin, so the gain equals the sine's
            // own spectrum.
            impulse[0] = 1;
            for (int i = 0; i < sine.Length; i++)
                sine[i] = Math.Sin(2 * Math.PI * 125 * i / 1000.0);
            var form = new FFT_Form7();
            form.CalculateWaveFFT(impulse, sine, 1000);

            double[] gain = Table(form).Rows.Cast<DataRow>().Select(r => (double)r[0]).ToArray();
            // Half of the 1024 padded bins are kept, as 1024 / 2 = 512.
            Assert.Equal(512, gain.Length);
            // At 1 kHz with 1024 bins, 125 Hz lands on 125 × 1024 / 1000 = 128.
            Assert.Equal(128, Array.IndexOf(gain, gain.Max()));
            // 1000 samples hold exactly 125 whole periods of 8 samples, so bin 128 has magnitude
            // 1000 / 2 = 500. The gain is therefore 20·log10(500) ≈ 53.98 dB, checked to one
            // decimal place.
            Assert.Equal(20 * Math.Log10(500), gain[128], 1);
            form.Dispose();
        }
    }
}
