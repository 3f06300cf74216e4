namespace WELNORA.Module
{
    partial class IOConfigModule_PE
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.inputControl32_Y3 = new WELNORA.Controls.InputControl3();
            this.inputControl213_Y2 = new WELNORA.Controls.InputControl3();
            this.inputControl212_Y1 = new WELNORA.Controls.InputControl3();
            this.inputControl211_Y0 = new WELNORA.Controls.InputControl3();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.inputControl31_X7 = new WELNORA.Controls.InputControl3();
            this.inputControl29_X6 = new WELNORA.Controls.InputControl3();
            this.inputControl28_X5 = new WELNORA.Controls.InputControl3();
            this.inputControl27_X4 = new WELNORA.Controls.InputControl3();
            this.inputControl26_X3 = new WELNORA.Controls.InputControl3();
            this.inputControl25_X2 = new WELNORA.Controls.InputControl3();
            this.inputControl24_X1 = new WELNORA.Controls.InputControl3();
            this.inputControl23_X0 = new WELNORA.Controls.InputControl3();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 654F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(906, 555);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.inputControl32_Y3);
            this.groupBox1.Controls.Add(this.inputControl213_Y2);
            this.groupBox1.Controls.Add(this.inputControl212_Y1);
            this.groupBox1.Controls.Add(this.inputControl211_Y0);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.inputControl31_X7);
            this.groupBox1.Controls.Add(this.inputControl29_X6);
            this.groupBox1.Controls.Add(this.inputControl28_X5);
            this.groupBox1.Controls.Add(this.inputControl27_X4);
            this.groupBox1.Controls.Add(this.inputControl26_X3);
            this.groupBox1.Controls.Add(this.inputControl25_X2);
            this.groupBox1.Controls.Add(this.inputControl24_X1);
            this.groupBox1.Controls.Add(this.inputControl23_X0);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Location = new System.Drawing.Point(129, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 501);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输入输出端子配置";
            // 
            // inputControl32_Y3
            // 
            this.inputControl32_Y3.CheckBit = 0;
            this.inputControl32_Y3.Checked = false;
            this.inputControl32_Y3.CheckVisible = true;
            this.inputControl32_Y3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl32_Y3.EnableAddr = "0x0021";
            this.inputControl32_Y3.EnableBit = 3;
            this.inputControl32_Y3.FiltAddr = "0";
            this.inputControl32_Y3.Filter = 0;
            this.inputControl32_Y3.FilterVisible = false;
            this.inputControl32_Y3.FuncAddr = "0x0035";
            this.inputControl32_Y3.FuncType = 0;
            this.inputControl32_Y3.Items = new string[] {
        "0-未定义",
        "1-报警信号",
        "2-到位信号",
        "3-回原点完成信号",
        "9-用户自定义0",
        "10-用户自定义1"};
            this.inputControl32_Y3.Location = new System.Drawing.Point(3, 416);
            this.inputControl32_Y3.Name = "inputControl32_Y3";
            this.inputControl32_Y3.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl32_Y3.Size = new System.Drawing.Size(642, 29);
            this.inputControl32_Y3.TabIndex = 15;
            this.inputControl32_Y3.Title = "输出端子Y3功能：";
            this.inputControl32_Y3.Visibl1 = true;
            // 
            // inputControl213_Y2
            // 
            this.inputControl213_Y2.CheckBit = 0;
            this.inputControl213_Y2.Checked = false;
            this.inputControl213_Y2.CheckVisible = true;
            this.inputControl213_Y2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl213_Y2.EnableAddr = "0x0021";
            this.inputControl213_Y2.EnableBit = 2;
            this.inputControl213_Y2.FiltAddr = "0";
            this.inputControl213_Y2.Filter = 0;
            this.inputControl213_Y2.FilterVisible = false;
            this.inputControl213_Y2.FuncAddr = "0x0034";
            this.inputControl213_Y2.FuncType = 0;
            this.inputControl213_Y2.Items = new string[] {
        "0-未定义",
        "1-报警信号",
        "2-到位信号",
        "3-回原点完成信号",
        "9-用户自定义0",
        "10-用户自定义1"};
            this.inputControl213_Y2.Location = new System.Drawing.Point(3, 387);
            this.inputControl213_Y2.Name = "inputControl213_Y2";
            this.inputControl213_Y2.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl213_Y2.Size = new System.Drawing.Size(642, 29);
            this.inputControl213_Y2.TabIndex = 13;
            this.inputControl213_Y2.Title = "输出端子Y2功能：";
            this.inputControl213_Y2.Visibl1 = true;
            // 
            // inputControl212_Y1
            // 
            this.inputControl212_Y1.CheckBit = 0;
            this.inputControl212_Y1.Checked = false;
            this.inputControl212_Y1.CheckVisible = true;
            this.inputControl212_Y1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl212_Y1.EnableAddr = "0x0021";
            this.inputControl212_Y1.EnableBit = 1;
            this.inputControl212_Y1.FiltAddr = "0";
            this.inputControl212_Y1.Filter = 0;
            this.inputControl212_Y1.FilterVisible = false;
            this.inputControl212_Y1.FuncAddr = "0x0033";
            this.inputControl212_Y1.FuncType = 0;
            this.inputControl212_Y1.Items = new string[] {
        "0-未定义",
        "1-报警信号",
        "2-到位信号",
        "3-回原点完成信号",
        "9-用户自定义0",
        "10-用户自定义1"};
            this.inputControl212_Y1.Location = new System.Drawing.Point(3, 358);
            this.inputControl212_Y1.Name = "inputControl212_Y1";
            this.inputControl212_Y1.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl212_Y1.Size = new System.Drawing.Size(642, 29);
            this.inputControl212_Y1.TabIndex = 12;
            this.inputControl212_Y1.Title = "输出端子Y1功能：";
            this.inputControl212_Y1.Visibl1 = true;
            // 
            // inputControl211_Y0
            // 
            this.inputControl211_Y0.CheckBit = 0;
            this.inputControl211_Y0.Checked = false;
            this.inputControl211_Y0.CheckVisible = true;
            this.inputControl211_Y0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl211_Y0.EnableAddr = "0x0021";
            this.inputControl211_Y0.EnableBit = 0;
            this.inputControl211_Y0.FiltAddr = "0";
            this.inputControl211_Y0.Filter = 0;
            this.inputControl211_Y0.FilterVisible = false;
            this.inputControl211_Y0.FuncAddr = "0x0032";
            this.inputControl211_Y0.FuncType = 0;
            this.inputControl211_Y0.Items = new string[] {
        "0-未定义",
        "1-报警信号",
        "2-到位信号",
        "3-回原点完成信号",
        "9-用户自定义0",
        "10-用户自定义1"};
            this.inputControl211_Y0.Location = new System.Drawing.Point(3, 329);
            this.inputControl211_Y0.Name = "inputControl211_Y0";
            this.inputControl211_Y0.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl211_Y0.Size = new System.Drawing.Size(642, 29);
            this.inputControl211_Y0.TabIndex = 11;
            this.inputControl211_Y0.Title = "输出端子Y0功能：";
            this.inputControl211_Y0.Visibl1 = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 286);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 43);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(642, 43);
            this.panel2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(642, 43);
            this.panel3.TabIndex = 12;
            // 
            // inputControl31_X7
            // 
            this.inputControl31_X7.CheckBit = 0;
            this.inputControl31_X7.Checked = false;
            this.inputControl31_X7.CheckVisible = true;
            this.inputControl31_X7.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl31_X7.EnableAddr = "0x0020";
            this.inputControl31_X7.EnableBit = 7;
            this.inputControl31_X7.FiltAddr = "0x0031";
            this.inputControl31_X7.Filter = 0;
            this.inputControl31_X7.FilterVisible = true;
            this.inputControl31_X7.FuncAddr = "0x0029";
            this.inputControl31_X7.FuncType = 0;
            this.inputControl31_X7.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl31_X7.Location = new System.Drawing.Point(3, 257);
            this.inputControl31_X7.Name = "inputControl31_X7";
            this.inputControl31_X7.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl31_X7.Size = new System.Drawing.Size(642, 29);
            this.inputControl31_X7.TabIndex = 14;
            this.inputControl31_X7.Title = "输入端子X7功能：";
            this.inputControl31_X7.Visibl1 = true;
            // 
            // inputControl29_X6
            // 
            this.inputControl29_X6.CheckBit = 0;
            this.inputControl29_X6.Checked = false;
            this.inputControl29_X6.CheckVisible = true;
            this.inputControl29_X6.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl29_X6.EnableAddr = "0x0020";
            this.inputControl29_X6.EnableBit = 6;
            this.inputControl29_X6.FiltAddr = "0x0030";
            this.inputControl29_X6.Filter = 0;
            this.inputControl29_X6.FilterVisible = true;
            this.inputControl29_X6.FuncAddr = "0x0028";
            this.inputControl29_X6.FuncType = 0;
            this.inputControl29_X6.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl29_X6.Location = new System.Drawing.Point(3, 228);
            this.inputControl29_X6.Name = "inputControl29_X6";
            this.inputControl29_X6.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl29_X6.Size = new System.Drawing.Size(642, 29);
            this.inputControl29_X6.TabIndex = 8;
            this.inputControl29_X6.Title = "输入端子X6功能：";
            this.inputControl29_X6.Visibl1 = true;
            // 
            // inputControl28_X5
            // 
            this.inputControl28_X5.CheckBit = 0;
            this.inputControl28_X5.Checked = false;
            this.inputControl28_X5.CheckVisible = true;
            this.inputControl28_X5.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl28_X5.EnableAddr = "0x0020";
            this.inputControl28_X5.EnableBit = 5;
            this.inputControl28_X5.FiltAddr = "0x002F";
            this.inputControl28_X5.Filter = 0;
            this.inputControl28_X5.FilterVisible = true;
            this.inputControl28_X5.FuncAddr = "0x0027";
            this.inputControl28_X5.FuncType = 0;
            this.inputControl28_X5.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl28_X5.Location = new System.Drawing.Point(3, 199);
            this.inputControl28_X5.Name = "inputControl28_X5";
            this.inputControl28_X5.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl28_X5.Size = new System.Drawing.Size(642, 29);
            this.inputControl28_X5.TabIndex = 7;
            this.inputControl28_X5.Title = "输入端子X5功能：";
            this.inputControl28_X5.Visibl1 = true;
            // 
            // inputControl27_X4
            // 
            this.inputControl27_X4.CheckBit = 0;
            this.inputControl27_X4.Checked = false;
            this.inputControl27_X4.CheckVisible = true;
            this.inputControl27_X4.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl27_X4.EnableAddr = "0x0020";
            this.inputControl27_X4.EnableBit = 4;
            this.inputControl27_X4.FiltAddr = "0x002E";
            this.inputControl27_X4.Filter = 0;
            this.inputControl27_X4.FilterVisible = true;
            this.inputControl27_X4.FuncAddr = "0x0026";
            this.inputControl27_X4.FuncType = 0;
            this.inputControl27_X4.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl27_X4.Location = new System.Drawing.Point(3, 170);
            this.inputControl27_X4.Name = "inputControl27_X4";
            this.inputControl27_X4.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl27_X4.Size = new System.Drawing.Size(642, 29);
            this.inputControl27_X4.TabIndex = 6;
            this.inputControl27_X4.Title = "输入端子X4功能：";
            this.inputControl27_X4.Visibl1 = true;
            // 
            // inputControl26_X3
            // 
            this.inputControl26_X3.CheckBit = 0;
            this.inputControl26_X3.Checked = false;
            this.inputControl26_X3.CheckVisible = true;
            this.inputControl26_X3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl26_X3.EnableAddr = "0x0020";
            this.inputControl26_X3.EnableBit = 3;
            this.inputControl26_X3.FiltAddr = "0x002D";
            this.inputControl26_X3.Filter = 0;
            this.inputControl26_X3.FilterVisible = true;
            this.inputControl26_X3.FuncAddr = "0x0025";
            this.inputControl26_X3.FuncType = 0;
            this.inputControl26_X3.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl26_X3.Location = new System.Drawing.Point(3, 141);
            this.inputControl26_X3.Name = "inputControl26_X3";
            this.inputControl26_X3.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl26_X3.Size = new System.Drawing.Size(642, 29);
            this.inputControl26_X3.TabIndex = 5;
            this.inputControl26_X3.Title = "输入端子X3功能：";
            this.inputControl26_X3.Visibl1 = true;
            // 
            // inputControl25_X2
            // 
            this.inputControl25_X2.CheckBit = 0;
            this.inputControl25_X2.Checked = false;
            this.inputControl25_X2.CheckVisible = true;
            this.inputControl25_X2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl25_X2.EnableAddr = "0x0020";
            this.inputControl25_X2.EnableBit = 2;
            this.inputControl25_X2.FiltAddr = "0x002C";
            this.inputControl25_X2.Filter = 0;
            this.inputControl25_X2.FilterVisible = true;
            this.inputControl25_X2.FuncAddr = "0x0024";
            this.inputControl25_X2.FuncType = 0;
            this.inputControl25_X2.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl25_X2.Location = new System.Drawing.Point(3, 112);
            this.inputControl25_X2.Name = "inputControl25_X2";
            this.inputControl25_X2.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl25_X2.Size = new System.Drawing.Size(642, 29);
            this.inputControl25_X2.TabIndex = 4;
            this.inputControl25_X2.Title = "输入端子X2功能：";
            this.inputControl25_X2.Visibl1 = true;
            // 
            // inputControl24_X1
            // 
            this.inputControl24_X1.CheckBit = 0;
            this.inputControl24_X1.Checked = false;
            this.inputControl24_X1.CheckVisible = true;
            this.inputControl24_X1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl24_X1.EnableAddr = "0x0020";
            this.inputControl24_X1.EnableBit = 1;
            this.inputControl24_X1.FiltAddr = "0x002B";
            this.inputControl24_X1.Filter = 0;
            this.inputControl24_X1.FilterVisible = true;
            this.inputControl24_X1.FuncAddr = "0x0023";
            this.inputControl24_X1.FuncType = 0;
            this.inputControl24_X1.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl24_X1.Location = new System.Drawing.Point(3, 83);
            this.inputControl24_X1.Name = "inputControl24_X1";
            this.inputControl24_X1.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl24_X1.Size = new System.Drawing.Size(642, 29);
            this.inputControl24_X1.TabIndex = 3;
            this.inputControl24_X1.Title = "输入端子X1功能：";
            this.inputControl24_X1.Visibl1 = true;
            // 
            // inputControl23_X0
            // 
            this.inputControl23_X0.CheckBit = 0;
            this.inputControl23_X0.Checked = false;
            this.inputControl23_X0.CheckVisible = true;
            this.inputControl23_X0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl23_X0.EnableAddr = "0x0020";
            this.inputControl23_X0.EnableBit = 0;
            this.inputControl23_X0.FiltAddr = "0x002A";
            this.inputControl23_X0.Filter = 0;
            this.inputControl23_X0.FilterVisible = true;
            this.inputControl23_X0.FuncAddr = "0x0022";
            this.inputControl23_X0.FuncType = 0;
            this.inputControl23_X0.Items = new string[] {
        "0-未定义",
        "1-原点",
        "2-正限位",
        "3-负限位",
        "4-停止",
        "5-急停",
        "6-MF信号",
        "7-探针1",
        "8-探针2",
        "9-用户自定义0",
        "10-用户自定义1",
        "11-用户自定义2",
        "12-用户自定义3"};
            this.inputControl23_X0.Location = new System.Drawing.Point(3, 54);
            this.inputControl23_X0.Name = "inputControl23_X0";
            this.inputControl23_X0.Padding = new System.Windows.Forms.Padding(1);
            this.inputControl23_X0.Size = new System.Drawing.Size(642, 29);
            this.inputControl23_X0.TabIndex = 2;
            this.inputControl23_X0.Title = "输入端子X0功能：";
            this.inputControl23_X0.Visibl1 = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnRefresh);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(642, 37);
            this.panel4.TabIndex = 16;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Location = new System.Drawing.Point(536, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(106, 37);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "刷新参数";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // IOConfigModule_PE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IOConfigModule2";
            this.Size = new System.Drawing.Size(906, 555);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private WELNORA.Controls.InputControl3 inputControl24_X1;
        private WELNORA.Controls.InputControl3 inputControl23_X0;
        private WELNORA.Controls.InputControl3 inputControl213_Y2;
        private WELNORA.Controls.InputControl3 inputControl212_Y1;
        private WELNORA.Controls.InputControl3 inputControl211_Y0;
        private System.Windows.Forms.Panel panel1;
        private WELNORA.Controls.InputControl3 inputControl29_X6;
        private WELNORA.Controls.InputControl3 inputControl28_X5;
        private WELNORA.Controls.InputControl3 inputControl27_X4;
        private WELNORA.Controls.InputControl3 inputControl26_X3;
        private WELNORA.Controls.InputControl3 inputControl25_X2;
        private WELNORA.Controls.InputControl3 inputControl31_X7;
        private WELNORA.Controls.InputControl3 inputControl32_Y3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnRefresh;
    }
}
