using WELNORA.Module;

namespace WELNORA.Forms
{
    /// <summary>
    /// CAN bus drive window (FormBase2 picks Mediator_CAN by this Name). For now it holds the I/O
    /// terminal page only; the parameter pages and its DriverParamTable row come with the bus
    /// drive windows.
    /// </summary>
    public class SSD2505PC : FormBase2
    {
        protected IOConfigModule_PC ioConfigModule_PC1;

        public SSD2505PC()
        {
            InitializeComponent();
            Modules.Add("ioConfigModule_PC1", ioConfigModule_PC1);
        }

        private void InitializeComponent()
        {
            this.ioConfigModule_PC1 = new WELNORA.Module.IOConfigModule_PC();
            this.SuspendLayout();
            // 
            // ioConfigModule_PC1
            // 
            this.ioConfigModule_PC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioConfigModule_PC1.Location = new System.Drawing.Point(0, 99);
            this.ioConfigModule_PC1.Name = "ioConfigModule_PC1";
            this.ioConfigModule_PC1.Size = new System.Drawing.Size(1308, 579);
            this.ioConfigModule_PC1.TabIndex = 8;
            // 
            // SSD2505PC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1308, 700);
            this.Controls.Add(this.ioConfigModule_PC1);
            this.Name = "SSD2505PC";
            this.Text = "SSD2505PC";
            this.Controls.SetChildIndex(this.ioConfigModule_PC1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
