using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// Parameter manager (工具 → 参数管理), opened only after PasswordForm returns OK. Only the window
    /// for now.
    /// </summary>
    public class ParamManage : Form
    {
        public ParamManage()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ParamManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "ParamManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数管理";
            this.ResumeLayout(false);

        }
    }
}
