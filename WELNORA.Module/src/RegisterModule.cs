/*
 * Shows one category of device register parameters in a grid built from a SQLite parameter table,
 * and moves their values between the grid, CSV files and the device through a mediator. Each
 * parameter is a bit field, given by start bit and length, inside a register at a hex address.
 * Reads extract the field; writes merge every field sharing an address into the last word read,
 * which is kept in the set-value cell's Tag. Bulk actions are raised through OperateHandler, while
 * the per-row buttons call the mediator directly. StartModule must run first, because it builds
 * the columns and looks up the column indexes everything else uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Controls;
using WELNORA.Dialogs;
using WELNORA.Models;

namespace WELNORA.Module
{
    public partial class RegisterModule : ModuleBase, IModule, IBusParam
    {
        /// <summary>
        /// Column positions in dgvRegister, filled by SetColumnsIndexInit once the grid is built.
        /// Until then they stay 0 (RateIndex 1), so reads, writes or edits before StartModule would
        /// address the wrong columns.
        /// </summary>
        protected int AddressIndex = 0;   //地址列索引
        protected int SetValueIndex = 0;   //设置值列索引
        protected int CurValueIndex = 0;   //当前值列索引
        /// <summary>
        /// ColIndex and RowIndex hold the current cell as last recorded by
        /// dgvRegister_SelectionChanged. The combo handler writes into that cell, and CellBeginEdit
        /// and CellEndEdit take the address and options from that row.
        /// </summary>
        protected int ColIndex= 0;
        protected int RowIndex = 0;
        /// <summary>
        /// Position of the Option column. Its '|'-separated items decide whether the set value is
        /// picked from the overlay combo box instead of typed.
        /// </summary>
        protected int ItemIndex= 0;
        protected int StartIndex = 0;     //起始位列索引
        protected int LengthIndex = 0;    //bit长度列索引
        protected int PermitIndex = 0;    //访问权限列索引
        protected int NameIndex = 0;    //参数名称列索引
        protected int RangeIndex=0;  //设置值范围列索引
        protected int VisibleIndex = 0;  //显隐性列索引
        protected int RateIndex = 1; //倍率列索引
        protected int WriteIndex = 0; //写列索引
        protected int ReadIndex = 0; //读列索引
        /// <summary>
        /// Full path of the parameter database, built in StartModule from the application folder
        /// and the DefaultFile setting.
        /// </summary>
        protected string strPath = "";
        /// <summary>
        /// Category of parameters this control shows. InitDataGridView filters the table by it, CSV
        /// import only takes rows of this type, and BtnReadInvoker picks its read request from it.
        /// </summary>
        string paramType = "基础参数";

        /// <summary>
        /// Receives every OperateEnum request raised by the buttons and by BtnReadInvoker. When
        /// nothing is attached, those actions do nothing.
        /// </summary>
        public EventHandler OperateHandler = null;
        /// <summary>
        /// Overlay controls added to dgvRegister in StartModule. cmb is laid over a set-value cell
        /// whose parameter has options, and both are hidden when the grid scrolls, resizes or the
        /// selection leaves such a cell.
        /// </summary>
        private Button btn =new Button();
        ComboBox cmb=new ComboBox();

        #region 构造函数
        public RegisterModule()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Copies the part of the chosen item before its first '-' into the cell recorded by
        /// SelectionChanged, so an item "3-x" stores "3". The row is then recolored, since the set
        /// value may now differ from the current one.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvRegister.Rows[RowIndex].Cells[ColIndex].Value = cmb.Text.Split('-')[0];           
            DisplayCellColor(RowIndex);
        }

        #region 属性定义
        /// <summary>
        /// The setter only stores the value; it has to be set before StartModule, because the rows
        /// are filtered by it only while the grid is built.
        /// </summary>
        public string ParamType
        {
            get { return paramType; }
            set { paramType = value; }
        }
        #endregion

        #region 变频器数据源
        /// <summary>
        /// 初始化数据列信息  
        /// </summary>
        /// <param name="filename"></param>
        public void InitDataGridView(string filename)
        {
            try
            {
                // Reads RegisterParamTable from the database named by the DefaultFile setting and
                // publishes it in PublicInfo.RegParamTable, even when the read gives null, before
                // any column exists.
                string dbpath = GlobalHelper.ReadSettings("DefaultFile");
                DataTable dt = SqliteHelper1.GetTableData("RegisterParamTable", dbpath);
                PublicInfo.RegParamTable = dt;
                if (dt == null) return;
                //读取数据库    

                ParamTree p = new ParamTree(dt);
                DataTable dataTable = p.GetDataTable(ParamType);
                //初始化GridView 参数列内容
                DataGridViewGroupColumn cName = new DataGridViewGroupColumn();
                // Column 0 is a group column holding either a group header cell or a child cell.
                // Naming it ParamName means the table's ParamName column is not added a second
                // time as text.
                cName.Name = "ParamName";
                dgvRegister.Columns.Add(cName);

                // Every other table column becomes a text column in table order. Grid column j
                // therefore matches table column j when ParamName is the table's first column,
                // which the value copy further down relies on.
                for (int i = 0; i < dataTable.Columns.Count; i++)
                {
                    if (dataTable.Columns[i].ColumnName != "ParamName")
                    {
                        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                        column.Name = dataTable.Columns[i].ColumnName;
                        dgvRegister.Columns.Add(column);
                    }
                }

                // Read and Write are added last. The row loop finds them as Columns.Count-2 and
                // Count-1 and stops copying table values before them.
                DataGridViewTextBoxColumn cRead = new DataGridViewTextBoxColumn();
                cRead.Name = "Read";
                cRead.HeaderText = GetLanguageText("Read");
                dgvRegister.Columns.Add(cRead);
                DataGridViewTextBoxColumn cWrite = new DataGridViewTextBoxColumn();
                cWrite.Name = "Write";
                cWrite.HeaderText = GetLanguageText("Write");
                dgvRegister.Columns.Add(cWrite);

                //生成行和列
                string parentGroup = "";            
                int rowIndex = 0;
                DataGridViewGroupCell parentCell = new DataGridViewGroupCell();

                // Trace: table rows A1 and A2 in group A and B1 in group B give grid rows [A], A1,
                // A2, [B], B1. When the group changes, a header row is added and i is stepped
                // back, so the same table row is processed again as a child under the new header.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    rowIndex = dgvRegister.Rows.Add();
                    // A new header starts whenever GroupName differs from the previous row's. A
                    // group whose rows are not consecutive in the filtered table therefore appears
                    // under two headers.
                    if (dataTable.Rows[i]["GroupName"].ToString() != parentGroup)
                    {
                        parentGroup = dataTable.Rows[i]["GroupName"].ToString();
                        parentCell = new DataGridViewGroupCell();
                        parentCell.Value = parentGroup;
                        parentCell.Tag = parentGroup;
                        dgvRegister.Rows[rowIndex].Cells[0] = parentCell;
                        // Header rows keep their Address cell empty. The register reads and
                        // writes, the exchange methods and the edit handlers skip rows whose
                        // Address is null, and that is how headers are told apart from parameters.
                        dgvRegister.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Gray;
                        i--;
                    }
                    else// 属性
                    {
                        DataGridViewGroupCell childCell = new DataGridViewGroupCell();
                        dgvRegister.Rows[rowIndex].Cells[0] = childCell;
                        dgvRegister.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                        childCell.Value = dataTable.Rows[i]["ParamName"];
                        parentCell.AddChildCell(childCell);

                        // Copies table columns 1 up to the Read column into the same grid
                        // positions. If Address, SetValue and CurValue follow ParamName in the
                        // table, grid columns 1 to 3 receive them.
                        for (int j = 1; j < dgvRegister.Columns.Count-2; j++)
                        {
                            dgvRegister.Rows[rowIndex].Cells[j].Value = dataTable.Rows[i][j];
                        }
                        // Only parameter rows get Read and Write button cells. A click in those
                        // columns on a header row still reaches WriteSingleDgvRow or
                        // ReadSingleDgvRow, which return on the null Address.
                        DataGridViewButtonCell read = new DataGridViewButtonCell();
                        read.Value = GetLanguageText("Read");
                        dgvRegister.Rows[rowIndex].Cells[dgvRegister.Columns.Count-2] = read;
                        DataGridViewButtonCell write = new DataGridViewButtonCell();
                        write.Value = GetLanguageText("Write");
                        dgvRegister.Rows[rowIndex].Cells[dgvRegister.Columns.Count-1] = write;
                        // Rows flagged Visible FALSE are hidden unless PublicInfo.Alpha is set.
                        // Hidden rows are skipped by the bulk read and write, the per-address
                        // merge and the exchange methods.
                        if (dataTable.Rows[i]["Visible"].ToString().ToUpper()== "FALSE"&&!PublicInfo.Alpha) dgvRegister.Rows[rowIndex].Visible = false;
                        // A row is hidden when its upper-cased Diff text contains the current
                        // BUS1Type and that type is one of those listed. A Diff containing both
                        // SSD2505PR and YKD2204PR hides the row for either bus type.
                        if (   ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("ESS57-R")) && (PublicInfo.BUS1Type == "ESS57-R"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("SSD2505PR")) && (PublicInfo.BUS1Type == "SSD2505PR"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("SSD2608PR")) && (PublicInfo.BUS1Type == "SSD2608PR"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YKD2608PR")) && (PublicInfo.BUS1Type == "YKD2608PR"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YKD2405PR")) && (PublicInfo.BUS1Type == "YKD2405PR"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YKD2204PR")) && (PublicInfo.BUS1Type == "YKD2204PR"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YSS57-C")) && (PublicInfo.BUS1Type == "YSS57-C"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("ESS57-C")) && (PublicInfo.BUS1Type == "ESS57-C"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("SSD2505PC")) && (PublicInfo.BUS1Type == "SSD2505PC"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YSS57-R")) && (PublicInfo.BUS1Type == "YSS57-R"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("SSD2608PC")) && (PublicInfo.BUS1Type == "SSD2608PC"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YKD2405PC")) && (PublicInfo.BUS1Type == "YKD2405PC"))
                            || ((dataTable.Rows[i]["Diff"].ToString().ToUpper().Contains("YKD2608PC")) && (PublicInfo.BUS1Type == "YKD2608PC")))
                            dgvRegister.Rows[rowIndex].Visible = false;//新增，减少差异
                    }
                }

                // Each helper catches its own errors, so a missing column stops only the rest of
                // that helper. SetColumnsIndexInit has to come after all columns are added,
                // because it records their final positions.
                SetColumnsHeaderText();
                SetColumnsVisible();
                SetColumnsWidth();
                SetColumnsRWPermission();
                SetColumnsNotSortable();

                SetColumnsIndexInit();
            }
            catch (Exception ex)
            {
                // A failure while building shows the full exception text and leaves the grid as
                // far as it got. SetColumnsIndexInit is then not reached, so the index fields keep
                // their defaults.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置列标题
        /// </summary> 
        protected virtual void SetColumnsHeaderText()
        {
            try
            {
                // Virtual, so a derived module can caption its own columns. A lookup by name of a
                // column the table lacks throws, and the catch then skips the remaining captions.
                dgvRegister.Columns["ParamName"].HeaderText = "上位机参数";
                dgvRegister.Columns["CurValue"].HeaderText = "当前值";
                dgvRegister.Columns["SetValue"].HeaderText = "设置值";
                dgvRegister.Columns["Defaults"].HeaderText = "默认值";
                dgvRegister.Columns["Range"].HeaderText = "设置值范围";
            }
            catch (Exception ex)
            {
             MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置列宽度
        /// </summary> 
        protected virtual void SetColumnsWidth()
        {
            try
            {
                // The designer sets AutoSizeColumnsMode to Fill, so the shares come from
                // FillWeight. ParamName gets 130, Read 50 and Write 60, against 100 for each
                // column left at the default.
                dgvRegister.Columns["ParamName"].Width = 230;  dgvRegister.Columns["ParamName"].FillWeight = 130; //4  新界面设置宽度参数
                dgvRegister.Columns["Read"].Width = 50; dgvRegister.Columns["Read"].FillWeight = 50; 
                dgvRegister.Columns["Write"].Width = 60; dgvRegister.Columns["Write"].FillWeight = 60;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置列显示状态
        /// </summary>
        protected virtual void SetColumnsVisible()
        {
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any case and gives false for a
                // null setting. Any other text throws here, before a single column is hidden.
                bool paVisible = Convert.ToBoolean(GlobalHelper.ReadSettings("PA_Visible"));
                dgvRegister.Columns["FormName"].Visible = false;
                dgvRegister.Columns["Description"].Visible = false;
                dgvRegister.Columns["Visible"].Visible = false;
                dgvRegister.Columns["uniqueId"].Visible = false;
                dgvRegister.Columns["SerialNo"].Visible = false;
                dgvRegister.Columns["ParamType"].Visible = false;       dgvRegister.Columns["GroupName"].Visible = false;
                if (!PublicInfo.Alpha )
                {
                    // The address and bit-layout columns stay visible only when PublicInfo.Alpha
                    // is set.
                    dgvRegister.Columns["Address"].Visible = false;
                    dgvRegister.Columns["StartBit"].Visible = false;
                    dgvRegister.Columns["BitLength"].Visible = false;
                    dgvRegister.Columns["CANIndex"].Visible = false;
                    dgvRegister.Columns["Subindex"].Visible = false;

                }               
                dgvRegister.Columns["RegName"].Visible = false;
                dgvRegister.Columns["PA_XX"].Visible = false;
                dgvRegister.Columns["Option"].Visible = false;

                // PA_XX is hidden just above and then set from PA_Visible, so the setting decides
                // its visibility.
                dgvRegister.Columns["PA_XX"].Visible = paVisible;  //设置组编号可见

                dgvRegister.Columns["TypeRW"].Visible = false;
                dgvRegister.Columns["Rate"].Visible = false;
                dgvRegister.Columns["Unit"].Visible = false;
                dgvRegister.Columns["Defaults"].Visible = false;
                dgvRegister.Columns["Diff"].Visible = false;//新增，减少差异
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置列读写权限
        /// </summary>
        protected virtual void SetColumnsRWPermission()
        {
            try
            {
                // Among these columns only SetValue is editable. CellBeginEdit additionally
                // cancels edits on header rows, on option rows and on read-only parameters.
                dgvRegister.Columns["ParamName"].ReadOnly = true;
                dgvRegister.Columns["CurValue"].ReadOnly = true;
                dgvRegister.Columns["Defaults"].ReadOnly = true;
                dgvRegister.Columns["Range"].ReadOnly = true;
                dgvRegister.Columns["SetValue"].ReadOnly = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 设置列不可排序
        /// </summary>
        protected virtual void SetColumnsNotSortable()
        {
            try
            {
                dgvRegister.Columns["SerialNo"].SortMode = DataGridViewColumnSortMode.NotSortable;
                // ParamName is Programmatic, so clicking its header does not sort;
                // dgvRegister_SortCompare leaves any sort to the default comparison. Columns not
                // listed here keep their default sort mode.
                dgvRegister.Columns["ParamName"].SortMode = DataGridViewColumnSortMode.Programmatic;
                dgvRegister.Columns["CurValue"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvRegister.Columns["Defaults"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvRegister.Columns["Range"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvRegister.Columns["SetValue"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvRegister.Columns["PA_XX"].SortMode = DataGridViewColumnSortMode.NotSortable;                      
   
                dgvRegister.Columns["Read"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvRegister.Columns["Write"].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.ToString());
            }
        }

        //几个关键dgvRegister的关键列索引初始化
        protected virtual void SetColumnsIndexInit() {
            try
            {
                // Each lookup throws on a missing column. The catch then leaves that index and
                // every later one in this list at its previous value.
                AddressIndex = dgvRegister.Columns["Address"].Index;
                SetValueIndex = dgvRegister.Columns["SetValue"].Index;
                CurValueIndex = dgvRegister.Columns["CurValue"].Index;
                ItemIndex = dgvRegister.Columns["Option"].Index;
                StartIndex = dgvRegister.Columns["StartBit"].Index;
                LengthIndex = dgvRegister.Columns["BitLength"].Index;
                PermitIndex = dgvRegister.Columns["TypeRW"].Index;
                NameIndex = dgvRegister.Columns["ParamName"].Index;
                RangeIndex = dgvRegister.Columns["Range"].Index;
                RateIndex = dgvRegister.Columns["Rate"].Index;
                WriteIndex = dgvRegister.Columns["Write"].Index;
                ReadIndex = dgvRegister.Columns["Read"].Index;
                VisibleIndex = dgvRegister.Columns["Visible"].Index;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        #endregion

        #region 设置Enable状态
        /// <summary>
        /// 设置控件Readonly属性
        /// </summary> 
        public override void SetControlEnable(bool Enable)
        {
            // Import and Export are not changed here, so they stay usable while the device buttons
            // are disabled.
            btnClearFlashParaFlag.Enabled = Enable;
            btnRead.Enabled = Enable;
            btnWrite.Enabled = Enable;
            btnSaveFlashFlag.Enabled = Enable;
            btnReadEEPROMFlag.Enabled = Enable;
            btnUpdateFlag.Enabled = Enable;
        }
        #endregion

        #region 导出和导入以及上传下载
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The suggested name is "backup", a space and a yyyyMMddHHmmss timestamp, because the
            // format string begins with a space.
            saveFileDialog1.FileName = "backup" + DateTime.Now.ToString(" yyyyMMddHHmmss");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = saveFileDialog1.FileName;
                // Only the chosen path is passed on. Nothing is written when no OperateHandler is
                // attached.
                SendOperateHandler(OperateEnum.Export, path);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string path = openFileDialog1.FileName;
                SendOperateHandler(OperateEnum.Import, path);
            }
        }

        public void ReadDataTable(string filename)
        {
            // For each grid row, the first CSV row with the same 参数类型 (this ParamType) and 上位机参数
            // (parameter name) supplies its 设置值 to SetValue. Current values are left alone, so an
            // imported value that differs shows yellow until it is written and read back. A
            // missing CSV column throws on first access and is reported by the catch.
            try
            {
                //如果是文件导入csv 
                DataTable dt = FileHelper.ReadCSV(filename);


                for (int i = 0; i < dgvRegister.Rows.Count; i++)
                {
                    object o = dgvRegister.Rows[i].Cells["ParamName"].Value;
                    if (o is null) continue;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (dt.Rows[j]["参数类型"].ToString() != ParamType) continue;
                        if (o.ToString() != dt.Rows[j]["上位机参数"].ToString()) continue;
                        dgvRegister.Rows[i].Cells[SetValueIndex].Value = dt.Rows[j]["设置值"].ToString();
                        DisplayCellColor(i);
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public DataTable WriteDataTable()
        {
            // Builds a table whose column names are the ones ReadDataTable looks up, so an
            // exported file can be imported again. Rows with an empty set value, header rows
            // included, are left out, and null is returned after an error message.
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("参数类型", typeof(string));
                dt.Columns.Add("参数分组", typeof(string));
                dt.Columns.Add("上位机参数", typeof(string));
                dt.Columns.Add("通信地址", typeof(string));
                dt.Columns.Add("设置值", typeof(string));

                for (int i = 0; i < dgvRegister.Rows.Count; i++)
                {
                    object o = dgvRegister.Rows[i].Cells[SetValueIndex].Value;
                    if (o is null || o.ToString() == string.Empty) continue;
                    DataRow dr = dt.NewRow();
                    // ParamType and GroupName come from hidden table columns copied when the grid
                    // was built. Address is written as the hex text shown in the grid.
                    dr["参数类型"] = dgvRegister.Rows[i].Cells["ParamType"].Value.ToString();
                    dr["参数分组"] = dgvRegister.Rows[i].Cells["GroupName"].Value.ToString();
                    dr["上位机参数"] = dgvRegister.Rows[i].Cells["ParamName"].Value.ToString();
                    dr["通信地址"] = dgvRegister.Rows[i].Cells["Address"].Value.ToString();
                    dr["设置值"] = dgvRegister.Rows[i].Cells["SetValue"].Value.ToString();
                    dt.Rows.Add(dr);

                }
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return null;
            }


        }

        public void ModifyValueByAddress(int rowIndex, string address, int value)
        {
            // A rowIndex of -1 means search. Every row whose Address text equals address receives
            // its own bit field of value, because several parameters can share one register.
            if (rowIndex != -1) {
                ModifyValueByRowId(rowIndex, value);
                return;
            }
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                string s = dgvRegister.Rows[i].Cells[AddressIndex].Value?.ToString();
                if (s != address) continue;
                ModifyValueByRowId(i, value);
            }
        }


        private void ModifyValueByRowId(int rowIndex, int value)
        {
            // Example: StartBit 4, BitLength 3, value 181 (0xB5). The mask is 7 and 181 >> 4 = 11,
            // so 11 & 7 = 3, and both Cur and Set show "3".
            int start = Convert.ToInt32(dgvRegister.Rows[rowIndex].Cells[StartIndex].Value.ToString());
            int Length = Convert.ToInt32(dgvRegister.Rows[rowIndex].Cells[LengthIndex].Value.ToString());
            int mask = 0;
            for (int j = 0; j < Length; j++)
            {
                mask += 1 << j;
            }          
            dgvRegister.Rows[rowIndex].Cells[CurValueIndex].Value =(value >> (start) & mask).ToString();
            dgvRegister.Rows[rowIndex].Cells[SetValueIndex].Value = (value >> (start) & mask).ToString();
            // Tag keeps the whole register word. Later writes start from it, so bits of the
            // register outside any edited field keep the values last read.
            dgvRegister.Rows[rowIndex].Cells[SetValueIndex].Tag = value;
            
        }
        /// <summary>
        /// 发送操作事件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        private void SendOperateHandler(OperateEnum type, string name)
        {
            // The event is raised synchronously on the caller's thread. name carries a file path,
            // the ParamType or an empty string, depending on the request.
            if (OperateHandler != null)
            {
                OperateHandler(this, new OperateArgs(type, name));
            }
        }

        #endregion

        #region 数据源绑定
        public override void SetMediator(AbstractMediator mediator)
        {
            // After the base stores the mediator, this waits one second on the calling thread and
            // then posts BtnReadInvoker to the control's thread. The initial read request is
            // therefore raised from the UI thread after this call returns; a null mediator skips
            // it.
            base.SetMediator(mediator);
            if (mediator == null) return;
            Thread.Sleep(1000);

            MethodInvoker mi = BtnReadInvoker;
            BeginInvoke(mi); 
            
        }

        public void BtnReadInvoker()
        {    //刷新参数专用
            // PublicInfo.DgvRefresh gates this automatic read. 整定参数 and CAN参数 share one request,
            // and a ParamType matching no branch raises nothing.
            if (!PublicInfo.DgvRefresh) return;
            if (ParamType == "基础参数")
            {
                SendOperateHandler(OperateEnum.ReadBasicParam, "");
                
            }
            else if (ParamType == "整定参数" || paramType=="CAN参数")
            {
                SendOperateHandler( OperateEnum.ReadSettingParam, "");
            }
            else if (ParamType == "高级参数" ) {
                SendOperateHandler(OperateEnum.ReadAdvancedParam, "");
            }
        }
        #endregion

        #region 线程读写
        /// <summary>
        /// Reads one 16-bit word per visible parameter row, in grid order and 10 ms apart; rows
        /// sharing an address are read separately. Cell values change on the UI thread through
        /// Invoke, while CallbackMessage and DisplayCellColor are called from this thread.
        /// </summary>
        public virtual void ReadRegisterByThread()
        {
            //通过参数数据列表读取Modbus对应寄存器的值
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                Thread.Sleep(10);
                if (!dgvRegister.Rows[i].Visible) continue;
                object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                if (o is null) continue;
                object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                string address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString();
                string ssname = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                string rate = dgvRegister.Rows[i].Cells[RateIndex].Value.ToString();            
                int start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                int Length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());
                int mask = 0;
                // Builds 2^Length − 1 bit by bit; Length 3 gives 7. Length 32 ends with 1 << 31,
                // which yields an all-ones mask of -1.
                for (int j = 0; j < Length; j++)
                {
                    mask += 1 << j;
                }
                // The Address text is hex, so "1A" gives register 26. The cast to ushort keeps
                // only the low 16 bits of larger numbers.
                ushort addr = (ushort)Convert.ToInt32(address, 16);
                ushort word;
                int readResult=-1;
                word = 0;
                // With no mediator, readResult stays -1 and the row is reported as failed.
                if (Mediator != null) readResult = Mediator.Read(addr, ref word);
              
                string msg = ("Read Address:" + address + " Result：" + word);
                // Called on a worker thread, the cells are changed on the UI thread, as in
                // DisplayCellColor.
                Action show = () =>
                {
                    if (readResult == 0)
                    {
                        msg += GetLanguageText("StateSuccess");
                        dgvRegister.Rows[i].Cells[CurValueIndex].Value = ((word >> (start)) & mask).ToString(); // CurValueIndex
                        dgvRegister.Rows[i].Cells[SetValueIndex].Value =  ((word >> (start)) & mask).ToString();
                        dgvRegister.Rows[i].Cells[SetValueIndex].Tag = word;
                    }
                    else
                    {
                        msg += GetLanguageText("StateFailure"); 
                        dgvRegister.Rows[i].Cells[CurValueIndex].Value = "Read failed";
                    }
                };
                // Invoke waits for the lambda. It reads the loop variable i and word, which the
                // next iteration changes, and it appends the success or failure text to msg before
                // CallbackMessage sends it.
                if (InvokeRequired) Invoke(show); else show();
                CallbackMessage(msg);
                DisplayCellColor(i);
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
          
            // The read-all request carries ParamType as its name.
            SendOperateHandler(OperateEnum.ReadParameter,ParamType );

        }

        public virtual void WriteRegisterByThread()
        {
            // A first pass builds one word per address from all visible parameter rows, and a
            // second pass writes each word once. Any exception ends the whole download with the
            // message box, and no further word is written.
            try
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>();
                for (int i = 0; i < dgvRegister.Rows.Count; i++)
                {
                    Thread.Sleep(10);
                    if (!dgvRegister.Rows[i].Visible) continue;
                    object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                    if (o is null) continue;
                    object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                    if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                    string address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString();
                    string ssname = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                    string value = dgvRegister.Rows[i].Cells[SetValueIndex].Value.ToString();
                    // Tag must hold a word from an earlier read. A row that was never read has a
                    // null Tag, which throws before any register is written.
                    string tagvalue = dgvRegister.Rows[i].Cells[SetValueIndex].Tag.ToString();
                    int start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                    int Length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());
                    int mask = 0;
                    for (int j = 0; j < Length; j++)
                    {
                        mask += 1 << j;
                    }
                    // Example: Tag 0xB5, StartBit 4, BitLength 3, set value 5. The mask becomes
                    // ~0x70, so 0xB5 & ~0x70 = 0x85, and adding 5 << 4 = 0x50 gives 0xD5. A later
                    // field at the same address is cleared and added into 0xD5 rather than into
                    // its own Tag.
                    mask = ~(mask << start);
                    if (dictionary.ContainsKey(address))
                    {
                        dictionary[address] = (dictionary[address] & mask) + (Convert.ToInt32(value) << start);
                    }
                    else
                    {
                        dictionary.Add(address, (Convert.ToInt32(tagvalue) & mask) + (Convert.ToInt32(value) << start));
                    }
                    DisplayCellColor(i);
                }

                foreach (var item in dictionary)
                {
                    ushort addr = (ushort)Convert.ToInt32(item.Key, 16);
                    // Only the low 16 bits of the merged value are sent, with one Write per
                    // distinct address text.
                    ushort word = (ushort)item.Value;


                    int writeResult = Mediator.Write(addr, word);

                    string msg = ("Write Address: " + item.Key + " Value：" + word);
                    if (writeResult == 0) // 操作成功
                    {
                        msg += GetLanguageText("StateSuccess");
                    }
                    else
                    {
                        msg += GetLanguageText("StateFailure");
                    }
                    CallbackMessage(msg);
                }
            }catch
            {
                MessageBox.Show("下载数据异常，请重新下载！");
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            SendOperateHandler(OperateEnum.DownloadParameter, "");
        }

        //参数界面操作按钮
        public void btnReadEEPROMFlag_Click(object sender, EventArgs e)
        {
            // This handler and the three below follow one pattern: refuse when there is no
            // mediator, otherwise raise their OperateEnum request with an empty name. Their
            // buttons start hidden.
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            SendOperateHandler(OperateEnum.ReadEepromParam, "");
        }

        public void btnSaveFlashFlag_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            SendOperateHandler(OperateEnum.SaveEepromParam, "");
        }

        public void btnClearFlashParaFlag_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            SendOperateHandler(OperateEnum.ClearEepromParam, "");
        }

        public void btnUpdateFlag_Click(object sender, EventArgs e)
        {
            if (Mediator == null)
            {
                MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                return;
            }
            SendOperateHandler(OperateEnum.UpdateParam, "");
        }

        private void ProgressDialog(int milliSecond)
        {
            // Keeps the mediator in the waiting state while a modal progress dialog is open and
            // returns it to idle after the dialog closes. Mediator must not be null here.
            Mediator.SetWorkType(WorkType.waiting);
            ProgressDialog pd = new ProgressDialog(milliSecond);
            pd.ShowDialog();
            Mediator.SetWorkType(WorkType.idle);
        }
        #endregion

        #region 初始化 关闭 

        /// <summary>
        /// 加载数据
        /// </summary>
        public void StartModule()
        {
            // Builds the grid first and then adds the overlays as children of dgvRegister. Their
            // Location is therefore in the grid's client coordinates, the same ones
            // GetCellDisplayRectangle returns.
            strPath = AppDomain.CurrentDomain.BaseDirectory
                + GlobalHelper.ReadSettings("DefaultFile");
            InitDataGridView(strPath);
            dgvRegister.Controls.Add(btn);
            dgvRegister.Controls.Add(cmb);
            btn.Visible = false;
            cmb.Visible = false;
            cmb.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void CloseModule()
        {
        }
        #endregion

        private void dgvRegister_SelectionChanged(object sender, EventArgs e)
        {
            // Records the current cell. The combo is shown only when that cell is SetValue on a
            // parameter row whose Option text has at least two '|'-separated items; otherwise both
            // overlays are hidden.
            if (dgvRegister.CurrentCell != null)
            {
                ColIndex = dgvRegister.CurrentCell.ColumnIndex;
                RowIndex = dgvRegister.CurrentCell.RowIndex;
                try
                {
                    // 如果不是参数行 不显示 return
                    object o = dgvRegister.Rows[RowIndex].Cells[AddressIndex].Value;
                    if (o is null) {
                        btn.Visible = false;
                        cmb.Visible = false;
                        return;
                    }

                    string setValue = dgvRegister.Rows[RowIndex].Cells[SetValueIndex].Value.ToString();
                    string address = dgvRegister.Rows[RowIndex].Cells[AddressIndex].Value.ToString();
                    // "a|b" splits into two items and brings up the combo. A single item or empty
                    // text keeps plain typing.
                    string[] arr = dgvRegister.Rows[RowIndex].Cells[ItemIndex].Value.ToString().Split('|');

                    if (arr.Length <= 1 || ColIndex != SetValueIndex)
                    {
                        btn.Visible = false;
                        cmb.Visible = false;
                        return;
                    }

                    Rectangle rect = dgvRegister.GetCellDisplayRectangle(ColIndex, RowIndex, false);
                    cmb.DataSource = null;
                    cmb.DataSource = arr;
                    // The combo covers the right three quarters of the cell, so the typed value
                    // stays visible on the left. For a 200-pixel cell, offset = 50 and the combo
                    // is 150 wide.
                    int offset = rect.Width - rect.Width * 3 / 4;
                    cmb.Size = new Size(rect.Width - offset, rect.Height);
                    // The drop-down list is sized from the measured item texts, which can make it
                    // wider than the combo itself.
                    cmb.DropDownWidth = GetComboboxItemMaxWidth(cmb);
                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmb.Location = new Point(rect.X + offset, rect.Y + 1);
                    cmb.Visible = true;

                    // Selects the first item whose text starts with the current set value, so a
                    // value of "2" selects "2-x". When no item matches, the selection stays as the
                    // binding left it.
                    for (int j = 0; j < cmb.Items.Count; j++)
                    {
                        string str = cmb.Items[j].ToString();
                        if (str.IndexOf(setValue) == 0)
                        {
                            cmb.SelectedIndex = j;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures, such as a parameter row whose Option cell is null, are only
                    // logged, and the overlays are left as they were.
                    Log4netHelper.WriteLog(typeof(RegisterModule), ex);
                }
            }
            else
            {
                btn.Visible = false;
                cmb.Visible = false;
            }
        }
        private int GetComboboxItemMaxWidth(ComboBox combobox1)
        {
            // Measures each item with this control's Graphics and the combo's font and adds 40
            // pixels of padding. An empty list returns 0.
            int maxWidth = 0;
            Graphics g = CreateGraphics();
            for (int i = 0; i < combobox1.Items.Count; i++)
            {
                SizeF s = g.MeasureString(combobox1.Items[i].ToString(), combobox1.Font);
                if (maxWidth < (int)s.Width) 
                {
                    maxWidth = (int)s.Width + 40;
                }
            }
            return maxWidth;
        }

        private void dgvRegister_Scroll(object sender, ScrollEventArgs e)
        {
            // The combo sits at fixed pixel coordinates over one cell, so after scrolling it would
            // cover the wrong cell. Clearing CurrentCell hides it and lets the next click raise
            // SelectionChanged to place it again.
            dgvRegister.CurrentCell = null;
            btn.Visible = false;
            cmb.Visible = false;
        }

        private void dgvRegister_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The checks set Cancel without returning, so the later ones still run. On a header
            // row, the null Option cell throws and the empty catch leaves Cancel already set.
            // Address and options come from the recorded RowIndex, but permission comes from
            // e.RowIndex.
            try
            {
                object o = dgvRegister.Rows[RowIndex].Cells[AddressIndex].Value;
                if (o is null) e.Cancel = true;
                string[] arr = dgvRegister.Rows[RowIndex].Cells[ItemIndex].Value.ToString().Split('|');
                if (arr.Length > 1 || e.ColumnIndex != SetValueIndex) e.Cancel = true;

                //判断权限
                string permit = dgvRegister.Rows[e.RowIndex].Cells[PermitIndex].Value.ToString();
                // TypeRW must hold a PermitType name. A parameter whose permission is Read cannot
                // be edited.
                if (PermitType.Read == (PermitType)Enum.Parse(typeof(PermitType), permit))//黄
                {
                    e.Cancel = true;
                }
                // Kept so CellEndEdit can put the old text back when the new value cannot be
                // checked.
                BeforeEdit = dgvRegister.Rows[RowIndex].Cells[SetValueIndex].Value.ToString();
            }
            catch { }
        }
        private string BeforeEdit = "";
        private void dgvRegister_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The range text is split at its last '-', so "-10-100" gives -10 and 100. Min and Max
            // accept reversed bounds. A range without '-' makes Substring throw, and the catch
            // restores BeforeEdit.
            try
            {
                //更改 判断
                object o = dgvRegister.Rows[RowIndex].Cells[AddressIndex].Value;
                if (o is null) return;
                string range = dgvRegister.Rows[e.RowIndex].Cells[RangeIndex].Value.ToString();
                string value = dgvRegister.Rows[e.RowIndex].Cells[SetValueIndex].Value.ToString();
                string curvalue = dgvRegister.Rows[e.RowIndex].Cells[CurValueIndex].Value.ToString();
                int dash = range.LastIndexOf('-');
                string[] arr = new string[2];
                arr[0] = range.Substring(0, dash);
                arr[1] = range.Substring(dash + 1, range.Length - dash - 1);
                if (arr.Length != 2)
                {
                    Log4netHelper.WriteLog(typeof(RegisterModule), "content.Split('-').Length != 2");
                    return;
                }

                int min = Math.Min(Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]));
                int max = Math.Max(Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]));

                // Int64 lets a value too large for int still be clamped instead of failing. With
                // range "0-100", a typed 250 becomes "100". Non-numeric text throws and brings
                // back the previous value.
                if (Convert.ToInt64(value) > max)
                {
                    dgvRegister.Rows[e.RowIndex].Cells[SetValueIndex].Value = max.ToString();

                }
                if (Convert.ToInt64(value) < min)
                {
                    dgvRegister.Rows[e.RowIndex].Cells[SetValueIndex].Value = min.ToString();
                }
                DisplayCellColor(e.RowIndex);
            }
            catch (Exception ex)
            {
                dgvRegister.Rows[e.RowIndex].Cells[SetValueIndex].Value = BeforeEdit;
                Log4netHelper.WriteLog(typeof(RegisterModule), ex);
            }
        }

        private void RegisterModule_SizeChanged(object sender, EventArgs e)
        {
            // Resizing moves the cell under the overlay, so it is hidden and CurrentCell cleared,
            // as on scroll.
            dgvRegister.CurrentCell = null;
            btn.Visible = false;
            cmb.Visible = false;
        }

        private void RegisterModule_Load(object sender, EventArgs e)
        {
            // The logo stays visible only when PublicInfo.Custom is set.
            if (!PublicInfo.Custom)
            {
                picLogo.Visible = false;
            }           
        }

        protected void DisplayCellColor(int index)
        {
            // Yellow marks a set value whose text differs from the current value, and LightGray
            // one that matches; after a failed read, "Read failed" as current value turns the row
            // yellow. From another thread the work is posted with BeginInvoke and runs later for
            // the row index it was given.
            Action work = () =>
            {
                string setvalue = dgvRegister.Rows[index].Cells[SetValueIndex].Value.ToString();
                string curvalue = dgvRegister.Rows[index].Cells[CurValueIndex].Value.ToString();
                if (setvalue == curvalue)
                {
                    dgvRegister.Rows[index].Cells[SetValueIndex].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvRegister.Rows[index].Cells[SetValueIndex].Style.BackColor = Color.Yellow;
                }
            };
            if (InvokeRequired)
            {
                BeginInvoke(work);
            }
            else
            {
                work();
            }
        }

        protected string GetLanguageText(string name) {
            try
            {
                // Looks up "RegisterModule." + name with a DataTable.Select filter and returns the
                // column PublicInfo.LanguageText names. A missing entry or any error gives "",
                // which leaves that header or button caption blank.
                name = "RegisterModule." + name;
                var expression = string.Format("name='{0}'", name);
                var row = PublicInfo.LanguageTable.Select(expression).FirstOrDefault();
                if (row == null) return "";
                return row[PublicInfo.LanguageText].ToString();
            }
            catch (Exception)
            {
                return "";
            }        
        }

        private void dgvRegister_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Handles clicks on the button cells: Write sends one register and Read fetches one,
            // and both need a mediator.
            if (dgvRegister.Columns["Write"].Name == "Write" && e.ColumnIndex == WriteIndex){
                if (Mediator == null)
                {
                    MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                    return;
                }
                WriteSingleDgvRow(e.RowIndex);
            } 
            else if (dgvRegister.Columns["Read"].Name == "Read" &&e.ColumnIndex == ReadIndex){
                if (Mediator == null)
                {
                    MessageBox.Show(PublicInfo.GetLanguageText("DisconnectCOM"));
                    return;
                }
                ReadSingleDgvRow(e.RowIndex);
            }

            
        }
        private void WriteSingleDgvRow(int rowIndex)
        {
            object o = dgvRegister.Rows[rowIndex].Cells[AddressIndex].Value;
            if (o is null) return;
            // The word to write is merged from Tags, so a row that has not been read yet is
            // refused with a message.
            object tagValue = dgvRegister.Rows[rowIndex].Cells[SetValueIndex].Tag;
            if (tagValue is null)
            {
                MessageBox.Show("请先读取参数，再写入参数！！！");
                return;
            }
            object visiblevalue = dgvRegister.Rows[rowIndex].Cells[VisibleIndex].Value;
            if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) return;
            string address = dgvRegister.Rows[rowIndex].Cells[AddressIndex].Value.ToString().Trim();
            int Length = Convert.ToInt32(dgvRegister.Rows[rowIndex].Cells[LengthIndex].Value.ToString());
            // RefreshValueByAddr merges every read field at this address, so pending set values of
            // sibling fields at the same register are written along with this one.
            int value = RefreshValueByAddr(address);
            int writeResult = -1;
            ushort addr = (ushort)Convert.ToInt32(address, 16);
            // Length 32 spans two registers starting at addr, low 16 bits first: 0x00012345 is
            // sent as {0x2345, 0x0001}.
            if (Length != 32)
            {
                writeResult = Mediator.Write(addr, (ushort)value);
            }
            else
            {
                ushort[] values = new ushort[2];
                values[0] = (ushort)(value);
                values[1] = (ushort)(value >> 16);
                writeResult = Mediator.Write(addr, values, 2);
            }
            string msg = ("Write Address: " + address + " Value：" + value);
            if (writeResult == 0) // 操作成功
            {
                // After a successful write, every row at this address takes the written value as
                // its current value and turns gray, without reading the device back.
                RefreshTagByAddr(address, value);
                msg += GetLanguageText("StateSuccess");
            }
            else
            {
                msg += GetLanguageText("StateFailure");
                dgvRegister.Rows[rowIndex].Cells[CurValueIndex].Value = "Write failed";
            }
            CallbackMessage(msg);
        }

        /// <summary>
        /// 根据传入的地址 返回属于该地址的值
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        private int RefreshValueByAddr(string addr) {
            // The same merge as WriteRegisterByThread, limited to one address and to rows that
            // have a Tag. The first matching row starts from its own Tag, and later rows fold into
            // the accumulated word. addr must be trimmed text, because the cells are compared
            // after Trim.
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                if (!dgvRegister.Rows[i].Visible) continue;
                object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                if (o is null) continue;
                object tag = dgvRegister.Rows[i].Cells[SetValueIndex].Tag;
                if (tag is null) continue;
                object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                string address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString().Trim();
                if (addr != address) continue;
                string ssname = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString().Trim();
                string value = dgvRegister.Rows[i].Cells[SetValueIndex].Value.ToString().Trim();
                string tagvalue = dgvRegister.Rows[i].Cells[SetValueIndex].Tag.ToString().Trim();
                int start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                int Length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());
                int mask = 0;
                for (int j = 0; j < Length; j++)
                {
                    mask += 1 << j;
                }
                mask = ~(mask << start);
                if (dictionary.ContainsKey(address))
                {
                    dictionary[address] = (dictionary[address] & mask) + (Convert.ToInt32(value) << start);
                }
                else
                {
                    dictionary.Add(address, (Convert.ToInt32(tagvalue) & mask) + (Convert.ToInt32(value) << start));
                }
            }
            // Throws KeyNotFoundException when no visible, read row has this address.
            return dictionary[addr];
        }
        private void ReadSingleDgvRow(int rowIndex)
        {
            // Reads the register, or the register pair for a 32-bit field, and spreads the result
            // to every row at that address through RefreshTagByAddr. On failure only the clicked
            // row shows "Read failed".
            object o = dgvRegister.Rows[rowIndex].Cells[AddressIndex].Value;
            if (o is null) return;
            object visiblevalue = dgvRegister.Rows[rowIndex].Cells[VisibleIndex].Value;
            if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) return;
            string address = dgvRegister.Rows[rowIndex].Cells[AddressIndex].Value.ToString().Trim();
            string ssname = dgvRegister.Rows[rowIndex].Cells[NameIndex].Value.ToString().Trim();
            string rate = dgvRegister.Rows[rowIndex].Cells[RateIndex].Value.ToString().Trim();        
            int start = Convert.ToInt32(dgvRegister.Rows[rowIndex].Cells[StartIndex].Value.ToString());
            int Length = Convert.ToInt32(dgvRegister.Rows[rowIndex].Cells[LengthIndex].Value.ToString());
            int mask = 0;
            for (int j = 0; j < Length; j++)
            {
                mask += 1 << j;
            }
            ushort addr = (ushort)Convert.ToInt32(address, 16);
            int value = 0;
            int readResult = -1;
            ushort word = 0;
            ushort[] words = null;
            if (Length != 32)
            {
                word = 0;
                if (Mediator != null) readResult = Mediator.Read(addr, ref word);
                value = word;
            }
            else
            {
                words = new ushort[2];
                if (Mediator != null) readResult = Mediator.Read(addr, ref words, 2);
                // words[0] is the low half: {0x2345, 0x0001} gives 0x2345 + 1 × 65536 = 74565
                // (0x12345).
                value = words[0] + words[1] * 65536;
            }



            string msg = ("Read Address:" + address + " Result：" + value);
            if (readResult == 0)
            {
                RefreshTagByAddr(address, value);
                msg += GetLanguageText("StateSuccess");
            }
            else
            {
                msg += GetLanguageText("StateFailure");
                dgvRegister.Rows[rowIndex].Cells[CurValueIndex].Value = "Read failed";
            }
            CallbackMessage(msg);
        }

        private void RefreshTagByAddr(string address, int value) {

            // Every row whose untrimmed Address text equals address, and which is not flagged
            // hidden, gets its own field as both current and set value, with Tag set to the full
            // value. With value 181 (0xB5), fields (start 0, length 4) and (start 4, length 3)
            // show 5 and 3.
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                if (o is null) continue;
                string s = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString();
                if (address != s) continue;
                object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                int start = Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                int Length = Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());
                int mask = 0;
                for (int j = 0; j < Length; j++)
                {
                    mask += 1 << j;
                }
                if (address == s)
                {
                    dgvRegister.Rows[i].Cells[CurValueIndex].Value = ((value >> (start)) & mask).ToString(); // CurValueIndex
                    dgvRegister.Rows[i].Cells[SetValueIndex].Value = ((value >> (start)) & mask).ToString();
                    dgvRegister.Rows[i].Cells[SetValueIndex].Tag = value;
                    DisplayCellColor(i);
                }
            }
        }

        private void dgvRegister_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvRegister_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {                       
            // Left unhandled, so the grid's default comparison applies to any sort.
            e.Handled = false;
        }

        #region 数据交换
        /// <summary>
        /// 导出 用于数据交换
        /// </summary>
        /// <returns></returns>
        public List<ParamData> ExportParameters()
        {
            // Collects visible parameter rows into ParamData tagged with the bus type, this
            // control's Name and ParamType. Value is the current value, not the set value.
            // ImportParameters matches on Name, so both sides need the same control name.
            List<ParamData> list = new List<ParamData>();
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                if (!dgvRegister.Rows[i].Visible) continue;
                object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                if (o is null) continue;
                object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                ParamData data = new ParamData();
                data.Name = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                data.Address = dgvRegister.Rows[i].Cells[AddressIndex].Value.ToString();
                // An empty current value, or the failure text of a read or write, leaves Value at
                // its default rather than failing the conversion.
                if (int.TryParse(dgvRegister.Rows[i].Cells[CurValueIndex].Value.ToString(), out int curValue))
                    data.Value = (ushort)curValue;
                // StartBit and BitLength must be numeric, because a bad cell throws out of this
                // method.
                data.StartBit = (ushort)Convert.ToInt32(dgvRegister.Rows[i].Cells[StartIndex].Value.ToString());
                data.Length = (ushort)Convert.ToInt32(dgvRegister.Rows[i].Cells[LengthIndex].Value.ToString());
                data.DriveName = PublicInfo.BUS1Type;
                data.ModuleName = this.Name;
                data.GroupName = ParamType;
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// 导入 用于数据交换
        /// </summary>
        /// <param name="list"></param>
        public void ImportParameters(List<ParamData> list)
        {
            // Keeps the entries for this control's Name. Each visible parameter row then takes the
            // first entry with the same parameter name and gets that value as both set and current
            // value, so imported rows look unchanged. Colors are not refreshed and Tag is not set,
            // so the Write button still requires a read first.
            List<ParamData> listtmp = list.Where(m => m.ModuleName == this.Name).ToList();
            for (int i = 0; i < dgvRegister.Rows.Count; i++)
            {
                if (!dgvRegister.Rows[i].Visible) continue;
                object o = dgvRegister.Rows[i].Cells[AddressIndex].Value;
                if (o is null) continue;
                object visiblevalue = dgvRegister.Rows[i].Cells[VisibleIndex].Value;
                if (visiblevalue.ToString().ToUpper() == "FALSE" && !PublicInfo.Alpha) continue;
                string strName = dgvRegister.Rows[i].Cells[NameIndex].Value.ToString();
                // A parameter the list lacks, e.g. from another drive type, keeps its values.
                ParamData data = listtmp.Where(m => m.Name == strName).FirstOrDefault();
                if (data == null) continue;
                // Only the ushort part of the value is shown.
                ushort value = (ushort)data.Value;
                dgvRegister.Rows[i].Cells[SetValueIndex].Value = value.ToString();
                dgvRegister.Rows[i].Cells[CurValueIndex].Value = value.ToString();
            }
        }
        #endregion
    }
}
