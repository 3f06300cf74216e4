/*
 * Shows one DemoModule_BLD filling a 608×333 window and passes any mediator it is given straight
 * to that module.
 */
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// 运动模式 window of BLD1Form, opened modeless with the shared mediator like DemoForm; it
    /// hosts DemoModule_BLD.
    /// </summary>
    public class DemoForm_BLD : Form
    {
        private DemoModule_BLD demoModule_BLD1;

        public DemoForm_BLD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The module is created in InitializeComponent, so this can be called any time after
        /// construction.
        /// </summary>
        public void SetMediator(AbstractMediator mediator)
        {
            this.demoModule_BLD1.SetMediator(mediator);
        }

        private void InitializeComponent()
        {
            this.demoModule_BLD1 = new WELNORA.Module.DemoModule_BLD();
            this.SuspendLayout();
            // 
            // demoModule_BLD1
            // 
            this.demoModule_BLD1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.demoModule_BLD1.Location = new System.Drawing.Point(0, 0);
            this.demoModule_BLD1.Name = "demoModule_BLD1";
            this.demoModule_BLD1.Size = new System.Drawing.Size(608, 333);
            this.demoModule_BLD1.TabIndex = 0;
            // 
            // DemoForm_BLD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 333);
            this.Controls.Add(this.demoModule_BLD1);
            this.Name = "DemoForm_BLD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "运动模式";
            this.ResumeLayout(false);

        }
    }
}
