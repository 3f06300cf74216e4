/*
 * Holds two end points, a color and a width, and draws one straight segment between the points
 * with a pen built from those settings on each Draw call.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public class Line : IDraw
    {
        public Color Color { get; set; }
        public PointF Pt1 { get; set; }
        public PointF Pt2 { get; set; }
        public int Width { get; set; }

        /// <summary>
        /// Width defaults to 1 when wid is omitted.
        /// </summary>
        public Line(PointF p1, PointF p2, Color color, int wid = 1)
        {
            Color = color;
            Pt1 = p1;
            Pt2 = p2;
            Width = wid;
        }

        public void Draw(Graphics g)
        {
            // Width is the pen thickness in pixels.
            using (var pen = new Pen(Color, Width))
                g.DrawLine(pen, Pt1, Pt2);
        }
    }
}
