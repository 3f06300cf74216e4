/*
 * An owner-drawn drop-down list that fills itself at construction with the opaque known colors
 * that are not system colors. Each item is painted as a color swatch followed by its name.
 * SelectColorName reads Text and selects an item only through an exact name match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELNORA.Controls
{
    /// <summary>
    /// 颜色选择框：列出所有命名颜色（带色块），Text 为 Color.FromName 可用的颜色名
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        public ColorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color color = Color.FromKnownColor(known);
                // System colors depend on the user's display settings, and the alpha test leaves
                // out Transparent, so every listed name maps to one fixed, solid color.
                if (!color.IsSystemColor && color.A == 255)
                    Items.Add(color.Name);
            }
        }

        /// <summary>
        /// 选中该名称的颜色（不区分大小写），没有该颜色时保持原选择
        /// </summary>
        public string SelectColorName
        {
            get { return Text; }
            set
            {
                // FindStringExact returns -1 when the name is missing, and that leaves the
                // selection unchanged.
                int index = FindStringExact(value);
                if (index >= 0)
                    SelectedIndex = index;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index is -1 when nothing is selected; then only the background and the focus
            // rectangle are drawn.
            if (e.Index >= 0)
            {
                string name = Items[e.Index].ToString();
                using (var brush = new SolidBrush(Color.FromName(name)))
                {
                    // The swatch is 20 pixels wide and inset 2 pixels, and the text starts at X+26
                    // so it clears the swatch.
                    e.Graphics.FillRectangle(brush, e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
                }
                using (var brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(name, e.Font, brush, e.Bounds.X + 26, e.Bounds.Y);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
