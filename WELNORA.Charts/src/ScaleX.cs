/*
 * Draws one X-axis tick: a 5-pixel mark running down from p1 and a label anchored at p1, both in
 * the given color.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class ScaleX : IDraw
    {
        public Line line { get; set; }
        private TextX text { get; set; }
        private int Width { get; set; }

        public ScaleX(PointF p1, string str, Color clr)
        {
            Width = 5;
            PointF p2 = new PointF(p1.X, p1.Y + Width);
            text = new TextX(str, p1, clr);
            line = new Line(p1, p2, clr);
        }

        public void Draw(Graphics g)
        {
            line.Draw(g);
            text.Draw(g);
        }
    }
}
