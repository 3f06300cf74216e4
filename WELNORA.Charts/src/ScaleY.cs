/*
 * Draws one Y-axis tick: a 5-pixel mark running left from p1 and a label at p1, both in the owning
 * axis's Color, which is read once at construction.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class ScaleY : IDraw
    {
        public Line line { get; set; }
        private TextY text { get; set; }
        private int Width { get; set; }
        private AxisY AxisY { get; set; }

        public ScaleY(PointF p1, string str, AxisY axis)
        {
            Width = 5;
            AxisY = axis;
            PointF p2 = new PointF(p1.X - Width, p1.Y);
            text = new TextY(str, p1, AxisY.Color);
            line = new Line(p1, p2, AxisY.Color);
        }

        public void Draw(Graphics g)
        {
            line.Draw(g);
            text.Draw(g);
        }
    }
}
