/*
 * Runs ESS42Form as a user would against a DriveFixture, and Mediator1 on its own. Each ESS42Form
 * test gets a new instance. Its constructor writes the settings, resets PublicInfo and the
 * mediator singleton and starts the answer timer, and only then builds and shows the window;
 * Dispose closes the mediator, pumps for a second and then disposes timer, window and drive. Tests
 * act through the serial panel, toolbar, menus and grids, and check status texts, the log, the
 * collected box texts and registers read back through form.mediator. Mediator1Tests opens the
 * Modbus mediator directly and checks reads, writes and how the heartbeat meets a write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Forms;
using WELNORA.Models;
using WELNORA.Module;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// ESS42Form as a user works it against the drive stand-in: the serial panel, the status bar,
    /// the toolbar switches and buttons, the two parameter tabs. A timer answers the message boxes
    /// (their texts are kept in boxes), ends the timed progress dialog at once (the stand-in works
    /// at once) and gives the password dialog to the test.
    /// </summary>
    public sealed class ESS42FormTests : IDisposable
    {
        /// <summary>
        /// Names of the two RegisterModule controls, the basic tab and the tuning tab.
        /// </summary>
        private const string Basic = "registerModule1", Tuning = "registerModule2";
        /// <summary>
        /// xUnit makes a new instance per test, so each test has its own drive process and pty
        /// pair.
        /// </summary>
        private readonly DriveFixture drive = new DriveFixture();
        /// <summary>
        /// Message box texts in the order shown; several tests compare the whole list, so a stray
        /// box fails them.
        /// </summary>
        private readonly List<string> boxes = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while messages are pumped, whether by
        /// Wait, by Pump or by a modal loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly ESS42Form form;
        /// <summary>
        /// Null unless a test sets it; when set, it is run on the password dialog.
        /// </summary>
        private Action<PasswordForm> password;

        public ESS42FormTests()
        {
            GlobalHelper.WriteSettings("FullName", "WELNORA.Forms.ESS42Form");
            GlobalHelper.WriteSettings("DefaultFile", "ESS42.db");
            GlobalHelper.WriteSettings("Language", "textcn");
            PublicInfo.InitPublicInfo();
            PublicInfo.DataRefresh = true;
            // DgvRefresh is off by default; the test that expects the grids filled on connect
            // turns it on.
            PublicInfo.DgvRefresh = false;
            // One drive window a process in the program: each test starts with a new mediator.
            typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Each tick closes the message boxes and progress dialogs among the visible windows;
            // the snapshot is needed because closing them changes OpenForms.
            answer.Tick += (s, e) =>
            {
                Form[] forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                foreach (Form f in forms.Where(f => f.GetType().Name == "MessageBoxForm" || f is ProgressDialog))
                {
                    // A message box's text is read from its private msgbox_text field; progress
                    // dialogs are closed without a record.
                    if (!(f is ProgressDialog))
                        boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
                // The password dialog is handled only while it is the last of the visible open
                // windows; BeginInvoke runs the callback on the dialog's thread after this tick
                // returns.
                if (forms.LastOrDefault() is PasswordForm p && password != null)
                    p.BeginInvoke(new Action(() => password(p)));
            };
            answer.Start();
            form = new ESS42Form();
            form.Show();
        }

        public void Dispose()
        {
            // The mediator is closed first, and messages are pumped for a second so work it posts
            // can finish before the window and the drive go.
            form.mediator.Close();
            Pump(1000);
            answer.Dispose();
            form.Dispose();
            drive.Dispose();
        }

        [Fact]
        public void ConnectFillsTheStatusBarAndBothGridsAndCloseDisconnects()
        {
            PublicInfo.DgvRefresh = true;
            Connect(drive.PortName);
            // The bus voltage ending in V and a tuning cell at 1000 show that both the status bar
            // and the grids were filled.
            Wait(() => Status("txtBusVoltage").EndsWith("V") && Cell(Tuning, "位置环比例增益", "CurValue") == "1000");

            Assert.Equal("驱动器类型：闭环步进", Status("txtDriverType"));
            Assert.Equal("驱动器型号：ESS42", Status("txtDriverModel"));
            Assert.Equal("驱动器版本号：100", Status("txtVersionNo"));
            // The first five characters are the label; the rest is the voltage followed by V.
            Assert.InRange(double.Parse(Status("txtBusVoltage").Substring(5).TrimEnd('V')), 23.8, 24.2);
            Assert.Matches("^给定转速：\\d+rpm$", Status("txtGivenSpeed"));
            Assert.Matches("^反馈脉冲：\\d+$", Status("txtOutputPulse"));
            // The automatic read after connect, a 32-bit value joined low word first.
            Assert.Equal("100000", Cell(Basic, "原点偏移量", "CurValue"));

            // A second click closes the link; swtichControl6 turning disabled marks the
            // disconnect.
            Find<Button>("btnConnect").PerformClick();
            Wait(() => !Find<SwitchControl>("swtichControl6").Enabled);
            Assert.Equal("打开串口", Find<Button>("btnConnect").Text);
            Assert.False(PublicInfo.SerialState);
        }

        [Fact]
        public void ManualRefreshIsSavedAndTheNextStartRestoresIt()
        {
            Menu(form, "手动刷新ToolStripMenuItem").PerformClick();
            // The manual menu item clears all three refresh flags.
            Assert.False(PublicInfo.DataRefresh || PublicInfo.DgvRefresh || PublicInfo.StateRefresh);

            // InitPublicInfo and a new window act as the next start, which reads the saved choice.
            PublicInfo.InitPublicInfo();
            using (var next = new ESS42Form())
            {
                Assert.True(Menu(next, "手动刷新ToolStripMenuItem").Checked);
                // Switching back to 自动刷新2s leaves the saved setting at automatic refresh, because
                // the constructor does not write DataRefresh to the settings.
                Menu(next, "自动刷新2sToolStripMenuItem").PerformClick();
            }
            Assert.Equal("True", GlobalHelper.ReadSettings("DataRefresh"));
        }

        [Fact]
        public void ASwitchShowsItsRegisterOnConnectAndAClickWritesOnlyThatRegister()
        {
            SwitchControl enable = Find<SwitchControl>("swtichControl6");
            Connect(drive.PortName);
            Wait(() => enable.Enabled);
            Assert.False(enable.State);

            Find<Button>("btnSwitch", enable).PerformClick();
            // Only 0x0075, the enable switch's register, is written; 0x0070 stays 0.
            Assert.Equal(1, Register(0x0075));
            Assert.Equal(0, Register(0x0070));

            // The next connect shows what the drive holds under TQ Dir.
            form.mediator.Write(0x0070, 1);
            Find<Button>("btnConnect").PerformClick();
            Wait(() => !enable.Enabled);
            Connect(drive.PortName);
            Wait(() => enable.Enabled);
            Assert.True(Find<SwitchControl>("swtichControl5").State);
        }

        [Fact]
        public void ASwitchWritesNothingWhenItsRegisterCannotBeRead()
        {
            SwitchControl enable = Find<SwitchControl>("swtichControl6");
            Connect(drive.PortName);
            Wait(() => enable.Enabled);
            AbstractMediator link = form.mediator;
            var failing = new ReadFails();
            // ReadFails replaces the link for one click; the real link is put back before the
            // assert so Dispose closes it.
            form.mediator = failing;
            Find<Button>("btnSwitch", enable).PerformClick();
            form.mediator = link;
            Assert.Empty(failing.Written);
        }

        /// <summary>
        /// Every Read fails with -1 and leaves value as it was; every Write succeeds and is
        /// recorded, so any write attempt shows in Written.
        /// </summary>
        private sealed class ReadFails : Mediator
        {
            public readonly List<ushort> Written = new List<ushort>();

            public override int Read(ushort address, ref ushort value) => -1;

            public override int Write(ushort address, ushort value)
            {
                Written.Add(value);
                return 0;
            }
        }

        [Fact]
        public void APortThatCannotOpenLeavesTheWindowClosed()
        {
            var states = new List<string>();
            form.mediator.ObserverStateHandler += a => states.Add(a.Message);
            // The path names no file, so the port cannot open.
            Connect(Path.Combine(Path.GetTempPath(), "no-such-port"));
            Pump(200);

            // Exactly one state message, the failure, is raised.
            Assert.Equal(new[] { "打开串口失败" }, states);
            Assert.Equal("打开串口", Find<Button>("btnConnect").Text);
            Assert.Contains("连接失败", Log());
            Assert.False(Find<SwitchControl>("swtichControl6").Enabled);
        }

        [Fact]
        public void ADriveThatStopsAnsweringIsReportedAsACommunicationFailure()
        {
            Connect(drive.PortName);
            Wait(() => Status("txtBusVoltage").EndsWith("V"));
            // Only the drive process stops; the pty line stays, so the button text remains 关闭串口.
            drive.StopDrive();
            Wait(() => Log().Contains("通讯失败") && Status("txtBusVoltage").EndsWith("NULL"));
            Assert.Equal("关闭串口", Find<Button>("btnConnect").Text);
        }

        [Fact]
        public void ATwoRegisterWriteTheDriveDoesNotAnswerFails()
        {
            Connect(drive.PortName);
            Wait(() => Status("txtBusVoltage").EndsWith("V"));
            // The first two-word write at 0x0010 succeeds; once the drive is killed, the same kind
            // of write returns -1.
            Assert.Equal(0, form.mediator.Write(0x0010, new ushort[] { 1, 0x86A0 }, 2));
            drive.StopDrive();
            Assert.Equal(-1, form.mediator.Write(0x0010, new ushort[] { 2, 0x86A0 }, 2));
        }

        [Fact]
        public void UploadReadsBothTabsAndDownloadWritesOnlyTheChangedRegisters()
        {
            // Unlock lets the tuning tab be selected without the password dialog.
            form.Unlock = true;
            Find<TabControl>("tabControl1").SelectedIndex = 1;
            Connect(drive.PortName);
            // 0x0002 = 1 gives 脉冲模式 1 and 电机方向 0 in the read below.
            form.mediator.Write(0x0002, 1);

            // Reading from the tuning tab also fills the basic tab.
            Find<Button>("btnRead", Find<Control>(Tuning)).PerformClick();
            Wait(() => Cell(Tuning, "电流环积分增益", "CurValue") == "100");
            Assert.Contains("读取参数成功！！！", boxes);
            Assert.Equal("100000", Cell(Basic, "原点偏移量", "CurValue"));
            Assert.Equal("1", Cell(Basic, "脉冲模式", "CurValue"));
            Assert.Equal("0", Cell(Basic, "电机方向", "CurValue"));
            DataGridViewRow hidden = Row(Tuning, "电流环前馈系数");
            Assert.False(hidden.Visible);
            Assert.Equal("", hidden.Cells["CurValue"].Value);

            Row(Basic, "原点偏移量").Cells["SetValue"].Value = "123456";
            Row(Basic, "电机方向").Cells["SetValue"].Value = "1";
            Row(Tuning, "速度环比例增益").Cells["SetValue"].Value = "1234";
            Find<Button>("btnWrite", Find<Control>(Tuning)).PerformClick();
            Wait(() => Register(0x0022) == 1234);
            Assert.Contains("写入参数成功！！！", boxes);
            // 123456 is 0x1E240: the low word 0xE240 goes to 0x0010 and the high word 1 to 0x0011.
            Assert.Equal(new[] { 0xE240, 1 }, new[] { Register(0x0010), Register(0x0011) });
            // Setting 电机方向 to 1 turns 0x0002 from 1 to 5, so its bit is bit 2 and bit 0 is kept.
            Assert.Equal(5, Register(0x0002));
            // Three changed rows give three writes, to the pair at 0x0010, to 0x0002 and to
            // 0x0022; unchanged rows are not written.
            Assert.Equal(3, Log().Split('\n').Count(l => l.StartsWith("Write Address")));

            // A drive that stops answering fails the download, and the window says so.
            drive.StopDrive();
            Row(Tuning, "速度环比例增益").Cells["SetValue"].Value = "4321";
            Find<Button>("btnWrite", Find<Control>(Tuning)).PerformClick();
            // The test waits for the second download's box and then checks that it reports the
            // failure.
            Wait(() => boxes.Count(b => b.StartsWith("写入参数")) == 2);
            Assert.StartsWith("写入参数失败！", boxes.Last(b => b.StartsWith("写入参数")));
        }

        [Fact]
        public void OneRowsWriteKeepsTheOtherBitFieldsOfItsRegister()
        {
            Connect(drive.PortName);
            form.mediator.Write(0x0002, 5);
            Click(Basic, "脉冲有效沿", "Read");
            // 5 is 101 in binary: one read of the shared register 0x0002 fills all three rows,
            // from bits 0, 1 and 2.
            Assert.Equal(new[] { "1", "0", "1" }, new[] { "脉冲模式", "脉冲有效沿", "电机方向" }.Select(n => Cell(Basic, n, "CurValue")));

            Row(Basic, "脉冲有效沿").Cells["SetValue"].Value = "1";
            Click(Basic, "脉冲有效沿", "Write");
            // Setting bit 1 gives 5 | 2 = 7, keeping bits 0 and 2.
            Assert.Equal(7, Register(0x0002));
        }

        [Fact]
        public void EditsAreClampedToTheRangeOptionsComeFromTheListAndReadOnlyRowsRefuse()
        {
            Assert.True(Edit(Basic, "开环电流", "99"));
            // 99 is clamped to 60, and the changed set value turns yellow.
            Assert.Equal("60", Cell(Basic, "开环电流", "SetValue"));
            Assert.Equal(Color.Yellow, Row(Basic, "开环电流").Cells["SetValue"].Style.BackColor);
            // The read-only row refuses BeginEdit.
            Assert.False(Edit(Basic, "固件版本号", "1"));

            DataGridView grid = Grid(Basic);
            grid.CurrentCell = Row(Basic, "电机方向").Cells["SetValue"];
            // An option row edits through a ComboBox hosted in the grid; picking index 1 sets the
            // value to 1.
            ComboBox options = grid.Controls.OfType<ComboBox>().Single();
            Assert.True(options.Visible);
            options.SelectedIndex = 1;
            Assert.Equal("1", Cell(Basic, "电机方向", "SetValue"));
        }

        [Fact]
        public void ExportWritesBothTabsToOneCsvAndImportLoadsEachTabBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "ess42-" + Guid.NewGuid().ToString("N") + ".csv");
            Row(Basic, "每转脉冲数").Cells["SetValue"].Value = "8000";
            Row(Tuning, "位置环比例增益").Cells["SetValue"].Value = "1200";
            // Exporting from the basic tab writes both tabs' set values to one file, and importing
            // from the tuning tab loads both back; no link is needed.
            Operate(Basic, OperateEnum.Export, path);
            Row(Basic, "每转脉冲数").Cells["SetValue"].Value = "1";
            Row(Tuning, "位置环比例增益").Cells["SetValue"].Value = "1";

            Operate(Tuning, OperateEnum.Import, path);
            File.Delete(path);
            Assert.Equal("8000", Cell(Basic, "每转脉冲数", "SetValue"));
            Assert.Equal("1200", Cell(Tuning, "位置环比例增益", "SetValue"));
            Assert.Equal(Color.Yellow, Row(Tuning, "位置环比例增益").Cells["SetValue"].Style.BackColor);
        }

        [Fact]
        public void SaveFactoryResetAndRestoreGoThroughTheDrive()
        {
            Connect(drive.PortName);
            Find<Button>("btnRead", Find<Control>(Basic)).PerformClick();
            Wait(() => Cell(Basic, "开环电流", "CurValue") == "30");
            Row(Basic, "开环电流").Cells["SetValue"].Value = "45";

            Toolbar("btnSaveFlashFlag").PerformClick();
            // 0x0004 reading 45 right after the save shows that the pending set value went to the
            // drive.
            Assert.Equal(45, Register(0x0004));
            // Restoring factory settings brings the value back to 30, and reading the saved
            // parameters gives 45 again.
            Toolbar("btnClearFlashFlag").PerformClick();
            Wait(() => Cell(Basic, "开环电流", "CurValue") == "30");
            Toolbar("btnReadEEPROMFlag").PerformClick();
            Wait(() => Cell(Basic, "开环电流", "CurValue") == "45");
            // The first box comes from btnRead; the list is compared whole and in order.
            Assert.Equal(new[] { "读取参数成功！！！", "保存掉电参数成功！", "恢复出厂设置成功！", "读取掉电参数成功！" }, boxes);
        }

        [Fact]
        public void TheTuningTabStaysLockedForAWrongOrEmptyPasswordAndOnCancel()
        {
            // The first try is wrong, the second empty and the third a cancel; tries counts only
            // the first two.
            int tries = 0;
            password = p =>
            {
                if (tries == 2)
                {
                    Find<Button>("btnCancel", p).PerformClick();
                    return;
                }
                Find<TextBox>("txtPassword", p).Text = tries++ == 0 ? "wrong" : "";
                Find<Button>("btnOK", p).PerformClick();
            };
            TabControl tabs = Find<TabControl>("tabControl1");
            // No pumping follows this setter, so all three dialog rounds run inside it, driven by
            // the answer timer.
            tabs.SelectedIndex = 1;

            // The selection falls back to the basic tab.
            Assert.Equal(0, tabs.SelectedIndex);
            Assert.False(form.Unlock);
            Assert.Equal(new[] { "密码错误！", "密码错误！" }, boxes);
        }

        private void Connect(string port)
        {
            Find<Control>("cmbPort").Text = port;
            Find<Control>("cmbBaud").Text = "115200";
            Find<Button>("btnConnect").PerformClick();
        }

        private T Find<T>(string name, Control root = null) where T : Control => (T)(root ?? form).Controls.Find(name, true)[0];

        /// <summary>
        /// Several buttons share the name; only the visible one is taken, and Single throws unless
        /// exactly one is visible.
        /// </summary>
        private Button Toolbar(string name) => form.Controls.Find(name, true).OfType<Button>().Single(b => b.Visible);

        private static ToolStripMenuItem Menu(Form window, string name) => Items(((MenuStrip)window.Controls.Find("menuStrip1", true)[0]).Items).Single(i => i.Name == name);

        /// <summary>
        /// Yields each item before its sub-items, at every depth.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) => items.OfType<ToolStripMenuItem>().SelectMany(i => Items(i.DropDownItems).Prepend(i));

        private string Status(string label) => Find<StatusStrip>("statusStrip1").Items[label].Text;

        /// <summary>
        /// The log is the text of messageModule1's first child control.
        /// </summary>
        private string Log() => Find<Control>("messageModule1").Controls[0].Text;

        private DataGridView Grid(string module) => Find<DataGridView>("dgvRegister", Find<Control>(module));

        private DataGridViewRow Row(string module, string name) => Grid(module).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Address"].Value != null && r.Cells["ParamName"].Value.ToString() == name);

        /// <summary>
        /// An empty cell gives null.
        /// </summary>
        private string Cell(string module, string name, string column) => Row(module, name).Cells[column].Value?.ToString();

        private int Register(ushort address)
        {
            ushort value = 0;
            Assert.Equal(0, form.mediator.Read(address, ref value));
            return value;
        }

        /// <summary>
        /// A click on a row's 读取/写入 button cell.
        /// </summary>
        private void Click(string module, string name, string column)
        {
            DataGridView grid = Grid(module);
            var args = new DataGridViewCellEventArgs(grid.Columns[column].Index, Row(module, name).Index);
            // OnCellContentClick is protected, so it is invoked by reflection, which raises
            // CellContentClick as a real click on the button cell would.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { args });
        }

        /// <summary>
        /// Types text into a row's set value; false when the grid refuses the edit.
        /// </summary>
        private bool Edit(string module, string name, string text)
        {
            DataGridView grid = Grid(module);
            grid.CurrentCell = Row(module, name).Cells["SetValue"];
            // BeginEdit(true) selects the cell's text; it returns false for a read-only cell.
            if (!grid.BeginEdit(true))
                return false;
            grid.EditingControl.Text = text;
            // EndEdit's result is returned, so a rejected value shows as false.
            return grid.EndEdit();
        }

        /// <summary>
        /// What a module's 导出参数/导入参数 button raises with the path its file dialog returns.
        /// </summary>
        private void Operate(string module, OperateEnum type, string path)
        {
            RegisterModule sender = Find<RegisterModule>(module);
            // Raising OperateHandler directly with the path skips the file dialog.
            sender.OperateHandler(sender, new OperateArgs(type, path));
        }

        private static void Pump(int milliseconds)
        {
            // Pumps for the full time, with no condition to stop early.
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        private static void Wait(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }
    }

    public class Mediator1Tests
    {
        /// <summary>
        /// Opens the Modbus mediator on the drive and waits until its heartbeat has probed it.
        /// </summary>
        private static Mediator1 Open(DriveFixture drive)
        {
            // PortName and BaudRate are set on PublicInfo before the mediator is created and
            // opened.
            PublicInfo.PortName = drive.PortName;
            PublicInfo.BaudRate = 115200;
            Mediator1 mediator = Mediator1.CreateInstance();
            Assert.True(mediator.Open());
            // Polls for up to 100 × 100 ms = 10 s for RunState without asserting; a probe that
            // never finishes fails the reads and writes that follow.
            for (int i = 0; i < 100 && !(mediator.SerialState is RunState); i++)
                Thread.Sleep(100);
            return mediator;
        }

        [Fact]
        public void TheHeartbeatOpensAndProbesTheDriveThenReadsAndWritesGoThrough()
        {
            using (var drive = new DriveFixture())
            {
                Mediator1 mediator = Open(drive);

                Assert.Equal(0, mediator.Write(0x0003, 77));
                ushort value = 0;
                Assert.Equal(0, mediator.Read(0x0003, ref value));
                Assert.Equal(77, value);
                ushort[] words = null;
                Assert.Equal(0, mediator.Read(0x0010, ref words, 2));
                // The low word comes first: 0x86A0 + 1 × 65536 = 100000.
                Assert.Equal(new ushort[] { 0x86A0, 1 }, words);
                mediator.Close();
                Assert.IsType<InitState>(mediator.SerialState);
            }
        }

        [Fact]
        public void AHeartbeatDueAtAWriteLeavesTheWriteAndItsReadBackWhole()
        {
            using (var drive = new DriveFixture())
            {
                Mediator1 mediator = Open(drive);
                // Counter is private, so it is read and set by reflection.
                FieldInfo counter = typeof(Mediator1).GetField("Counter", BindingFlags.NonPublic | BindingFlags.Instance);
                try
                {
                    for (ushort n = 1; n <= 20; n++)
                    {
                        // The heartbeat is made due; the write starts as soon as its check has begun.
                        counter.SetValue(mediator, 1000);
                        for (int i = 0; i < 2000 && (int)counter.GetValue(mediator) >= 1000; i++)
                            Thread.Sleep(1);
                        Assert.True((int)counter.GetValue(mediator) < 1000, "heartbeat ran");
                        // Each of the 20 rounds writes a different n, so reading n back shows the
                        // write was neither lost nor mixed with the heartbeat.
                        Assert.Equal(0, mediator.Write(0x0003, n));
                        ushort value = 0;
                        Assert.Equal(0, mediator.Read(0x0003, ref value));
                        Assert.Equal(n, value);
                    }
                }
                finally
                {
                    mediator.Close();
                }
            }
        }
    }
}
