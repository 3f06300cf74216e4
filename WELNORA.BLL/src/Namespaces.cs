// Namespaces that files import but that hold nothing they use.
namespace WELNORA.BLL.Devices
{
    internal static class Namespace
    {
    }
}

namespace WELNORA.BLL.Devices.Commmunication
{
    internal static class Namespace
    {
    }
}
