/*
 * Holds two integer speed values, cur_speed and fb_speed, as a value type.
 */
namespace WELNORA.Common
{
    public struct TempSpeed
    {
        public int cur_speed;
        public int fb_speed;
    }
}
