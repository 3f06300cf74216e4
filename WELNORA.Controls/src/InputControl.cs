/*
 * A label plus a combo box that edit one register field held in a Bit. Display shows a value by
 * selecting the item whose leading number matches it, or else writes the number as text, and
 * TryInput turns the input back into a number. Validating restores bit.Show when the input is not
 * a number or is outside Range. The Value getter copies the parsed input into bit.Show, so an edit
 * reaches the Bit only when Value is read. The setter keeps the caller's Bit object itself, so the
 * getter later writes into that object.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 寄存器参数输入框：Title 为参数名，Value 为寄存器位段及其值（Show 为界面上的值）。有 Items 时
    /// 从列表选择，否则直接输入数字；输入超出 Range（如 "0-5"）时恢复原值，只读参数不能修改
    /// </summary>
    public partial class InputControl : UserControl
    {
        private Bit bit = new Bit();
        private string[] items;
        private PermitType permit = PermitType.ReadWrite;

        /// <summary>
        /// 寄存器地址，十六进制文字，如 "0x0024"
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 默认值，控件显示时先显示它
        /// </summary>
        public string Default { get; set; }

        public string Range { get; set; }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public PermitType Permit
        {
            get { return permit; }
            set
            {
                permit = value;
                // Only Read disables editing; every other permit enables the combo box.
                cmbValue.Enabled = value != PermitType.Read;
            }
        }

        public string[] Items
        {
            get { return items; }
            set
            {
                items = value;
                // A null list leaves the combo box empty, and Display then falls back to writing
                // the number as text.
                cmbValue.Items.Clear();
                if (value != null)
                    cmbValue.Items.AddRange(value);
            }
        }

        /// <summary>
        /// 读取时 Show 取界面上的值；设置时显示 Show
        /// </summary>
        public Bit Value
        {
            get
            {
                int value;
                // If the input does not parse, Show keeps its previous value.
                if (TryInput(out value))
                    bit.Show = value;
                return bit;
            }
            set
            {
                // A null value is replaced by a new Bit whose fields are all zero.
                bit = value ?? new Bit();
                Display(bit.Show);
            }
        }

        public InputControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int value;
            // Default is applied once at load and only if it parses as an integer. It changes the
            // display but not bit.Show, and it overrides any Value set before the control loaded.
            if (int.TryParse(Default, out value))
                Display(value);
        }

        /// <summary>
        /// 选项的值为开头的数字，如 "3-矢量" 为 3，"1000线     -4000" 为 1000
        /// </summary>
        private static int? Key(string item)
        {
            int value;
            // An item with no leading digit yields an empty string and returns null; "-1" also has
            // no key, because '-' is not a digit.
            if (int.TryParse(new string(item.TakeWhile(char.IsDigit).ToArray()), out value))
                return value;
            return null;
        }

        private void Display(int value)
        {
            // The first item with a matching key wins.
            int index = Array.FindIndex(items ?? new string[0], m => Key(m) == value);
            if (index >= 0)
                cmbValue.SelectedIndex = index;
            else
                cmbValue.Text = value.ToString();
        }

        private bool TryInput(out int value)
        {
            // A selected item with a numeric key gives that key; otherwise the trimmed text is
            // parsed, so " 12 " gives 12.
            int? key = cmbValue.SelectedIndex >= 0 ? Key(items[cmbValue.SelectedIndex]) : null;
            if (key.HasValue)
            {
                value = key.Value;
                return true;
            }
            return int.TryParse(cmbValue.Text.Trim(), out value);
        }

        private bool InRange(int value)
        {
            int min, max;
            // "0-5" gives min 0 and max 5. A missing Range, a malformed one, or one with a
            // negative bound such as "-5-5" (three parts) accepts any value.
            string[] range = (Range ?? "").Split('-');
            if (range.Length != 2 || !int.TryParse(range[0], out min) || !int.TryParse(range[1], out max))
                return true;
            return value >= min && value <= max;
        }

        private void cmbValue_Validating(object sender, CancelEventArgs e)
        {
            int value;
            // The event is not cancelled, so focus can still leave; only the shown value is
            // restored.
            if (!TryInput(out value) || !InRange(value))
                Display(bit.Show);
        }
    }
}
