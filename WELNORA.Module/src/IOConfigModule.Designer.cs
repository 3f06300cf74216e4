namespace WELNORA.Module
{
    partial class IOConfigModule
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.inputControl214_Y3 = new WELNORA.Controls.InputControl2();
            this.inputControl213_Y2 = new WELNORA.Controls.InputControl2();
            this.inputControl212_Y1 = new WELNORA.Controls.InputControl2();
            this.inputControl211_Y0 = new WELNORA.Controls.InputControl2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.inputControl210_X7 = new WELNORA.Controls.InputControl2();
            this.inputControl29_X6 = new WELNORA.Controls.InputControl2();
            this.inputControl28_X5 = new WELNORA.Controls.InputControl2();
            this.inputControl27_X4 = new WELNORA.Controls.InputControl2();
            this.inputControl26_X3 = new WELNORA.Controls.InputControl2();
            this.inputControl25_X2 = new WELNORA.Controls.InputControl2();
            this.inputControl24_X1 = new WELNORA.Controls.InputControl2();
            this.inputControl23_X0 = new WELNORA.Controls.InputControl2();
            this.inputControl22_DR = new WELNORA.Controls.InputControl2();
            this.inputControl21_PU = new WELNORA.Controls.InputControl2();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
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
            this.groupBox1.Controls.Add(this.inputControl214_Y3);
            this.groupBox1.Controls.Add(this.inputControl213_Y2);
            this.groupBox1.Controls.Add(this.inputControl212_Y1);
            this.groupBox1.Controls.Add(this.inputControl211_Y0);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.inputControl210_X7);
            this.groupBox1.Controls.Add(this.inputControl29_X6);
            this.groupBox1.Controls.Add(this.inputControl28_X5);
            this.groupBox1.Controls.Add(this.inputControl27_X4);
            this.groupBox1.Controls.Add(this.inputControl26_X3);
            this.groupBox1.Controls.Add(this.inputControl25_X2);
            this.groupBox1.Controls.Add(this.inputControl24_X1);
            this.groupBox1.Controls.Add(this.inputControl23_X0);
            this.groupBox1.Controls.Add(this.inputControl22_DR);
            this.groupBox1.Controls.Add(this.inputControl21_PU);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Location = new System.Drawing.Point(206, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(494, 491);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输入输出端子配置";
            // 
            // inputControl214_Y3
            // 
            this.inputControl214_Y3.Checked = false;
            this.inputControl214_Y3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl214_Y3.EnableAddr = "0x004B";
            this.inputControl214_Y3.EnableBit = ((ushort)(3));
            this.inputControl214_Y3.FuncAddr = "0x004F";
            this.inputControl214_Y3.FuncType = ((ushort)(0));
            this.inputControl214_Y3.Items = new string[] {
        "未定义",
        "报警信号",
        "刹车信号",
        "驱动器状态信号",
        "回原点完成信号",
        "到位信号",
        "PT模式中"};
            this.inputControl214_Y3.Location = new System.Drawing.Point(3, 397);
            this.inputControl214_Y3.Name = "inputControl214_Y3";
            this.inputControl214_Y3.Size = new System.Drawing.Size(488, 25);
            this.inputControl214_Y3.TabIndex = 14;
            this.inputControl214_Y3.Title = "输出端子Y3端子：";
            this.inputControl214_Y3.Visibl1 = true;
            this.inputControl214_Y3.Load += new System.EventHandler(this.inputControl214_Load);
            // 
            // inputControl213_Y2
            // 
            this.inputControl213_Y2.Checked = false;
            this.inputControl213_Y2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl213_Y2.EnableAddr = "0x004B";
            this.inputControl213_Y2.EnableBit = ((ushort)(2));
            this.inputControl213_Y2.FuncAddr = "0x004E";
            this.inputControl213_Y2.FuncType = ((ushort)(0));
            this.inputControl213_Y2.Items = new string[] {
        "未定义",
        "报警信号",
        "刹车信号",
        "驱动器状态信号",
        "回原点完成信号",
        "到位信号",
        "PT模式中"};
            this.inputControl213_Y2.Location = new System.Drawing.Point(3, 372);
            this.inputControl213_Y2.Name = "inputControl213_Y2";
            this.inputControl213_Y2.Size = new System.Drawing.Size(488, 25);
            this.inputControl213_Y2.TabIndex = 13;
            this.inputControl213_Y2.Title = "输出端子Y2端子：";
            this.inputControl213_Y2.Visibl1 = true;
            // 
            // inputControl212_Y1
            // 
            this.inputControl212_Y1.Checked = false;
            this.inputControl212_Y1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl212_Y1.EnableAddr = "0x004B";
            this.inputControl212_Y1.EnableBit = ((ushort)(1));
            this.inputControl212_Y1.FuncAddr = "0x004D";
            this.inputControl212_Y1.FuncType = ((ushort)(0));
            this.inputControl212_Y1.Items = new string[] {
        "未定义",
        "报警信号",
        "刹车信号",
        "驱动器状态信号",
        "回原点完成信号",
        "到位信号",
        "PT模式中"};
            this.inputControl212_Y1.Location = new System.Drawing.Point(3, 347);
            this.inputControl212_Y1.Name = "inputControl212_Y1";
            this.inputControl212_Y1.Size = new System.Drawing.Size(488, 25);
            this.inputControl212_Y1.TabIndex = 12;
            this.inputControl212_Y1.Title = "输出端子Y1端子：";
            this.inputControl212_Y1.Visibl1 = true;
            // 
            // inputControl211_Y0
            // 
            this.inputControl211_Y0.Checked = false;
            this.inputControl211_Y0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl211_Y0.EnableAddr = "0x004B";
            this.inputControl211_Y0.EnableBit = ((ushort)(0));
            this.inputControl211_Y0.FuncAddr = "0x004C";
            this.inputControl211_Y0.FuncType = ((ushort)(0));
            this.inputControl211_Y0.Items = new string[] {
        "未定义",
        "报警信号",
        "刹车信号",
        "驱动器状态信号",
        "回原点完成信号",
        "到位信号",
        "PT模式中"};
            this.inputControl211_Y0.Location = new System.Drawing.Point(3, 322);
            this.inputControl211_Y0.Name = "inputControl211_Y0";
            this.inputControl211_Y0.Size = new System.Drawing.Size(488, 25);
            this.inputControl211_Y0.TabIndex = 11;
            this.inputControl211_Y0.Title = "输出端子Y0端子：";
            this.inputControl211_Y0.Visibl1 = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 304);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 18);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(488, 18);
            this.panel2.TabIndex = 11;
            // 
            // inputControl210_X7
            // 
            this.inputControl210_X7.Checked = false;
            this.inputControl210_X7.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl210_X7.EnableAddr = "0x0040";
            this.inputControl210_X7.EnableBit = ((ushort)(9));
            this.inputControl210_X7.FuncAddr = "0x004A";
            this.inputControl210_X7.FuncType = ((ushort)(0));
            this.inputControl210_X7.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl210_X7.Location = new System.Drawing.Point(3, 279);
            this.inputControl210_X7.Name = "inputControl210_X7";
            this.inputControl210_X7.Size = new System.Drawing.Size(488, 25);
            this.inputControl210_X7.TabIndex = 9;
            this.inputControl210_X7.Title = "输入端子X7端子：";
            this.inputControl210_X7.Visibl1 = true;
            // 
            // inputControl29_X6
            // 
            this.inputControl29_X6.Checked = false;
            this.inputControl29_X6.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl29_X6.EnableAddr = "0x0040";
            this.inputControl29_X6.EnableBit = ((ushort)(8));
            this.inputControl29_X6.FuncAddr = "0x0049";
            this.inputControl29_X6.FuncType = ((ushort)(0));
            this.inputControl29_X6.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl29_X6.Location = new System.Drawing.Point(3, 254);
            this.inputControl29_X6.Name = "inputControl29_X6";
            this.inputControl29_X6.Size = new System.Drawing.Size(488, 25);
            this.inputControl29_X6.TabIndex = 8;
            this.inputControl29_X6.Title = "输入端子X6端子：";
            this.inputControl29_X6.Visibl1 = true;
            // 
            // inputControl28_X5
            // 
            this.inputControl28_X5.Checked = false;
            this.inputControl28_X5.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl28_X5.EnableAddr = "0x0040";
            this.inputControl28_X5.EnableBit = ((ushort)(7));
            this.inputControl28_X5.FuncAddr = "0x0048";
            this.inputControl28_X5.FuncType = ((ushort)(0));
            this.inputControl28_X5.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl28_X5.Location = new System.Drawing.Point(3, 229);
            this.inputControl28_X5.Name = "inputControl28_X5";
            this.inputControl28_X5.Size = new System.Drawing.Size(488, 25);
            this.inputControl28_X5.TabIndex = 7;
            this.inputControl28_X5.Title = "输入端子X5端子：";
            this.inputControl28_X5.Visibl1 = true;
            // 
            // inputControl27_X4
            // 
            this.inputControl27_X4.Checked = false;
            this.inputControl27_X4.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl27_X4.EnableAddr = "0x0040";
            this.inputControl27_X4.EnableBit = ((ushort)(6));
            this.inputControl27_X4.FuncAddr = "0x0047";
            this.inputControl27_X4.FuncType = ((ushort)(0));
            this.inputControl27_X4.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl27_X4.Location = new System.Drawing.Point(3, 204);
            this.inputControl27_X4.Name = "inputControl27_X4";
            this.inputControl27_X4.Size = new System.Drawing.Size(488, 25);
            this.inputControl27_X4.TabIndex = 6;
            this.inputControl27_X4.Title = "输入端子X4端子：";
            this.inputControl27_X4.Visibl1 = true;
            // 
            // inputControl26_X3
            // 
            this.inputControl26_X3.Checked = false;
            this.inputControl26_X3.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl26_X3.EnableAddr = "0x0040";
            this.inputControl26_X3.EnableBit = ((ushort)(5));
            this.inputControl26_X3.FuncAddr = "0x0046";
            this.inputControl26_X3.FuncType = ((ushort)(0));
            this.inputControl26_X3.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl26_X3.Location = new System.Drawing.Point(3, 179);
            this.inputControl26_X3.Name = "inputControl26_X3";
            this.inputControl26_X3.Size = new System.Drawing.Size(488, 25);
            this.inputControl26_X3.TabIndex = 5;
            this.inputControl26_X3.Title = "输入端子X3端子：";
            this.inputControl26_X3.Visibl1 = true;
            // 
            // inputControl25_X2
            // 
            this.inputControl25_X2.Checked = false;
            this.inputControl25_X2.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl25_X2.EnableAddr = "0x0040";
            this.inputControl25_X2.EnableBit = ((ushort)(4));
            this.inputControl25_X2.FuncAddr = "0x0045";
            this.inputControl25_X2.FuncType = ((ushort)(0));
            this.inputControl25_X2.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl25_X2.Location = new System.Drawing.Point(3, 154);
            this.inputControl25_X2.Name = "inputControl25_X2";
            this.inputControl25_X2.Size = new System.Drawing.Size(488, 25);
            this.inputControl25_X2.TabIndex = 4;
            this.inputControl25_X2.Title = "输入端子X2端子：";
            this.inputControl25_X2.Visibl1 = true;
            // 
            // inputControl24_X1
            // 
            this.inputControl24_X1.Checked = false;
            this.inputControl24_X1.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl24_X1.EnableAddr = "0x0040";
            this.inputControl24_X1.EnableBit = ((ushort)(3));
            this.inputControl24_X1.FuncAddr = "0x0044";
            this.inputControl24_X1.FuncType = ((ushort)(0));
            this.inputControl24_X1.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl24_X1.Location = new System.Drawing.Point(3, 129);
            this.inputControl24_X1.Name = "inputControl24_X1";
            this.inputControl24_X1.Size = new System.Drawing.Size(488, 25);
            this.inputControl24_X1.TabIndex = 3;
            this.inputControl24_X1.Title = "输入端子X1端子：";
            this.inputControl24_X1.Visibl1 = true;
            // 
            // inputControl23_X0
            // 
            this.inputControl23_X0.Checked = false;
            this.inputControl23_X0.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl23_X0.EnableAddr = "0x0040";
            this.inputControl23_X0.EnableBit = ((ushort)(2));
            this.inputControl23_X0.FuncAddr = "0x0043";
            this.inputControl23_X0.FuncType = ((ushort)(0));
            this.inputControl23_X0.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl23_X0.Location = new System.Drawing.Point(3, 104);
            this.inputControl23_X0.Name = "inputControl23_X0";
            this.inputControl23_X0.Size = new System.Drawing.Size(488, 25);
            this.inputControl23_X0.TabIndex = 2;
            this.inputControl23_X0.Title = "输入端子X0端子：";
            this.inputControl23_X0.Visibl1 = true;
            // 
            // inputControl22_DR
            // 
            this.inputControl22_DR.Checked = false;
            this.inputControl22_DR.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl22_DR.EnableAddr = "0x0040";
            this.inputControl22_DR.EnableBit = ((ushort)(1));
            this.inputControl22_DR.FuncAddr = "0x0042";
            this.inputControl22_DR.FuncType = ((ushort)(0));
            this.inputControl22_DR.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl22_DR.Location = new System.Drawing.Point(3, 79);
            this.inputControl22_DR.Name = "inputControl22_DR";
            this.inputControl22_DR.Size = new System.Drawing.Size(488, 25);
            this.inputControl22_DR.TabIndex = 1;
            this.inputControl22_DR.Title = "输入端子DR功能：";
            this.inputControl22_DR.Visibl1 = true;
            // 
            // inputControl21_PU
            // 
            this.inputControl21_PU.Checked = false;
            this.inputControl21_PU.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputControl21_PU.EnableAddr = "0x0040";
            this.inputControl21_PU.EnableBit = ((ushort)(0));
            this.inputControl21_PU.FuncAddr = "0x0041";
            this.inputControl21_PU.FuncType = ((ushort)(0));
            this.inputControl21_PU.Items = new string[] {
        "未定义",
        "原点信号",
        "正限位信号",
        "反限位信号",
        "电机MF信号",
        "报警清除信号",
        "PV使能信号",
        "PV方向信号",
        "停止信号",
        "急停信号",
        "位置模式运动",
        "速度模式运动",
        "JOG+点位运动",
        "JOG-点位运动",
        "14：回原点使能信号",
        "15：PT使能信号",
        "16：PIN0",
        "17：PIN1",
        "18：PIN2",
        "19：PIN3",
        "20：PIN4"};
            this.inputControl21_PU.Location = new System.Drawing.Point(3, 54);
            this.inputControl21_PU.Name = "inputControl21_PU";
            this.inputControl21_PU.Size = new System.Drawing.Size(488, 25);
            this.inputControl21_PU.TabIndex = 0;
            this.inputControl21_PU.Title = "输入端子PU功能：";
            this.inputControl21_PU.Visibl1 = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnRefresh);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 17);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(488, 37);
            this.panel3.TabIndex = 16;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Location = new System.Drawing.Point(382, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(106, 37);
            this.btnRefresh.TabIndex = 15;
            this.btnRefresh.Text = "刷新参数";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // IOConfigModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IOConfigModule";
            this.Size = new System.Drawing.Size(906, 555);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Controls.InputControl2 inputControl21_PU;
        private Controls.InputControl2 inputControl24_X1;
        private Controls.InputControl2 inputControl23_X0;
        private Controls.InputControl2 inputControl22_DR;
        private Controls.InputControl2 inputControl214_Y3;
        private Controls.InputControl2 inputControl213_Y2;
        private Controls.InputControl2 inputControl212_Y1;
        private Controls.InputControl2 inputControl211_Y0;
        private System.Windows.Forms.Panel panel1;
        private Controls.InputControl2 inputControl210_X7;
        private Controls.InputControl2 inputControl29_X6;
        private Controls.InputControl2 inputControl28_X5;
        private Controls.InputControl2 inputControl27_X4;
        private Controls.InputControl2 inputControl26_X3;
        private Controls.InputControl2 inputControl25_X2;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
    }
}
