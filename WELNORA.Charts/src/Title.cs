/*
 * Draws the chart title in a 14-point font near the top edge, roughly centred on the chart's
 * width. The title text and color come from the constructor, and both can be changed through
 * properties.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class Title:Base,IDraw
    {
        string _MyTitle;

        public string MyTitle
        {
            get { return _MyTitle; }
            set { _MyTitle = value; }
        }
        Font _MyFont;

        public Font MyFont
        {
            get { return _MyFont; }
            set { _MyFont = value; }
        }
        Color _MyColor;

        public Color MyColor
        {
            get { return _MyColor; }
            set { _MyColor = value; }
        }
        
        public Title(Chart chart, string title,Color color)
            :base(chart)
        {
            MyTitle = title;
            MyColor = color;
            MyFont = new Font("宋体", 14);
        }

        #region IDraw 成员

        public virtual void Draw(Graphics g)
        {
            // The width is estimated as font size times character count, not measured: Width 600,
            // size 14 and 10 characters give x 230 and y 7. A null MyTitle throws at Length.
            using (var brush = new SolidBrush(MyColor))
                g.DrawString(MyTitle, MyFont, brush, new PointF(Chart.Width / 2 -(MyFont.Size * MyTitle.Length / 2), MyFont.Size / 2));
        }

        #endregion
    }
}
