// Stand-in for the Boo/UnityScript runtime (Boo.Lang.Runtime): the namespace only. The picker
// sample converted from UnityScript imports it and uses nothing from it.
namespace Boo.Lang.Runtime
{
	// C# needs a type in a namespace that a file imports.
	internal static class BooRuntimeNamespace
	{
	}
}
