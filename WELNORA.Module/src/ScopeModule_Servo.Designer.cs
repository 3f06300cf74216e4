namespace WELNORA.Module
{
    partial class ScopeModule_Servo
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnRealTime = new System.Windows.Forms.Button();
            this.numericUpDown_pot = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pot)).BeginInit();
            this.SuspendLayout();
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnRealTime);
            this.panel7.Controls.Add(this.numericUpDown_pot);
            this.panel7.Controls.Add(this.label11);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(987, 30);
            this.panel7.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "采样点数";
            // 
            // numericUpDown_pot
            // 
            this.numericUpDown_pot.Location = new System.Drawing.Point(65, 5);
            this.numericUpDown_pot.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDown_pot.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_pot.Name = "numericUpDown_pot";
            this.numericUpDown_pot.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown_pot.TabIndex = 1;
            this.numericUpDown_pot.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // btnRealTime
            // 
            this.btnRealTime.Location = new System.Drawing.Point(151, 4);
            this.btnRealTime.Name = "btnRealTime";
            this.btnRealTime.Size = new System.Drawing.Size(90, 23);
            this.btnRealTime.TabIndex = 2;
            this.btnRealTime.Text = "实时监控";
            this.btnRealTime.UseVisualStyleBackColor = true;
            this.btnRealTime.Click += new System.EventHandler(this.btnRealTime_Click);
            // 
            // ScopeModule_Servo
            // 
            this.Controls.Add(this.panel7);
            this.Name = "ScopeModule_Servo";
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_pot)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDown_pot;
        private System.Windows.Forms.Button btnRealTime;
    }
}
