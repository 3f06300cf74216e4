/*
 * Draws an axis label centred horizontally on its location, below the point by default or above it
 * when Above is true.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class TextX : TextBase
    {
        bool _Above;

        public bool Above
        {
            get { return _Above; }
            set { _Above = value; }
        }
        
        
        public TextX(string str, PointF p1,Color clr) : base(str, p1, clr) 
        {
            Above = false;
        }



        public override void Draw(Graphics g)
        {
            PointF re = new PointF();
            if (!Above)
            {
            

                re.X = Location.X - g.MeasureString(Text, Font).Width / 2;
                // For location Y 200 and text height 16 the top edge is at 211, so the label sits
                // clear below the point.
                re.Y = Location.Y + g.MeasureString(Text, Font).Height - 5 ;
            }
            else
            {
                re.X = Location.X - g.MeasureString(Text, Font).Width / 2;
                // With the same numbers the top edge is at 179, putting the label above the point.
                re.Y = Location.Y - g.MeasureString(Text, Font).Height - 5;   
            
            }
            g.DrawString(Text, Font, Brush, re);
        }
        
    }

}
