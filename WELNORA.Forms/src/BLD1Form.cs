/*
 * Builds the BLD drive window: a fixed message column beside tabs holding the parameter module and
 * the scope module. The constructor routes module messages to ShowMessage, starts both modules,
 * registers all three with the base by name, and then starts the connection thread. Parameter
 * operations arrive through OperateHandler and are dispatched in RegisterCallback. The base flag
 * buttons are relabelled and routed by Name.
 */
using System;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// BLD 直流无刷驱动器窗口，布局同 ESS42Form：参数页（RegisterModule_NEW）和图形监控页（ScopeModule）
    /// </summary>
    public class BLD1Form : FormBase1
    {
        public BLD1Form()
        {
            this.InitializeComponent();
            registerModule1.Callback += new EventHandler(ShowMessage);
            registerModule1.OperateHandler += new EventHandler(RegisterCallback);
            scopeModule1.Callback += new EventHandler(ShowMessage);
            base.Callback += new EventHandler(ShowMessage);
            registerModule1.StartModule();
            scopeModule1.StartModule();
            base.Modules.Add("registerModule1", registerModule1);
            base.Modules.Add("scopeModule1", scopeModule1);
            base.Modules.Add("messageModule1", messageModule1);
            InitConnectThread();
            InitFormBaseText();
        }

        protected override void btnUpdateFlag_Click(object sender, EventArgs e)
        {
            // Routes by the base buttons' Name, not their relabelled Text, so renaming a button in
            // the base breaks this routing.
            switch ((sender as Button).Name)
            {
                case "btnClearFlashFlag":
                    registerModule1.btnClearFlashParaFlag_Click(sender, e);
                    break;
                case "btnSaveFlashFlag":
                    registerModule1.btnSaveFlashFlag_Click(sender, e);
                    break;
                case "btnReadEEPROMFlag":
                    registerModule1.btnReadEEPROMFlag_Click(sender, e);
                    break;
            }
        }

        private void RegisterCallback(object obj, EventArgs e)
        {
            OperateArgs eventArgs = e as OperateArgs;
            switch (eventArgs.Type)
            {
                // A clear is followed by rereading the registers through ReadRegisterByThread.
                case OperateEnum.Clear:
                    registerModule1.ReadRegisterByThread();
                    break;
                case OperateEnum.Save:
                    // eventArgs.Name is the file path for both Save and Load. The module builds
                    // the table that is written as CSV.
                    FileHelper.WriteCSV(eventArgs.Name, registerModule1.WriteDataTable());
                    break;
                case OperateEnum.Load:
                    registerModule1.ReadDataTable(eventArgs.Name);
                    break;
                case OperateEnum.Read:
                    // The module returns its last failed read, empty when all succeeded.
                    string failure = registerModule1.ReadParameter();
                    MessageBox.Show(failure == "" ? "读取参数成功！！！" : "读取参数失败！\r\n" + failure);
                    break;
                case OperateEnum.Write:
                    failure = registerModule1.WriteParameter();
                    MessageBox.Show(failure == "" ? "写入参数成功！！！" : "写入参数失败！\r\n" + failure);
                    break;
                case OperateEnum.RestoFactorySet:
                    // Writes 1 to register 126 and treats any non-zero return as failure. On
                    // success it passes 10000 ms to the base ProgressDialog method, rereads the
                    // parameters and reports success.
                    if (mediator.Write(126, 1) != 0) { MessageBox.Show("恢复出厂设置失败！"); break; }
                    ProgressDialog(10 * 1000);
                    registerModule1.ReadParameter();
                    MessageBox.Show("恢复出厂设置成功！");
                    break;
                case OperateEnum.ReadDown:
                    // Follows the same sequence with register 124 and a 2000 ms wait.
                    if (mediator.Write(124, 1) != 0) { MessageBox.Show("读取掉电参数失败！"); break; }
                    ProgressDialog(2 * 1000);
                    registerModule1.ReadParameter();
                    MessageBox.Show("读取掉电参数成功！");
                    break;
                case OperateEnum.WriteDown:
                    failure = registerModule1.WriteParameter();
                    // Parameters are written before register 125. Because || short-circuits, a
                    // failed parameter write skips the register write. The message then carries
                    // the module's failure text, which is empty when only the register write
                    // failed.
                    if (failure != "" || mediator.Write(125, 1) != 0) { MessageBox.Show("保存掉电参数失败！\r\n" + failure); break; }
                    ProgressDialog(10 * 1000);
                    MessageBox.Show("保存掉电参数成功！");
                    break;
            }
        }

        public override void LanguageChanged()
        {
            LanguageHelper.ForeachAllControls(this);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private RegisterModule_NEW registerModule1;
        private ScopeModule scopeModule1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private MessageModule messageModule1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides its own layout, this relabels three base flag buttons and hides the base update
        /// button and switch controls. The table gives the message module a fixed 256 px first
        /// column and the tabs the rest. SetChildIndex puts the table first in z-order, so as a
        /// Fill-docked control it takes only the space the base's docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.registerModule1 = new WELNORA.Module.RegisterModule_NEW();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.scopeModule1 = new WELNORA.Module.ScopeModule();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.messageModule1 = new WELNORA.Module.MessageModule();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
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
            this.swtichControl6.Visible = false;
            // 
            // swtichControl5
            // 
            this.swtichControl5.Visible = false;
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
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(259, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(974, 618);
            this.tabControl1.TabIndex = 8;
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
            // BLD1Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 745);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BLD1Form";
            this.Text = "BLD1Form";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
