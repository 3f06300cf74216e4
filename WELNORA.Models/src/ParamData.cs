/*
 * Describes one drive parameter entry: its place by drive, module and group, its address and
 * value, the bit range it occupies, and a join tag that follows the address.
 */
namespace WELNORA.Models
{
    public class ParamData
    {
        public bool Selected 
        {
            get;
            set;
        }
        public string DriveName
        {
            get;
            set;
        }
        public string ModuleName
        {
            get;
            set;
        }
        public string GroupName
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                // Every assignment to Address also overwrites JoinTag with the same text. A
                // JoinTag set directly lasts only until the next Address assignment.
                address = value;
                JoinTag = value;
            }
        }
        public int Value
        {
            get;
            set;
        }
        public ushort StartBit
        {
            get;
            set;
        }
        public ushort Length
        {
            get;
            set;
        }
        public string JoinTag
        {
            get;
            set;
        }

        private string address = string.Empty;
        /// <summary>
        /// By default an entry is selected and covers a whole 16-bit word from bit 0. JoinTag stays
        /// null until Address is set.
        /// </summary>
        public ParamData()
        {            
            Selected = true;
            StartBit = 0;
            Length = 16;
        }
    }

}
