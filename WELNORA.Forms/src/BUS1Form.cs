using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// Bus drive window of the YKD2608PR, YKD2204PR and YKD2405PR (Modbus): the parameter tab fed
    /// from the DefaultFile database and the IO terminal tab, with the toolbar module beside the
    /// serial panel.
    /// </summary>
    public class BUS1Form : FormBase2
    {
        public BUS1Form()
        {
            // Creates registerModule1 and the other child modules; every line below uses them, so
            // this call must come first.
            this.InitializeComponent();
            // BUS1Form2 shares this window; its name keys its own language rows (other registers).
            Name = GetType().Name;
            registerModule1.OperateHandler += new EventHandler(RegisterCallback);   //参数设置回调函数
            registerModule1.StartModule();
            toolbar = toolBarModule1;
            SetToolbarModule(toolBarModule1);
            base.Modules.Add("registerModule1", registerModule1);
            base.Modules.Add("ioConfigModule1", ioConfigModule1);
            // Started only after both modules are registered in Modules.
            InitConnectThread();   //初始化心跳线程
            InitFormBaseText();
        }

        /// <summary>
        /// Routes operation requests raised by registerModule1. e must be an OperateArgs: its Type
        /// picks the action, and its Name is the CSV file name for Export and Import.
        /// </summary>
        private void RegisterCallback(object obj, EventArgs e)
        {
            OperateArgs eventArgs = e as OperateArgs;
            switch (eventArgs.Type)
            {
                // Both read requests trigger the same read.
                case OperateEnum.ReadBasicParam:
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
                // Any other operation is ignored.
                default:
                    break;
            }
        }

        public override void LanguageChanged()
        {
            LanguageHelper.ForeachAllControls(this);
        }

        /// <summary>
        /// Both tabs' parameters are edited in one dialog. Each module then receives the whole
        /// edited list, not only its own entries.
        /// </summary>
        protected override void 参数编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<ParamData> list = registerModule1.ExportParameters();
            list.AddRange(ioConfigModule1.ExportParameters());
            list = ShowParamEdit(list);
            registerModule1.ImportParameters(list);
            ioConfigModule1.ImportParameters(list);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private RegisterModule_NEW registerModule1;
        private IOConfigModule ioConfigModule1;
        private ToolBarModule toolBarModule1;

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.registerModule1 = new WELNORA.Module.RegisterModule_NEW();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ioConfigModule1 = new WELNORA.Module.IOConfigModule();
            this.toolBarModule1 = new WELNORA.Module.ToolBarModule();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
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
            this.tabPage1.Text = "基础参数";
            // 
            // registerModule1
            // 
            this.registerModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerModule1.Location = new System.Drawing.Point(0, 0);
            this.registerModule1.Margin = new System.Windows.Forms.Padding(0);
            this.registerModule1.Name = "registerModule1";
            this.registerModule1.ParamType = "基础参数";
            this.registerModule1.Size = new System.Drawing.Size(1300, 553);
            this.registerModule1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ioConfigModule1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1300, 553);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "IO配置";
            // 
            // ioConfigModule1
            // 
            this.ioConfigModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioConfigModule1.Location = new System.Drawing.Point(0, 0);
            this.ioConfigModule1.Name = "ioConfigModule1";
            this.ioConfigModule1.Size = new System.Drawing.Size(1300, 553);
            this.ioConfigModule1.TabIndex = 0;
            // 
            // toolBarModule1
            // 
            this.toolBarModule1.Name = "toolBarModule1";
            this.toolBarModule1.TabIndex = 0;
            // 
            // BUS1Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1308, 700);
            this.Controls.Add(this.tabControl1);
            this.Name = "BUS1Form";
            this.Text = "BUS1Form";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// The SSD2505PR, SSD2608PR, YSS57-R and ESS57-R share the BUS1Form screen; their parameters
    /// come from their own DefaultFile (BUS2.csv) and IOConfigModule lays out their terminals.
    /// </summary>
    public class BUS1Form2 : BUS1Form
    {
    }
}
