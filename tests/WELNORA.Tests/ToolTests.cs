/*
 * Opens tool windows directly and checks what they do, answering their message boxes and file
 * dialogs through DialogAnswer. ScriptForm1 reads and writes a register over a DriveFixture link.
 * WaveForm loads two CSV files built from ChartControl data, and ParamManage saves an edit to a
 * copied drive database. The Q-command expression steps run in order over one QContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Forms;
using WELNORA.Models;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The windows of the tools menu: Modbus工具, 波形比较, 参数管理 (behind the password), and the
    /// Q-command language of Models.
    /// </summary>
    public class ToolTests
    {
        [Fact]
        public void ScriptFormReadsAndWritesARegisterOverTheLinkAndShowsTheFrames()
        {
            using (var drive = new DriveFixture())
            {
                PublicInfo.PortName = drive.PortName;
                // A fresh Modbus singleton: earlier tests leave theirs (a CAN one, or one their
                // closed windows are still subscribed to).
                typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                AbstractMediator mediator = Mediator.CreateInstance();
                Assert.True(mediator.Open());
                var form = new ScriptForm1();
                form.Show();
                Control address = Find(form, "txtAddress"), value = Find(form, "txtValue"), log = Find(form, "richTextBox1");
                address.Text = "0x0005";
                // -2 written to a 16-bit register reads back unsigned as 65534 (0xFFFE), which is
                // also the FF FE in the reply frame.
                value.Text = "-2";
                Click(form, "btnWrite");
                value.Text = "";
                Click(form, "btnRead");
                Assert.Equal("65534", value.Text);
                // The request and the reply of the read, as the mediator reports them.
                Assert.Contains("01 03 00 05 00 01", log.Text);
                Assert.Contains("01 03 02 FF FE", log.Text);

                // 0x1G is not valid hex and the read shows one message box; after the mediator is
                // closed, Send also shows one.
                address.Text = "0x1G";
                Assert.Equal(1, Click(form, "btnRead"));
                mediator.Close();
                Assert.Equal(1, Click(form, "btnSend"));
                form.Close();
            }
        }

        [Fact]
        public void WaveFormOverlaysTwoExportedScopeFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "welnora-wave-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Two exports as the scope's 导出数据 writes them; the second is one sample longer.
            foreach (var (name, length) in new[] { ("a", 3), ("b", 4) })
            {
                var chart = new ChartControl();
                chart.RealTimeInit(new List<WaveInfo> { new WaveInfo("速度", Color.Red), new WaveInfo("电流", Color.Lime) }, "", "{0}ms", 0);
                // Each row holds time i*10 and a value of -i for a or i for b, so row 2 holds
                // 20,-2 and 20,2.
                chart.RealTimeWave(Enumerable.Range(0, length).Select(i => new double[] { i * 10, name == "a" ? -i : i }).ToList());
                FileHelper.WriteCSV(Path.Combine(folder, name + ".csv"), chart.GetDataTable());
            }
            var form = new WaveForm();
            form.Show();
            Click(form, "btnOpen", string.Format("\"{0}/a.csv\" \"{0}/b.csv\"", folder));
            // The folder is deleted right after loading, so the asserts read only what the form
            // holds.
            Directory.Delete(folder, true);

            DataTable shown = ((ChartControl)Find(form, "chartControl1")).GetDataTable();
            Assert.Equal(new[] { "a:速度", "a:电流", "b:速度", "b:电流" }, shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { 20.0, -2.0, 20.0, 2.0 }, shown.Rows[2].ItemArray);
            // Three rows remain, the length of the shorter file, so b's fourth sample is not
            // shown.
            Assert.Equal(3, shown.Rows.Count);
            form.Close();
        }

        [Fact]
        public void ParamManageSavesAnEditedRowOfTheDriveDatabase()
        {
            // Begins behind the password: PasswordForm has returned OK and the menu opens the window.
            string db = "ParamManageTest.db", file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, db);
            string defaultFile = GlobalHelper.ReadSettings("DefaultFile");
            // The copy of ESS42.db is edited instead of the shipped file, and DefaultFile points
            // the window at it until it is restored below.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ESS42.db"), file, true);
            GlobalHelper.WriteSettings("DefaultFile", db);
            var form = new ParamManage();
            form.Show();
            Application.DoEvents();
            var grid = (DataGridView)Find(form, "dgvParam");
            int count = SqliteHelper1.GetTableData("RegisterParamTable", db).Rows.Count;
            // Row 1 is the 脉冲模式 row. Its Defaults cell is set to 1, and the saved table must hold
            // that value with the row count unchanged.
            grid.Rows[1].Cells["Defaults"].Value = "1";
            Assert.Equal(1, Click(form, "btnSave"));
            form.Close();

            DataTable saved = SqliteHelper1.GetTableData("RegisterParamTable", db);
            GlobalHelper.WriteSettings("DefaultFile", defaultFile);
            File.Delete(file);
            Assert.Equal(count, saved.Rows.Count);
            Assert.Equal(new object[] { "脉冲模式", "1" }, new[] { saved.Rows[1]["ParamName"], saved.Rows[1]["Defaults"] });
        }

        [Fact]
        public void QLineWithTwoCommandsAndAnSPieceParsesThroughTheCallersCommands()
        {
            var commands = new Dictionary<string, QCommand>
            {
                { "MOV", new QCommand { OperType = QOperType.ONE_PARAM } }
            };
            // There are three empty slots for parsed lines. The S3 piece sets TabIndex instead of
            // filling a slot, so the third slot stays null.
            var lines = new List<QTabLine> { null, null, null };
            var context = new QContext("MOV -1000; S3; MOV500", lines);
            foreach (IExpression step in new IExpression[] { new QTokenExpression(), new QLetterExpression(), new QCmdExpression(commands), new QValueExpression(), new QLineExpression() })
                step.Execute(context);

            Assert.Equal("3", context.TabIndex);
            Assert.Equal(new[] { "-1000", "500" }, lines.Take(2).Select(l => l.Command.Param1.Value));
            Assert.Null(lines[2]);
            // The shared MOV command keeps a null Param1, so each parsed line carries its own
            // value.
            Assert.Null(commands["MOV"].Param1.Value);
        }

        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Presses the button; returns how many message boxes it showed.
        /// </summary>
        private static int Click(Control parent, string button, string fileName = null)
        {
            // DialogAnswer is disposed right after the click, so only dialogs raised by this click
            // are counted.
            using (var answer = new DialogAnswer(fileName))
            {
                ((Button)Find(parent, button)).PerformClick();
                return answer.Closed;
            }
        }
    }
}
