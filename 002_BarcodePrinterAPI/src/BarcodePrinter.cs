using BarcodePrinter_API.Comm;
using BarcodePrinter_API.Emulation;

namespace BarcodePrinter_API
{
	/// <summary>
	/// A barcode printer: the connection it is reached through and the emulation that builds its commands.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class BarcodePrinter
	{
		private IPrinterConnection connection;
		private IEmulation emulation;

		/// <summary>
		/// The connection that the emulation's PrintOut writes to.
		/// </summary>
		public IPrinterConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		/// <summary>
		/// The emulation; setting it makes this printer its Parent.
		/// </summary>
		public IEmulation Emulation
		{
			get { return emulation; }
			set
			{
				if (value == null) throw new BarcodePrinterIllegalArgumentException();
				value.Parent = this;
				emulation = value;
			}
		}

		/// <summary>
		/// Creates a printer without connection or emulation.
		/// </summary>
		public BarcodePrinter()
		{
		}

		/// <summary>
		/// Creates a printer with its connection and emulation.
		/// </summary>
		public BarcodePrinter(IPrinterConnection connection, IEmulation emulation)
		{
			Connection = connection;
			Emulation = emulation;
		}
	}
}
