using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WELNORA.Common;
using WELNORA.Models;

namespace WELNORA.Module
{
    /// <summary>
    /// 工具栏模块: works on the other modules of its form. It re-reads their parameters and
    /// exports or imports the parameter sets of the modules that offer them (IBusParam) as one
    /// CSV file.
    /// </summary>
    public class ToolBarModule : ModuleBase, IModule
    {
        private ToolStrip toolStrip1;
        private ToolStripButton tsbRefresh;
        private ToolStripButton tsbExport;
        private ToolStripButton tsbImport;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;

        public ToolBarModule()
        {
            InitializeComponent();
        }

        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        /// <summary>
        /// 刷新界面：各模块重新读取参数
        /// </summary>
        public void RefreshUI()
        {
            foreach (ModuleBase module in GetModules())
            {
                module.ReadParameter();
            }
        }

        /// <summary>
        /// The modules placed on the same form, found through its control tree.
        /// </summary>
        private IEnumerable<ModuleBase> GetModules()
        {
            Form form = FindForm();
            if (form == null)
                return new List<ModuleBase>();
            List<ModuleBase> list = new List<ModuleBase>();
            Stack<Control> stack = new Stack<Control>();
            stack.Push(form);
            while (stack.Count > 0)
            {
                foreach (Control control in stack.Pop().Controls)
                {
                    ModuleBase module = control as ModuleBase;
                    if (module != null && module != this)
                        list.Add(module);
                    stack.Push(control);
                }
            }
            return list;
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RefreshUI();
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = PublicInfo.BUS1Type + " " + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            List<ParamData> list = new List<ParamData>();
            foreach (IBusParam module in GetModules().OfType<IBusParam>())
            {
                list.AddRange(module.ExportParameters());
            }
            FileHelper.WriteCSV(saveFileDialog1.FileName, list.ToDataTable());
            CallbackMessage("导出参数成功！");
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                DataTable dt = FileHelper.ReadCSV(openFileDialog1.FileName);
                List<ParamData> list = dt.ConvertTo<ParamData>() as List<ParamData>;
                // Each module takes the entries carrying its own ModuleName.
                foreach (IBusParam module in GetModules().OfType<IBusParam>())
                {
                    module.ImportParameters(list);
                }
                CallbackMessage("导入参数成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导入参数失败！\r\n" + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh,
            this.tsbExport,
            this.tsbImport});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Text = "刷新参数";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Text = "导出参数";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tsbImport
            // 
            this.tsbImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Text = "导入参数";
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "(*.csv)|*.csv";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "(*.csv)|*.csv";
            // 
            // ToolBarModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Name = "ToolBarModule";
            this.Size = new System.Drawing.Size(600, 64);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
