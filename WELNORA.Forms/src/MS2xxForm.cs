/*
 * Builds a drive window on FormBase1, with a message pane on the left and tabs for a parameter
 * page and a scope page. The constructor sends each module's Callback to the message pane and
 * registers the three modules under fixed keys in Modules. It then runs the connect-thread and
 * title hooks. Each of the three flag buttons writes a command register through the mediator,
 * waits in a progress dialog, and reloads or pushes parameters. SSD1Form reuses all of this
 * unchanged.
 */
using System;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// 混合伺服驱动器(MS2)窗口，布局同 ESS42Form：基础参数页（BasicModule）和图形监控页（ScopeModule_NEW）。
    /// 工具菜单的内测模式、力矩模式(MS2)由 FormBase1 按窗口名保留
    /// </summary>
    public class MS2xxForm : FormBase1
    {
        public MS2xxForm()
        {
            this.InitializeComponent();
            // SSD1Form shares this window; its name keys its own language rows.
            Name = GetType().Name;
            basicModule1.Callback += new EventHandler(ShowMessage);
            scopeModule1.Callback += new EventHandler(ShowMessage);
            base.Callback += new EventHandler(ShowMessage);
            // The modules are started before they are registered, and InitFormBaseText runs last,
            // once all three are in Modules.
            basicModule1.StartModule();
            scopeModule1.StartModule();
            base.Modules.Add("basicModule1", basicModule1);
            base.Modules.Add("scopeModule1", scopeModule1);
            base.Modules.Add("messageModule1", messageModule1);
            InitConnectThread();
            InitFormBaseText();
        }

        /// <summary>
        /// 恢复出厂设置、保存掉电参数、恢复掉电参数：驱动器命令寄存器 126、125、124，参数页随后重读
        /// </summary>
        protected override void btnUpdateFlag_Click(object sender, EventArgs e)
        {
            // Nothing is written while the port is disconnected, and the warning text comes from
            // the DisconnectCOM language key.
            if (!PublicInfo.SerialState)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            // The action is chosen by button Name, so a button with any other name does nothing.
            switch ((sender as Button).Name)
            {
                // Writes 1 to register 126, waits 10 * 1000 = 10000 in the progress dialog, then
                // rereads the parameters so the page shows the restored values.
                case "btnClearFlashFlag":
                    mediator.Write(126, 1);
                    ProgressDialog(10 * 1000);
                    basicModule1.ReadRegister();
                    MessageBox.Show("恢复出厂设置成功！");
                    break;
                case "btnSaveFlashFlag":
                    // Page values are written to the drive before register 125 is set, so the save
                    // includes them.
                    basicModule1.WriteRegister();
                    mediator.Write(125, 1);
                    ProgressDialog(10 * 1000);
                    MessageBox.Show("保存掉电参数成功！");
                    break;
                case "btnReadEEPROMFlag":
                    // Uses a shorter wait than the other two buttons, 2 * 1000 = 2000, before
                    // rereading.
                    mediator.Write(124, 1);
                    ProgressDialog(2 * 1000);
                    basicModule1.ReadRegister();
                    MessageBox.Show("读取掉电参数成功！");
                    break;
            }
        }

        /// <summary>
        /// Every module callback, and the base Callback, ends up in the message pane.
        /// </summary>
        protected override void ShowMessage(object sender, EventArgs e)
        {
            messageModule1.ShowMessage(sender, e);
        }

        public override void LanguageChanged()
        {
            LanguageHelper.ForeachAllControls(this);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private BasicModule basicModule1;
        private ScopeModule_NEW scopeModule1;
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
        /// Hides the base class's update button and switch controls and renames the three flag
        /// buttons. The table puts a 256-wide message column to the left of the tabs.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.basicModule1 = new WELNORA.Module.BasicModule();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.scopeModule1 = new WELNORA.Module.ScopeModule_NEW();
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
            this.tabPage1.Controls.Add(this.basicModule1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(966, 592);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基础参数";
            // 
            // basicModule1
            // 
            this.basicModule1.Dock = System.Windows.Forms.DockStyle.Left;
            this.basicModule1.Location = new System.Drawing.Point(0, 0);
            this.basicModule1.Name = "basicModule1";
            this.basicModule1.Size = new System.Drawing.Size(311, 592);
            this.basicModule1.TabIndex = 0;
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
            // MS2xxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1236, 745);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MS2xxForm";
            this.Text = "MS2xxForm";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// 闭环步进驱动器窗口：与 MS2xxForm 同样的页面，参数、示波器寄存器和工具菜单随驱动器（FullName、
    /// DefaultFile）而定
    /// </summary>
    public class SSD1Form : MS2xxForm
    {
    }
}
