/*
 * Declares an empty event-argument class with no members and no base class.
 */
namespace WELNORA.Protocol
{
    public class ProtocolEventArgs
    {
    }
}
