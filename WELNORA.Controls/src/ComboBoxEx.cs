/*
 * Suppresses SelectedIndexChanged while Modified is true, so callers set Modified before changing
 * items or selection and clear it afterwards.
 */
using System;
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 下拉框：程序改写列表时置 Modified，期间不引发 SelectedIndexChanged，不当作用户的修改
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public bool Modified { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!Modified)
                base.OnSelectedIndexChanged(e);
        }
    }
}
