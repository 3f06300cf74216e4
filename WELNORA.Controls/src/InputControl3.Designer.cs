namespace WELNORA.Controls
{
    partial class InputControl3
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmbFunc = new System.Windows.Forms.ComboBox();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.numFilter = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "端子：";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbFunc
            // 
            this.cmbFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFunc.FormattingEnabled = true;
            this.cmbFunc.Location = new System.Drawing.Point(160, 0);
            this.cmbFunc.Name = "cmbFunc";
            this.cmbFunc.Size = new System.Drawing.Size(212, 20);
            this.cmbFunc.TabIndex = 1;
            this.cmbFunc.SelectedIndexChanged += new System.EventHandler(this.cmbFunc_SelectedIndexChanged);
            // 
            // chkEnable
            // 
            this.chkEnable.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkEnable.Location = new System.Drawing.Point(372, 0);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkEnable.Size = new System.Drawing.Size(100, 29);
            this.chkEnable.TabIndex = 2;
            this.chkEnable.Text = "高电平有效";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFilter.Location = new System.Drawing.Point(472, 0);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(50, 29);
            this.lblFilter.TabIndex = 3;
            this.lblFilter.Text = "滤波：";
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numFilter
            // 
            this.numFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.numFilter.Location = new System.Drawing.Point(522, 0);
            this.numFilter.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numFilter.Name = "numFilter";
            this.numFilter.Size = new System.Drawing.Size(120, 21);
            this.numFilter.TabIndex = 4;
            this.numFilter.ValueChanged += new System.EventHandler(this.numFilter_ValueChanged);
            // 
            // InputControl3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbFunc);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.numFilter);
            this.Controls.Add(this.lblTitle);
            this.Name = "InputControl3";
            this.Size = new System.Drawing.Size(642, 29);
            ((System.ComponentModel.ISupportInitialize)(this.numFilter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cmbFunc;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.NumericUpDown numFilter;
    }
}
