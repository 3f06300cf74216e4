/*
 * Acts on the other modules of the form this toolbar sits on, found by walking that form's control
 * tree. Refresh asks each of them to re-read its parameters. Export gathers the parameter lists of
 * those implementing IBusParam into one CSV file. Import hands the rows of a chosen CSV to each of
 * those modules.
 */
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
        private Button btnRefresh;
        private Button btnExport;
        private Button btnImport;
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
            // When the toolbar is not yet on a form, no modules are found and the buttons have
            // nothing to act on.
            if (form == null)
                return new List<ModuleBase>();
            List<ModuleBase> list = new List<ModuleBase>();
            Stack<Control> stack = new Stack<Control>();
            stack.Push(form);
            while (stack.Count > 0)
            {
                // Every child is pushed, so modules nested inside panels or other modules are
                // found too. The result follows pop order, not screen order, and never includes
                // this toolbar.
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

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshUI();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The suggested file name is the BUS1Type text, a space and the current local time as
            // yyyyMMddHHmmss. Cancelling the dialog writes nothing.
            saveFileDialog1.FileName = PublicInfo.BUS1Type + " " + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            List<ParamData> list = new List<ParamData>();
            // Parameters are appended module by module in GetModules order into one table.
            foreach (IBusParam module in GetModules().OfType<IBusParam>())
            {
                list.AddRange(module.ExportParameters());
            }
            FileHelper.WriteCSV(saveFileDialog1.FileName, list.ToDataTable());
            CallbackMessage("导出参数成功！");
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            // An exception from reading, converting or any module's import lands in the catch.
            // Modules earlier in the loop keep what they already imported.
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

        /// <summary>
        /// The buttons sit 96 pixels apart (90 wide plus a 6-pixel gap), and both dialogs list only
        /// .csv files.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 33);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "刷新参数";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(99, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(90, 33);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "导出参数";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(195, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(90, 33);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "导入参数";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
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
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.Name = "ToolBarModule";
            this.Size = new System.Drawing.Size(600, 64);
            this.ResumeLayout(false);
        }
    }
}
