/*
 * Describes one wave by its name, color, type string, display format and the X and Y axes it is
 * assigned to, and defines the two axis enums. The constructors chain, so every instance starts on
 * the primary axes with the format "{0}ms". The overloads then set the name, then the color.
 */
using System.Drawing;

using System;

namespace WELNORA.Models
{
    public class WaveInfo
    {
        private string _name;
        private Color _color;
        private AxisX _axisX;
        private AxisY _axisY;
        /// <summary>
        /// A composite format string, so string.Format(Format, 5) yields "5ms".
        /// </summary>
        private string _format = "{0}ms";
     private string _type;

     public string Type
     {
         get { return _type; }
         set { _type = value; }
     }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public AxisX AxisX
        {
            get { return _axisX; }
            set { _axisX = value; }
        }

        public AxisY AxisY
        {
            get{ return _axisY; }
            set{ _axisY = value; }
        }

        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }

        public WaveInfo()
        {
            this.AxisX = AxisX.Primary;
            this.AxisY = AxisY.Primary;
        }

        public WaveInfo(string name) : this()
        {
            this.Name = name;
        }

        /// <summary>
        /// Chaining runs this() first, which sets the axes, then sets the name, then the color. The
        /// parameterless and name-only forms leave Color at default(Color), which is Color.Empty.
        /// </summary>
        public WaveInfo(string name, Color color) : this(name)
        {
            this.Color = color;
        }
    }

    public enum AxisY
    {
        Primary, Secondary,
        /// <summary>
        /// Left and Right equal Primary and Secondary, so AxisY.Left == AxisY.Primary is true.
        /// </summary>
        Left = Primary, Right = Secondary
    }

    public enum AxisX
    {
        Primary, Secondary
    }
}
