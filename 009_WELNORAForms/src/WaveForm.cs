using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// Waveform compare tool (工具 → 波形比较). Only the window for now.
    /// </summary>
    public class WaveForm : Form
    {
        public WaveForm()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "WaveForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "波形比较";
            this.ResumeLayout(false);

        }
    }
}
