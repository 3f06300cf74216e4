// Namespaces that files import but that hold nothing they use.
namespace WELNORA.Models.CommModels
{
    internal static class Namespace
    {
    }
}

namespace Models
{
    internal static class Namespace
    {
    }
}
