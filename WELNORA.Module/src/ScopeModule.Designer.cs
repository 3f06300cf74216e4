namespace WELNORA.Module
{
    partial class ScopeModule
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbChannelNo1 = new System.Windows.Forms.ComboBox();
            this.cmbChannel1Color = new WELNORA.Controls.ColorComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbChannelNo2 = new System.Windows.Forms.ComboBox();
            this.cmbChannel2Color = new WELNORA.Controls.ColorComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRequestNumber = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.numberInterval = new System.Windows.Forms.NumericUpDown();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnSignleAcquire = new System.Windows.Forms.Button();
            this.btnMultiAcquire = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnSampleStop = new System.Windows.Forms.Button();
            this.btnCalculateFFT = new System.Windows.Forms.Button();
            this.btnTrigger = new System.Windows.Forms.Button();
            this.chartControl1 = new WELNORA.Controls.ChartControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.导出数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberInterval)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chartControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1000, 560);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(994, 66);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbChannelNo1);
            this.panel1.Controls.Add(this.cmbChannel1Color);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 60);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "通道1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannelNo1
            // 
            this.cmbChannelNo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannelNo1.Location = new System.Drawing.Point(50, 4);
            this.cmbChannelNo1.Name = "cmbChannelNo1";
            this.cmbChannelNo1.Size = new System.Drawing.Size(140, 20);
            this.cmbChannelNo1.TabIndex = 4;
            this.cmbChannelNo1.SelectedIndexChanged += new System.EventHandler(this.cmbChannelNo1_SelectedIndexChanged);
            // 
            // cmbChannel1Color
            // 
            this.cmbChannel1Color.FormattingEnabled = true;
            this.cmbChannel1Color.Location = new System.Drawing.Point(50, 30);
            this.cmbChannel1Color.Name = "cmbChannel1Color";
            this.cmbChannel1Color.Size = new System.Drawing.Size(140, 22);
            this.cmbChannel1Color.TabIndex = 5;
            this.cmbChannel1Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel1Color_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cmbChannelNo2);
            this.panel2.Controls.Add(this.cmbChannel2Color);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(203, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(194, 60);
            this.panel2.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "通道2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannelNo2
            // 
            this.cmbChannelNo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannelNo2.Location = new System.Drawing.Point(50, 4);
            this.cmbChannelNo2.Name = "cmbChannelNo2";
            this.cmbChannelNo2.Size = new System.Drawing.Size(140, 20);
            this.cmbChannelNo2.TabIndex = 8;
            this.cmbChannelNo2.SelectedIndexChanged += new System.EventHandler(this.cmbChannelNo1_SelectedIndexChanged);
            // 
            // cmbChannel2Color
            // 
            this.cmbChannel2Color.FormattingEnabled = true;
            this.cmbChannel2Color.Location = new System.Drawing.Point(50, 30);
            this.cmbChannel2Color.Name = "cmbChannel2Color";
            this.cmbChannel2Color.Size = new System.Drawing.Size(140, 22);
            this.cmbChannel2Color.TabIndex = 9;
            this.cmbChannel2Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel2Color_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.cmbRequestNumber);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(403, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(144, 60);
            this.panel3.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "采样点数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbRequestNumber
            // 
            this.cmbRequestNumber.FormattingEnabled = true;
            this.cmbRequestNumber.Items.AddRange(new object[] {
            "500",
            "1000",
            "2000",
            "5000",
            "10000",
            "20000",
            "50000"});
            this.cmbRequestNumber.Location = new System.Drawing.Point(63, 4);
            this.cmbRequestNumber.Name = "cmbRequestNumber";
            this.cmbRequestNumber.Size = new System.Drawing.Size(78, 20);
            this.cmbRequestNumber.TabIndex = 12;
            this.cmbRequestNumber.SelectedIndexChanged += new System.EventHandler(this.cmbRequestNumber_SelectedIndexChanged);
            this.cmbRequestNumber.TextChanged += new System.EventHandler(this.cmbRequestNumber_TextChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.numberInterval);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(553, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(144, 60);
            this.panel4.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 20);
            this.label4.TabIndex = 14;
            this.label4.Text = "采样间隔";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberInterval
            // 
            this.numberInterval.Location = new System.Drawing.Point(63, 4);
            this.numberInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numberInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberInterval.Name = "numberInterval";
            this.numberInterval.Size = new System.Drawing.Size(78, 21);
            this.numberInterval.TabIndex = 15;
            this.numberInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnSignleAcquire);
            this.panel5.Controls.Add(this.btnMultiAcquire);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(703, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(104, 60);
            this.panel5.TabIndex = 16;
            // 
            // btnSignleAcquire
            // 
            this.btnSignleAcquire.Location = new System.Drawing.Point(3, 2);
            this.btnSignleAcquire.Name = "btnSignleAcquire";
            this.btnSignleAcquire.Size = new System.Drawing.Size(98, 24);
            this.btnSignleAcquire.TabIndex = 17;
            this.btnSignleAcquire.Text = "单次采样";
            this.btnSignleAcquire.UseVisualStyleBackColor = true;
            this.btnSignleAcquire.Click += new System.EventHandler(this.btnSignleAcquire_Click);
            // 
            // btnMultiAcquire
            // 
            this.btnMultiAcquire.Location = new System.Drawing.Point(3, 29);
            this.btnMultiAcquire.Name = "btnMultiAcquire";
            this.btnMultiAcquire.Size = new System.Drawing.Size(98, 24);
            this.btnMultiAcquire.TabIndex = 18;
            this.btnMultiAcquire.Text = "连续采样";
            this.btnMultiAcquire.UseVisualStyleBackColor = true;
            this.btnMultiAcquire.Click += new System.EventHandler(this.btnSignleAcquire_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnSampleStop);
            this.panel7.Controls.Add(this.btnCalculateFFT);
            this.panel7.Controls.Add(this.btnTrigger);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(813, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(178, 60);
            this.panel7.TabIndex = 19;
            // 
            // btnSampleStop
            // 
            this.btnSampleStop.Location = new System.Drawing.Point(3, 2);
            this.btnSampleStop.Name = "btnSampleStop";
            this.btnSampleStop.Size = new System.Drawing.Size(80, 24);
            this.btnSampleStop.TabIndex = 20;
            this.btnSampleStop.Text = "停止采样";
            this.btnSampleStop.UseVisualStyleBackColor = true;
            this.btnSampleStop.Click += new System.EventHandler(this.btnSampleStop_Click);
            // 
            // btnCalculateFFT
            // 
            this.btnCalculateFFT.Location = new System.Drawing.Point(3, 29);
            this.btnCalculateFFT.Name = "btnCalculateFFT";
            this.btnCalculateFFT.Size = new System.Drawing.Size(80, 24);
            this.btnCalculateFFT.TabIndex = 21;
            this.btnCalculateFFT.Text = "FFT分析";
            this.btnCalculateFFT.UseVisualStyleBackColor = true;
            this.btnCalculateFFT.Click += new System.EventHandler(this.btnCalculateFFT_Click);
            // 
            // btnTrigger
            // 
            this.btnTrigger.Location = new System.Drawing.Point(89, 2);
            this.btnTrigger.Name = "btnTrigger";
            this.btnTrigger.Size = new System.Drawing.Size(80, 24);
            this.btnTrigger.TabIndex = 22;
            this.btnTrigger.Text = "触发采样";
            this.btnTrigger.UseVisualStyleBackColor = true;
            this.btnTrigger.Click += new System.EventHandler(this.btnTrigger_Click);
            // 
            // chartControl1
            // 
            this.chartControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(3, 75);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(994, 482);
            this.chartControl1.TabIndex = 23;
            this.chartControl1.Load += new System.EventHandler(this.chartControl1_Load);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出数据ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
            // 
            // 导出数据ToolStripMenuItem
            // 
            this.导出数据ToolStripMenuItem.Name = "导出数据ToolStripMenuItem";
            this.导出数据ToolStripMenuItem.Text = "导出数据";
            this.导出数据ToolStripMenuItem.Click += new System.EventHandler(this.导出数据ToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "csv文件 (*.csv)|*.csv";
            // 
            // ScopeModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScopeModule";
            this.Size = new System.Drawing.Size(1000, 560);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberInterval)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
