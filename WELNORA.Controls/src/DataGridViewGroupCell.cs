/*
 * A text cell that becomes a group header once children are added to it: it draws a box and
 * toggles its children's rows on a left click. The folded field holds the state. When it is null
 * the group is expanded and "-" is drawn. When it is not null it holds the rows hidden by the last
 * fold, and "+" is drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 分组单元格：有子项的单元格是组标题，前面画 "-"/"+" 框，单击收起或展开子项所在的行。
    /// 展开时只恢复收起前可见的行，原本隐藏的行仍隐藏
    /// </summary>
    public class DataGridViewGroupCell : DataGridViewTextBoxCell
    {
        private const int BoxSize = 9;
        private List<DataGridViewGroupCell> children = new List<DataGridViewGroupCell>();
        private List<DataGridViewRow> folded;

        public void AddChildCell(DataGridViewGroupCell child)
        {
            children.Add(child);
            // The header text moves right by BoxSize+6 = 15 pixels to clear the box, and each
            // child is indented by 2*9+6 = 24 pixels.
            Style.Padding = new Padding(BoxSize + 6, 0, 0, 0);
            child.Style.Padding = new Padding(2 * BoxSize + 6, 0, 0, 0);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (children.Count == 0)
                return;
            // The 8×8 box sits 4 pixels from the left edge and is centered vertically;
            // DrawRectangle adds one pixel, so the outline spans 9 pixels.
            var box = new Rectangle(cellBounds.X + 4, cellBounds.Y + (cellBounds.Height - BoxSize) / 2, BoxSize - 1, BoxSize - 1);
            int middleX = box.X + box.Width / 2;
            int middleY = box.Y + box.Height / 2;
            graphics.FillRectangle(Brushes.White, box);
            graphics.DrawRectangle(Pens.Black, box);
            // The horizontal bar is always drawn, and the vertical bar only while folded, which
            // turns "-" into "+".
            graphics.DrawLine(Pens.Black, box.X + 2, middleY, box.Right - 2, middleY);
            if (folded != null)
                graphics.DrawLine(Pens.Black, middleX, box.Y + 2, middleX, box.Bottom - 2);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (children.Count == 0 || e.Button != MouseButtons.Left)
                return;
            if (folded == null)
            {
                // Only children that are in a row and visible now are remembered, so rows that
                // were already hidden stay hidden on expand.
                folded = children.Select(m => m.OwningRow).Where(m => m != null && m.Visible).ToList();
                foreach (var row in folded)
                {
                    row.Visible = false;
                }
            }
            else
            {
                foreach (var row in folded)
                {
                    row.Visible = true;
                }
                folded = null;
            }
            // Only the header is repainted here; the rows whose Visible changed update the grid
            // layout themselves.
            DataGridView.InvalidateCell(this);
        }
    }
}
