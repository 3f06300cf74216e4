namespace WELNORA.Forms
{
    partial class BUS1Select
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbYKD2405PR = new System.Windows.Forms.RadioButton();
            this.rbYKD2608PR = new System.Windows.Forms.RadioButton();
            this.rbYKD2204PR = new System.Windows.Forms.RadioButton();
            this.rbSSD2505PR = new System.Windows.Forms.RadioButton();
            this.rbSSD2608PR = new System.Windows.Forms.RadioButton();
            this.rbESS57_R = new System.Windows.Forms.RadioButton();
            this.rbYKD2405PE = new System.Windows.Forms.RadioButton();
            this.rbSSD2505PC = new System.Windows.Forms.RadioButton();
            this.rbYSS57_C = new System.Windows.Forms.RadioButton();
            this.rbESS57_C = new System.Windows.Forms.RadioButton();
            this.rbYSS57_R = new System.Windows.Forms.RadioButton();
            this.rbYKD2405PC = new System.Windows.Forms.RadioButton();
            this.rbSSD2608PC = new System.Windows.Forms.RadioButton();
            this.rbYKD2608PC = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbYKD2405PR
            // 
            this.rbYKD2405PR.AutoSize = true;
            this.rbYKD2405PR.Checked = true;
            this.rbYKD2405PR.Location = new System.Drawing.Point(24, 17);
            this.rbYKD2405PR.Name = "rbYKD2405PR";
            this.rbYKD2405PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PR.TabIndex = 6;
            this.rbYKD2405PR.TabStop = true;
            this.rbYKD2405PR.Text = "YKD2405PR";
            this.rbYKD2405PR.UseVisualStyleBackColor = true;
            // 
            // rbYKD2608PR
            // 
            this.rbYKD2608PR.AutoSize = true;
            this.rbYKD2608PR.Location = new System.Drawing.Point(101, 17);
            this.rbYKD2608PR.Name = "rbYKD2608PR";
            this.rbYKD2608PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2608PR.TabIndex = 10;
            this.rbYKD2608PR.TabStop = true;
            this.rbYKD2608PR.Text = "YKD2608PR";
            this.rbYKD2608PR.UseVisualStyleBackColor = true;
            // 
            // rbYKD2204PR
            // 
            this.rbYKD2204PR.AutoSize = true;
            this.rbYKD2204PR.Location = new System.Drawing.Point(178, 17);
            this.rbYKD2204PR.Name = "rbYKD2204PR";
            this.rbYKD2204PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2204PR.TabIndex = 13;
            this.rbYKD2204PR.TabStop = true;
            this.rbYKD2204PR.Text = "YKD2204PR";
            this.rbYKD2204PR.UseVisualStyleBackColor = true;
            // 
            // rbSSD2505PR
            // 
            this.rbSSD2505PR.AutoSize = true;
            this.rbSSD2505PR.Location = new System.Drawing.Point(253, 17);
            this.rbSSD2505PR.Name = "rbSSD2505PR";
            this.rbSSD2505PR.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2505PR.TabIndex = 7;
            this.rbSSD2505PR.Text = "SSD2505PR";
            this.rbSSD2505PR.UseVisualStyleBackColor = true;
            // 
            // rbSSD2608PR
            // 
            this.rbSSD2608PR.AutoSize = true;
            this.rbSSD2608PR.Location = new System.Drawing.Point(330, 17);
            this.rbSSD2608PR.Name = "rbSSD2608PR";
            this.rbSSD2608PR.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2608PR.TabIndex = 11;
            this.rbSSD2608PR.TabStop = true;
            this.rbSSD2608PR.Text = "SSD2608PR";
            this.rbSSD2608PR.UseVisualStyleBackColor = true;
            // 
            // rbESS57_R
            // 
            this.rbESS57_R.AutoSize = true;
            this.rbESS57_R.Location = new System.Drawing.Point(24, 39);
            this.rbESS57_R.Name = "rbESS57_R";
            this.rbESS57_R.Size = new System.Drawing.Size(77, 16);
            this.rbESS57_R.TabIndex = 8;
            this.rbESS57_R.TabStop = true;
            this.rbESS57_R.Text = "ESS-R系列";
            this.rbESS57_R.UseVisualStyleBackColor = true;
            // 
            // rbYKD2405PE
            // 
            this.rbYKD2405PE.AutoSize = true;
            this.rbYKD2405PE.Location = new System.Drawing.Point(101, 39);
            this.rbYKD2405PE.Name = "rbYKD2405PE";
            this.rbYKD2405PE.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PE.TabIndex = 9;
            this.rbYKD2405PE.TabStop = true;
            this.rbYKD2405PE.Text = "YKD2405PE";
            this.rbYKD2405PE.UseVisualStyleBackColor = true;
            // 
            // rbSSD2505PC
            // 
            this.rbSSD2505PC.AutoSize = true;
            this.rbSSD2505PC.Location = new System.Drawing.Point(178, 41);
            this.rbSSD2505PC.Name = "rbSSD2505PC";
            this.rbSSD2505PC.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2505PC.TabIndex = 12;
            this.rbSSD2505PC.TabStop = true;
            this.rbSSD2505PC.Text = "SSD2505PC";
            this.rbSSD2505PC.UseVisualStyleBackColor = true;
            // 
            // rbYSS57_C
            // 
            this.rbYSS57_C.AutoSize = true;
            this.rbYSS57_C.Location = new System.Drawing.Point(253, 41);
            this.rbYSS57_C.Name = "rbYSS57_C";
            this.rbYSS57_C.Size = new System.Drawing.Size(77, 16);
            this.rbYSS57_C.TabIndex = 14;
            this.rbYSS57_C.TabStop = true;
            this.rbYSS57_C.Text = "YSS-C系列";
            this.rbYSS57_C.UseVisualStyleBackColor = true;
            // 
            // rbESS57_C
            // 
            this.rbESS57_C.AutoSize = true;
            this.rbESS57_C.Font = new System.Drawing.Font("宋体", 9F);
            this.rbESS57_C.Location = new System.Drawing.Point(330, 41);
            this.rbESS57_C.Name = "rbESS57_C";
            this.rbESS57_C.Size = new System.Drawing.Size(77, 16);
            this.rbESS57_C.TabIndex = 18;
            this.rbESS57_C.TabStop = true;
            this.rbESS57_C.Text = "ESS-C系列";
            this.rbESS57_C.UseVisualStyleBackColor = true;
            // 
            // rbYSS57_R
            // 
            this.rbYSS57_R.AutoSize = true;
            this.rbYSS57_R.Location = new System.Drawing.Point(24, 61);
            this.rbYSS57_R.Name = "rbYSS57_R";
            this.rbYSS57_R.Size = new System.Drawing.Size(77, 16);
            this.rbYSS57_R.TabIndex = 19;
            this.rbYSS57_R.TabStop = true;
            this.rbYSS57_R.Text = "YSS-R系列";
            this.rbYSS57_R.UseVisualStyleBackColor = true;
            // 
            // rbYKD2405PC
            // 
            this.rbYKD2405PC.AutoSize = true;
            this.rbYKD2405PC.Location = new System.Drawing.Point(101, 61);
            this.rbYKD2405PC.Name = "rbYKD2405PC";
            this.rbYKD2405PC.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PC.TabIndex = 21;
            this.rbYKD2405PC.TabStop = true;
            this.rbYKD2405PC.Text = "YKD2405PC";
            this.rbYKD2405PC.UseVisualStyleBackColor = true;
            // 
            // rbSSD2608PC
            // 
            this.rbSSD2608PC.AutoSize = true;
            this.rbSSD2608PC.Location = new System.Drawing.Point(178, 61);
            this.rbSSD2608PC.Name = "rbSSD2608PC";
            this.rbSSD2608PC.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2608PC.TabIndex = 20;
            this.rbSSD2608PC.TabStop = true;
            this.rbSSD2608PC.Text = "SSD2608PC";
            this.rbSSD2608PC.UseVisualStyleBackColor = true;
            // 
            // rbYKD2608PC
            // 
            this.rbYKD2608PC.AutoSize = true;
            this.rbYKD2608PC.Location = new System.Drawing.Point(253, 61);
            this.rbYKD2608PC.Name = "rbYKD2608PC";
            this.rbYKD2608PC.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2608PC.TabIndex = 22;
            this.rbYKD2608PC.TabStop = true;
            this.rbYKD2608PC.Text = "YKD2608PC";
            this.rbYKD2608PC.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(111, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 27);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(231, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 27);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // BUS1Select
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(446, 137);
            this.Controls.Add(this.rbYKD2405PR);
            this.Controls.Add(this.rbYKD2608PR);
            this.Controls.Add(this.rbYKD2204PR);
            this.Controls.Add(this.rbSSD2505PR);
            this.Controls.Add(this.rbSSD2608PR);
            this.Controls.Add(this.rbESS57_R);
            this.Controls.Add(this.rbYKD2405PE);
            this.Controls.Add(this.rbSSD2505PC);
            this.Controls.Add(this.rbYSS57_C);
            this.Controls.Add(this.rbESS57_C);
            this.Controls.Add(this.rbYSS57_R);
            this.Controls.Add(this.rbYKD2405PC);
            this.Controls.Add(this.rbSSD2608PC);
            this.Controls.Add(this.rbYKD2608PC);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BUS1Select";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "总线驱动器型号";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.RadioButton rbYKD2405PR;
        protected System.Windows.Forms.RadioButton rbYKD2608PR;
        protected System.Windows.Forms.RadioButton rbYKD2204PR;
        protected System.Windows.Forms.RadioButton rbSSD2505PR;
        protected System.Windows.Forms.RadioButton rbSSD2608PR;
        protected System.Windows.Forms.RadioButton rbESS57_R;
        protected System.Windows.Forms.RadioButton rbYKD2405PE;
        protected System.Windows.Forms.RadioButton rbSSD2505PC;
        protected System.Windows.Forms.RadioButton rbYSS57_C;
        protected System.Windows.Forms.RadioButton rbESS57_C;
        protected System.Windows.Forms.RadioButton rbYSS57_R;
        protected System.Windows.Forms.RadioButton rbYKD2405PC;
        protected System.Windows.Forms.RadioButton rbSSD2608PC;
        protected System.Windows.Forms.RadioButton rbYKD2608PC;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
