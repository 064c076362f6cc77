namespace BarcodePrinter_API.Emulation
{
	/// <summary>
	/// What the PPLB and PPLZ emulations share.
	/// </summary>
	public interface IEmulation
	{
		/// <summary>
		/// The printer whose connection PrintOut writes to.
		/// </summary>
		BarcodePrinter Parent { get; set; }

		/// <summary>
		/// Sends the queued commands to the printer.
		/// </summary>
		void PrintOut();
	}
}
