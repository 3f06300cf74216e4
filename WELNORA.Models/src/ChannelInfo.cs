/*
 * Describes one display channel by name, unit and index, and builds a format string that appends
 * the unit.
 */
using System;

namespace WELNORA.Models
{
    public class ChannelInfo
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Index { get; set; }
        /// <summary>
        /// With Unit "rpm" this is "{0}rpm", so string.Format(Format, 1500) gives "1500rpm".
        /// </summary>
        public string Format
        {
            get
            {
                return "{0}" + Unit;
            }
        }
    }
}
