namespace WELNORA.Forms
{
    partial class TESTForm1
    {
        private System.ComponentModel.IContainer components;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDRTest2 = new System.Windows.Forms.Button();
            this.scopeModule_NEW11 = new WELNORA.Module.ScopeModule_Servo();
            this.messageModule1 = new WELNORA.Module.MessageModule();
            this.motionModule1 = new WELNORA.Module.MotionModule();
            this.btnDRTest1 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnDRTest2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.scopeModule_NEW11, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.messageModule1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.motionModule1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDRTest1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.button1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.button2, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 99);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1249, 579);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // btnDRTest2
            // 
            this.btnDRTest2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDRTest2.Location = new System.Drawing.Point(32, 351);
            this.btnDRTest2.Name = "btnDRTest2";
            this.btnDRTest2.Size = new System.Drawing.Size(192, 22);
            this.btnDRTest2.TabIndex = 14;
            this.btnDRTest2.Text = "减速响应时间";
            this.btnDRTest2.UseVisualStyleBackColor = true;
            this.btnDRTest2.Click += new System.EventHandler(this.btnDRTest_Click);
            // 
            // scopeModule_NEW11
            // 
            this.scopeModule_NEW11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scopeModule_NEW11.Location = new System.Drawing.Point(259, 3);
            this.scopeModule_NEW11.Name = "scopeModule_NEW11";
            this.tableLayoutPanel1.SetRowSpan(this.scopeModule_NEW11, 6);
            this.scopeModule_NEW11.Size = new System.Drawing.Size(987, 573);
            this.scopeModule_NEW11.TabIndex = 10;
            // 
            // messageModule1
            // 
            this.messageModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageModule1.Format = false;
            this.messageModule1.Location = new System.Drawing.Point(0, 432);
            this.messageModule1.Margin = new System.Windows.Forms.Padding(0);
            this.messageModule1.Name = "messageModule1";
            this.messageModule1.ReadOnly = true;
            this.messageModule1.Size = new System.Drawing.Size(256, 147);
            this.messageModule1.TabIndex = 11;
            // 
            // motionModule1
            // 
            this.motionModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motionModule1.Location = new System.Drawing.Point(3, 3);
            this.motionModule1.Name = "motionModule1";
            this.motionModule1.Size = new System.Drawing.Size(250, 314);
            this.motionModule1.TabIndex = 12;
            // 
            // btnDRTest1
            // 
            this.btnDRTest1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDRTest1.Location = new System.Drawing.Point(32, 323);
            this.btnDRTest1.Name = "btnDRTest1";
            this.btnDRTest1.Size = new System.Drawing.Size(192, 22);
            this.btnDRTest1.TabIndex = 13;
            this.btnDRTest1.Text = "加速响应时间";
            this.btnDRTest1.UseVisualStyleBackColor = true;
            this.btnDRTest1.Click += new System.EventHandler(this.btnDRTest_Click);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.button1.Location = new System.Drawing.Point(32, 379);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(192, 22);
            this.button1.TabIndex = 15;
            this.button1.Text = "转矩输出测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.button2.Location = new System.Drawing.Point(32, 407);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(192, 22);
            this.button2.TabIndex = 16;
            this.button2.Text = "定位精度";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // TESTForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1249, 700);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TESTForm1";
            this.Text = "TESTForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TESTForm1_FormClosed);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private WELNORA.Module.ScopeModule_Servo scopeModule_NEW11;
        private WELNORA.Module.MessageModule messageModule1;
        private WELNORA.Module.MotionModule motionModule1;
        private System.Windows.Forms.Button btnDRTest2;
        private System.Windows.Forms.Button btnDRTest1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button2;
    }
}
