/*
 * Builds a drive window that puts two register modules (basic and tuning parameters) and a scope
 * module on tabs, with a message panel in a fixed left column. The constructor routes every
 * module's messages to that panel, sends register operations to RegisterCallback, starts the
 * modules, and then registers them and two switches with the base class before the heartbeat
 * thread starts. RegisterCallback handles each operation for both register modules: reads, writes,
 * CSV save and load, and device commands. A device command writes 1 to a register through
 * mediator, waits behind a progress dialog, then reads the parameters back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.BLL.Devices;
using WELNORA.Controls;
using WELNORA.Module;
using WELNORA.Dialogs;

namespace WELNORA.Forms
{
    /// <summary>
    /// Drive window with two register tabs, basic and tuning, plus a scope tab. The base class
    /// reaches these through the Modules and Switchs names.
    /// </summary>
    public class ESS42Form : FormBase1
    {
        /// <summary>
        /// InitializeComponent must run first, because every module field below stays null until it
        /// creates them.
        /// </summary>
        public ESS42Form()
        {
            this.InitializeComponent();
            registerModule1.Callback += new EventHandler(ShowMessage);     //注册显示消息函数
            registerModule2.Callback += new EventHandler(ShowMessage);
            // One handler serves both modules, so it works out which module is meant from the
            // operation type, not from the sender.
            registerModule1.OperateHandler += new EventHandler(RegisterCallback);   //参数设置回调函数
            registerModule2.OperateHandler += new EventHandler(RegisterCallback);
            scopeModule1.Callback += new EventHandler(ShowMessage);                //监控显示消息函数
            base.Callback += new EventHandler(ShowMessage);                        //数据表设置回调函数
            // ParamType is set again here over the designer value, which gives registerModule2
            // "基础参数". This makes each module load its own parameter group.
            registerModule1.ParamType = "基础参数";
            registerModule2.ParamType = "整定参数";
            // Modules are started before they are registered with the base and before the
            // heartbeat thread begins.
            registerModule1.StartModule();
            registerModule2.StartModule();
            scopeModule1.StartModule();
            base.Modules.Add("registerModule1", registerModule1);
            base.Modules.Add("registerModule2", registerModule2);
            base.Modules.Add("scopeModule1", scopeModule1);
            base.Modules.Add("messageModule1", messageModule1);
            // These are the only two switches given an address in InitializeComponent (0x0070 and
            // 0x0075, bit 0), and the other switches are hidden there.
            base.Switchs.Add("swtichControl5", swtichControl5);
            base.Switchs.Add("swtichControl6", swtichControl6);
            InitConnectThread();   //初始化心跳线程
            InitFormBaseText();
           
        }

        /// <summary>
        /// Dispatches on the button Name, so renaming a button in the designer silently drops its
        /// action.
        /// </summary>
        protected override void btnUpdateFlag_Click(object sender, EventArgs e)
        {
            // Only Button senders are expected here, because the dispatch reads button.Name.
            Button button = sender as Button;


            switch (button.Name)
            {
                case "btnUpdateProgram":
                    // ShowDialog blocks this handler until the update window closes.
                    IAPForm iapform = new IAPForm();
                    iapform.ShowDialog();
                    break;
                case "btnClearFlashFlag":
                    registerModule1.btnClearFlashParaFlag_Click(sender, e);
                    break;
                case "btnSaveFlashFlag":
                    registerModule1.btnSaveFlashFlag_Click(sender, e);
                    break;
                case "btnReadEEPROMFlag":
                    registerModule1.btnReadEEPROMFlag_Click(sender, e);
                    break;
                case "btnUpdateFlag":
                    registerModule1.btnUpdateFlag_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        private void RegisterCallback(object obj, EventArgs e)
        {
            // Type picks the action, and for Save and Load, Name is used as the CSV file name.
            OperateArgs eventArgs = e as OperateArgs;
            switch (eventArgs.Type)
            {
                case OperateEnum.Clear:
                    registerModule1.ReadRegisterByThread();
                    break;
                case OperateEnum.Clear1:
                    registerModule2.ReadRegisterByThread();
                    break;

                // The tuning rows are appended onto the basic table so one CSV holds both groups.
                // This relies on both tables having the same column layout.
                case OperateEnum.Save://保存CSV文件中设置的数据
                    DataTable basicTable = registerModule1.WriteDataTable();
                    DataTable tuningTable = registerModule2.WriteDataTable();
                    // The buffer is sized by the tuning table's column count, and each copied row
                    // is added to the basic table.
                    object[] rowValues = new object[tuningTable.Columns.Count];
                    for (int i = 0; i < tuningTable.Rows.Count; i++)
                    {
                        // The single buffer is reused for every row. Rows.Add copies the values,
                        // so reuse is harmless.
                        tuningTable.Rows[i].ItemArray.CopyTo(rowValues, 0);
                        basicTable.Rows.Add(rowValues);
                    }
                    FileHelper.WriteCSV(eventArgs.Name,basicTable);
                    break;
                case OperateEnum.Load://加载CSV文件中设置的数据
                    // Both modules read the same file, and each is expected to pick out its own
                    // rows.
                    registerModule1.ReadDataTable(eventArgs.Name);
                    registerModule2.ReadDataTable(eventArgs.Name);
                    break;
                case OperateEnum.Read://读取参数
                    // Each module returns its last failed read, empty when all succeeded.
                    string failure = registerModule1.ReadParameter() + registerModule2.ReadParameter();
                    // Both calls run before the strings are joined, so each module is always read.
                    // For example, "" plus "" shows success, while "" plus an error text shows the
                    // failure message followed by that text.
                    MessageBox.Show(failure == "" ? "读取参数成功！！！" : "读取参数失败！\r\n" + failure);
                    break;
                case OperateEnum.Write:
                    // Module 2 is written even when module 1 reports a failure, because both calls
                    // are made before the result is checked.
                    failure = registerModule1.WriteParameter() + registerModule2.WriteParameter();
                    MessageBox.Show(failure == "" ? "写入参数成功！！！" : "写入参数失败！\r\n" + failure);
                    break;
                case OperateEnum.RestoFactorySet:
                    // Writing 1 to register 126 starts the factory reset. The 10 s progress wait
                    // gives the device time before the parameters are read back.
                    ushort address = 126;
                    // Any nonzero return from Write counts as failure, and break skips the wait
                    // and the read-back.
                    if (mediator.Write(address, 1) != 0) { MessageBox.Show("恢复出厂设置失败！"); break; }
                    // The wait is 10 * 1000 = 10000 ms.
                    ProgressDialog(10*1000);
                    // The strings returned by the read-back are discarded, so the success message
                    // appears whatever they return.
                    registerModule1.ReadParameter();
                    registerModule2.ReadParameter();
                    MessageBox.Show("恢复出厂设置成功！");
                    break;
                case OperateEnum.ReadDown:
                    // Register 124 restores the power-down parameters, with a 2 s wait before the
                    // read-back.
                    address = 124;
                    if (mediator.Write(address, 1) != 0) { MessageBox.Show("读取掉电参数失败！"); break; }
                    // The wait is 2 * 1000 = 2000 ms, shorter than the 10000 ms used for factory
                    // reset and save.
                    ProgressDialog(2*1000);
                    registerModule1.ReadParameter();
                    registerModule2.ReadParameter();
                    MessageBox.Show("读取掉电参数成功！");
                    break;
                case OperateEnum.WriteDown:
                    // The current values are written first, so register 125 saves what is now on
                    // screen. The 10 s wait lets the save finish.
                    failure = registerModule1.WriteParameter() + registerModule2.WriteParameter();
                    address = 125;
                    // Because || short-circuits, register 125 is not written when a parameter
                    // write has already failed.
                    if (failure != "" || mediator.Write(address, 1) != 0) { MessageBox.Show("保存掉电参数失败！\r\n" + failure); break; }
                    ProgressDialog(10 * 1000);
                    MessageBox.Show("保存掉电参数成功！");
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Base-class messages, register modules and the scope module all arrive here and are shown
        /// in the left-hand panel.
        /// </summary>
        protected override void ShowMessage(object sender, EventArgs e)
        {
            messageModule1.ShowMessage(sender, e);
        }

        /// <summary>
        /// The helper rereads the language setting and table on each call, so calling this again
        /// applies a new language to every control it walks.
        /// </summary>
        public override void LanguageChanged()
        {
            LanguageHelper.ForeachAllControls(this);
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // This only forwards to the base handler. The Selecting event is wired to it in
            // InitializeComponent.
            base.tabControl1_Selecting(sender, e);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private RegisterModule_NEW registerModule1;
        private ScopeModule scopeModule1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MessageModule messageModule1;
        private System.Windows.Forms.TabPage tabPage3;
        private RegisterModule_NEW registerModule2;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base is disposed whether or not disposing is true, so the inherited controls are
            // released too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides creating the tabs, this relabels or hides controls inherited from the base form.
        /// It sets the tab order to basic, tuning, then scope, and gives the message panel a
        /// 256-pixel column. Both register modules get the same ParamType here, and the constructor
        /// overrides that afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.registerModule1 = new WELNORA.Module.RegisterModule_NEW();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.registerModule2 = new WELNORA.Module.RegisterModule_NEW();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.scopeModule1 = new WELNORA.Module.ScopeModule();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.messageModule1 = new WELNORA.Module.MessageModule();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClearFlashFlag
            // 
            this.btnClearFlashFlag.Text = "恢复出厂设置";
            // 
            // btnReadEEPROMFlag
            // 
            this.btnReadEEPROMFlag.Text = "恢复掉电参数";
            // 
            // btnSaveFlashFlag
            // 
            this.btnSaveFlashFlag.Text = "保存掉电参数";
            // 
            // btnUpdateFlag
            // 
            this.btnUpdateFlag.Visible = false;
            // 
            // swtichControl6
            // 
            this.swtichControl6.Address = "0x0075";
            this.swtichControl6.BitIndex = 0;
            this.swtichControl6.Content = "True\\False";
            this.swtichControl6.Length = 16;
            this.swtichControl6.Title = "TQ Enable";
            // 
            // swtichControl5
            // 
            this.swtichControl5.Address = "0x0070";
            this.swtichControl5.BitIndex = 0;
            this.swtichControl5.Content = "CW\\CCW";
            this.swtichControl5.Length = 16;
            this.swtichControl5.Title = "TQ Dir";
            // 
            // swtichControl4
            // 
            this.swtichControl4.Visible = false;
            // 
            // swtichControl3
            // 
            this.swtichControl3.Visible = false;
            // 
            // swtichControl2
            // 
            this.swtichControl2.Visible = false;
            // 
            // swtichControl1
            // 
            this.swtichControl1.Visible = false;
            // 
            // switchControl2
            // 
            this.switchControl2.Visible = false;
            // 
            // switchControl1
            // 
            this.switchControl1.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(259, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(974, 618);
            this.tabControl1.TabIndex = 8;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.registerModule1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(966, 592);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基础参数";
            // 
            // registerModule1
            // 
            this.registerModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerModule1.Location = new System.Drawing.Point(0, 0);
            this.registerModule1.Margin = new System.Windows.Forms.Padding(0);
            this.registerModule1.Name = "registerModule1";
            this.registerModule1.ParamType = "基础参数";
            this.registerModule1.Size = new System.Drawing.Size(966, 592);
            this.registerModule1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.registerModule2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(966, 592);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "整定参数";
            // 
            // registerModule2
            // 
            this.registerModule2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerModule2.Location = new System.Drawing.Point(0, 0);
            this.registerModule2.Name = "registerModule2";
            this.registerModule2.ParamType = "基础参数";
            this.registerModule2.Size = new System.Drawing.Size(966, 592);
            this.registerModule2.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.scopeModule1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(966, 592);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "图形监控";
            // 
            // scopeModule1
            // 
            this.scopeModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scopeModule1.Location = new System.Drawing.Point(3, 3);
            this.scopeModule1.Name = "scopeModule1";
            this.scopeModule1.Size = new System.Drawing.Size(960, 586);
            this.scopeModule1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.messageModule1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 99);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1236, 624);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // messageModule1
            // 
            this.messageModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageModule1.Format = false;
            this.messageModule1.Location = new System.Drawing.Point(0, 0);
            this.messageModule1.Margin = new System.Windows.Forms.Padding(0);
            this.messageModule1.Name = "messageModule1";
            this.messageModule1.ReadOnly = true;
            this.messageModule1.Size = new System.Drawing.Size(256, 624);
            this.messageModule1.TabIndex = 9;
            // 
            // MSM3Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 745);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ESS42Form";
            this.Text = "MSM3Form";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
