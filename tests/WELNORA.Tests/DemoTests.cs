/*
 * Opens the MS2xx, SSD1, BLD1 and ESS42 windows in-process and works them through their controls.
 * Window resets the settings, PublicInfo and the mediator singleton, then builds the form by name.
 * Connected wraps it in a DriveFixture, connects through the serial panel, waits for
 * PublicInfo.SerialState, runs the test body and then closes the windows. Tool windows are opened
 * from the menu and edited through their grids by ReadEditWrite, and the result is read back from
 * the drive through the form's mediator. Wait pumps messages so the UI-thread work a click starts
 * can finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Forms;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The tool menu windows of the drive windows (内测模式, 力矩模式(MS2), 运动模式) and the BasicModule
    /// page of MS2xxForm, worked as a user does against the drive stand-in over the window's link.
    /// </summary>
    public class DemoTests
    {
        /// <summary>
        /// The first test labels each item by its first two characters.
        /// </summary>
        private static readonly string[] Items = { "内部测试ToolStripMenuItem", "力矩模式MS2ToolStripMenuItem", "运动模式ToolStripMenuItem" };

        /// <summary>
        /// Settings are written before PublicInfo.InitPublicInfo runs, and the static Instance of
        /// AbstractMediator is cleared by reflection so the new window does not take over an
        /// earlier test's mediator; Type.GetType returns null for an unknown name, which makes
        /// CreateInstance throw.
        /// </summary>
        private static FormBase1 Window(string name, string db)
        {
            GlobalHelper.WriteSettings("FullName", "WELNORA.Forms." + name);
            GlobalHelper.WriteSettings("DefaultFile", db);
            PublicInfo.InitPublicInfo();
            PublicInfo.SerialState = false;
            typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return (FormBase1)Activator.CreateInstance(Type.GetType("WELNORA.Forms." + name + ", WELNORA.Forms"));
        }

        /// <summary>
        /// Shows the window on its stand-in, connects through the serial panel and runs the test.
        /// </summary>
        private static void Connected(string registerFile, string name, string db, Action<FormBase1> test)
        {
            // The false is the can flag, so the drive process runs without --can; it is disposed
            // only after the window and its mediator are closed.
            using (var drive = new DriveFixture(registerFile, false))
            {
                FormBase1 form = Window(name, db);
                try
                {
                    form.Show();
                    Find<Control>(form, "cmbPort").Text = drive.PortName;
                    Find<Control>(form, "cmbBaud").Text = "115200";
                    Find<Button>(form, "btnConnect").PerformClick();
                    // The body runs only once SerialState turns true; otherwise Wait fails the
                    // test after 20 s.
                    Wait(() => PublicInfo.SerialState);
                    test(form);
                }
                finally
                {
                    // ToArray takes a snapshot because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                        f.Close();
                    form.mediator.Close();
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Searches all descendants and takes the first match; when there is no match the [0]
        /// throws.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Looks only one level down, at the items directly under the top-level menus; Single
        /// throws when the name is absent or repeated there.
        /// </summary>
        private static ToolStripMenuItem Menu(FormBase1 form, string name) => Find<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name);

        /// <summary>
        /// Opens a tool window from the menu and returns it.
        /// </summary>
        private static Form Open<T>(FormBase1 form, string item) where T : Form
        {
            Menu(form, item).PerformClick();
            // The newest open window of that type is taken as the one the click opened.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Rows without an Address are skipped; Single throws when no row, or more than one, has
        /// that ParamName.
        /// </summary>
        private static DataGridViewRow Row(Control page, string name) => Find<DataGridView>(page, "dgvRegister").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Address"].Value != null && r.Cells["ParamName"].Value.ToString() == name);

        /// <summary>
        /// 上传参数, the set values typed into the rows, 下载参数; returns the register as the drive
        /// holds it then.
        /// </summary>
        private static int ReadEditWrite(FormBase1 form, Form window, ushort address, params (string Name, string Value)[] edits)
        {
            // The read has to come first: it fills the Tag that the later write patches its bits
            // into.
            Find<Button>(window, "btnRead").PerformClick();
            foreach (var edit in edits)
            {
                // The word read is kept in the Tag; a write patches its row's bits into it.
                Assert.NotNull(Row(window, edit.Name).Cells["SetValue"].Tag);
                Row(window, edit.Name).Cells["SetValue"].Value = edit.Value;
            }
            Find<Button>(window, "btnWrite").PerformClick();
            return Register(form, address);
        }

        private static int Register(FormBase1 form, ushort address)
        {
            ushort value = 0;
            // A nonzero result fails the test instead of returning a stale 0.
            Assert.Equal(0, form.mediator.Read(address, ref value));
            return value;
        }

        private static void Wait(Func<bool> done)
        {
            // Polls every 20 ms for up to 20 s, pumping messages so timers and posted work run;
            // the final assert checks once more, so a success at the deadline still counts.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        [Fact]
        public void EachToolItemIsOnItsWindowOnly()
        {
            var windows = new Dictionary<string, string>
            {
                { "MS2xxForm", "MS2.db" }, { "SSD1Form", "SSD1.db" }, { "BLD1Form", "BLD1.db" }, { "ESS42Form", "ESS42.db" }
            };
            // Select is lazy: each window is built, checked and disposed only when Assert.Equal
            // enumerates shown, one at a time, and none is ever shown on screen.
            var shown = windows.Select(w =>
            {
                using (FormBase1 form = Window(w.Key, w.Value))
                    return w.Key + ":" + string.Join(",", Items.Where(i => Menu(form, i).Available).Select(i => i.Substring(0, 2)));
            });
            Assert.Equal(new[] { "MS2xxForm:内部,力矩", "SSD1Form:内部", "BLD1Form:运动", "ESS42Form:" }, shown);
        }

        [Fact]
        public void InternalTestAndTorqueModeWorkTheMS2RegistersAndTorqueWaitsForTheLink()
        {
            // Without a link, the torque window opens with its module disabled.
            using (FormBase1 closed = Window("MS2xxForm", "MS2.db"))
            {
                closed.Show();
                Form torque = Open<TorqueForm_MS2>(closed, Items[1]);
                Assert.False(Find<Control>(torque, "torqueModule_MS21").Enabled);
                torque.Close();
                closed.Close();
            }

            Connected("MS2.txt", "MS2xxForm", "MS2.db", form =>
            {
                Form demo = Open<DemoForm>(form, Items[0]);
                Assert.Equal(120, ReadEditWrite(form, demo, 0x0041, ("内测转速", "120")));

                Form torque = Open<TorqueForm_MS2>(form, Items[1]);
                Assert.True(Find<Control>(torque, "torqueModule_MS21").Enabled);
                Assert.Equal(30, ReadEditWrite(form, torque, 0x0045, ("力矩给定", "30")));
            });
        }

        [Fact]
        public void MotionModeWorksTheBLD1Registers()
        {
            Connected("BLD1.txt", "BLD1Form", "BLD1.db", form =>
            {
                Form motion = Open<DemoForm_BLD>(form, Items[2]);
                // Going from 0x0102 to 0x0101 sets bit 0, clears bit 1 and keeps bit 8.
                form.mediator.Write(0x0040, 0x0102);
                // The start/stop and direction rows share 0x0040; the bits no row covers stay.
                Assert.Equal(0x0101, ReadEditWrite(form, motion, 0x0040, ("运行启停", "1"), ("运行方向", "0")));
            });
        }

        [Fact]
        public void ClosingTheLinkDuringASingleCaptureIsReported()
        {
            Connected("MS2.txt", "MS2xxForm", "MS2.db", form =>
            {
                // The scope module's tab page is selected before its controls are used.
                Control scope = Find<Control>(form, "scopeModule1");
                ((TabControl)scope.Parent.Parent).SelectedTab = (TabPage)scope.Parent;
                Find<NumericUpDown>(scope, "numberInterval").Value = 1000;
                // Every modal window that opens while answer lives is closed and counted.
                using (var answer = new DialogAnswer())
                {
                    Find<Button>(scope, "btnSignleAcquire").PerformClick();
                    // The capture has started (DataLogFlag 1) when the link is closed.
                    Wait(() => Register(form, 0x004F) == 1);
                    Find<Button>(form, "btnConnect").PerformClick();
                    // Exactly one modal window has to be closed after the link goes down.
                    Wait(() => answer.Closed == 1);
                }
            });
        }

        [Fact]
        public void BasicFieldsAreReadApartAndWrittenAsOneWordSkippingReadOnly()
        {
            Connected("MS2.txt", "MS2xxForm", "MS2.db", form =>
            {
                Func<int, ComboBox> field = n => Find<ComboBox>(Find<Control>(form, "inputControl" + n), "cmbValue");
                form.mediator.Write(0x000A, 0xAB65);   // bits 0-7 hold the seven fields at 0x000A
                Find<Button>(form, "btnRead").PerformClick();
                // Low byte 0x65 is 0110 0101: bit 0 is 1 for field 2, and bits 4-5 are 10, that is
                // 2, for field 11.
                Assert.Equal(new[] { "1", "2", "1", "1000线     -4000" }, new[] { 2, 11, 12, 5 }.Select(n => field(n).Text));

                field(2).SelectedIndex = 0;             // bit 0
                field(11).SelectedIndex = 1;            // bits 4-5
                field(13).SelectedIndex = 1;            // bit 7
                // 0x0010 still reads 2500 afterwards, so btnWrite leaves that register as the
                // drive changed it, not as it was read.
                form.mediator.Write(0x0010, 2500);     // the drive's encoder resolution changes
                Find<Button>(form, "btnWrite").PerformClick();

                // 0x65 with bit 0 cleared is 0x64; setting bits 4-5 from 10 to 01 gives 0x54;
                // setting bit 7 gives 0xD4. The high byte 0xAB is kept.
                Assert.Equal(0xABD4, Register(form, 0x000A));
                Assert.Equal(2500, Register(form, 0x0010));
            });
        }
    }
}
