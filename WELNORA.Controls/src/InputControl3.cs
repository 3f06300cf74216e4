/*
 * Configures one IO terminal and reports each change through Callback: a function chosen from
 * items of the form "N-name", an active-level bit and a 16-bit filter value. The function code is
 * parsed from each item's text rather than taken from its index, and funcType stores that code.
 * FuncType maps a code to an item, and the selection handler maps an item back to its code. Only
 * function events are muted while Items is rebuilt.
 */
using System;
using System.Windows.Forms;
using WELNORA.Models;

namespace WELNORA.Controls
{
    /// <summary>
    /// IO 端子配置（带滤波）：功能选择（寄存器 FuncAddr，值为选项 "N-名称" 中的 N）、有效电平
    /// （寄存器 EnableAddr 的第 EnableBit 位）和滤波值（寄存器 FiltAddr）。值改变时引发 Callback，
    /// 参数为 InputEventArgs，类型为 "FUN"、"BIT" 或 "FIL"
    /// </summary>
    public partial class InputControl3 : UserControl
    {
        private int funcType;
        private bool loading;
        /// <summary>
        /// Visibility is kept in fields so the getters return the requested value, since a child's
        /// Visible reads false whenever the control itself is not shown.
        /// </summary>
        private bool checkVisible = true;
        private bool filterVisible = true;

        public EventHandler Callback;

        public string EnableAddr { get; set; }

        public int EnableBit { get; set; }

        public int CheckBit { get; set; }

        public string FuncAddr { get; set; }

        /// <summary>
        /// 滤波寄存器地址，"0" 表示没有
        /// </summary>
        public string FiltAddr { get; set; }

        /// <summary>
        /// 是否导出该端子的参数
        /// </summary>
        public bool Visibl1 { get; set; }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public bool Checked
        {
            get { return chkEnable.Checked; }
            set { chkEnable.Checked = value; }
        }

        public bool CheckVisible
        {
            get { return checkVisible; }
            set { chkEnable.Visible = checkVisible = value; }
        }

        public int Filter
        {
            get { return (int)numFilter.Value; }
            // The designer gives the box a range of 0 to 65535, so values outside it make
            // NumericUpDown throw. An accepted change raises a FIL Callback.
            set { numFilter.Value = value; }
        }

        /// <summary>
        /// 是否有滤波值（输出端子没有）
        /// </summary>
        public bool FilterVisible
        {
            get { return filterVisible; }
            set { numFilter.Visible = lblFilter.Visible = filterVisible = value; }
        }

        public string[] Items
        {
            get
            {
                string[] items = new string[cmbFunc.Items.Count];
                cmbFunc.Items.CopyTo(items, 0);
                return items;
            }
            set
            {
                loading = true;
                cmbFunc.Items.Clear();
                if (value != null)
                    cmbFunc.Items.AddRange(value);
                // Reselects the stored code among the new items while loading suppresses the FUN
                // event.
                FuncType = funcType;
                loading = false;
            }
        }

        public int FuncType
        {
            get { return funcType; }
            set
            {
                funcType = value;
                int index = -1;
                // Picks the first item whose code matches, and the index < 0 test keeps later
                // duplicates from winning. With items "0-None" and "9-User0", FuncType = 9 selects
                // index 1, and FuncType = 4 clears the selection while funcType keeps 4.
                for (int i = 0; i < cmbFunc.Items.Count; i++)
                {
                    if (index < 0 && Code(i) == value)
                        index = i;
                }
                cmbFunc.SelectedIndex = index;
            }
        }

        public InputControl3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 第 i 个选项的功能码，如 "9-用户自定义0" 为 9
        /// </summary>
        private int Code(int i)
        {
            int code;
            // The text before the first '-' is parsed, and if it is not a number the index is used
            // instead. "12-Name" gives 12, while an item "Off" at index 3 gives 3.
            return int.TryParse(cmbFunc.Items[i].ToString().Split('-')[0], out code) ? code : i;
        }

        private void cmbFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFunc.SelectedIndex < 0)
                return;
            // Stores the parsed code, not the index, so the FUN value matches what FuncType
            // accepts.
            funcType = Code(cmbFunc.SelectedIndex);
            if (!loading && Callback != null)
                Callback(this, new InputEventArgs(funcType.ToString(), FuncAddr, "FUN"));
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            // There is no loading guard here, so setting Checked or Filter from code also raises
            // Callback.
            if (Callback != null)
                Callback(this, new InputEventArgs(Checked ? "1" : "0", EnableAddr, "BIT", EnableBit.ToString()));
        }

        private void numFilter_ValueChanged(object sender, EventArgs e)
        {
            if (Callback != null)
                Callback(this, new InputEventArgs(Filter.ToString(), FiltAddr, "FIL"));
        }
    }
}
