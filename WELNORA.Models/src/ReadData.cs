/*
 * Holds a value read for one row and extracts a bit field from it.
 */
namespace WELNORA.Models
{
    public class ReadData
    {       
        public int RowIndex { get;set;}
        public int Value { get; set; }
        public int StartBit { get; set; }
        public int MyAnd { get; set; }
        public int Result { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Shifts right by StartBit, then masks. For example, Value 180 (10110100) with StartBit 2
        /// and MyAnd 7 gives 45 &amp; 7 = 5.
        /// </summary>
        public int RealVal
        {
            get
            {
                return (Value >> StartBit) & MyAnd;
            }
        }       
    }
}
