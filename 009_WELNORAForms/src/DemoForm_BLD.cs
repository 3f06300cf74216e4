using System.Windows.Forms;
using WELNORA.BLL;

namespace WELNORA.Forms
{
    /// <summary>
    /// 运动模式 window of BLD1Form, opened modeless with the shared mediator like DemoForm. Only the
    /// window for now.
    /// </summary>
    public class DemoForm_BLD : Form
    {
        private AbstractMediator mediator;

        public DemoForm_BLD()
        {
            InitializeComponent();
        }

        public void SetMediator(AbstractMediator mediator)
        {
            this.mediator = mediator;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DemoForm_BLD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 333);
            this.Name = "DemoForm_BLD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "运动模式";
            this.ResumeLayout(false);

        }
    }
}
