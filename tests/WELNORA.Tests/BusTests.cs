using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Forms;
using WELNORA.Module;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The bus drive windows (FormBase2) against the drive stand-in: BUS.txt over Modbus,
    /// SSD2505PC.txt over CAN.
    /// </summary>
    public class BusTests
    {
        [Theory]
        [InlineData("rbYKD2204PR", typeof(BUS1Form), "BUS.csv")]
        [InlineData("rbESS57_R", typeof(BUS1Form2), "BUS2.csv")]
        [InlineData("rbYKD2405PE", typeof(YKD2405PE), "YKD2405PE.csv")]
        [InlineData("rbYSS57_C", typeof(SSD2505PC), "SSD2505PC.csv")]
        public void EachBusWindowOpensFromItsModelChoice(string model, Type window, string file)
        {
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
                GlobalHelper.WriteSettings("JumpOver", "False");
            }
            Assert.True(restored);
            Assert.Equal("YKD2608PC", GlobalHelper.ReadSettings("BUS1Type"));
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
                    var x0 = (InputControl2)form.Controls.Find("inputControl23_X0", true)[0];
                    var x2 = (InputControl2)form.Controls.Find("inputControl25_X2", true)[0];
                    x0.Checked = true;          // bit 2 of 0x0040
                    x0.FuncType = 2;            // 0x0043
                    Assert.Equal(4, Read(form, 0x0040));
                    Assert.Equal(2, Read(form, 0x0043));

                    form.mediator.Write(0x0045, 3);
                    ((TabControl)form.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
                    ((Button)form.Controls.Find("btnRefresh", true)[0]).PerformClick();
                    Assert.Equal(3, x2.FuncType);
                }
                finally
                {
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
                    PublicInfo.DataRefresh = true;
                    var threads = new List<int>();
                    ToolStripItem voltage = ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["txtBusVoltage"];
                    voltage.TextChanged += (s, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                    Assert.True(Pump(() => { lock (threads) return threads.Count >= 3; }));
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
                form.ExecuteAction(() => throw new InvalidOperationException("动作失败"), "动作完成");
                Form box = null;
                Assert.True(Pump(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The box belongs to the action's thread, which closes it.
                box.BeginInvoke(new Action(box.Close));
                Assert.Equal("动作失败", text);
            }
        }

        [Fact]
        public void BatchParametersExportImportAndDownload()
        {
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
                        ParamEdit dialog = Application.OpenForms.OfType<ParamEdit>().First();
                        var module = (ParamModule)dialog.Controls.Find("paramModule1", true)[0];
                        ToolStripItemCollection items = ((MenuStrip)module.Controls.Find("menuStrip1", true)[0]).Items;
                        Func<int> selected = () => module.GetParamDatas().Count(p => p.Selected);
                        items["全不选ToolStripMenuItem"].PerformClick();
                        noneSelected = selected();
                        items["全选ToolStripMenuItem"].PerformClick();
                        allSelected = selected();
                        Answer(module, "saveFileDialog1", csv);
                        items["导出参数ToolStripMenuItem"].PerformClick();
                        string[] lines = File.ReadAllLines(csv);
                        File.WriteAllLines(csv, new[] { lines[0], lines.First(l => l.Contains("每转脉冲数")).Replace(",4000,", ",8000,") });
                        Answer(module, "openFileDialog1", csv);
                        items["导入参数ToolStripMenuItem"].PerformClick();
                        imported = selected();
                        items["下载参数ToolStripMenuItem"].PerformClick();
                        Pump(() => Read(form, 0x0001) == 8000);
                        dialog.Close();
                    });
                    var edit = (ToolStripMenuItem)((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items["tsmiEdit"];
                    edit.DropDownItems["参数编辑ToolStripMenuItem"].PerformClick();

                    Assert.Equal(0, noneSelected);
                    Assert.True(allSelected > 20);
                    Assert.Equal(1, imported);
                    Assert.Equal(8000, Read(form, 0x0001));
                    Assert.True(Pump(() => Equals(Cell(form, "dgvRegister", "ParamName", "每转脉冲数", "CurValue"), "8000")));
                }
                finally
                {
                    Close(form);
                    File.Delete(csv);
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
                    grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells["ParamName"].Value, "运行电流")).Cells["SetValue"].Value = "45";
                    ((Button)form.Controls.Find("btnWrite", true)[0]).PerformClick();
                    Assert.True(Pump(() => Read(form, 0x0002) == 45));

                    // The monitor polls the status objects: a text row (1: running) and a live value.
                    string running = PublicInfo.GetLanguageText("RunState").Split('|')[1];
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
                Environment.SetEnvironmentVariable("PATH", "");
                using (var answer = new DialogAnswer())
                {
                    ((ToolStripMenuItem)typeof(FormBase2).GetField("tsmiExplain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                    Assert.Equal(1, answer.Closed);
                }
            }
            finally
            {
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
            form.Close();
        }

        private static int Read(FormBase form, ushort address)
        {
            ushort value = 0;
            Assert.Equal(0, form.mediator.Read(address, ref value));
            return value;
        }

        private static object Cell(Form form, string grid, string key, string name, string column)
        {
            return ((DataGridView)form.Controls.Find(grid, true)[0]).Rows.Cast<DataGridViewRow>()
                .First(r => Equals(r.Cells[key].Value, name)).Cells[column].Value;
        }

        private static bool Pump(Func<bool> done)
        {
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
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!ready())
                    return;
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
            var dialog = (FileDialog)module.GetType().GetField(dialogField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            OnTick(() => ((Form)field("form")).Visible, () =>
            {
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
            });
        }
    }
}
