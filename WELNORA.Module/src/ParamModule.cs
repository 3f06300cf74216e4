/*
 * Shows drive parameters in a grid and moves the selected ones between the grid, CSV files and the
 * drive. SetParamDatas binds a ParamData list as the grid's DataSource, and the menu handlers all
 * work on that list or on the grid rows. Download and upload run on a background thread while a
 * modal ProgressDialog1 is shown, and they report back through the shared progress and failed
 * fields. ParamTree copies the rows of one ParamType from a DataTable, with rows of the same
 * GroupName kept together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Models;


namespace WELNORA.Module
{
    /// <summary>
    /// A user control that hosts the parameter grid. SetParamDatas must run before any handler that
    /// looks up grid columns by name.
    /// </summary>
    public class ParamModule : ModuleBase, IModule
    {
        private StatusStrip statusStrip1;
        protected DataGridViewEx dataGridView1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 导出参数ToolStripMenuItem;
        private ToolStripMenuItem 导入参数ToolStripMenuItem;
        private ToolStripMenuItem 更新UIToolStripMenuItem;
        private ToolStripMenuItem 下载参数ToolStripMenuItem;
        private ToolStripMenuItem 上传参数ToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private ToolStripMenuItem 全选ToolStripMenuItem;
        private ToolStripMenuItem 全不选ToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem 从站地址ToolStripMenuItem;
        private NumericUpDown numericUpDown1;
        private ToolStripMenuItem 保存掉电参数ToolStripMenuItem;
        private ToolStripMenuItem 保存掉电参数ToolStripMenuItem1;
        private ToolStripMenuItem 恢复出厂设置ToolStripMenuItem;

        /// <summary>
        /// Has to be the same list as the grid's DataSource, because the select handlers and the
        /// checkbox handler change it directly and then only refresh the grid.
        /// </summary>
        private List<ParamData> ParamDatas = new List<ParamData>();

        private IContainer components = null;

        public ParamModule()
        {
            InitializeComponent();
        }
        #region IModule 成员

        public void StartModule()
        {
        }

        public void CloseModule()
        {
        }

        #endregion

        public override void SetMediator(AbstractMediator mediator)
        {
            base.SetMediator(mediator);
            // NumericUpDown1 has a Maximum of 127, so PublicInfo.SlaveId must be 0 to 127 here.
            // Setting Value raises ValueChanged, which writes the id back to PublicInfo.
            numericUpDown1.Value = PublicInfo.SlaveId;

            // The connection state is checked only when the mediator is set, so the upload and
            // download items do not follow later connection changes.
            if (!PublicInfo.SerialState)//与驱动器断开连接
            {
                上传参数ToolStripMenuItem.Enabled = false;
                下载参数ToolStripMenuItem.Enabled = false;
            }
            else
            {
                上传参数ToolStripMenuItem.Enabled = true;
                下载参数ToolStripMenuItem.Enabled = true;
            }

        }

        /// <summary>
        /// Every listed column must exist as a ParamData property, or the name lookup returns null
        /// and the call throws. Value is read-only, so values change only through import and
        /// upload.
        /// </summary>
        public void SetParamDatas(List<ParamData> list)
        {
            ParamDatas = list;
            this.dataGridView1.DataSource = ParamDatas;
            this.dataGridView1.Columns["GroupName"].ReadOnly = true;
            this.dataGridView1.Columns["DriveName"].ReadOnly = true;
            this.dataGridView1.Columns["Name"].ReadOnly = true;
            this.dataGridView1.Columns["Address"].ReadOnly = true;
            this.dataGridView1.Columns["Value"].ReadOnly = true;
            this.dataGridView1.Columns["StartBit"].ReadOnly = true;
            this.dataGridView1.Columns["Length"].ReadOnly = true;

            // The columns are only hidden, so FilterParameter and ReadThread still read StartBit
            // and Length from the cells.
            if (!PublicInfo.Alpha)
            {
                this.dataGridView1.Columns["StartBit"].Visible = false;
                this.dataGridView1.Columns["Length"].Visible = false;
            }
        }

        private void 导出参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default name is the bus type, then a space, then a 14-digit timestamp.
            this.saveFileDialog1.FileName = PublicInfo.BUS1Type + DateTime.Now.ToString(" yyyyMMddHHmmss");
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                List<ParamData> list = this.dataGridView1.DataSource as List<ParamData>;
                // Only rows whose checkbox is set are written to the file.
                List<ParamData> listSelected = list.Where(m => m.Selected == true).ToList();//筛选选中的参数
                DataTable dt = listSelected.ToDataTable();
                FileHelper.WriteCSV(this.saveFileDialog1.FileName, dt);
            }
        }

        private void 导入参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = FileHelper.ReadCSV(this.openFileDialog1.FileName);
                // A file row matches a grid row only if both Address and Name are equal, and only
                // the first match takes the value. File rows that match nothing are ignored.
                List<ParamData> list = dt.ConvertTo<ParamData>() as List<ParamData>;
                // Everything is cleared first, so after the import only the matched rows stay
                // selected.
                全不选ToolStripMenuItem_Click(null, null);
                ParamDatas = this.dataGridView1.DataSource as List<ParamData>;
                for (int i = 0; i < list.Count; i++)
                {
                    for (int j = 0; j < ParamDatas.Count; j++)
                    {
                        if ((ParamDatas[j].Address == list[i].Address) && (list[i].Name == ParamDatas[j].Name))
                        {
                            ParamDatas[j].Value = list[i].Value;
                            ParamDatas[j].Selected = true;
                            break;
                        }
                    }
                }
                this.dataGridView1.DataSource = ParamDatas;
                this.dataGridView1.Refresh();
                
            }
        }

        public List<ParamData> GetParamDatas()
        {
            return this.dataGridView1.DataSource as List<ParamData>;
        }

        ProgressDialog1 progress = null;
        // Set by the read and write threads when a register read or write fails.
        bool failed = false;

        /// <summary>
        /// Packs the selected rows into register values on the UI thread, then writes them on a
        /// worker thread while the modal dialog blocks the handler.
        /// </summary>
        private void 下载参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dictionary<string, Data> dict = FilterParameter(); //筛选选中的参数
            progress = new ProgressDialog1(dict.Count );
            Thread thread = new Thread(this.WriteThread)
            {
                IsBackground = true 
            };
            failed = false;
            thread.Start(dict);
           progress.ShowDialog();
            // The dialog closes as the last register is sent, so the thread ends before a failure
            // is reported.
            thread.Join();
            if (failed) MessageBox.Show("下载数据异常，请重新下载！");
        }

        //筛选参数
        private Dictionary<string, Data> FilterParameter()
        {
            // Rows that share an address string are merged into one register value. The strings
            // are compared as text, so two spellings of the same hex address give two writes.
            Dictionary<string, Data> dict = new Dictionary<string, Data>();

            for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
            {
                // The Selected cell is tested as text, so any value other than "false" in any
                // letter case counts as selected.
                if (this.dataGridView1.Rows[j].Cells["Selected"].Value.ToString().ToUpper() == "FALSE")
                {
                    continue;
                }

                string address = this.dataGridView1.Rows[j].Cells["Address"].Value.ToString();
                int setvalue = Convert.ToInt32(this.dataGridView1.Rows[j].Cells["Value"].Value.ToString());
                int StartBit = Convert.ToInt32(this.dataGridView1.Rows[j].Cells["StartBit"].Value.ToString());
                int length = Convert.ToInt32(this.dataGridView1.Rows[j].Cells["Length"].Value.ToString());
                // Builds length one-bits. Example: length 3 gives 7. Then shifted by StartBit 4
                // gives 0x70, and inverted it clears bits 4 to 6.
                int mask = 0;
                for (int k = 0; k < length; k++)
                {
                    mask += (1 << k);
                }
                mask = ~(mask << StartBit);
                if (dict.ContainsKey(address))
                {
                    Data d = dict[address];
                    // Clears this row's field in the merged value and adds the new field. Example:
                    // 0x0F with StartBit 4 and setvalue 5 gives (0x0F & ~0x70) + 0x50 = 0x5F.
                    d.value = (dict[address].value & mask) + (setvalue << StartBit);
                    d.rows.Add(j);
                    // Storing d back keeps the change whether Data is a class or a struct.
                    dict[address] = d;
                }
                else
                {
                    Data d = new Data();
                    // The width comes from the first selected row at the address. Later rows at
                    // the same address do not change it.
                    d.length = length;   
                    d.rows.Add(j);
                    // Bits at this address that belong to no selected row start at 0 and are
                    // written as 0.
                    d.value = setvalue << StartBit;
                    dict.Add(address, d);
                }
            }
            return dict;
        }

        //写线程
        private void WriteThread(object obj)
        {
            // Progress counts registers, not rows, which matches the dict.Count passed to the
            // dialog.
            Dictionary<string, Data> dict = obj as Dictionary<string, Data>;
            int i = 0;
            foreach (var k in dict)
            {
                i++;
                progress.UpdateProgress(i);
                // The address text is parsed as hex. For example, "10" becomes register 16.
                ushort address = (ushort)Convert.ToInt32(k.Key, 16);
                int ret = 0;
                // Any length other than 32 is sent as one register, and only the low 16 bits are
                // kept.
                if (k.Value.length != 32)//说明参数长度是16位
                {
                     ushort setvalue = (ushort)k.Value.value;
                     ret = Mediator.Write(address, setvalue);
                }
                else//32位
                {
                    // The high word goes first. Example: 0x00012345 is sent as {0x0001, 0x2345}.
                    ushort[]  setvalue = new ushort[2] ;
                    setvalue[0] = (ushort)(k.Value.value >> 16);
                    setvalue[1] = (ushort)(k.Value.value);
                    ret = Mediator.Write(address, setvalue, 2);
                }
                // A failed write does not stop the loop, so the remaining registers are still
                // written.
                if (ret != 0) failed = true;
            }
        }

        private void 上传参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog maximum is the full row count, because ReadThread reports progress for
            // unselected rows too.
            progress = new ProgressDialog1(this.dataGridView1.Rows.Count);
            Thread thread = new Thread(ReadThread)
            {
                IsBackground = true 
            };
            failed = false;
            thread.Start();   
            progress.ShowDialog();
            thread.Join();
            if (failed) MessageBox.Show("上传数据异常，请重新上传！");
        }

        /// <summary>
        /// 读线程
        /// </summary>
        private void ReadThread()
        {
            // Results are collected here by row index and applied to the grid only at the end, on
            // the UI thread.
            Dictionary<int, ReadData> dict = new Dictionary<int, ReadData>();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                // Progress is updated before the skip, so it reaches Rows.Count even when the last
                // rows are not selected.
                progress.UpdateProgress(i + 1);
                if (this.dataGridView1.Rows[i].Cells["Selected"].Value.ToString().ToUpper() == "FALSE")
                {
                    continue;
                }
                string address = this.dataGridView1.Rows[i].Cells["Address"].Value.ToString();
                int StartBit = Convert.ToInt32(this.dataGridView1.Rows[i].Cells["StartBit"].Value.ToString());
                int length = Convert.ToInt32(this.dataGridView1.Rows[i].Cells["Length"].Value.ToString());
                // This mask is not shifted. The register value is shifted right by StartBit first,
                // and then this mask is applied.
                int mask = 0;
                for (int j = 0; j < length; j++)//计算AND值
                {
                    mask += (1 << j);
                }
                
                // Stays -1 unless a read actually runs. Any value other than 0 counts as a
                // failure.
                int state = -1;
                ushort addr = (ushort)Convert.ToInt32(address,16);
                int value = 0;
                if (length != 32)//说明参数长度是16位
                {
                    ushort readvalue = 0;
                    // If there is no mediator, state stays -1 and the row is reported as failed.
                    if (Mediator != null) state = Mediator.Read(addr, ref readvalue);
                    value = readvalue;
                }
                else//32位
                {
                    ushort[] readvalue = new ushort[2];
                    if (Mediator != null) state = Mediator.Read(addr, ref readvalue, 2);
                    // Joins the words high first, as WriteThread splits them. Example: {0x0001,
                    // 0x2345} gives 0x12345.
                    value = readvalue[0] * 0x10000 + readvalue[1];
                }
                if (state != 0) failed = true;
                // Each selected row gets its own read, even when several rows share one register.
                dict.Add(i, new ReadData()
                {
                    RowIndex = i,
                    StartBit = StartBit,
                    MyAnd = mask,
                    Value = value,
                    Result = state,
                });
                // Pauses 10 ms between reads of selected rows.
                Thread.Sleep(10);
            }
            // BeginInvoke queues the grid update on the UI thread. It runs once that thread
            // handles messages again, which is no earlier than after Join returns in the click
            // handler.
            this.BeginInvoke(new Action(() =>
            {
                foreach (var k in dict.Keys)
                {
                    // A failed read keeps the row's value.
                    if (dict[k].Result != 0) continue;
                    // Extracts the field. Example: register 0xDF, StartBit 4, MyAnd 7 gives (0xDF
                    // >> 4) & 7 = 5. The column is bound to the int Value, so it takes a number.
                    this.dataGridView1.Rows[k].Cells["Value"].Value = (dict[k].Value >> dict[k].StartBit) & dict[k].MyAnd;
                }
            }));

        }

        /// <summary>
        /// Setting CurrentCell to null ends any cell edit, so the edit does not overwrite the new
        /// flags when the grid is refreshed.
        /// </summary>
        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.dataGridView1.CurrentCell = null;
            foreach (var item in ParamDatas)
            {
                item.Selected = true;
            }
            this.dataGridView1.ClearSelection();
            this.dataGridView1.Refresh();
        }

        /// <summary>
        /// Also called by the import handler with null arguments to clear the selection before
        /// matching.
        /// </summary>
        private void 全不选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.dataGridView1.CurrentCell = null;
            foreach (var item in ParamDatas)
            {
                item.Selected = false;
            }
            this.dataGridView1.ClearSelection();
            this.dataGridView1.Refresh();
        }


        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_Click(object sender, EventArgs e)
        {

        }


       private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Column 0 toggles the clicked row. Then every row whose JoinTag equals the clicked row's,
        /// including the row itself, takes the same flag, so joined parameters are selected
        /// together.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                ParamDatas[e.RowIndex].Selected = !ParamDatas[e.RowIndex].Selected;
                for (int i = 0; i < ParamDatas.Count; i++)//对复合体中的所有参数进行操作
                {
                    if (ParamDatas[i].JoinTag == ParamDatas[e.RowIndex].JoinTag)
                    {
                        ParamDatas[i].Selected = ParamDatas[e.RowIndex].Selected;
                    }
                }
                this.dataGridView1.Refresh();
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The control's range is 0 to 127, so the cast to byte keeps the value unchanged.
            PublicInfo.SlaveId = (byte)numericUpDown1.Value;
        }

       
        private void ParamModule_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. NumericUpDown1 sits over the menu strip at x 458, next to
        /// the slave-address menu item, which has no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.numericUpDown1 = new NumericUpDown();
            this.dataGridView1 = new DataGridViewEx();
            this.menuStrip1 = new MenuStrip();
            this.全选ToolStripMenuItem = new ToolStripMenuItem();
            this.全不选ToolStripMenuItem = new ToolStripMenuItem();
            this.导出参数ToolStripMenuItem = new ToolStripMenuItem();
            this.导入参数ToolStripMenuItem = new ToolStripMenuItem();
            this.下载参数ToolStripMenuItem = new ToolStripMenuItem();
            this.上传参数ToolStripMenuItem = new ToolStripMenuItem();
            this.从站地址ToolStripMenuItem = new ToolStripMenuItem();
            this.更新UIToolStripMenuItem = new ToolStripMenuItem();
            this.保存掉电参数ToolStripMenuItem = new ToolStripMenuItem();
            this.保存掉电参数ToolStripMenuItem1 = new ToolStripMenuItem();
            this.恢复出厂设置ToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "(*.csv)|*.csv";
            this.openFileDialog1.Title = "导入参数";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "(*.csv)|*.csv";
            this.saveFileDialog1.Title = "导出参数";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(458, 2);
            this.numericUpDown1.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(71, 21);
            this.numericUpDown1.TabIndex = 6;
            this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.ActiveBorder;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeight = 32;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 25);
            this.dataGridView1.Margin = new Padding(0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 52;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(847, 438);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.Click += new EventHandler(this.dataGridView1_Click);
            this.dataGridView1.MouseClick += new MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.全选ToolStripMenuItem,
            this.全不选ToolStripMenuItem,
            this.导出参数ToolStripMenuItem,
            this.导入参数ToolStripMenuItem,
            this.下载参数ToolStripMenuItem,
            this.上传参数ToolStripMenuItem,
            this.从站地址ToolStripMenuItem,
            this.更新UIToolStripMenuItem,
            this.保存掉电参数ToolStripMenuItem,
            this.保存掉电参数ToolStripMenuItem1,
            this.恢复出厂设置ToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(847, 25);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new Size(44, 21);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 全不选ToolStripMenuItem
            // 
            this.全不选ToolStripMenuItem.Name = "全不选ToolStripMenuItem";
            this.全不选ToolStripMenuItem.Size = new Size(56, 21);
            this.全不选ToolStripMenuItem.Text = "全不选";
            this.全不选ToolStripMenuItem.Click += new EventHandler(this.全不选ToolStripMenuItem_Click);
            // 
            // 导出参数ToolStripMenuItem
            // 
            this.导出参数ToolStripMenuItem.Name = "导出参数ToolStripMenuItem";
            this.导出参数ToolStripMenuItem.Size = new Size(68, 21);
            this.导出参数ToolStripMenuItem.Text = "导出参数";
            this.导出参数ToolStripMenuItem.Click += new EventHandler(this.导出参数ToolStripMenuItem_Click);
            // 
            // 导入参数ToolStripMenuItem
            // 
            this.导入参数ToolStripMenuItem.Name = "导入参数ToolStripMenuItem";
            this.导入参数ToolStripMenuItem.Size = new Size(68, 21);
            this.导入参数ToolStripMenuItem.Text = "导入参数";
            this.导入参数ToolStripMenuItem.Click += new EventHandler(this.导入参数ToolStripMenuItem_Click);
            // 
            // 下载参数ToolStripMenuItem
            // 
            this.下载参数ToolStripMenuItem.Name = "下载参数ToolStripMenuItem";
            this.下载参数ToolStripMenuItem.Size = new Size(68, 21);
            this.下载参数ToolStripMenuItem.Text = "下载参数";
            this.下载参数ToolStripMenuItem.Click += new EventHandler(this.下载参数ToolStripMenuItem_Click);
            // 
            // 上传参数ToolStripMenuItem
            // 
            this.上传参数ToolStripMenuItem.Name = "上传参数ToolStripMenuItem";
            this.上传参数ToolStripMenuItem.Size = new Size(68, 21);
            this.上传参数ToolStripMenuItem.Text = "上传参数";
            this.上传参数ToolStripMenuItem.Click += new EventHandler(this.上传参数ToolStripMenuItem_Click);
            // 
            // 从站地址ToolStripMenuItem
            // 
            this.从站地址ToolStripMenuItem.Name = "从站地址ToolStripMenuItem";
            this.从站地址ToolStripMenuItem.Size = new Size(80, 21);
            this.从站地址ToolStripMenuItem.Text = "从站地址：";
            // 
            // 更新UIToolStripMenuItem
            // 
            this.更新UIToolStripMenuItem.Checked = true;
            this.更新UIToolStripMenuItem.CheckState = CheckState.Checked;
            this.更新UIToolStripMenuItem.Name = "更新UIToolStripMenuItem";
            this.更新UIToolStripMenuItem.Size = new Size(69, 21);
            this.更新UIToolStripMenuItem.Text = "更新到UI";
            this.更新UIToolStripMenuItem.Visible = false;
            // 
            // 保存掉电参数ToolStripMenuItem
            // 
            this.保存掉电参数ToolStripMenuItem.Name = "保存掉电参数ToolStripMenuItem";
            this.保存掉电参数ToolStripMenuItem.Size = new Size(72, 21);
            this.保存掉电参数ToolStripMenuItem.Text = "             ";
            // 
            // 保存掉电参数ToolStripMenuItem1
            // 
            this.保存掉电参数ToolStripMenuItem1.Name = "保存掉电参数ToolStripMenuItem1";
            this.保存掉电参数ToolStripMenuItem1.Size = new Size(92, 21);
            this.保存掉电参数ToolStripMenuItem1.Text = "保存掉电参数";
            this.保存掉电参数ToolStripMenuItem1.Visible = false;
            // 
            // 恢复出厂设置ToolStripMenuItem
            // 
            this.恢复出厂设置ToolStripMenuItem.Name = "恢复出厂设置ToolStripMenuItem";
            this.恢复出厂设置ToolStripMenuItem.Size = new Size(92, 21);
            this.恢复出厂设置ToolStripMenuItem.Text = "恢复出厂设置";
            this.恢复出厂设置ToolStripMenuItem.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new Point(0, 463);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(847, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ParamModule
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "ParamModule";
            this.Size = new Size(847, 485);
            this.Load += new EventHandler(this.ParamModule_Load);
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Holds a DataTable and serves filtered copies of it.
    /// </summary>
    public class ParamTree
    {
        DataTable DataTable = new DataTable();

        public ParamTree() { }

        public ParamTree(DataTable dt)
            : this()
        {
            this.DataTable = dt;
        }

        /// <summary>
        /// Returns a copy with all columns typed as string, holding only the rows whose ParamType
        /// equals keyName. Each GroupName's rows are kept together, and groups appear in the order
        /// they first show up. Example: rows A1, B1, A2 become A1, A2, B1.
        /// </summary>
        public DataTable GetDataTable(string keyName)
        {
            DataTable dt = new DataTable();
            for (int j = 0; j < this.DataTable.Columns.Count; j++)
            {
                dt.Columns.Add(this.DataTable.Columns[j].ColumnName, typeof(string));
            }
            List<string> listGroup = new List<string>();//将所有的分组存入
            foreach (DataRow dr in this.DataTable.Rows)
            {
                if (dr["ParamType"].ToString() != keyName)
                {
                    continue;
                }
                string group = dr["GroupName"].ToString();
                // A group that was already copied is skipped, so its rows are not added twice.
                if (listGroup.Contains(group))
                {
                    continue;
                }
                listGroup.Add(group);
                foreach (DataRow drr in this.DataTable.Rows)
                {
                    string g = drr["GroupName"].ToString();
                    if (group == g && drr["ParamType"].ToString()==keyName)
                    {
                        DataRow newdr = dt.NewRow();
                        for (int j = 0; j < this.DataTable.Columns.Count; j++)
                        {
                            newdr[j] = drr[j];
                        }
                        dt.Rows.Add(newdr);
                    }
                }
            }
            return dt;
        }

        public DataColumnCollection GetDataColumn()
        {
            // Returns the held table's own column collection, not a copy.
            return this.DataTable.Columns;
        }
    }

    /// <summary>
    /// Creates an empty dictionary of ParamGroup values keyed by string.
    /// </summary>
    public class ParamClass
    {
        Dictionary<string, ParamGroup> Groups;

        public ParamClass()
        {
            this.Groups = new Dictionary<string, ParamGroup>();
        }
    }

    /// <summary>
    /// Creates an empty dictionary of DataRow values keyed by string.
    /// </summary>
    public class ParamGroup
    {
        Dictionary<string, System.Data.DataRow> Params;

        public ParamGroup()
        {
            this.Params = new Dictionary<string, System.Data.DataRow>();
        }
    }
}
