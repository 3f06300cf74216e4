/*
 * Init rejects every argument by returning -1, so USBbus takes no settings through it.
 */
namespace WELNORA.Protocol
{
    public partial class USBbus:IProtocol
    {

        public int Init(object obj)
        {
            return -1;
        }
    }
}
