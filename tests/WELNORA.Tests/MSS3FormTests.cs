/*
 * Runs MSS3Form against a DriveFixture loaded with MSS3.txt, on a fresh per-test copy of MSS3.csv.
 * Open copies the csv, points DefaultFile at the copy and can connect through the form's own port
 * controls. The tests then click buttons inside a DialogAnswer and check the drive registers, the
 * grid, the log and the csv. xUnit builds a new instance for each test, so the constructor
 * captures the DefaultFile setting and Dispose restores it and deletes the copy.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Forms;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// MSS3Form on its own link (ModbusHelper) against the drive stand-in with MSS3.txt, on a copy
    /// of the shipped MSS3.csv as its DefaultFile.
    /// </summary>
    public class MSS3FormTests : IDisposable
    {
        private readonly string csv = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSS3-test.csv");
        /// <summary>
        /// Read when the instance is built, before Open overwrites it, so that Dispose can restore
        /// it.
        /// </summary>
        private readonly string defaultFile = GlobalHelper.ReadSettings("DefaultFile");

        public void Dispose()
        {
            GlobalHelper.WriteSettings("DefaultFile", defaultFile);
            // File.Delete does nothing when the file does not exist, so Dispose also works for
            // tests that never called Open.
            File.Delete(csv);
        }

        [Fact]
        public void WriteAllSendsTheAssembledPA0DAndReadAllSplitsItAndSavesTheCsv()
        {
            using (var drive = new DriveFixture("MSS3.txt", false))
            {
                MSS3Form form = Open(drive.PortName);
                DataGridView grid = Find<DataGridView>(form, "dgvRegister");
                // Set values: CLR-A 1, MF功能 1, 脉冲模式 2, 加速时间 250, 运行模式 2, PEND极性 1.
                foreach (var (row, value) in new[] { (8, "1"), (9, "1"), (12, "2"), (14, "250"), (16, "2"), (17, "1") })
                    grid.Rows[row].Cells[6].Value = value;
                Click(form, "btnWrite");
                // Write packs the set values into the single word at 0x000D on slave 1. The fields
                // share no bits: 0x2001 + 0x4000 + 0x10 + 0x200 + 0x1000 + 0x40 = 0x7251 (29265).
                Assert.Equal(0x2001 | 1 << 14 | 1 << 4 | 2 << 8 | 2 << 11 | 1 << 6,
                    ModbusHelper.CreateInstance(drive.PortName, 115200).ReadMulityRegisters(1, 0x000D, 1)[0]);

                Click(form, "btnRead");
                // Read splits that word back into its rows. Rows 8, 9, 12, 14, 16 and 17 show the
                // values written above, and the rest come from the drive.
                string[] expected = { "4000", "40", "50", "500", "0", "1000", "100", "4000", "1", "1", "0", "0", "2", "0", "250", "100", "2", "1" };
                Assert.Equal(expected, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[5].Value.ToString()));
                // The same values must appear in the 当前值 column of the csv, so Read also saves the
                // file.
                Assert.Equal(expected, FileHelper.ReadCSV(csv).Rows.Cast<DataRow>().Select(r => r["当前值"].ToString()));
                // A second click on btnConnect closes the link, and PublicInfo.SerialPort goes
                // back to null.
                Click(form, "btnConnect");
                Assert.Null(PublicInfo.SerialPort);
                form.Close();
            }
        }

        [Fact]
        public void WatchdogClosesTheLinkWhenTheDriveDropsOut()
        {
            MSS3Form form;
            using (var drive = new DriveFixture("MSS3.txt", false))
            {
                form = Open(drive.PortName);
                Assert.True(PublicInfo.SerialPort.IsOpen);
            }
            // Leaving the using disposed the DriveFixture; the form's watchdog must notice by
            // itself and drop the port.
            WaitFor(() => PublicInfo.SerialPort == null && Find<Button>(form, "btnConnect").Text == "打开串口");
            Assert.Null(PublicInfo.SerialPort);
            Assert.Equal("打开串口", Find<Button>(form, "btnConnect").Text);
            form.Close();
        }

        [Theory]
        [InlineData("btnRead")]
        [InlineData("btnWrite")]
        [InlineData("btnReadM")]
        [InlineData("btnSaveM")]
        [InlineData("btnReset")]
        public void ADriveThatStoppedAnsweringIsReportedNothingIsSavedAndTheWatchdogClosesTheLink(string button)
        {
            using (var drive = new DriveFixture("MSS3.txt", false))
            {
                MSS3Form form = Open(drive.PortName);
                // A changed set value is typed before the drive stops, so any save would show up
                // in the csv checked below.
                Find<DataGridView>(form, "dgvRegister").Rows[0].Cells[6].Value = "3200";
                // The port stays open but the drive no longer answers, so each button's operation
                // fails partway.
                drive.StopDrive();
                using (var answer = new DialogAnswer())
                {
                    Find<Button>(form, button).PerformClick();
                    // Exactly one dialog must appear for the failure.
                    Assert.Equal(1, answer.Closed);
                }
                string log = Find<RichTextBox>(form, "richTextBox1").Text;
                Assert.DoesNotContain("成功", log);
                // IndexOf equals LastIndexOf only when 异常 occurs at most once, so the failure is
                // logged once at most.
                Assert.Equal(log.IndexOf("异常"), log.LastIndexOf("异常"));
                // Row 0 still holds its csv value, 4000, not the 3200 typed into the grid.
                Assert.Equal("4000", FileHelper.ReadCSV(csv).Rows[0]["设置值"]);
                WaitFor(() => PublicInfo.SerialPort == null);
                Assert.Null(PublicInfo.SerialPort);
                form.Close();
            }
        }

        [Fact]
        public void ExportWritesTheGridAndImportShowsTheFile()
        {
            // With no port, Open leaves the form offline; export and import need only files.
            MSS3Form form = Open(null);
            DataGridView grid = Find<DataGridView>(form, "dgvRegister");
            // A new GUID in N format gives each run its own temp file.
            string file = Path.Combine(Path.GetTempPath(), "mss3-export-" + Guid.NewGuid().ToString("N") + ".csv");
            grid.Rows[0].Cells[6].Value = "3200";
            Click(form, "btnSave", file);
            DataTable exported = FileHelper.ReadCSV(file);
            Assert.Equal("3200", exported.Rows[0]["设置值"]);

            // Row 1 is edited in the file only, so the grid can show 35 only if btnLoad really
            // read the file.
            exported.Rows[1]["设置值"] = "35";
            FileHelper.WriteCSV(file, exported);
            Click(form, "btnLoad", file);
            File.Delete(file);
            Assert.Equal(new object[] { "3200", "35" }, new[] { grid.Rows[0].Cells[6].Value, grid.Rows[1].Cells[6].Value });
            // Loading a file must also restore the column setup: the address column is hidden and
            // the current value is read-only.
            Assert.False(grid.Columns["通信地址"].Visible);
            Assert.True(grid.Columns["当前值"].ReadOnly);
            form.Close();
        }

        /// <summary>
        /// Shows the window on a fresh copy of MSS3.csv and, given a port, connects through the
        /// serial module as the user does.
        /// </summary>
        private MSS3Form Open(string portName)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSS3.csv"), csv, true);
            // MSS3Form appends the setting to BaseDirectory, which has no trailing separator in the
            // test host.
            GlobalHelper.WriteSettings("DefaultFile", Path.DirectorySeparatorChar + Path.GetFileName(csv));
            var form = new MSS3Form();
            form.Show();
            Application.DoEvents();
            if (portName != null)
            {
                // The link indicator (timer1) first shows the port closed, so the button opens it.
                WaitFor(() => Find<Button>(form, "btnConnect").Text == "打开串口");
                Find<ComboBox>(form, "cmbPort").Text = portName;
                Find<ComboBox>(form, "cmbBaud").Text = "115200";
                Click(form, "btnConnect");
                // The button text turns to 关闭串口 once the port is open.
                WaitFor(() => Find<Button>(form, "btnConnect").Text == "关闭串口");
            }
            return form;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Unlike Wait in the other tests, this loop does not assert; callers check the outcome
            // themselves after 10 seconds at most.
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single also fails when two controls share the name, not only when none is found.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control parent, string button, string fileName = null)
        {
            // The DialogAnswer lives only for this click and is given fileName for the save and
            // load dialogs.
            using (new DialogAnswer(fileName))
                Find<Button>(parent, button).PerformClick();
        }
    }
}
