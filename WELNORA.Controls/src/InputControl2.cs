/*
 * Lets the user pick a function for one IO terminal and toggle one bit, and reports each change
 * through Callback. The function code is simply the combo index. funcType is kept apart from the
 * combo, so a code assigned before Items exist is reapplied when they arrive. Function events are
 * muted while Items is rebuilt, but bit events have no such guard.
 */
using System;
using System.Windows.Forms;
using WELNORA.Models;

namespace WELNORA.Controls
{
    /// <summary>
    /// IO 端子配置：功能选择（寄存器 FuncAddr，值为 Items 的序号）和电平反转（寄存器 EnableAddr 的
    /// 第 EnableBit 位）。值改变时引发 Callback，参数为 InputEventArgs：功能为 (功能码, FuncAddr, "FUN")，
    /// 电平为 ("0"/"1", EnableAddr, "BIT", 位号)
    /// </summary>
    public partial class InputControl2 : UserControl
    {
        /// <summary>
        /// Example: FuncType = 5 with three items clears the selection but keeps 5. Assigning eight
        /// items later selects index 5 without raising Callback.
        /// </summary>
        private ushort funcType;
        private bool loading;

        public EventHandler Callback;

        public string EnableAddr { get; set; }

        public ushort EnableBit { get; set; }

        public string FuncAddr { get; set; }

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
                FuncType = funcType;
                loading = false;
            }
        }

        public ushort FuncType
        {
            get { return funcType; }
            set
            {
                funcType = value;
                // Out-of-range codes clear the selection. Setting SelectedIndex raises
                // SelectedIndexChanged, so an in-range change made from outside also raises a FUN
                // Callback.
                cmbFunc.SelectedIndex = value < cmbFunc.Items.Count ? value : -1;
            }
        }

        public InputControl2()
        {
            InitializeComponent();
        }

        private void cmbFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection must not overwrite funcType, because (ushort)-1 would store 65535
            // and lose the stored code.
            if (cmbFunc.SelectedIndex < 0)
                return;
            funcType = (ushort)cmbFunc.SelectedIndex;
            if (!loading && Callback != null)
                Callback(this, new InputEventArgs(funcType.ToString(), FuncAddr, "FUN"));
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for assignments to Checked as well as for clicks.
            if (Callback != null)
                Callback(this, new InputEventArgs(Checked ? "1" : "0", EnableAddr, "BIT", EnableBit.ToString()));
        }
    }
}
