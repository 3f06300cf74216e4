namespace WELNORA.Forms
{
    partial class TorqueForm_MS2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.torqueModule_MS21 = new WELNORA.Module.TorqueModule_MS2();
            this.SuspendLayout();
            // 
            // torqueModule_MS21
            // 
            this.torqueModule_MS21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.torqueModule_MS21.Location = new System.Drawing.Point(0, 0);
            this.torqueModule_MS21.Name = "torqueModule_MS21";
            this.torqueModule_MS21.Size = new System.Drawing.Size(688, 319);
            this.torqueModule_MS21.TabIndex = 0;
            // 
            // TorqueForm_MS2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 319);
            this.Controls.Add(this.torqueModule_MS21);
            this.Name = "TorqueForm_MS2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "力矩模式调试";
            this.Load += new System.EventHandler(this.TorqueForm_MS2_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private WELNORA.Module.TorqueModule_MS2 torqueModule_MS21;
    }
}
