/*
 * Builds a three-tab drive window and wires its parameter module to the toolbar. The constructor
 * starts the register and monitor modules and adds all three modules to the base class's Modules
 * under their control names. It then starts the heartbeat thread and sets the title. Toolbar
 * operations arrive in RegisterCallback, which turns each one into a read, write, CSV export or
 * CSV import on the register module. The batch-edit menu sends the register and IO parameters
 * through the shared edit dialog and back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// CAN bus drive window of the SSD2505PC, SSD2608PC, YSS57-C and ESS57-C (FormBase2 picks
    /// Mediator_CAN by this Name): the CAN parameter tab, the IO terminal tab and the status
    /// monitor tab, with the toolbar module beside the serial panel.
    /// </summary>
    public class SSD2505PC : FormBase2
    {
        public SSD2505PC()
        {
            // This must run first, because every module field used below is created here and is
            // null until then.
            this.InitializeComponent();
            registerModule1.OperateHandler += new EventHandler(RegisterCallback);   //参数设置回调函数
            registerModule1.StartModule();
            monitorModule_PC1.StartModule();
            toolbar = toolBarModule1;
            SetToolbarModule(toolBarModule1);
            // The dictionary keys repeat each module's designer Name.
            base.Modules.Add("registerModule1", registerModule1);
            base.Modules.Add("ioConfigModule_PC1", ioConfigModule_PC1);
            base.Modules.Add("monitorModule_PC1", monitorModule_PC1);
            InitConnectThread();   //初始化心跳线程
            InitFormBaseText();
        }

        private void RegisterCallback(object obj, EventArgs e)
        {
            OperateArgs eventArgs = e as OperateArgs;
            // ReadSettingParam and ReadParameter share one branch. Export and Import use
            // eventArgs.Name as the CSV file path. Any other operation type is ignored.
            switch (eventArgs.Type)
            {
                case OperateEnum.ReadSettingParam:
                case OperateEnum.ReadParameter:
                    registerModule1.ReadParameter();
                    break;
                case OperateEnum.DownloadParameter:
                    registerModule1.WriteParameter();
                    break;
                case OperateEnum.Export:
                    FileHelper.WriteCSV(eventArgs.Name, registerModule1.WriteDataTable());
                    break;
                case OperateEnum.Import:
                    registerModule1.ReadDataTable(eventArgs.Name);
                    break;
                default:
                    break;
            }
        }

        public override void LanguageChanged()
        {
            LanguageHelper.ForeachAllControls(this);
        }

        protected override void 参数编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The list holds the register entries first, then the IO entries. After editing, the
            // whole returned list goes to each module, so each import also receives the other
            // module's entries.
            List<ParamData> list = registerModule1.ExportParameters();
            list.AddRange(ioConfigModule_PC1.ExportParameters());
            list = ShowParamEdit(list);
            registerModule1.ImportParameters(list);
            ioConfigModule_PC1.ImportParameters(list);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private RegisterModule_NEW registerModule1;
        /// <summary>
        /// Unlike the other modules, this one is protected, so a derived window can reach the IO
        /// tab's module.
        /// </summary>
        protected IOConfigModule_PC ioConfigModule_PC1;
        private MonitorModule_PC monitorModule_PC1;
        private ToolBarModule toolBarModule1;

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.registerModule1 = new WELNORA.Module.RegisterModule_NEW();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ioConfigModule_PC1 = new WELNORA.Module.IOConfigModule_PC();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.monitorModule_PC1 = new WELNORA.Module.MonitorModule_PC();
            this.toolBarModule1 = new WELNORA.Module.ToolBarModule();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 99);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1308, 579);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.registerModule1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1300, 553);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "CAN参数";
            // 
            // registerModule1
            // 
            this.registerModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerModule1.Location = new System.Drawing.Point(0, 0);
            this.registerModule1.Margin = new System.Windows.Forms.Padding(0);
            this.registerModule1.Name = "registerModule1";
            this.registerModule1.ParamType = "CAN参数";
            this.registerModule1.Size = new System.Drawing.Size(1300, 553);
            this.registerModule1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ioConfigModule_PC1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1300, 553);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "IO配置";
            // 
            // ioConfigModule_PC1
            // 
            this.ioConfigModule_PC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioConfigModule_PC1.Location = new System.Drawing.Point(0, 0);
            this.ioConfigModule_PC1.Name = "ioConfigModule_PC1";
            this.ioConfigModule_PC1.Size = new System.Drawing.Size(1300, 553);
            this.ioConfigModule_PC1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.monitorModule_PC1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1300, 553);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "状态监控";
            // 
            // monitorModule_PC1
            // 
            this.monitorModule_PC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.monitorModule_PC1.Location = new System.Drawing.Point(0, 0);
            this.monitorModule_PC1.Name = "monitorModule_PC1";
            this.monitorModule_PC1.Size = new System.Drawing.Size(1300, 553);
            this.monitorModule_PC1.TabIndex = 0;
            // 
            // toolBarModule1
            // 
            this.toolBarModule1.Name = "toolBarModule1";
            this.toolBarModule1.TabIndex = 0;
            // 
            // SSD2505PC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1308, 700);
            this.Controls.Add(this.tabControl1);
            this.Name = "SSD2505PC";
            this.Text = "SSD2505PC";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
