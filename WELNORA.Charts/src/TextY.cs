/*
 * Draws a smaller label to the left of its location, on a black box the size of the text.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class TextY : TextBase 
    {
        public TextY(string str, PointF p1, Color clr)
            : base(str, p1, clr)
        {
            Font = new Font("宋体", 8.2f);
        }

        public override void Draw(Graphics g)
        {
            PointF re = new PointF();

         
            SizeF sizef = g.MeasureString(Text, Font);

            // Leaves a 5-pixel gap between the end of the text and the location. The box is filled
            // before the string so the text draws on top of it.
            re.X = Location.X - sizef.Width - 5;
            re.Y = Location.Y - sizef.Height / 2;

            g.FillRectangle(Brushes.Black, re.X,re.Y, sizef.Width, sizef.Height);

            g.DrawString(Text, Font, Brush, re);
        }
        
    }


}
