using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// Firmware update tool (工具 → 烧录工具, ESS42Form's 升级固件; both kept hidden). Only the window for
    /// now.
    /// </summary>
    public class IAPForm : Form
    {
        public IAPForm()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IAPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Name = "IAPForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "烧录工具";
            this.ResumeLayout(false);

        }
    }
}
