/*
 * Shades the horizontal span between two mouse X positions across the chart's work area and, when
 * the scale changes, reports that span to CallBack as fractions of the work width. MouseX1 and
 * MouseX2 are set from outside and shared by Draw and OnScaleChanged, which both read Chart.Work
 * for the area's bounds.
 */
using System;
using System.Drawing;

namespace WELNORA.Charts
{
    public class Area : Base,IDraw
    {        
        int _MouseX1;

        public int MouseX1
        {
            get { return _MouseX1; }
            set { _MouseX1 = value; }
        }
        int _MouseX2;

        public int MouseX2
        {
            get { return _MouseX2; }
            set { _MouseX2 = value; }
        }

       

        public Area(Chart chart)
            : base(chart)
        {

        }

        public Area(Chart chart,Rectangle rect)
            : base(chart)
        {
        }


        

        public override void OnScaleChanged(object sender, EventArgs e)
        {
            // Maps a pixel X to its fraction of the work width, e.g. Work.X 50, Width 400, MouseX1
            // 150 gives 0.25.
            double p1 = (MouseX1 - Chart.Work.X)  * 1.0 / Chart.Work.Width  ;
            double p2 = (MouseX2 - Chart.Work.X)  * 1.0/ Chart.Work.Width  ;

            // A span under 1% of the width counts as no selection, so a click without a drag
            // raises no event.
            if (Math.Abs(p1 - p2) < 0.01)
                return;

            double a1 = Math.Min(p1, p2);
            double a2 = Math.Max(p1, p2); 
            // The payload is "min|max", e.g. "0.25|0.5", ordered the same whichever way the mouse
            // was dragged.
            if (CallBack != null)
                CallBack(this, new ChartArgs(ArgsType.SCALE, string.Format("{0}|{1}",a1, a2)));
        }


        #region IDraw 成员

        public override void Draw(Graphics g)
        {
            // Alpha 105 keeps the shading translucent so the chart underneath stays visible.
            Brush brush = new SolidBrush(Color.FromArgb(105, Color.Gray));

            Rectangle rect = new Rectangle();

            // When both X values are equal the rectangle stays empty and nothing visible is
            // filled.
            if (MouseX1 < MouseX2)
            {
                Point p = new Point(MouseX1, (int)Chart.Work.Y);
                Size size = new Size(MouseX2 - MouseX1, (int)Chart.Work.Height);
                rect = new Rectangle(p, size);
                
            }
            else if (MouseX2 < MouseX1)
            {
                Point p = new Point(MouseX2, (int)Chart.Work.Y);
                Size size = new Size(MouseX1 - MouseX2, (int)Chart.Work.Height);
                rect = new Rectangle(p, size);
                
            }

            g.FillRectangle(brush, rect);
            brush.Dispose();

         
        }



        #endregion
    }
}
