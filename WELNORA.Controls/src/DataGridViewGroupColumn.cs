/*
 * A column whose cell template is a DataGridViewGroupCell, so new rows get group cells.
 */
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 分组列：单元格为 DataGridViewGroupCell
    /// </summary>
    public class DataGridViewGroupColumn : DataGridViewColumn
    {
        public DataGridViewGroupColumn()
            : base(new DataGridViewGroupCell())
        {
        }
    }
}
