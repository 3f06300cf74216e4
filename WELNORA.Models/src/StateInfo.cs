/*
 * Describes a state by a name, a bit number and a Negate flag. The constructor sets the defaults:
 * bit 0, Negate false and a fixed placeholder name. [Serializable] lets formatters that require
 * that attribute copy instances.
 */
using System;

namespace WELNORA.Models
{
    [Serializable]
    public class StateInfo
    {
        private string _name;
      
        private int _bit;
        private  bool _negate;

        public string Name
        {
            get{ return _name; }
            set{ _name = value;}
        }
         public int Bit
        {
            get{ return _bit; }
            set{ _bit = value;}
        }
        public bool Negate {
            get {
                return _negate;
            }
            set {
                _negate = value;
            }
        }
        public StateInfo()
        {
            Negate = false;
            this.Name = "状态名称";
            this.Bit = 0;
        }
    }
}
