using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// TTL to CAN tool of the FormBase2 tools menu (disabled there). Only the window for now.
    /// </summary>
    public class SerialCANForm : Form
    {
        public SerialCANForm()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SerialCANForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Name = "SerialCANForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTL转CAN工具";
            this.ResumeLayout(false);

        }
    }
}
