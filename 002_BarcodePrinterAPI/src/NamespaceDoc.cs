/*
 * Declares an empty internal class, with no members, in the BarcodePrinter_API namespace.
 */
namespace BarcodePrinter_API
{
	internal class NamespaceDoc
	{
	}
}
