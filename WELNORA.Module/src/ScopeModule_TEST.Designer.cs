namespace WELNORA.Module
{
    partial class ScopeModule_TEST
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbChannel1Color = new WELNORA.Controls.ColorComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbChannel2Color = new WELNORA.Controls.ColorComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbChannel3Color = new WELNORA.Controls.ColorComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbChannel4Color = new WELNORA.Controls.ColorComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbChannel5Color = new WELNORA.Controls.ColorComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbChannel6Color = new WELNORA.Controls.ColorComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRequestNumber = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numberInterval = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbEncoderRef = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDivisionRef = new System.Windows.Forms.ComboBox();
            this.btnSignleAcquire = new System.Windows.Forms.Button();
            this.btnMultiAcquire = new System.Windows.Forms.Button();
            this.btnStopSample = new System.Windows.Forms.Button();
            this.chartControl1 = new WELNORA.Controls.ChartControl2();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.导出数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberInterval)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chartControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(987, 573);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label4);
            this.panel6.Controls.Add(this.cmbChannel1Color);
            this.panel6.Controls.Add(this.label2);
            this.panel6.Controls.Add(this.cmbChannel2Color);
            this.panel6.Controls.Add(this.label5);
            this.panel6.Controls.Add(this.cmbChannel3Color);
            this.panel6.Controls.Add(this.label6);
            this.panel6.Controls.Add(this.cmbChannel4Color);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.cmbChannel5Color);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Controls.Add(this.cmbChannel6Color);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Controls.Add(this.cmbRequestNumber);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.numberInterval);
            this.panel6.Controls.Add(this.label9);
            this.panel6.Controls.Add(this.cmbEncoderRef);
            this.panel6.Controls.Add(this.label10);
            this.panel6.Controls.Add(this.cmbDivisionRef);
            this.panel6.Controls.Add(this.btnSignleAcquire);
            this.panel6.Controls.Add(this.btnMultiAcquire);
            this.panel6.Controls.Add(this.btnStopSample);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(981, 66);
            this.panel6.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "脉冲给定";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel1Color
            // 
            this.cmbChannel1Color.FormattingEnabled = true;
            this.cmbChannel1Color.Location = new System.Drawing.Point(55, 6);
            this.cmbChannel1Color.Name = "cmbChannel1Color";
            this.cmbChannel1Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel1Color.TabIndex = 3;
            this.cmbChannel1Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel1Color_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(138, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "脉冲反馈";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel2Color
            // 
            this.cmbChannel2Color.FormattingEnabled = true;
            this.cmbChannel2Color.Location = new System.Drawing.Point(190, 6);
            this.cmbChannel2Color.Name = "cmbChannel2Color";
            this.cmbChannel2Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel2Color.TabIndex = 5;
            this.cmbChannel2Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel2Color_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(273, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "速度给定";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel3Color
            // 
            this.cmbChannel3Color.FormattingEnabled = true;
            this.cmbChannel3Color.Location = new System.Drawing.Point(325, 6);
            this.cmbChannel3Color.Name = "cmbChannel3Color";
            this.cmbChannel3Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel3Color.TabIndex = 7;
            this.cmbChannel3Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel3Color_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(408, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 20);
            this.label6.TabIndex = 8;
            this.label6.Text = "速度反馈";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel4Color
            // 
            this.cmbChannel4Color.FormattingEnabled = true;
            this.cmbChannel4Color.Location = new System.Drawing.Point(460, 6);
            this.cmbChannel4Color.Name = "cmbChannel4Color";
            this.cmbChannel4Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel4Color.TabIndex = 9;
            this.cmbChannel4Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel4Color_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(543, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 20);
            this.label8.TabIndex = 10;
            this.label8.Text = "脉冲误差";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel5Color
            // 
            this.cmbChannel5Color.FormattingEnabled = true;
            this.cmbChannel5Color.Location = new System.Drawing.Point(595, 6);
            this.cmbChannel5Color.Name = "cmbChannel5Color";
            this.cmbChannel5Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel5Color.TabIndex = 11;
            this.cmbChannel5Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel5Color_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(678, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 20);
            this.label1.TabIndex = 12;
            this.label1.Text = "速度误差";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbChannel6Color
            // 
            this.cmbChannel6Color.FormattingEnabled = true;
            this.cmbChannel6Color.Location = new System.Drawing.Point(730, 6);
            this.cmbChannel6Color.Name = "cmbChannel6Color";
            this.cmbChannel6Color.Size = new System.Drawing.Size(80, 22);
            this.cmbChannel6Color.TabIndex = 13;
            this.cmbChannel6Color.SelectedIndexChanged += new System.EventHandler(this.cmbChannel6Color_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 20);
            this.label3.TabIndex = 14;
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
            this.cmbRequestNumber.Location = new System.Drawing.Point(55, 34);
            this.cmbRequestNumber.Name = "cmbRequestNumber";
            this.cmbRequestNumber.Size = new System.Drawing.Size(80, 20);
            this.cmbRequestNumber.TabIndex = 15;
            this.cmbRequestNumber.SelectedIndexChanged += new System.EventHandler(this.cmbRequestNumber_SelectedIndexChanged);
            this.cmbRequestNumber.TextChanged += new System.EventHandler(this.cmbRequestNumber_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(138, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 20);
            this.label7.TabIndex = 16;
            this.label7.Text = "采样间隔";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberInterval
            // 
            this.numberInterval.Location = new System.Drawing.Point(190, 34);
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
            this.numberInterval.Size = new System.Drawing.Size(80, 21);
            this.numberInterval.TabIndex = 17;
            this.numberInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(273, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 20);
            this.label9.TabIndex = 18;
            this.label9.Text = "编码器";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbEncoderRef
            // 
            this.cmbEncoderRef.FormattingEnabled = true;
            this.cmbEncoderRef.Items.AddRange(new object[] {
            "0-1000线",
            "1-2500线",
            "2-5000线"});
            this.cmbEncoderRef.Location = new System.Drawing.Point(325, 34);
            this.cmbEncoderRef.Name = "cmbEncoderRef";
            this.cmbEncoderRef.Size = new System.Drawing.Size(80, 20);
            this.cmbEncoderRef.TabIndex = 19;
            this.cmbEncoderRef.SelectedIndexChanged += new System.EventHandler(this.cmbEncoderRef_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(408, 34);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 20);
            this.label10.TabIndex = 20;
            this.label10.Text = "细分";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDivisionRef
            // 
            this.cmbDivisionRef.FormattingEnabled = true;
            this.cmbDivisionRef.Items.AddRange(new object[] {
            "1000",
            "2000",
            "4000",
            "5000",
            "10000"});
            this.cmbDivisionRef.Location = new System.Drawing.Point(460, 34);
            this.cmbDivisionRef.Name = "cmbDivisionRef";
            this.cmbDivisionRef.Size = new System.Drawing.Size(80, 20);
            this.cmbDivisionRef.TabIndex = 21;
            this.cmbDivisionRef.SelectedIndexChanged += new System.EventHandler(this.cmbDivisionRef_SelectedIndexChanged);
            // 
            // btnSignleAcquire
            // 
            this.btnSignleAcquire.Location = new System.Drawing.Point(543, 32);
            this.btnSignleAcquire.Name = "btnSignleAcquire";
            this.btnSignleAcquire.Size = new System.Drawing.Size(85, 24);
            this.btnSignleAcquire.TabIndex = 22;
            this.btnSignleAcquire.Text = "单次采样";
            this.btnSignleAcquire.UseVisualStyleBackColor = true;
            this.btnSignleAcquire.Click += new System.EventHandler(this.btnSignleAcquire_Click);
            // 
            // btnMultiAcquire
            // 
            this.btnMultiAcquire.Location = new System.Drawing.Point(633, 32);
            this.btnMultiAcquire.Name = "btnMultiAcquire";
            this.btnMultiAcquire.Size = new System.Drawing.Size(85, 24);
            this.btnMultiAcquire.TabIndex = 23;
            this.btnMultiAcquire.Text = "连续采样";
            this.btnMultiAcquire.UseVisualStyleBackColor = true;
            this.btnMultiAcquire.Click += new System.EventHandler(this.btnSignleAcquire_Click);
            // 
            // btnStopSample
            // 
            this.btnStopSample.Location = new System.Drawing.Point(723, 32);
            this.btnStopSample.Name = "btnStopSample";
            this.btnStopSample.Size = new System.Drawing.Size(85, 24);
            this.btnStopSample.TabIndex = 24;
            this.btnStopSample.Text = "停止采样";
            this.btnStopSample.UseVisualStyleBackColor = true;
            this.btnStopSample.Click += new System.EventHandler(this.btnStopSample_Click);
            // 
            // chartControl1
            // 
            this.chartControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(3, 75);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Size = new System.Drawing.Size(981, 495);
            this.chartControl1.TabIndex = 25;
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
            // ScopeModule_TEST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScopeModule_TEST";
            this.Size = new System.Drawing.Size(987, 573);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberInterval)).EndInit();
            this.panel6.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
