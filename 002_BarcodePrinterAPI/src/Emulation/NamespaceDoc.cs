namespace BarcodePrinter_API.Emulation
{
    /// <summary>The classes in this namespace provide emulations</summary>
    internal class NamespaceDoc
    {
    }
}
