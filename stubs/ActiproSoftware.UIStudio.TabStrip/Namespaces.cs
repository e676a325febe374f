// Working replacement: the program imports these namespaces of the same control suite without
// naming a type from them; each holds one internal marker so the imports resolve.
namespace ActiproSoftware.UIStudio
{
	internal static class NamespaceMarker
	{
	}
}

namespace ActiproSoftware.UIStudio.Dock
{
	internal static class NamespaceMarker
	{
	}
}
