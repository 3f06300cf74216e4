/*
 * Hosts one demo module control that fills the form, chosen by a driver name at construction.
 * Callers then pass a mediator to that module through SetMediator, and may assign
 * TranslateAllControls so the form hands itself to that delegate when it loads.
 */
using System;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Module;

namespace WELNORA.Forms
{
    public class DemoForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        DemoModule_MS2 demoModule_MS21;

        public delegate void ForeachAllControls(Form form);
        public ForeachAllControls TranslateAllControls;

        public DemoForm(string driverName)
        {
            InitializeComponent();
            // Matching ignores case; any name other than MS2 or SSD leaves the field null, and the
            // Dock assignment below then throws.
            if (driverName.ToUpper() == "MS2")
            {
                demoModule_MS21 = new DemoModule_MS2();
                this.demoModule_MS21.Name = "demoModule_MS21";
            }
            else if (driverName.ToUpper() == "SSD")
            {
                // The SSD module is stored in the MS2-typed field, so it must derive from
                // DemoModule_MS2.
                this.demoModule_MS21 = new DemoModule_SSD();
                this.demoModule_MS21.Name = "demoModule_SSD1";
            }
            this.demoModule_MS21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(demoModule_MS21);
        }

        public void SetModule(ModuleBase module)
        {
        }
        public void SetMediator(AbstractMediator mediator)
        {
            // Relies on the constructor having created the module.
            this.demoModule_MS21.SetMediator(mediator);
        }

        private void DemoForm_Load(object sender, EventArgs e)
        {
            if (TranslateAllControls != null)
                TranslateAllControls(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DemoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 333);
            this.Name = "DemoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "内测模式";
            this.Load += new System.EventHandler(this.DemoForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
