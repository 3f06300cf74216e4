// Namespaces that files import but that hold nothing they use.
namespace WELNORA.ErrorManage2
{
    internal static class Namespace
    {
    }
}

namespace Common
{
    internal static class Namespace
    {
    }
}
