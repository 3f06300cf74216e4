/*
 * Holds a label's text, color, brush and font, and draws the text right-aligned to its location
 * and vertically centred on it. Subclasses keep this state and override Draw to change the font or
 * where the text sits.
 */
using System.Drawing;

namespace WELNORA.Charts
{

    public class TextBase : IDraw
    {
         PointF _Location;
        protected PointF Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
         string _Text;
        protected string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
         Color _Color;
         protected Color Color
         {
             get { return _Color; }
             set { _Color = value; }
         }
         SolidBrush _Brush;
         protected SolidBrush Brush
         {
             get { return _Brush; }
             set { _Brush = value; }
         }
         Font _Font;
         protected Font Font
         {
             get { return _Font; }
             set { _Font = value; }
         }

        /// <summary>
        /// The brush is built from the color once, so setting Color later does not change the brush
        /// used to draw.
        /// </summary>
        public TextBase(string str, PointF p1, Color clr)
        {
            Color = clr;
            Brush = new SolidBrush(Color);
            Font = new Font("宋体", 10.2f);
            Text = str;
            Location = p1;
        }


        public virtual void Draw(Graphics g)
        {
            PointF re = new PointF();

            // With location (100,50) and text measuring 40×16, the text's top-left lands at
            // (60,42), ending exactly at the location.
            re.X = Location.X - g.MeasureString(Text, Font).Width;
            re.Y = Location.Y - g.MeasureString(Text,Font).Height / 2;

            g.DrawString(Text, Font, Brush, re);
        }
        
    }
}
