/*
 * Reads and writes a drive's parameters over Modbus and keeps them in a grid backed by a CSV file.
 * On Load the default CSV named in settings fills the grid. Each row carries a register address in
 * cell 2, a label in cell 3 and a set value in cell 6. A read fills cells 5 and 6 from the drive,
 * a write sends cell 6 back, and each successful read or write saves the grid to the default file.
 * Several rows share the 0x000D register; their values are unpacked and packed bit by bit and
 * edited through a drop-down placed over the cell, while the isBusy flag keeps the one-second link
 * poll off the port while any of these flows run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WELNORA.Models;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Dialogs;
using WELNORA.Module;
using System.Threading;

namespace WELNORA.Forms
{
    public partial class MSS3Form : Form
    {
        /// <summary>
        /// Copied from PublicInfo on connect and passed to every ModbusHelper.CreateInstance call;
        /// before the first connect they are empty and zero.
        /// </summary>
        private string PortName = "";
        private int BaudRate = 0;

        public MSS3Form()
        {
            InitializeComponent();
            // Entry k holds the choices for the k-th bit field of the 0x000D register, in the same
            // order as switch cases 13, 14, 15, 16, 17, 18, 21 and 22 below. An item's position is
            // the number written back for it, so an item such as "2：..." must stay third in its
            // list.
            ItemList = new List<string[]>()
            {
                new string[]{"0：CLR-A超差报警清除用","1：CLR-A改变电机旋转方向用"},
                new string[]{"0：MF作为电机释放信号用","1：MF作为脉冲阻断功能"},
                new string[]{"0：不接MF信号，驱动器响应脉冲指令","1：接入5V MF信号，驱动器响应脉冲指令"},
                new string[]{"0：报警输出ALM常闭","1：报警输出ALM常开"},
                new string[]{"0：脉冲加方向模式","1：双脉冲模式","2:正交输入"},
                new string[]{"0：光耦不导通时到导通响应脉冲","1：光耦导通到不导通时响应脉冲"},
                new string[]{"0：模式一","1：模式二","2：模式三"},
                new string[]{"0：到位时，PEND导通","1：到位时，PEND断开"},
            };

            // On Load, not here: under Mono a grid bound before its handle exists makes its columns
            // again when the handle is made, which drops the column settings of ReadCSVTable.
            this.Load += (s, e) => this.InitFormView();
            // Connect and disconnect on the serial panel both arrive through this event.
            serialModule1.Callback += new EventHandler(this.serialModule1_Callback);
        }

        /// <summary>
        /// 串口连接、串口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialModule1_Callback(object sender, EventArgs e)
        {
            // The panel is expected to raise SerialEventArgs; any other argument type gives null
            // here.
            SerialEventArgs ev = e as SerialEventArgs;
            if (ev.OperateType == OperateType.CONNECT)
            {
                // Kept as a copy so that every later call uses the port and baud chosen at connect
                // time.
                PortName = PublicInfo.PortName;
                BaudRate = PublicInfo.BaudRate;
                // Closes whatever the helper holds for this port and baud, then asks it again, so
                // the link starts fresh before polling resumes.
                ModbusHelper.CreateInstance(PortName, BaudRate).Close();
                ModbusHelper.CreateInstance(PortName, BaudRate);
                // Starts the one-second drive poll and clears isBusy, which an earlier poll
                // failure or disconnect may have left set.
                timer2.Enabled = true;
                isBusy = false;
            }
            else if (ev.OperateType == OperateType.DISCONNECT)
            {
                if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                    MessageBox.Show("请先连接串口！");
                else
                {
                    // isBusy is set and the poll stopped before the close, so no tick reaches for
                    // the closed link.
                    isBusy = true;
                    timer2.Enabled = false;
                    ModbusHelper.CreateInstance(PortName, BaudRate).Close();
                }
            }
        }

        //加载时初始化界面
        private void InitFormView()
        {
            // The default file is relative to the program folder, and every successful read or
            // write saves back to this same path.
            strPath = AppDomain.CurrentDomain.BaseDirectory + GlobalHelper.ReadSettings("DefaultFile");
            this.ReadCSVTable(strPath);

            // Both editors are children of the grid, so cell rectangles from
            // GetCellDisplayRectangle can be used directly as their positions.
            dgvRegister.Controls.Add(btn);
            dgvRegister.Controls.Add(cmb);
            btn.Visible = false;
            cmb.Visible = false;

            // Writes the picked index into the cell remembered by dgvRegister_SelectionChanged.
            cmb.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
        }

        #region 读取、写入、导出数据
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // sender is null when the power-off read or the factory reset calls this, and those
            // callers then show their own success message.
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                MessageBox.Show("请连接串口！");
            else
            {
                // Keeps the poll from sending on the port during the row-by-row read.
                isBusy = true;
                try
                {
                    this.ReadModbusData();
                }
                catch (Exception ex)
                {
                    // The drive did not answer: nothing is saved and the drive-loss check runs
                    // again. The power-off and reset flows (sender null) report it themselves.
                    isBusy = false;
                    if (sender == null)
                        throw;
                    MessageBox.Show("读取参数失败！\r\n" + ex.Message);
                    return;
                }
                // Only a read that completed every row saves the grid to the default file.
                this.WriteCSVTable(strPath);
                if (sender != null)
                    MessageBox.Show("读取参数成功！");

                isBusy = false;
            }
        }

        /// <summary>
        /// Modbus读取驱动器的寄存器
        /// </summary>
        private void ReadModbusData()
        {
            // Walks every grid row in order and reads one register per row, so the 0x000D register
            // is read again for each of its bit fields.
            richTextBox1.Clear();

            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                // A 10 ms pause on the UI thread between requests, so a read takes at least the
                // row count times 10 ms.
                Thread.Sleep(10);
                string strAddress = dgvRegister.Rows[i].Cells[2].Value.ToString();
                string strPAIndex = dgvRegister.Rows[i].Cells[3].Value.ToString();
                // Base-16 conversion accepts the "0x" prefix used in the CSV, so "0x000D" gives
                // 13.
                int address = Convert.ToInt32(strAddress, 16);
                ushort[] values = ModbusHelper.CreateInstance(PortName, BaudRate).ReadMulityRegisters(1, (ushort)address, 1);
                int res = values[0];

                // Rows sharing this register are told apart by position: rowIndex is the grid
                // index plus 5, so grid rows 8 to 13 map to cases 13 to 18 and rows 16 and 17 to
                // cases 21 and 22. Each case shifts and masks its field; for a register value of
                // 0x4030, case 13 gives (0x4030 >> 14) & 1 = 1 and case 14 gives (0x4030 >> 4) & 3
                // = 3.
                if (strAddress == "0x000D")//PA0D参数是组合的
                {
                    int rowIndex = i + 5;
                    // A 0x000D row at any other position gets 0.
                    res = 0;
                    switch (rowIndex)
                    {
                        case 13:
                            res = values[0] >> 14;
                            res = res & 1;
                            break;
                        case 14:
                            res = values[0] >> 4;
                            res = res & 3;
                            break;
                        case 15:
                            res = values[0] >> 3;
                            res = res & 1;
                            break;
                        case 16:
                            res = values[0] >> 2;
                            res = res & 1;
                            break;
                        case 17:
                            res = values[0] >> 8;
                            res = res & 3;
                            break;
                        case 18:
                            res = values[0] >> 1;
                            res = res & 1;
                            break;
                        case 21:
                            res = values[0] >> 11;
                            res = res & 3;
                            break;
                        case 22:
                            res = values[0] >> 6;
                            res = res & 1;
                            break;
                    }
                }
                // Cells 5 and 6 both get the value read, so right after a read the set value
                // matches the drive and a following write sends it back unchanged.
                dgvRegister.Rows[i].Cells[5].Value = res.ToString();
                dgvRegister.Rows[i].Cells[6].Value = res.ToString();
                richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  正在给") + strPAIndex + "组合读入值：" + res + "\n");
            }
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                MessageBox.Show("请连接串口！");
            else
            {
                isBusy = true;
                richTextBox1.Clear();
                int rowcount = dgvRegister.Rows.Count;
                // The whole 0x000D word is built across the loop below and starts from its fixed
                // bits, 0x2001.
                int res_PA0d = 0;
                res_PA0d += 0x2000;//PA0D参数功能选择寄存器的固定位设置
                res_PA0d += 0x0001;//PA0D参数功能选择寄存器的固定位设置

                // Rows are sent in grid order: other registers are written as their rows come up,
                // while the 0x000D word is sent once, when position 22 is reached.
                for (int i = 0; i < rowcount; i++)
                {
                    Thread.Sleep(10);
                    string address = dgvRegister.Rows[i].Cells[2].Value.ToString();
                    string data = dgvRegister.Rows[i].Cells[6].Value.ToString();
                    string PAIndex = dgvRegister.Rows[i].Cells[3].Value.ToString();
                    int iAddress = Convert.ToInt32(address, 16);

                    if (address == "0x000D")//PA0D参数是组合的
                    {
                        int rowIndex = i + 5;
                        richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  正在给") + PAIndex + "组合写入值：" + int.Parse(data) + "\n");

                        // Each field's set value is added at the same bit position the read takes
                        // it from; for example, 1 at case 13 adds 1 << 14 = 0x4000 and 3 at case
                        // 14 adds 3 << 4 = 0x30, giving 0x2001 + 0x4000 + 0x30 = 0x6031.
                        switch (rowIndex)
                        {
                            case 13:
                                res_PA0d += int.Parse(data) << 14;
                                break;
                            case 14:
                                res_PA0d += int.Parse(data) << 4;
                                break;
                            case 15:
                                res_PA0d += int.Parse(data) << 3;
                                break;
                            case 16:
                                res_PA0d += int.Parse(data) << 2;
                                break;
                            case 17:
                                res_PA0d += int.Parse(data) << 8;
                                break;
                            case 18:
                                res_PA0d += int.Parse(data) << 1;
                                break;
                            case 21:
                                res_PA0d += int.Parse(data) << 11;
                                break;
                            case 22:
                                // Case 22 is the last field and the word is written here, so only
                                // fields added before this point are included in it.
                                res_PA0d += int.Parse(data) << 6;
                                richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  正在给写入组合值：" + res_PA0d + "\n"));
                                try
                                {
                                    ModbusHelper.CreateInstance(PortName, BaudRate).WriteSignleRegister(1, (ushort)iAddress, (ushort)res_PA0d);
                                }
                                catch (Exception ex)
                                {
                                    isBusy = false;
                                    if (sender == null)
                                        throw;
                                    MessageBox.Show("写入数据失败！\r\n" + ex.Message);
                                    return;
                                }
                                break;
                        }
                    }
                    else
                    {
                        try
                        {
                            // A set value that does not parse as an integer, or does not fit 16
                            // bits, is logged and that row skipped; the cast to ushort wraps
                            // values outside 0..65535. A write the drive does not take ends the
                            // write as failed, with nothing saved.
                            int idata = int.Parse(data);
                            richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  正在给") + PAIndex + "写入值：" + idata + "\n");
                            ModbusHelper.CreateInstance(PortName, BaudRate).WriteSignleRegister(1, (ushort)iAddress, (ushort)idata);
                        }
                        catch (Exception ex)
                        {
                            richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  正在给") + PAIndex + "写入值时发生异常：" + ex.ToString() + "\n");
                            if (ex is FormatException || ex is OverflowException)
                                continue;
                            isBusy = false;
                            if (sender == null)
                                throw;
                            MessageBox.Show("写入数据失败！\r\n" + ex.Message);
                            return;
                        }
                    }
                }

                // Reached only when no register write failed, so the default file holds the values
                // the drive accepted.
                this.WriteCSVTable(strPath);
                if (sender != null)
                    MessageBox.Show("写入数据成功！");
                richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss fff  写入数据成功"));
                isBusy = false;
            }
        }

        //加载csv文件
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Replaces the grid with the chosen file while strPath stays the same, so the next
                // read or write saves over the default file and not the loaded one.
                this.ReadCSVTable(openFileDialog1.FileName);
            }
        }

        //读取csv文件中的数据填充至界面
        public void ReadCSVTable(string filename)
        {
            try
            {
                // The table must have columns with these names. If the file cannot be read, the
                // grid keeps its previous table; if a name is missing, the new table is already
                // bound but the column settings after that name are not applied.
                System.Data.DataTable table = FileHelper.ReadCSV(filename);
                dgvRegister.DataSource = table;
                dgvRegister.Columns["序号"].Visible = false;
                dgvRegister.Columns["通信地址"].Visible = false;
                dgvRegister.Columns["参数名"].Visible = false;
                dgvRegister.Columns["PA-xx"].ReadOnly = true;
                dgvRegister.Columns["上位机参数"].ReadOnly = true;
                dgvRegister.Columns["当前值"].ReadOnly = true;
                dgvRegister.Columns["默认值"].ReadOnly = true;
                dgvRegister.Columns["范围"].ReadOnly = true;
                dgvRegister.Columns["设置值"].ReadOnly = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        //将界面当前的数据导出到默认csv文件
        private void WriteCSVTable(string filename)
        {
            // Saves the bound table as it stands, including set values edited by hand.
            System.Data.DataTable table = dgvRegister.DataSource as System.Data.DataTable;
            FileHelper.WriteCSV(filename, table);
        }

        //导出参数（转存到其他csv文件，唯一的取值文件不变）
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Exports to the chosen file without changing strPath.
                string filename = saveFileDialog1.FileName;
                System.Data.DataTable dt = dgvRegister.DataSource as System.Data.DataTable;
                FileHelper.WriteCSV(filename, dt);

            }
        }
        #endregion

        #region 组合下拉框的实现
        private string strPath = string.Empty;
        /// <summary>
        /// Cell of the last selection; cmb_SelectedIndexChanged writes back to this cell, so it
        /// must stay valid while the drop-down is shown.
        /// </summary>
        private int ColumnIndex = 0;
        private int RowIndex = 0;
        /// <summary>
        /// btn and cmb live inside the grid and are only moved, filled and shown or hidden here.
        /// </summary>
        Button btn = new Button();
        ComboBox cmb = new ComboBox();
        List<string[]> ItemList = new List<string[]>();

        private void dgvRegister_SelectionChanged(object sender, EventArgs e)
        {
            // A null current cell, as dgvRegister_Scroll sets it, hides both editors.
            if (dgvRegister.CurrentCell != null)
            {
                ColumnIndex = dgvRegister.CurrentCell.ColumnIndex;
                RowIndex = dgvRegister.CurrentCell.RowIndex;
                // Any selected row needs non-null values in cells 2 and 6.
                string address = dgvRegister.Rows[RowIndex].Cells[2].Value.ToString();
                string data = dgvRegister.Rows[RowIndex].Cells[6].Value.ToString();
                // The drop-down appears only over column 6 of a 0x000D row; any other cell hides
                // it.
                if (ColumnIndex == 6 && address == "0x000D")//设置值，PAOD寄存器
                {
                    // Cell rectangle in grid coordinates. The drop-down is placed 50 px in from
                    // the left edge and made 50 px narrower, so the cell's own text stays visible
                    // on the left.
                    Rectangle rect = dgvRegister.GetCellDisplayRectangle(ColumnIndex, RowIndex, false);
                    // Clearing the source first lets the list be swapped for this row's choices.
                    cmb.DataSource = null;

                    cmb.Size = new Size(rect.Width - 50, rect.Height);
                    cmb.DropDownWidth = 250;
                    // Same row-to-field mapping as the read and the write: the position is the
                    // grid index plus 5.
                    int rowindex = RowIndex + 5;
                    switch (rowindex)
                    {
                        case 13:
                            cmb.DataSource = ItemList[0];
                            break;
                        case 14:
                            cmb.DataSource = ItemList[1];
                            break;
                        case 15:
                            cmb.DataSource = ItemList[2];
                            break;
                        case 16:
                            cmb.DataSource = ItemList[3];
                            break;
                        case 17:
                            cmb.DataSource = ItemList[4];
                            break;
                        case 18:
                            cmb.DataSource = ItemList[5];
                            break;
                        case 21:
                            cmb.DataSource = ItemList[6];
                            break;
                        case 22:
                            cmb.DataSource = ItemList[7];
                            break;
                    }
                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmb.Location = new Point(rect.X + 50, rect.Y);
                    cmb.Visible = true;
                    try
                    {
                        // Selects the item whose index equals the cell's number; a value that does
                        // not convert, or has no such item, leaves the selection as the data
                        // source set it.
                        cmb.SelectedIndex = Convert.ToInt16(data);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    btn.Visible = false;
                    cmb.Visible = false;
                }
            }
            else
            {
                btn.Visible = false;
                cmb.Visible = false;
            }
        }
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the index as an int; the write later reads it back through ToString and
            // int.Parse, so the index is the field value that gets sent.
            dgvRegister.Rows[RowIndex].Cells[ColumnIndex].Value = cmb.SelectedIndex;
        }
        #endregion

        #region 连接状态检测
        //串口连接状态监测设备
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs at the default Timer interval, since none is set, and shows on the serial panel
            // whether the shared port is open.
            if (PublicInfo.SerialPort != null && PublicInfo.SerialPort.IsOpen)
            {
                serialModule1.ConnectState(new MediatorEventArgs("", true, 0));
            }
            else
            {
                serialModule1.ConnectState(new MediatorEventArgs("", false, 0));
            }
        }

        /// <summary>
        /// True while a read, write, power-off or reset flow uses the port, and also after a failed
        /// poll; timer2 skips its check while it is set, and only a new connect or a finished flow
        /// clears it.
        /// </summary>
        bool isBusy = false;
        //驱动器的掉线检测,1000ms
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (isBusy)//正在操作中，跳过检测
                return;

            try
            {
                // Reads one register as a liveness check; the value is only printed.
                ushort[] values = ModbusHelper.CreateInstance(PortName, BaudRate).ReadMulityRegisters(1, 0x0002, 1);//掉线检测
                System.Console.WriteLine(values[0]);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
                System.Console.WriteLine("驱动器掉电后，需重新连接上位机!");
                // On a failed poll the link is closed and isBusy stays set, so polling stops until
                // the user connects again.
                ModbusHelper.CreateInstance(PortName, BaudRate).Close();

                isBusy = true;
            }

        }

        private void dgvRegister_Scroll(object sender, ScrollEventArgs e)
        {
            // The drop-down sits at a fixed place inside the grid and would no longer line up with
            // its cell after a scroll, so the selection is cleared and both editors are hidden.
            dgvRegister.CurrentCell = null;
            btn.Visible = false;
            cmb.Visible = false;
        }
        #endregion

        #region 读、写掉电参数，恢复出厂设置
        //读取掉电参数
        private void btnReadM_Click(object sender, EventArgs e)
        {
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                MessageBox.Show("请连接串口！");
            else
            {
                isBusy = true;
                // Base-16 conversion gives 0x7C = 124 here.
                int address = Convert.ToInt16("0x007C", 16);
                try
                {
                    // Writes 1 to that register, waits 5 s in a modal progress dialog, then reads
                    // every row; because sender is null, a failed read is rethrown to the catch
                    // below.
                    ModbusHelper.CreateInstance(PortName, BaudRate).WriteSignleRegister(1, (ushort)address, 1);
                    ProgressDialog pd = new ProgressDialog(5000);
                    pd.ShowDialog();
                    // Cleared before the call because btnRead_Click sets and clears it itself.
                    isBusy = false;
                    btnRead_Click(null, null);
                }
                catch (Exception ex)
                {
                    isBusy = false;
                    MessageBox.Show("读取掉电参数失败！\r\n" + ex.Message);
                    return;
                }
                // After the read, a further 1 s pause on the UI thread before the success message.
                Thread.Sleep(1000);
                MessageBox.Show("读取掉电参数成功！");
            }
        }

        //保存掉电参数
        private void btnSaveM_Click(object sender, EventArgs e)
        {
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                MessageBox.Show("请连接串口！");
            else
            {
                try
                {
                    // The set values are written to the drive first. With sender null, a failed
                    // register write throws to the catch below, while rows whose values do not
                    // parse are only logged and skipped.
                    btnWrite_Click(null, null);
                    Thread.Sleep(1000);

                    // btnWrite_Click cleared isBusy at its end, so it is set again for the save
                    // command and the wait that follows.
                    isBusy = true;
                    int address = Convert.ToInt16("0x007D", 16);
                    ModbusHelper.CreateInstance(PortName, BaudRate).WriteSignleRegister(1, (ushort)address, 1);
                }
                catch (Exception ex)
                {
                    isBusy = false;
                    MessageBox.Show("保存掉电参数失败！\r\n" + ex.Message);
                    return;
                }
                // The 5 s dialog runs only after the command was sent, and isBusy stays set until
                // the dialog closes.
                ProgressDialog pd = new ProgressDialog(5000);
                pd.ShowDialog();
                MessageBox.Show("保存掉电参数成功！");
                isBusy = false;
            }
        }

        //恢复出厂设置
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (PublicInfo.SerialPort == null || !PublicInfo.SerialPort.IsOpen)
                MessageBox.Show("请连接串口！");
            else
            {
                isBusy = true;
                // Base-16 conversion gives 0x7E = 126 here.
                int address = Convert.ToInt16("0x007E", 16);
                try
                {
                    ModbusHelper.CreateInstance(PortName, BaudRate).WriteSignleRegister(1, (ushort)address, 1);
                    // The reset waits 10 s, twice as long as the power-off operations, before the
                    // values are read back.
                    ProgressDialog pd = new ProgressDialog(10000);
                    pd.ShowDialog();
                    isBusy = false;
                    btnRead_Click(null, null);
                }
                catch (Exception ex)
                {
                    isBusy = false;
                    MessageBox.Show("恢复出厂设置失败！\r\n" + ex.Message);
                    return;
                }
                Thread.Sleep(1000);
                MessageBox.Show("恢复出厂设置成功！");
            }
        }
        #endregion
    }
}
