// Stand-in for the Odin namespaces the game only imports (Sirenix.Serialization, Sirenix.Utilities): nothing of them is used.
namespace Sirenix.Serialization
{
	internal static class Placeholder { }
}

namespace Sirenix.Utilities
{
	internal static class Placeholder { }
}
