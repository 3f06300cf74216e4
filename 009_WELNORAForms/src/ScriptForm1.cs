using System.Windows.Forms;

namespace WELNORA.Forms
{
    /// <summary>
    /// Modbus tool (工具 → Modbus工具). Only the window for now; TranslateAllControls runs on Load, as
    /// in DemoForm.
    /// </summary>
    public class ScriptForm1 : Form
    {
        public DemoForm.ForeachAllControls TranslateAllControls;

        public ScriptForm1()
        {
            InitializeComponent();
        }

        private void ScriptForm1_Load(object sender, System.EventArgs e)
        {
            if (TranslateAllControls != null)
                TranslateAllControls(this);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScriptForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "ScriptForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus工具";
            this.Load += new System.EventHandler(this.ScriptForm1_Load);
            this.ResumeLayout(false);

        }
    }
}
