using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Forms;
using WELNORA.Models;
using WELNORA.Module;
using WELNORA.Protocol;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The bus drive windows (FormBase2) against the drive stand-in: BUS.txt over Modbus,
    /// SSD2505PC.txt over CAN.
    /// </summary>
    public class BusTests
    {
        /// <summary>
        /// Each row pairs a model radio button on the driver form with the window class it must
        /// open and the register file that must end up saved as DefaultFile.
        /// </summary>
        [Theory]
        [InlineData("rbYKD2204PR", typeof(BUS1Form), "BUS.csv")]
        [InlineData("rbESS57_R", typeof(BUS1Form2), "BUS2.csv")]
        [InlineData("rbYKD2405PE", typeof(YKD2405PE), "YKD2405PE.csv")]
        [InlineData("rbYSS57_C", typeof(SSD2505PC), "SSD2505PC.csv")]
        public void EachBusWindowOpensFromItsModelChoice(string model, Type window, string file)
        {
            // The same TypeIndex is written for every row, so only the chosen radio button differs
            // between the cases.
            GlobalHelper.WriteSettings("TypeIndex", "2");
            Form form = StartTests.RunProgram(driverForm =>
            {
                ((RadioButton)driverForm.Controls.Find(model, true)[0]).Checked = true;
                ((Button)driverForm.Controls["button1"]).PerformClick();
            });
            Assert.IsType(window, form);
            Assert.Equal(file, GlobalHelper.ReadSettings("DefaultFile"));
        }

        [Fact]
        public void BUS1SelectRestoresAndSavesTheModel()
        {
            // The saved BUS1Type ESS57-C must come back checked when BUS1Select opens; the
            // callback records that before it picks another model.
            GlobalHelper.WriteSettings("TypeIndex", "0");
            GlobalHelper.WriteSettings("BUS1Type", "ESS57-C");
            GlobalHelper.WriteSettings("JumpOver", "True");
            bool restored = false;
            Form form;
            try
            {
                // DriverForm confirms itself; BUS1Select asks for the model.
                form = StartTests.RunProgram(select =>
                {
                    restored = ((RadioButton)select.Controls.Find("rbESS57_C", true)[0]).Checked;
                    ((RadioButton)select.Controls.Find("rbYKD2608PC", true)[0]).Checked = true;
                    ((Button)select.Controls.Find("btnOK", true)[0]).PerformClick();
                });
            }
            finally
            {
                // Cleared even when the run throws, because the settings store outlives this test.
                GlobalHelper.WriteSettings("JumpOver", "False");
            }
            Assert.True(restored);
            Assert.Equal("YKD2608PC", GlobalHelper.ReadSettings("BUS1Type"));
            // Choosing YKD2608PC keeps that name in BUS1Type but opens the YKD2405PC window and
            // register file, so model and window do not map one to one.
            Assert.Equal("YKD2405PC.csv", GlobalHelper.ReadSettings("DefaultFile"));
            Assert.Equal("WELNORA.Forms.YKD2405PC", form.GetType().FullName);
        }

        [Fact]
        public void IoChangesAreWrittenAtOnceAndRefreshReadsTheDrive()
        {
            using (var drive = new DriveFixture("BUS.txt", false))
            {
                BUS1Form form = Connect<BUS1Form>("YKD2405PR", "BUS.csv", drive);
                try
                {
                    // Terminals are found by control name anywhere in the window
                    // (searchAllChildren true); an index error here means the layout lost that
                    // name.
                    var x0 = (InputControl2)form.Controls.Find("inputControl23_X0", true)[0];
                    var x2 = (InputControl2)form.Controls.Find("inputControl25_X2", true)[0];
                    x0.Checked = true;          // bit 2 of 0x0040
                    x0.FuncType = 2;            // 0x0043
                    // Checking X0 must set bit 2 of 0x0040 at once, read back as 1 << 2 = 4, with
                    // no write button pressed; the function number goes to 0x0043 the same way.
                    Assert.Equal(4, Read(form, 0x0040));
                    Assert.Equal(2, Read(form, 0x0043));

                    // The drive is changed behind the window: X2's function sits at 0x0045, two
                    // registers past X0's 0x0043, and only a refresh on the IO tab (index 1) can
                    // bring 3 into x2.
                    form.mediator.Write(0x0045, 3);
                    ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
                    ((Button)form.Controls.Find("btnRefresh", true)[0]).PerformClick();
                    Assert.Equal(3, x2.FuncType);

                    // A refresh while the drive does not answer leaves the terminals as they are.
                    drive.StopDrive();
                    ((Button)form.Controls.Find("ioConfigModule1", true)[0].Controls.Find("btnRefresh", true)[0]).PerformClick();
                    // Still 3: the failed read must not overwrite the terminal. This time the
                    // button is looked up inside ioConfigModule1 itself.
                    Assert.Equal(3, x2.FuncType);
                }
                finally
                {
                    // Runs also after a failed assertion, so the mediator is shut and a read in
                    // flight ends before the next test builds its own.
                    Close(form);
                }
            }
        }

        [Fact]
        public void TheAutomaticRefreshSetsTheStatusBarOnTheWindowsThread()
        {
            using (var drive = new DriveFixture("BUS.txt", false))
            {
                BUS1Form form = Connect<BUS1Form>("YKD2405PR", "BUS.csv", drive);
                try
                {
                    // Turning DataRefresh on starts the automatic status polling; each voltage
                    // update raises TextChanged, which records the thread it ran on.
                    PublicInfo.DataRefresh = true;
                    var threads = new List<int>();
                    ToolStripItem voltage = ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["txtBusVoltage"];
                    voltage.TextChanged += (s, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                    // Pump keeps the message loop turning so updates marshalled to the window's
                    // thread can run; at least three changes are awaited, more than a single
                    // update.
                    Assert.True(Pump(() => { lock (threads) return threads.Count >= 3; }));
                    // The form was created on the test thread, so every recorded id must equal
                    // this one; a text set straight from the polling thread would show another id.
                    lock (threads)
                        Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void AnActionThatThrowsOnItsThreadIsReportedInsteadOfEndingTheProgram()
        {
            using (var form = new FormBase())
            {
                // The action throws on the thread ExecuteAction runs it on; the test then waits
                // for the message box that reports the exception's message.
                form.ExecuteAction(() => throw new InvalidOperationException("动作失败"), "动作完成");
                Form box = null;
                Assert.True(Pump(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                // The text comes from the box's private msgbox_text field by reflection, read
                // before the box is asked to close.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The box belongs to the action's thread, which closes it.
                box.BeginInvoke(new Action(box.Close));
                Assert.Equal("动作失败", text);
            }
        }

        [Fact]
        public void BatchParametersExportImportAndDownload()
        {
            // A fresh GUID in the name keeps this export file apart from any other run; finally
            // deletes it.
            string csv = Path.Combine(Path.GetTempPath(), "welnora-batch-" + Guid.NewGuid().ToString("N") + ".csv");
            using (var drive = new DriveFixture("BUS.txt", false))
            {
                BUS1Form form = Connect<BUS1Form>("YKD2405PR", "BUS.csv", drive);
                int noneSelected = -1, allSelected = -1, imported = -1;
                try
                {
                    // Runs inside the 批量参数 dialog: select none, all, export, keep one changed
                    // row in the file, import it and download.
                    OnTick(() => Application.OpenForms.OfType<ParamEdit>().Any(), () =>
                    {
                        // Clicking 参数编辑 further down opens this dialog modally and returns only
                        // when it closes, so this body is registered first and runs from a timer
                        // tick inside the dialog's loop.
                        ParamEdit dialog = Application.OpenForms.OfType<ParamEdit>().First();
                        var module = (ParamModule)dialog.Controls.Find("paramModule1", true)[0];
                        ToolStripItemCollection items = ((MenuStrip)module.Controls.Find("menuStrip1", true)[0]).Items;
                        // Counts rows with Selected set in the module's own data, not in the grid.
                        Func<int> selected = () => module.GetParamDatas().Count(p => p.Selected);
                        items["全不选ToolStripMenuItem"].PerformClick();
                        noneSelected = selected();
                        items["全选ToolStripMenuItem"].PerformClick();
                        allSelected = selected();
                        Answer(module, "saveFileDialog1", csv);
                        items["导出参数ToolStripMenuItem"].PerformClick();
                        string[] lines = File.ReadAllLines(csv);
                        // The file keeps its header and only the 每转脉冲数 row, with 4000 (the value
                        // Connect waited for) turned into 8000; the commas on both sides match a
                        // whole field, not a longer number holding 4000.
                        File.WriteAllLines(csv, new[] { lines[0], lines.First(l => l.Contains("每转脉冲数")).Replace(",4000,", ",8000,") });
                        Answer(module, "openFileDialog1", csv);
                        items["导入参数ToolStripMenuItem"].PerformClick();
                        // Import must select just the rows the file holds, so one row here.
                        imported = selected();
                        items["下载参数ToolStripMenuItem"].PerformClick();
                        // Waits until the download has reached the drive before closing, so the
                        // checks after the dialog see it.
                        Pump(() => Read(form, 0x0001) == 8000);
                        dialog.Close();
                    });
                    var edit = (ToolStripMenuItem)((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items["tsmiEdit"];
                    // This click blocks until the OnTick body above has closed the dialog; the
                    // captured counts are checked after it returns.
                    edit.DropDownItems["参数编辑ToolStripMenuItem"].PerformClick();

                    Assert.Equal(0, noneSelected);
                    // More than 20 shows Select All reached the whole list; the exact count
                    // follows from BUS.csv.
                    Assert.True(allSelected > 20);
                    Assert.Equal(1, imported);
                    Assert.Equal(8000, Read(form, 0x0001));
                    // The grid takes 8000 on a later refresh, hence the wait instead of a direct
                    // check.
                    Assert.True(Pump(() => Equals(Cell(form, "dgvRegister", "ParamName", "每转脉冲数", "CurValue"), "8000")));
                }
                finally
                {
                    Close(form);
                    File.Delete(csv);
                }
            }
        }

        [Theory]
        [InlineData(typeof(BUS1Form), "YKD2405PR", "BUS.csv", "ioConfigModule1")]
        [InlineData(typeof(YKD2405PE), "YKD2405PE", "YKD2405PE.csv", "ioConfigModule_PE1")]
        [InlineData(typeof(SSD2505PC), "SSD2505PC", "SSD2505PC.csv", "ioConfigModule_PC1")]
        public void IoImportTakesTheListWhileThePageIsHiddenAndSkipsTerminalsItLacks(Type window, string model, string file, string name)
        {
            bool can = window == typeof(SSD2505PC);
            using (var drive = new DriveFixture(can ? "SSD2505PC.txt" : "BUS.txt", can))
            {
                // Connect has a new() constraint on its type parameter, so with the window type
                // known only at run time it is closed with MakeGenericMethod and invoked by
                // reflection.
                var connect = typeof(BusTests).GetMethod("Connect", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(window);
                var form = (FormBase2)connect.Invoke(null, new object[] { model, file, drive });
                try
                {
                    // The parameter tab is shown; the list is as from a model without X0.
                    dynamic module = form.Controls.Find(name, true)[0];
                    // The three IO modules are different classes with ExportParameters and
                    // ImportParameters of the same shape, so dynamic calls them by name; all
                    // 输入端子X0 rows are dropped to imitate a model without X0.
                    List<ParamData> list = ((List<ParamData>)module.ExportParameters()).Where(p => !p.Name.StartsWith("输入端子X0")).ToList();
                    ParamData x1 = list.First(p => p.GroupName == "功能选择" && p.Name.StartsWith("输入端子X1"));
                    x1.Value = 2;
                    module.ImportParameters(list);
                    // Convert.ToUInt16 with base 16 accepts the address with or without a 0x
                    // prefix; X1's function register must hold 2 even though the list lacked X0.
                    Assert.Equal(2, Read(form, Convert.ToUInt16(x1.Address, 16)));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void RegisterLookupImportAndExportAfterAFailedReadKeepTheRows()
        {
            using (var drive = new DriveFixture("BUS.txt", false))
            {
                BUS1Form form = Connect<BUS1Form>("YKD2405PR", "BUS.csv", drive);
                try
                {
                    // ModifyValueByAddress finds the row by its hex address text and sets its
                    // SetValue cell, as the check on the 每转脉冲数 row shows.
                    var register = (RegisterModule)form.Controls.Find("registerModule1", true)[0];
                    register.ModifyValueByAddress(-1, "0x0001", 8000);
                    Assert.Equal("8000", Cell(form, "dgvRegister", "ParamName", "每转脉冲数", "SetValue"));
                    // A list from another drive type, without 运行电流.
                    List<ParamData> list = register.ExportParameters().Where(p => p.Name != "运行电流").ToList();
                    // Import must update the rows the list has and leave 运行电流, which it lacks, in
                    // place.
                    list.First(p => p.Name == "每转脉冲数").Value = 6000;
                    register.ImportParameters(list);
                    Assert.Equal("6000", Cell(form, "dgvRegister", "ParamName", "每转脉冲数", "SetValue"));

                    drive.StopDrive();
                    ((Button)register.Controls.Find("btnRead", true)[0]).PerformClick();
                    Assert.True(Pump(() => Equals(Cell(form, "dgvRegister", "ParamName", "运行电流", "CurValue"), "Read failed")));
                    Assert.Contains(register.ExportParameters(), p => p.Name == "运行电流");
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void BatchUploadAndDownloadReportADriveThatDoesNotAnswer()
        {
            using (var drive = new DriveFixture("BUS.txt", false))
            {
                BUS1Form form = Connect<BUS1Form>("YKD2405PR", "BUS.csv", drive);
                var boxes = new List<string>();
                // A Forms timer closes each message box that appears and keeps its text in order;
                // it starts only after the drive is stopped, so only failure reports are
                // collected.
                var answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                // Set inside the dialog and checked after it closes; -1 shows the step never ran.
                int value = -1;
                try
                {
                    OnTick(() => Application.OpenForms.OfType<ParamEdit>().Any(), () =>
                    {
                        ParamEdit dialog = Application.OpenForms.OfType<ParamEdit>().First();
                        var module = (ParamModule)dialog.Controls.Find("paramModule1", true)[0];
                        ToolStripItemCollection items = ((MenuStrip)module.Controls.Find("menuStrip1", true)[0]).Items;
                        items["全不选ToolStripMenuItem"].PerformClick();
                        // Only this row is selected, so upload and download touch 0x0001 alone.
                        ParamData row = module.GetParamDatas().First(p => p.Name == "每转脉冲数");
                        row.Selected = true;
                        // 5000 goes to the drive directly; the first upload must bring it into the
                        // row, showing upload works before the failure case.
                        form.mediator.Write(0x0001, 5000);
                        items["上传参数ToolStripMenuItem"].PerformClick();
                        Pump(() => row.Value == 5000);
                        // From here reads and writes fail: the second upload must leave row.Value
                        // at 5000, and upload and download must each raise one box.
                        drive.StopDrive();
                        answer.Start();
                        items["上传参数ToolStripMenuItem"].PerformClick();
                        items["下载参数ToolStripMenuItem"].PerformClick();
                        Pump(() => boxes.Count == 2);
                        value = row.Value;
                        PublicInfo.DgvRefresh = false; // the IO page's refresh after the dialog would wait on each read
                        dialog.Close();
                    });
                    var edit = (ToolStripMenuItem)((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items["tsmiEdit"];
                    edit.DropDownItems["参数编辑ToolStripMenuItem"].PerformClick();

                    Assert.Equal(5000, value);
                    // The order of the texts is checked too, so the upload report must come before
                    // the download one.
                    Assert.Equal(new[] { "上传数据异常，请重新上传！", "下载数据异常，请重新下载！" }, boxes);
                }
                finally
                {
                    answer.Dispose();
                    Close(form);
                }
            }
        }

        [Fact]
        public void CanWindowReadsWritesAndMonitorsTheDrive()
        {
            using (var drive = new DriveFixture("SSD2505PC.txt", true))
            {
                SSD2505PC form = Connect<SSD2505PC>("SSD2505PC", "SSD2505PC.csv", drive);
                try
                {
                    var grid = (DataGridView)form.Controls.Find("dgvRegister", true)[0];
                    // Typing 45 into the SetValue cell of 运行电流 and pressing btnWrite must reach
                    // the drive at 0x0002.
                    grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells["ParamName"].Value, "运行电流")).Cells["SetValue"].Value = "45";
                    ((Button)form.Controls.Find("btnWrite", true)[0]).PerformClick();
                    Assert.True(Pump(() => Read(form, 0x0002) == 45));

                    // The monitor polls the status objects: a text row (1: running) and a live value.
                    string running = PublicInfo.GetLanguageText("RunState").Split('|')[1];
                    // The language text holds the state names joined by '|'; element 1 is the name
                    // for state 1.
                    Assert.True(Pump(() => Equals(Cell(form, "dataGridViewEx1", "name", "运行状态", "status"), running)));
                    Assert.InRange(int.Parse((string)Cell(form, "dataGridViewEx1", "name", "母线电压(0.01V)", "status")), 2380, 2420);
                }
                finally
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void CanBusFailsOnAbortsAndALateReplyIsNotTakenForTheNext()
        {
            using (var drive = new DriveFixture("SSD2505PC.txt", true))
            using (var device = new SerialPort(Path.Combine(Path.GetDirectoryName(drive.PortName), "drive"), 115200) { ReadTimeout = 5000 })
            {
                // The test answers in the drive's place: (command, value, delay) for each request.
                drive.StopDrive();
                device.Open();
                // One reply per request in order: two aborts with their abort codes, a value of
                // 4000 sent after 1000 ms, then 30 at once.
                var replies = new[] { (0x80, 0x06020000, 0), (0x80, 0x06010002, 0), (0x4B, 4000, 1000), (0x4B, 30, 0) };
                var answering = new Thread(() =>
                {
                    foreach (var (command, value, delay) in replies)
                    {
                        byte[] f = new byte[14];
                        // Each request is read whole, 14 bytes, before the reply goes out, so the
                        // delay counts from the request's arrival.
                        for (int n = 0; n < 14; n += device.Read(f, n, 14 - n)) { }
                        Thread.Sleep(delay);
                        // Reply: a fixed six-byte head, the command, bytes 7 to 9 of the request
                        // echoed back, then value as four bytes in machine byte order from
                        // BitConverter.
                        byte[] reply = new byte[] { 0, 0, 0, 5, 0x81, 8, (byte)command, f[7], f[8], f[9] }.Concat(BitConverter.GetBytes(value)).ToArray();
                        device.Write(reply, 0, reply.Length);
                    }
                }) { IsBackground = true };
                answering.Start();
                PublicInfo.RegParamTable = SqliteHelper1.GetTableData("RegisterParamTable", "SSD2505PC.csv");
                var bus = new CANBus();
                bus.Init(new SerialArgs { PortName = drive.PortName, BaudRate = 115200 });
                Assert.True(bus.Open());
                try
                {
                    ushort value = 0;
                    Assert.Equal(-1, bus.Read(0x0001, ref value));                          // abort: no such object
                    Assert.Equal(-1, bus.Write(0x0303, 5));                                 // abort: read only (32 bits)
                    Assert.Equal(-1, bus.Read(0x0001, ref value));                          // answered after the wait
                    // 1.5 s outlasts the 1 s delay, so the late 4000 reply is already waiting when
                    // the next request goes out; reading 30 then shows it was not taken as the
                    // answer.
                    Thread.Sleep(1500);
                    Assert.Equal(0, bus.Read(0x0002, ref value));
                    Assert.Equal(30, value);
                }
                finally
                {
                    bus.Close();
                }
            }
        }

        [Fact]
        public void CanMediatorOpenedAgainForwardsEachFrameOnce()
        {
            using (var drive = new DriveFixture("SSD2505PC.txt", true))
            {
                PublicInfo.PortName = drive.PortName;
                PublicInfo.BaudRate = 115200;
                PublicInfo.RegParamTable = SqliteHelper1.GetTableData("RegisterParamTable", "SSD2505PC.csv");
                // Instance holds the mediator CreateInstance hands out; clearing it forces a new
                // Mediator_CAN here, and clearing it again in finally leaves none behind.
                FieldInfo instance = typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static);
                instance.SetValue(null, null);
                AbstractMediator mediator = Mediator_CAN.CreateInstance();
                try
                {
                    Assert.True(mediator.Open());
                    mediator.Close();
                    // Opening again after Close must not hook the port a second time.
                    Assert.True(mediator.Open());
                    int frames = 0;
                    mediator.CallBack += (s, e) => frames++;
                    ushort value = 0;
                    Assert.Equal(0, mediator.Read(0x0001, ref value));
                    // One read is one request and one reply; frames forwarded twice after the
                    // reopen would count 4.
                    Assert.Equal(2, frames);                                                // request and reply
                }
                finally
                {
                    mediator.Close();
                    instance.SetValue(null, null);
                }
            }
        }

        [Fact]
        public void OperationHelpSaysWhenNoViewerCanOpenTheManual()
        {
            // 帮助 → 操作说明 with no viewer on the PATH takes the failure path: one message box.
            string path = Environment.GetEnvironmentVariable("PATH");
            GlobalHelper.WriteSettings("Language", "textcn");
            PublicInfo.InitPublicInfo();
            var form = new BUS1Form();
            form.Show();
            try
            {
                // With PATH empty no viewer program can be found, so opening the manual must take
                // the failure path; DialogAnswer closes and counts the box.
                Environment.SetEnvironmentVariable("PATH", "");
                using (var answer = new DialogAnswer())
                {
                    ((ToolStripMenuItem)typeof(FormBase2).GetField("tsmiExplain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                    Assert.Equal(1, answer.Closed);
                }
            }
            finally
            {
                // PATH is restored for the rest of the process even if the click or the assertion
                // throws.
                Environment.SetEnvironmentVariable("PATH", path);
                form.Close();
            }
        }

        /// <summary>
        /// Opens the window as Program leaves the settings for the model, types the stand-in's
        /// port into its serial panel, connects and waits for the parameter tab to be read.
        /// </summary>
        private static T Connect<T>(string model, string file, DriveFixture drive) where T : FormBase2, new()
        {
            // Written before InitPublicInfo, so it starts from the same settings Program would
            // leave for this model.
            GlobalHelper.WriteSettings("FullName", typeof(T).FullName);
            GlobalHelper.WriteSettings("DefaultFile", file);
            GlobalHelper.WriteSettings("Language", "textcn");
            PublicInfo.InitPublicInfo();
            PublicInfo.BUS1Type = model;
            PublicInfo.DgvRefresh = PublicInfo.StateRefresh = true;
            // One window a process: a new one gets its own mediator.
            typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            T form = new T();
            form.Show();
            form.Controls.Find("cmbPort", true)[0].Text = drive.PortName;
            ((Button)form.Controls.Find("btnConnect", true)[0]).PerformClick();
            Assert.True(Pump(() => Equals(Cell(form, "dgvRegister", "ParamName", "每转脉冲数", "CurValue"), "4000")), "read on connect");
            return form;
        }

        private static void Close(FormBase2 form)
        {
            form.mediator.Close();
            // A read the data thread has in flight (500 ms while the drive is silent) ends first.
            DateTime end = DateTime.Now.AddMilliseconds(700);
            // 700 ms covers the 500 ms a read waits on a silent drive, and Pump keeps messages
            // flowing meanwhile.
            Pump(() => DateTime.Now > end);
            form.Close();
        }

        private static int Read(FormBase form, ushort address)
        {
            ushort value = 0;
            // A failed read fails the test here instead of returning 0 as if the register held 0.
            Assert.Equal(0, form.mediator.Read(address, ref value));
            return value;
        }

        private static object Cell(Form form, string grid, string key, string name, string column)
        {
            // First throws when no row has that key, so a missing row fails at once rather than
            // comparing against null.
            return ((DataGridView)form.Controls.Find(grid, true)[0]).Rows.Cast<DataGridViewRow>()
                .First(r => Equals(r.Cells[key].Value, name)).Cells[column].Value;
        }

        private static bool Pump(Func<bool> done)
        {
            // Polls every 20 ms for up to 20 s, calling DoEvents so timers and invokes queued for
            // this thread run; done is checked once more so the result reflects the last state.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            return done();
        }

        /// <summary>
        /// Runs action once, on the first timer tick (inside whatever modal dialog is open) at
        /// which ready holds.
        /// </summary>
        private static void OnTick(Func<bool> ready, Action action)
        {
            // A Forms timer ticks on this thread's message loop, also inside a modal dialog's
            // loop, which lets action run while ShowDialog blocks the caller.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!ready())
                    return;
                // Disposed before action runs, because action may pump messages itself and the
                // next tick would otherwise enter it again.
                timer.Dispose();
                try
                {
                    action();
                }
                catch (Exception)
                {
                    // A failed step leaves no dialog open; the test's assertions then fail.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the module's file dialog, once it shows, with path (Mono's dialog: its file
        /// name box and open/save button).
        /// </summary>
        private static void Answer(Control module, string dialogField, string path)
        {
            // The dialog is a private field of the module, read by reflection; form,
            // fileNameComboBox and openSaveButton are private fields of Mono's FileDialog.
            var dialog = (FileDialog)module.GetType().GetField(dialogField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            // Waits until the dialog's form is visible, then types path and presses its button as
            // a user would.
            OnTick(() => ((Form)field("form")).Visible, () =>
            {
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
            });
        }
    }
}
