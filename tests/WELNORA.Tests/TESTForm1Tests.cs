/*
 * Exercises TESTForm1 and the motion card classes it drives, against a serial DriveFixture loaded
 * from TESTForm1.txt. The constructor writes the settings, resets PublicInfo and the mediator
 * singleton, and starts a 100 ms timer that clicks OK on visible forms outside WELNORA.Forms,
 * counting them. It then shows TESTForm1. Dispose closes test windows, the mediator and the
 * fixture, and deletes the export folder and Setup.ini. Tests work through Connect, Find, Scope,
 * Log and Wait, which pumps messages until a condition holds or 20 seconds pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Forms;
using WELNORA.Module;
using WELNORA.Motion;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The test rig as a user works it: the motion module on the card stand-in, and a test
    /// procedure run against the drive stand-in (TESTForm1.txt) through the servo scope. A timer
    /// answers the folder dialog with OK (the folder Setup.ini holds).
    /// </summary>
    public sealed class TESTForm1Tests : IDisposable
    {
        private readonly DriveFixture drive = new DriveFixture("TESTForm1.txt", false);
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own GUID-named export
        /// folder, removed again in Dispose.
        /// </summary>
        private readonly string export = Path.Combine(Path.GetTempPath(), "welnora-export-" + Guid.NewGuid().ToString("N"));
        private readonly string setup = AppDomain.CurrentDomain.BaseDirectory + "Setup.ini";
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly TESTForm1 form;
        /// <summary>
        /// Counts forms the timer has handled, whether or not an OK button was found in them; one
        /// test waits for it to be above zero.
        /// </summary>
        private int answered;

        public TESTForm1Tests()
        {
            GlobalHelper.WriteSettings("FullName", "WELNORA.Forms.TESTForm1");
            GlobalHelper.WriteSettings("Language", "textcn");
            GlobalHelper.WriteSettings("RequestNumber", "5000");
            PublicInfo.InitPublicInfo();
            // The mediator's static Instance field is cleared by reflection, so a singleton left
            // by an earlier test is not reused here.
            typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Directory.CreateDirectory(export);
            answer.Tick += (s, e) =>
            {
                // Visible forms outside WELNORA.Forms are treated as dialogs to answer. The list
                // is copied because clicking OK may close a form during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Namespace != "WELNORA.Forms").ToArray())
                {
                    Buttons(f).FirstOrDefault(b => b.Text == "OK")?.PerformClick();
                    answered++;
                }
            };
            answer.Start();
            form = new TESTForm1();
            form.Show();
        }

        public void Dispose()
        {
            // Drive test windows opened by a test are closed before TESTForm1 so none outlives the
            // fixture.
            foreach (Form f in Application.OpenForms.OfType<DRTestForm>().ToArray())
                f.Close();
            form.Close();
            form.mediator.Close();
            answer.Dispose();
            form.Dispose();
            drive.Dispose();
            Directory.Delete(export, true);
            File.Delete(setup);
        }

        [Fact]
        public void TheMotionModuleMovesTheAxisAndReadsItBack()
        {
            Find<CheckBox>("chkSample").Checked = false;
            Find<NumericUpDown>("numPulse").Value = 2500;
            Find<NumericUpDown>("numSpeed").Value = 100000;
            Find<Button>("btnClearPos").PerformClick();
            Find<Button>("btnMove").PerformClick();
            Thread.Sleep(200);
            Find<Button>("btnReadPos").PerformClick();
            // 2500 pulses from a cleared position should read back as 2500 on both the encoder and
            // the current position.
            Wait(() => Log().Contains("轴0编码器位置：2500"));
            Assert.Contains("轴0当前位置：2500", Log());
        }

        [Fact]
        public void TheAccelerationTestCapturesIntoTheExportFolderKeptInSetupIni()
        {
            // The export path is stored with a trailing slash, and the test later checks that
            // Setup.ini still holds it unchanged.
            new IniFileHelper(setup).WriteString("TASK", "ExportPath", export + "/");
            Connect();

            Find<Button>("btnDRTest1").PerformClick();
            Form test = Application.OpenForms.OfType<DRTestForm>().Single();
            Assert.Equal("加速响应时间", test.Text);
            ((NumericUpDown)test.Controls["numPulse"]).Value = 20000;
            ((Button)test.Controls["btnStart"]).PerformClick();
            Wait(() => test.Controls["richTextBox1"].Text.Contains("已导出"));

            Assert.Equal(export + "/", new IniFileHelper(setup).ReadString("TASK", "ExportPath", ""));
            string csv = Directory.GetFiles(export, "加速响应时间*.csv").Single();
            Assert.Contains(Path.GetFileName(csv), test.Controls["richTextBox1"].Text);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("脉冲给定,脉冲反馈,速度给定,速度反馈,脉冲误差,速度误差", lines[0]);
            Assert.True(lines.Length > 100);
            // Each error is its given less its feedback.
            double[] row = lines[lines.Length / 2].Split(',').Select(double.Parse).ToArray();
            // Exact double equality is required, e.g. a given of 1200 with feedback 1180 must show
            // 20 in the error column.
            Assert.Equal(row[0] - row[1], row[4]);
            Assert.Equal(row[2] - row[3], row[5]);
            Assert.InRange(row[2], 500, 700);
            // The drive was given the card's move: its given pulses end at the count typed.
            Assert.Equal("20000", lines.Last().Split(',')[0]);
        }

        [Fact]
        public void WaitingForARelativeMoveEndsWithTheMoveFromWhereverItStarted()
        {
            MCN420Object card = MCN420Object.Instance();
            card.SetAxisNo(2);
            try
            {
                card.ClearPos();
                // From a cleared axis, a relative move of 1000 ends at 1000.
                card.PosMoveStart(0.01, 0.01, 10000, 1000);
                card.WaitMotionStop();
                // From 1000, a move of 1000 ends at 2000; the wait returns only then.
                card.PosMoveStart(0.01, 0.01, 10000, 1000);
                card.WaitMotionStop(1000);
                Assert.Equal(1, MCN420.YK_check_done(0, 2));
                Assert.Equal(2000, card.GetCurrentPos());
                // A move stopped short ends the wait too.
                card.PosMoveStart(0.01, 0.01, 10000, 100000);
                // The wait runs on the thread pool so this thread can stop the move; the 5 s bound
                // fails the test if the wait never returns.
                Task wait = Task.Run(() => card.WaitMotionStop(100000));
                Thread.Sleep(200);
                card.DecelStop();
                Assert.True(wait.Wait(5000));
            }
            finally
            {
                // EmgStop and the reset to axis 0 run even after a failed assert, so later tests
                // find axis 2 halted and axis 0 selected.
                card.EmgStop();
                card.SetAxisNo(0);
            }
        }

        [Fact]
        public void RepeatMotionWithoutDelayGoesOutAndBackAndSetOutputSetsOnlyItsOutput()
        {
            MotionObject motion = MotionObject.CInstance();
            motion.ClearMotion();
            motion.Pulse = "100";
            // With Delay 0 the repeat reverses at once, so the position is expected at 100 and
            // then back at 0.
            motion.Delay = "0";
            motion.RepeatMotion();
            try
            {
                Wait(() => MCN420.YK_get_current_position(0, 0) == 100);
                Wait(() => MCN420.YK_get_current_position(0, 0) == 0);
            }
            finally
            {
                motion.StopMotion();
                motion.Pulse = "160000";
            }

            motion.SetOutput(4);
            // Only output 4 is expected on, with bit 31 still 0. Bit 4 is cleared again so later
            // tests start with it off.
            Assert.Equal(1, MCN420.YK_read_outbit(0, 4));
            Assert.Equal(0, MCN420.YK_read_outbit(0, 31));
            MCN420.YK_write_outbit(0, 4, 0);
        }

        [Fact]
        public void ASingleCaptureStopsPollingWhenTheDriveStopsAnswering()
        {
            Connect();
            DateTime failed = DateTime.MaxValue;
            // failed keeps the time of the latest 通讯失败 report; any other message leaves it as it
            // was.
            form.mediator.ObserverStateHandler += a => failed = a.Message == "通讯失败" ? DateTime.Now : failed;
            Scope<NumericUpDown>("numberInterval").Value = 1000;
            Scope<Button>("btnSignleAcquire").PerformClick();
            drive.StopDrive();
            // The drive takes 2 s for this capture; the scope then gives up polling the dead line.
            Wait(() => DateTime.Now - failed > TimeSpan.FromSeconds(2));
        }

        [Fact]
        public void ContinuousCapturesFromTheButtonSaveNothingAndACountPast16BitsReturnsToPolling()
        {
            Connect();
            var workTypes = new List<int>();
            form.mediator.ObserverWorkTypeHandler += a => workTypes.Add(a.EnumType);
            // A stray .csv in the working folder is deleted so the later File.Exists check only
            // sees a file this capture wrote.
            File.Delete(".csv");
            Scope<ComboBox>("cmbRequestNumber").Text = "300";
            Scope<Button>("btnMultiAcquire").PerformClick();
            Wait(() => Log().Contains("停止采样成功"));
            Assert.False(File.Exists(".csv"));

            // 70000 is above the 65535 that a 16-bit register can hold.
            Scope<ComboBox>("cmbRequestNumber").Text = "70000";
            Scope<Button>("btnMultiAcquire").PerformClick();
            // The wait needs four work-type reports and at least one dialog handled by the timer.
            Wait(() => workTypes.Count == 4 && answered > 0);
            ushort count = 0;
            Assert.Equal(0, form.mediator.Read(0x006D, ref count));
            // Register 0x006D still holds the earlier 300, so the out-of-range 70000 never reached
            // the drive.
            Assert.Equal(300, count);
        }

        [Fact]
        public void TheCardScopeTakesAnEmptyDivisionAndRunsOneCaptureOfTheCountChosen()
        {
            MotionObject.CInstance().ClearAxisPos();
            var scope = new ScopeModule_MC();
            var host = new Form();
            host.Controls.Add(scope);
            host.Show();
            int runs = 0;
            scope.Callback += (s, e) => runs++;
            ((ComboBox)scope.Controls.Find("cmbDivisionRef", true)[0]).Text = "";
            ((ComboBox)scope.Controls.Find("cmbRequestNumber", true)[0]).Text = "300";
            Button acquire = (Button)scope.Controls.Find("btnMultiAcquire", true)[0];
            // Two clicks in a row must start only one capture; the Callback count is checked again
            // after a further second.
            acquire.PerformClick();
            acquire.PerformClick();
            Wait(() => runs == 1);
            Thread.Sleep(1000);
            Assert.Equal(1, runs);
            host.Dispose();
        }

        private void Connect()
        {
            // SerialState is cleared first so the wait below ends only on the connection made
            // here.
            PublicInfo.SerialState = false;
            Find<ComboBox>("cmbPort").Text = drive.PortName;
            Find<ComboBox>("cmbBaud").Text = "115200";
            Find<Button>("btnConnect").PerformClick();
            Wait(() => PublicInfo.SerialState);
        }

        /// <summary>
        /// Scope controls sit inside scopeModule_NEW11, so lookups start from that child.
        /// </summary>
        private T Scope<T>(string name) where T : Control => (T)Find<Control>("scopeModule_NEW11").Controls.Find(name, true)[0];

        private T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private string Log() => Find<Control>("messageModule1").Controls[0].Text;

        /// <summary>
        /// Walks the control tree depth-first, putting each control before its descendants and
        /// dropping those that are not buttons.
        /// </summary>
        private static Button[] Buttons(Control root) => root.Controls.Cast<Control>().SelectMany(c => Buttons(c).Prepend(c as Button)).Where(b => b != null).ToArray();

        private static void Wait(Func<bool> done)
        {
            // Polls every 20 ms for at most 20 seconds, pumping messages so UI events and timers
            // run on this thread. The final assert fails the test on timeout.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }
    }
}
