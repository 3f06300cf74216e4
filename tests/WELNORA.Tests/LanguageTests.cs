/*
 * Runs the language switch end to end on real WinForms windows and checks the results against
 * strings from the language table. Each test writes the Language setting (textcn or texten), opens
 * or builds a window, and switches language through the window's own controls. It then checks
 * captions, saved settings and kept selections. GlobalHelper settings persist from test to test,
 * so each test first writes the FullName, DefaultFile or Language values it relies on. The private
 * helpers find controls by name anywhere in the tree, flatten menu trees and pump the message loop
 * while polling, so timers and serial callbacks run on the test thread.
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
using WELNORA.Models;
using Xunit;

namespace WELNORA.Tests
{
    /// <summary>
    /// The language switch of DriverForm (radio buttons) and of a drive window (Language menu), on
    /// the LanguageTable of the shipped WELNORA.db.
    /// </summary>
    public class LanguageTests
    {
        [Fact]
        public void DriverFormRelabelsAtOnceSavesTheChoiceAndKeepsTheBusPanelRule()
        {
            // The form starts in Chinese with TypeIndex 0, so the English switch below is a real
            // change from a known state.
            GlobalHelper.WriteSettings("Language", "textcn");
            GlobalHelper.WriteSettings("TypeIndex", "0");
            // The expected combo contents are the CnName of every entry of Driver.Infos, in the
            // dictionary's own order.
            string[] names = DriverManage.Driver.Infos.Values.Select(i => i.CnName).ToArray();
            using (DriverForm form = new DriverForm())
            {
                form.Show();
                ComboBox combo = Find<ComboBox>(form, "comboBox1");
                Assert.Equal(names, combo.Items.Cast<object>().Select(o => o.ToString()));
                // This is the bus family picked before any switch; its index is compared after
                // each switch to show that the selection survives.
                int bus = Array.IndexOf(names, "总线闭环步进驱动器(PR)");
                combo.SelectedIndex = bus;
                // The model radio button decides the BUS1Type value that OK saves at the end.
                Find<RadioButton>(form, "rbSSD2505PR").Checked = true;

                // Checking the English radio button relabels the form at once and writes texten to
                // the settings.
                Find<RadioButton>(form, "rbEnglish").Checked = true;
                Assert.Equal("texten", GlobalHelper.ReadSettings("Language"));
                // The chosen bus entry stays selected, with its model panel.
                Assert.Equal(bus, combo.SelectedIndex);
                // panel1 is the model panel shown for bus families; it must stay visible after the
                // relabel.
                Assert.True(Find<Panel>(form, "panel1").Visible);
                Assert.Equal("Drive Type", form.Text);
                Assert.Equal("OK", Find<Button>(form, "button1").Text);
                Assert.Equal("YSS-R series", Find<RadioButton>(form, "rbYSS57_R").Text);
                // The English names show the bus model panel for the same families as the Chinese.
                for (int i = 0; i < names.Length; i++)
                {
                    combo.SelectedIndex = i;
                    // The rule is keyed on the Chinese name containing 总线, so it is checked here
                    // while the combo shows the English names.
                    Assert.Equal(names[i].Contains("总线"), Find<Panel>(form, "panel1").Visible);
                }
                // The bus entry is selected again because the loop above left the last family
                // selected.
                combo.SelectedIndex = bus;

                Find<RadioButton>(form, "rbChinese").Checked = true;
                Assert.Equal("textcn", GlobalHelper.ReadSettings("Language"));
                Assert.Equal("确定", Find<Button>(form, "button1").Text);
                // Back in Chinese, the combo must list exactly the original names in the original
                // order.
                Assert.Equal(names, combo.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(bus, combo.SelectedIndex);
                // OK chooses the same window as before the switches.
                Find<Button>(form, "button1").PerformClick();
                Assert.Equal("WELNORA.Forms.BUS1Form2", GlobalHelper.ReadSettings("FullName"));
                Assert.Equal("SSD2505PR", GlobalHelper.ReadSettings("BUS1Type"));
            }
        }

        [Fact]
        public void ESS42FormLanguageMenuRelabelsTheWindowItsModulesAndTheStatusPrefixes()
        {
            GlobalHelper.WriteSettings("FullName", "WELNORA.Forms.ESS42Form");
            GlobalHelper.WriteSettings("DefaultFile", "ESS42.db");
            GlobalHelper.WriteSettings("Language", "textcn");
            PublicInfo.InitPublicInfo();
            // The non-public static Instance field of AbstractMediator is reset to null before the
            // form is built, so no value left there by an earlier test carries into this one.
            typeof(AbstractMediator).GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            DriveFixture drive = new DriveFixture();
            ESS42Form form = new ESS42Form();
            try
            {
                form.Show();
                Find<Control>(form, "cmbPort").Text = drive.PortName;
                Find<Control>(form, "cmbBaud").Text = "115200";
                Find<Button>(form, "btnConnect").PerformClick();
                // The Chinese drive type appears only after the connection has read the drive, so
                // the switch below acts on a live, connected window.
                Wait(() => Status(form, "txtDriverType") == "驱动器类型：闭环步进");

                // The menu item is found by name in the flattened menu tree, not by its caption,
                // so the lookup still works after the relabel.
                Menu(form, "englishToolStripMenuItem").PerformClick();
                Assert.Equal("texten", GlobalHelper.ReadSettings("Language"));
                Assert.StartsWith("ESS42 Closed-loop Stepper Drive", form.Text);
                Assert.Equal("Tools", Menu(form, "tsmiTool").Text);
                Assert.Equal("Basic Parameters", Find<TabPage>(form, "tabPage1").Text);
                // Modules nested in the form (registerModule1, scopeModule1) must be relabelled
                // too, not only the form's own controls.
                Assert.Equal("Upload", Find<Button>(Find<Control>(form, "registerModule1"), "btnRead").Text);
                Assert.Equal("Channel 1", Find<Label>(Find<Control>(form, "scopeModule1"), "label1").Text);
                // Single throws unless exactly one row has address 0x0002 and start bit 0. The
                // same row object is checked again after the switch back to Chinese, so the switch
                // must update existing rows in place.
                DataGridViewRow row = Find<DataGridView>(Find<Control>(form, "registerModule1"), "dgvRegister").Rows
                    .Cast<DataGridViewRow>().Single(r => (string)r.Cells["Address"].Value == "0x0002" && (string)r.Cells["StartBit"].Value == "0");
                Assert.Equal("Pulse mode", row.Cells["ParamName"].Value);
                Assert.Equal("0-Pulse+direction|1-Dual pulse", row.Cells["Option"].Value);
                // The status prefix is held in the item's Tag, which the status text is then built
                // from.
                Assert.Equal("Bus voltage: ", Find<StatusStrip>(form, "statusStrip1").Items["txtBusVoltage"].Tag);
                // The type and model are read again after the prefixes are reset.
                Assert.Equal("Drive type: Closed-loop stepper", Status(form, "txtDriverType"));
                // GetLanguageText reads the current language, so messages shown later come out in
                // English as well.
                Assert.Equal("Please connect the serial port first!", PublicInfo.GetLanguageText("DisconnectCOM"));

                Menu(form, "中文ToolStripMenuItem").PerformClick();
                Assert.StartsWith("ESS42闭环步进驱动器", form.Text);
                Assert.Equal("基础参数", Find<TabPage>(form, "tabPage1").Text);
                Assert.Equal("脉冲模式", row.Cells["ParamName"].Value);
                Assert.Equal("驱动器类型：闭环步进", Status(form, "txtDriverType"));
            }
            finally
            {
                // The mediator is closed before the form, and the DriveFixture is disposed last,
                // so the link shuts down while its port still exists.
                form.mediator.Close();
                form.Close();
                drive.Dispose();
            }
        }

        [Fact]
        public void TheWalkPassesAGridsNewRowAndAMenuSeparatorAndTranslatesWhatFollows()
        {
            // A DataGridView with user rows allowed keeps a trailing new row besides "x", and the
            // walk must step over it.
            var grid = new DataGridView { Name = "dgvParam" };
            grid.Columns.Add("name", "name");
            grid.Rows.Add("x");
            var tool = new ToolStripMenuItem("工具") { Name = "tsmiTool" };
            var modbus = new ToolStripMenuItem("Modbus工具") { Name = "串口工具ToolStripMenuItem" };
            // The separator comes first in the drop-down, so the item after it is only translated
            // if the walk moves past the separator.
            tool.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripSeparator(), modbus });
            var menu = new MenuStrip { Name = "menuStrip1" };
            menu.Items.AddRange(new ToolStripItem[] { tool, new ToolStripMenuItem("帮助") { Name = "tsmiHelp" } });
            using (var form = new Form { Name = "ESS42Form" })
            using (var answer = new DialogAnswer())
            {
                form.Controls.AddRange(new Control[] { grid, menu });
                // The finally block puts textcn back even if the walk throws, so later tests do
                // not start in English.
                GlobalHelper.WriteSettings("Language", "texten");
                try
                {
                    LanguageHelper.ForeachAllControls(form);
                }
                finally
                {
                    GlobalHelper.WriteSettings("Language", "textcn");
                }
                // DialogAnswer counts the dialogs it closed; zero means the walk raised no error
                // dialog.
                Assert.Equal(0, answer.Closed);
                // The item after the separator and the top-level item after the drop-down are both
                // translated.
                Assert.Equal(new[] { "Tools", "Modbus Tool", "Help" }, new[] { tool.Text, modbus.Text, menu.Items[1].Text });
            }
        }

        private static string Status(Form form, string label) => Find<StatusStrip>(form, "statusStrip1").Items[label].Text;

        private static void Wait(Func<bool> done)
        {
            // The loop polls up to 20 seconds and sleeps 20 ms between checks.
            // Application.DoEvents lets the form's timers and invoked callbacks run on this
            // thread, and the final assert fails the test on timeout.
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        /// <summary>
        /// The search covers nested controls; when nothing matches, indexing [0] throws and the
        /// test fails.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        private static ToolStripMenuItem Menu(Form form, string name) => Items(Find<MenuStrip>(form, "menuStrip1").Items).Single(i => i.Name == name);

        /// <summary>
        /// Flattens the menu recursively, each item before its own drop-down children. OfType drops
        /// separators and other non-menu items.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) => items.OfType<ToolStripMenuItem>().SelectMany(i => Items(i.DropDownItems).Prepend(i));
    }
}
