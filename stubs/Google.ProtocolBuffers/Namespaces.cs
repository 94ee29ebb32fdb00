// Stand-in for the Google.ProtocolBuffers sub-namespaces the game only names in using lines.
namespace Google.ProtocolBuffers.Collections
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace Google.ProtocolBuffers.Descriptors
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace Google.ProtocolBuffers.FieldAccess
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace Google.ProtocolBuffers.Serialization
{
	internal static class NamespacePlaceholder
	{
	}
}
