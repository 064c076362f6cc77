using System.Collections.Generic;
using System.Runtime.InteropServices;

using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLZ
{
	/// <summary>
	/// ASCII ZPL Label Definition Class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PPLZ : IEmulation
	{
		private BarcodePrinter	parent;

		private PPLZ_BarcodeUtil	barcodeUtil		= null;
		private PPLZ_FormatUtil		formatUtil		= null;
		private PPLZ_GraphicsUtil	graphicsUtil	= null;
		private PPLZ_IOUtil			ioUtil			= null;
		private PPLZ_SetUtil		setUtil			= null;
		private PPLZ_TextUtil		textUtil		= null;
		/// <summary>
		/// Command bytes queued by all util classes until PrintOut sends them.
		/// </summary>
		internal Queue<byte[]>		queueBuf;

		#region Global Settings
		/// <summary>
		/// Maximum value of the label size, vertical or horizontal, that the simulated printer can print/display.
		/// </summary>
		public static int MAX_LABEL_WH
		{ get { return 32000; } }

		/// <summary>
		/// The printer used as a parent of the emulation.
		/// </summary>
		public BarcodePrinter Parent
		{
			get { return parent; }
			set
			{
				if (value == null)
				{
					throw new BarcodePrinterIllegalArgumentException();
				}

				parent = value;
			}
		}
		#endregion

		#region Util Properties
		/// <summary>
		/// PPLZ_BarcodeUtil object.
		/// </summary>
		public PPLZ_BarcodeUtil BarcodeUtil
		{ get { return barcodeUtil; } }

		/// <summary>
		/// PPLZ_FormatUtil object.
		/// </summary>
		public PPLZ_FormatUtil FormatUtil
		{ get { return formatUtil; } }

		/// <summary>
		/// PPLZ_GraphicsUtil object.
		/// </summary>
		public PPLZ_GraphicsUtil GraphicsUtil
		{ get { return graphicsUtil; } }

		/// <summary>
		/// PPLZ_IOUtil object.
		/// </summary>
		public PPLZ_IOUtil IOUtil
		{ get { return ioUtil; } }

		/// <summary>
		/// PPLZ_SetUtil object.
		/// </summary>
		public PPLZ_SetUtil SetUtil
		{ get { return setUtil; } }

		/// <summary>
		/// PPLZ_TextUtil object.
		/// </summary>
		public PPLZ_TextUtil TextUtil
		{ get { return textUtil; } }
		#endregion

		/// <summary>
		/// Creates a new instance of the PPLZ class.
		/// </summary>
		public PPLZ()
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.PPLZ()\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			try
			{
				// The queue must exist before the utils are created, since they keep a reference
				// to this instance.
				queueBuf = new Queue<byte[]>();

				barcodeUtil		= new PPLZ_BarcodeUtil(this);
				formatUtil		= new PPLZ_FormatUtil(this);
				graphicsUtil	= new PPLZ_GraphicsUtil(this);
				ioUtil			= new PPLZ_IOUtil(this);
				setUtil			= new PPLZ_SetUtil(this);
				textUtil		= new PPLZ_TextUtil(this);
			}
			catch (BarcodePrinterIllegalArgumentException ex)
			{
				// Argument errors are passed on as they are; any other failure becomes a general
				// exception.
				throw ex;
			}
			catch
			{
				throw new BarcodePrinterGeneralException();
			}
		}

		/// <summary>
		/// Print a printable PPLZ memory.
		/// </summary>
		public void PrintOut()
		{
			ioUtil.PrintOut();
		}

		/// <summary>
		/// Returns the name of the printable language.
		/// </summary>
		/// <returns>"PPLZ"</returns>
		public override string ToString()
		{
			return "PPLZ";
		}
	}
}
