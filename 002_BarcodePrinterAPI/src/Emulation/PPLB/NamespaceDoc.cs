namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// 名前空間 BarcodePrinter_API.Emulation.PPLB のドキュメント。
	/// </summary>
	class NamespaceDoc
	{
	}
}
