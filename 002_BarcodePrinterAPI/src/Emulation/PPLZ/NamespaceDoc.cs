/*
 * Declares an empty internal class, with no members, in this emulation namespace.
 */
namespace BarcodePrinter_API.Emulation.PPLZ
{
	internal class NamespaceDoc
	{
	}
}
