namespace WELNORA.Forms
{
    partial class DriverForm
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.rbEnglish = new System.Windows.Forms.RadioButton();
            this.rbChinese = new System.Windows.Forms.RadioButton();
            this.rbYKD2405PR = new System.Windows.Forms.RadioButton();
            this.rbSSD2505PR = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSSD2608PC = new System.Windows.Forms.RadioButton();
            this.rbYSS57_R = new System.Windows.Forms.RadioButton();
            this.rbESS57_C = new System.Windows.Forms.RadioButton();
            this.rbYSS57_C = new System.Windows.Forms.RadioButton();
            this.rbYKD2204PR = new System.Windows.Forms.RadioButton();
            this.rbSSD2505PC = new System.Windows.Forms.RadioButton();
            this.rbSSD2608PR = new System.Windows.Forms.RadioButton();
            this.rbYKD2608PR = new System.Windows.Forms.RadioButton();
            this.rbYKD2405PE = new System.Windows.Forms.RadioButton();
            this.rbESS57_R = new System.Windows.Forms.RadioButton();
            this.rbYKD2405PC = new System.Windows.Forms.RadioButton();
            this.rbYKD2608PC = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(142, 43);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(278, 27);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(13, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "驱动器类型：";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(116, 184);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(104, 27);
            this.button1.TabIndex = 2;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button2.Location = new System.Drawing.Point(236, 184);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(104, 27);
            this.button2.TabIndex = 3;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // rbEnglish
            // 
            this.rbEnglish.AutoSize = true;
            this.rbEnglish.Location = new System.Drawing.Point(251, 164);
            this.rbEnglish.Name = "rbEnglish";
            this.rbEnglish.Size = new System.Drawing.Size(65, 16);
            this.rbEnglish.TabIndex = 4;
            this.rbEnglish.Text = "English";
            this.rbEnglish.UseVisualStyleBackColor = true;
            this.rbEnglish.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // rbChinese
            // 
            this.rbChinese.AutoSize = true;
            this.rbChinese.Location = new System.Drawing.Point(144, 164);
            this.rbChinese.Name = "rbChinese";
            this.rbChinese.Size = new System.Drawing.Size(47, 16);
            this.rbChinese.TabIndex = 5;
            this.rbChinese.Text = "中文";
            this.rbChinese.UseVisualStyleBackColor = true;
            this.rbChinese.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // rbYKD2405PR
            // 
            this.rbYKD2405PR.AutoSize = true;
            this.rbYKD2405PR.Checked = true;
            this.rbYKD2405PR.Location = new System.Drawing.Point(12, 5);
            this.rbYKD2405PR.Name = "rbYKD2405PR";
            this.rbYKD2405PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PR.TabIndex = 6;
            this.rbYKD2405PR.TabStop = true;
            this.rbYKD2405PR.Text = "YKD2405PR";
            this.rbYKD2405PR.UseVisualStyleBackColor = true;
            // 
            // rbSSD2505PR
            // 
            this.rbSSD2505PR.AutoSize = true;
            this.rbSSD2505PR.Location = new System.Drawing.Point(241, 5);
            this.rbSSD2505PR.Name = "rbSSD2505PR";
            this.rbSSD2505PR.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2505PR.TabIndex = 7;
            this.rbSSD2505PR.Text = "SSD2505PR";
            this.rbSSD2505PR.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbYKD2608PC);
            this.panel1.Controls.Add(this.rbYKD2405PC);
            this.panel1.Controls.Add(this.rbSSD2608PC);
            this.panel1.Controls.Add(this.rbYSS57_R);
            this.panel1.Controls.Add(this.rbESS57_C);
            this.panel1.Controls.Add(this.rbYSS57_C);
            this.panel1.Controls.Add(this.rbSSD2505PR);
            this.panel1.Controls.Add(this.rbYKD2204PR);
            this.panel1.Controls.Add(this.rbSSD2505PC);
            this.panel1.Controls.Add(this.rbSSD2608PR);
            this.panel1.Controls.Add(this.rbYKD2608PR);
            this.panel1.Controls.Add(this.rbYKD2405PE);
            this.panel1.Controls.Add(this.rbESS57_R);
            this.panel1.Controls.Add(this.rbYKD2405PR);
            this.panel1.Location = new System.Drawing.Point(17, 82);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 76);
            this.panel1.TabIndex = 8;
            this.panel1.Visible = false;
            // 
            // rbSSD2608PC
            // 
            this.rbSSD2608PC.AutoSize = true;
            this.rbSSD2608PC.Location = new System.Drawing.Point(166, 49);
            this.rbSSD2608PC.Name = "rbSSD2608PC";
            this.rbSSD2608PC.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2608PC.TabIndex = 20;
            this.rbSSD2608PC.TabStop = true;
            this.rbSSD2608PC.Text = "SSD2608PC";
            this.rbSSD2608PC.UseVisualStyleBackColor = true;
            this.rbSSD2608PC.CheckedChanged += new System.EventHandler(this.rbSSD2608PC_CheckedChanged);
            // 
            // rbYSS57_R
            // 
            this.rbYSS57_R.AutoSize = true;
            this.rbYSS57_R.Location = new System.Drawing.Point(12, 49);
            this.rbYSS57_R.Name = "rbYSS57_R";
            this.rbYSS57_R.Size = new System.Drawing.Size(77, 16);
            this.rbYSS57_R.TabIndex = 19;
            this.rbYSS57_R.TabStop = true;
            this.rbYSS57_R.Text = "YSS-R系列";
            this.rbYSS57_R.UseVisualStyleBackColor = true;
            // 
            // rbESS57_C
            // 
            this.rbESS57_C.AutoSize = true;
            this.rbESS57_C.Font = new System.Drawing.Font("宋体", 9F);
            this.rbESS57_C.Location = new System.Drawing.Point(318, 29);
            this.rbESS57_C.Name = "rbESS57_C";
            this.rbESS57_C.Size = new System.Drawing.Size(77, 16);
            this.rbESS57_C.TabIndex = 18;
            this.rbESS57_C.TabStop = true;
            this.rbESS57_C.Text = "ESS-C系列";
            this.rbESS57_C.UseVisualStyleBackColor = true;
            // 
            // rbYSS57_C
            // 
            this.rbYSS57_C.AutoSize = true;
            this.rbYSS57_C.Location = new System.Drawing.Point(241, 29);
            this.rbYSS57_C.Name = "rbYSS57_C";
            this.rbYSS57_C.Size = new System.Drawing.Size(77, 16);
            this.rbYSS57_C.TabIndex = 14;
            this.rbYSS57_C.TabStop = true;
            this.rbYSS57_C.Text = "YSS-C系列";
            this.rbYSS57_C.UseVisualStyleBackColor = true;
            // 
            // rbYKD2204PR
            // 
            this.rbYKD2204PR.AutoSize = true;
            this.rbYKD2204PR.Location = new System.Drawing.Point(166, 5);
            this.rbYKD2204PR.Name = "rbYKD2204PR";
            this.rbYKD2204PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2204PR.TabIndex = 13;
            this.rbYKD2204PR.TabStop = true;
            this.rbYKD2204PR.Text = "YKD2204PR";
            this.rbYKD2204PR.UseVisualStyleBackColor = true;
            // 
            // rbSSD2505PC
            // 
            this.rbSSD2505PC.AutoSize = true;
            this.rbSSD2505PC.Location = new System.Drawing.Point(166, 29);
            this.rbSSD2505PC.Name = "rbSSD2505PC";
            this.rbSSD2505PC.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2505PC.TabIndex = 12;
            this.rbSSD2505PC.TabStop = true;
            this.rbSSD2505PC.Text = "SSD2505PC";
            this.rbSSD2505PC.UseVisualStyleBackColor = true;
            // 
            // rbSSD2608PR
            // 
            this.rbSSD2608PR.AutoSize = true;
            this.rbSSD2608PR.Location = new System.Drawing.Point(318, 5);
            this.rbSSD2608PR.Name = "rbSSD2608PR";
            this.rbSSD2608PR.Size = new System.Drawing.Size(77, 16);
            this.rbSSD2608PR.TabIndex = 11;
            this.rbSSD2608PR.TabStop = true;
            this.rbSSD2608PR.Text = "SSD2608PR";
            this.rbSSD2608PR.UseVisualStyleBackColor = true;
            // 
            // rbYKD2608PR
            // 
            this.rbYKD2608PR.AutoSize = true;
            this.rbYKD2608PR.Location = new System.Drawing.Point(89, 5);
            this.rbYKD2608PR.Name = "rbYKD2608PR";
            this.rbYKD2608PR.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2608PR.TabIndex = 10;
            this.rbYKD2608PR.TabStop = true;
            this.rbYKD2608PR.Text = "YKD2608PR";
            this.rbYKD2608PR.UseVisualStyleBackColor = true;
            this.rbYKD2608PR.CheckedChanged += new System.EventHandler(this.rbYKD2608PR_CheckedChanged);
            // 
            // rbYKD2405PE
            // 
            this.rbYKD2405PE.AutoSize = true;
            this.rbYKD2405PE.Location = new System.Drawing.Point(89, 27);
            this.rbYKD2405PE.Name = "rbYKD2405PE";
            this.rbYKD2405PE.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PE.TabIndex = 9;
            this.rbYKD2405PE.TabStop = true;
            this.rbYKD2405PE.Text = "YKD2405PE";
            this.rbYKD2405PE.UseVisualStyleBackColor = true;
            // 
            // rbESS57_R
            // 
            this.rbESS57_R.AutoSize = true;
            this.rbESS57_R.Location = new System.Drawing.Point(12, 27);
            this.rbESS57_R.Name = "rbESS57_R";
            this.rbESS57_R.Size = new System.Drawing.Size(77, 16);
            this.rbESS57_R.TabIndex = 8;
            this.rbESS57_R.TabStop = true;
            this.rbESS57_R.Text = "ESS-R系列";
            this.rbESS57_R.UseVisualStyleBackColor = true;
            // 
            // rbYKD2405PC
            // 
            this.rbYKD2405PC.AutoSize = true;
            this.rbYKD2405PC.Location = new System.Drawing.Point(89, 49);
            this.rbYKD2405PC.Name = "rbYKD2405PC";
            this.rbYKD2405PC.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2405PC.TabIndex = 21;
            this.rbYKD2405PC.TabStop = true;
            this.rbYKD2405PC.Text = "YKD2405PC";
            this.rbYKD2405PC.UseVisualStyleBackColor = true;
            // 
            // rbYKD2608PC
            // 
            this.rbYKD2608PC.AutoSize = true;
            this.rbYKD2608PC.Location = new System.Drawing.Point(241, 49);
            this.rbYKD2608PC.Name = "rbYKD2608PC";
            this.rbYKD2608PC.Size = new System.Drawing.Size(77, 16);
            this.rbYKD2608PC.TabIndex = 22;
            this.rbYKD2608PC.TabStop = true;
            this.rbYKD2608PC.Text = "YKD2608PC";
            this.rbYKD2608PC.UseVisualStyleBackColor = true;
            // 
            // DriverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 218);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbChinese);
            this.Controls.Add(this.rbEnglish);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DriverForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "驱动器类型";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DriverForm_FormClosing);
            this.Load += new System.EventHandler(this.DriverForm_Load);
            this.Leave += new System.EventHandler(this.DriverForm_Leave);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton rbEnglish;
        private System.Windows.Forms.RadioButton rbChinese;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.RadioButton rbYKD2405PR;
        protected System.Windows.Forms.RadioButton rbSSD2505PR;
        protected System.Windows.Forms.RadioButton rbESS57_R;
        protected System.Windows.Forms.RadioButton rbYKD2405PE;
        protected System.Windows.Forms.RadioButton rbYKD2608PR;
        protected System.Windows.Forms.RadioButton rbSSD2608PR;
        protected System.Windows.Forms.RadioButton rbSSD2505PC;
        protected System.Windows.Forms.RadioButton rbYKD2204PR;
        protected System.Windows.Forms.RadioButton rbYSS57_C;
        private System.Windows.Forms.RadioButton rbESS57_C;
        protected System.Windows.Forms.RadioButton rbYSS57_R;
        protected System.Windows.Forms.RadioButton rbSSD2608PC;
        protected System.Windows.Forms.RadioButton rbYKD2608PC;
        protected System.Windows.Forms.RadioButton rbYKD2405PC;
    }
}
