namespace BarcodePrinter_API.Emulation.PPLZ
{
	using System.Runtime.InteropServices;
	using BarcodePrinter_API.Util;

	/// <summary>
	/// ZPL BarcodeUtil Class; PPLZ creates it for its BarcodeUtil property.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PPLZ_BarcodeUtil {

		private PPLZ parent;

		public PPLZ_BarcodeUtil(PPLZ emulation) {

			if (LogFile.Enabled) {
				string logStr  = "PPLZ.PPLZ_BarcodeUtil.PPLZ_BarcodeUtil()\r\n";
					logStr += "\temulation : ";

				if (null == emulation) {  logStr += "(NULL)";
				}  else {  logStr += emulation.ToString();  }

				LogFile.Append(logStr);
			}

			if (emulation == null) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			parent = emulation;
		}
	}
}
