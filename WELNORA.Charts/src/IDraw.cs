/*
 * Declares the drawing contract for chart elements and the kinds of change events they report.
 */
using System.Drawing;

namespace WELNORA.Charts
{
    public interface IDraw
    {
        void Draw(Graphics g);
    }

    public enum ArgsType
    {
        SCALE,
        SCALE_X,
        SCALE_Y,
        SIZE,
        FONT,
        COLOR,
        COOR
    }
}
