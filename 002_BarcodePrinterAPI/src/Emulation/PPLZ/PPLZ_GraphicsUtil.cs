using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Drawing;

using BarcodePrinter_API.Util;


namespace BarcodePrinter_API.Emulation.PPLZ
{
	/// <summary>
	/// ZPL GraphicsUtil Class.
	/// See also the PPLZ class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PPLZ_GraphicsUtil
	{
		/// <summary>
		/// Owning emulation; every command built here is queued on its queueBuf, so output order
		/// follows call order.
		/// </summary>
		private PPLZ parent;

		/// <summary>
		/// Creates a new instance of the PPLZ_GraphicsUtil class.
		/// </summary>
		/// <param name="emulation">The PPLZ emulation used for initialization.</param>
		public PPLZ_GraphicsUtil(PPLZ emulation)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.PPLZ_GraphicsUtil.PPLZ_GraphicsUtil()\r\n";
				if (null == emulation)
				{
					szInfo += "\temulation : " + "(NULL)";
				}
				else
				{
					szInfo += "\temulation : " + emulation.ToString();
				}
				LogFile.Append(szInfo);
			}
			#endregion

			// Checked after the logging block so a null argument is still logged before the
			// exception is thrown.
			if (emulation == null)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			parent = emulation;
		}

		/// <summary>
		/// Shared by PrintLine and PrintBox. Emits one field origin plus graphic box, for example
		/// x=10, y=20, width=100, height=3, thickness=3 gives "^FO10,20^GB100,3,3^FS". Callers
		/// validate ranges first.
		/// </summary>
		internal void __Draw_Box(int x, int y, int width, int height, int thickness)
		{
			string sz;
			sz = "^FO" + x + "," + y
			   + "^GB" + width + "," + height + "," + thickness
			   + "^FS" + "\r\n";
			Out.__CopyToBuffer(sz, parent.queueBuf);
		}
		
		/// <summary>
		/// Line Printing.
		/// </summary>
		/// <param name="x">X coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="y">Y coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="width">Width.<br />
		/// From 1 to 32000.
		/// </param>
		/// <param name="height">Height.<br />
		/// From 1 to 32000.
		/// </param>
		public void PrintLine(int x, int y, int width, int height)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.PrintLine()\r\n"
							  + "\tx: "		  + x		 + "\r\n"
							  + "\ty: "		  + y		 + "\r\n"
							  + "\twidth: "	  + width	 + "\r\n"
							  + "\theight: "   + height	 + "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			if (x < 0 || x > PPLZ.MAX_LABEL_WH
			 || y < 0 || y > PPLZ.MAX_LABEL_WH
			 || width  < 1 || width  > PPLZ.MAX_LABEL_WH
			 || height < 1 || height > PPLZ.MAX_LABEL_WH)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			// A line is a box whose thickness equals the smaller side, so it is filled solid. For
			// example width 200 and height 4 gives thickness 4.
			__Draw_Box(x, y, width, height, (width > height) ? height : width);
		}

		/// <summary>
		/// Box Printing.
		/// </summary>
		/// <param name="x">X coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="y">Y coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="width">Width.<br />
		/// From 1 to 32000.
		/// </param>
		/// <param name="height">Height.<br />
		/// From 1 to 32000.
		/// </param>
		/// <param name="thickness">Thickness.<br />
		/// From 1 to 32000.
		/// </param>
		public void PrintBox(int x, int y, int width, int height, int thickness)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.PrintBox()\r\n"
							  + "\tx: "		  + x		 + "\r\n"
							  + "\ty: "		  + y		 + "\r\n"
							  + "\twidth: "	  + width	 + "\r\n"
							  + "\theight: "   + height	 + "\r\n"
							  + "\tthickness: "+ thickness  + "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			if (x < 0 || x > PPLZ.MAX_LABEL_WH
			 || y < 0 || y > PPLZ.MAX_LABEL_WH
			 || width  < 1 || width  > PPLZ.MAX_LABEL_WH
			 || height < 1 || height > PPLZ.MAX_LABEL_WH
			 || thickness  < 1 || thickness  > PPLZ.MAX_LABEL_WH)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			__Draw_Box(x, y, width, height, thickness);
		}

		/// <summary>
		/// Load image files with data from ASCII Hex charcters and store inside the printer.
		/// </summary>
		/// <param name="filename">Name of the image file.<br />
		///	Internally, the file extension is used to determine the format for the image.<br />
		/// The currently supported file types: .BMP, .GIF, .JPG, .PNG, and .CSV
		/// </param>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		public void StoreGraphic(string filename, PPLZStorage storageType, string imagename)
		{
			// Defaults to the plain hex data format.
			StoreGraphic(filename, storageType, imagename, PPLZDataFormat.Hex);
		}

		/// <summary>
		/// Load image files and store inside the printer.
		/// </summary>
		/// <param name="filename">Name of the image file.<br />
		///	Internally, the file extension is used to determine the format for the image.<br />
		/// The currently supported file types: .BMP, .GIF, .JPG, .PNG, and .CSV
		/// </param>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		/// <param name="formatType">PPLZDataFormat object.</param>
		public void StoreGraphic(string filename, PPLZStorage storageType, string imagename, PPLZDataFormat formatType)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.StoreGraphic()\r\n"
							  + "\tfilename: "   + ((string.IsNullOrEmpty(filename) == false) ? filename : "(NULL)") + "\r\n"
							  + "\tstorageType: "+ storageType                                          + "\r\n"
							  + "\timagename: "  + ((string.IsNullOrEmpty(imagename) == false) ? imagename : "(NULL)")  + "\r\n"
							  + "\tformatType: " + formatType                                          + "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			// The file must exist and the name must pass __IsObjectName before anything is queued.
			// Undefined enum values cast from integers are rejected too.
			if (File.Exists(filename) == false
			 || InternalFun.__IsObjectName(imagename) == false
			 || Enum.IsDefined(typeof(PPLZStorage), storageType) == false
			 || Enum.IsDefined(typeof(PPLZDataFormat), formatType) == false)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			byte[] originalData = new byte[0], compressData = new byte[0];
			int width = 0, height = 0;
			// The mono conversion fills originalData, the width and the height. A false result stops the
			// method before any partial command reaches the queue.
			if (InternalFun.__ConvertColorToMono(filename, ref width, ref height, ref originalData) == false)
			{
				throw new BarcodePrinterGeneralException();
			}

			// Header is total byte count then bytes per row. Storage enum value is cast to its drive
			// letter character. The bytes per row divide by height, so a zero height throws
			// DivideByZeroException here.
			string sz = "~DG"
					  + Convert.ToChar(storageType) + ":" + imagename + ".GRF"
					  + "," + originalData.Length
					  + "," + originalData.Length / height
					  + ",";
			Out.__CopyToBuffer(sz, parent.queueBuf);

			// Hex_Compressed takes the same path as Hex here; both send the uncompressed hex text.
			if (formatType == PPLZDataFormat.Hex || formatType == PPLZDataFormat.Hex_Compressed)
			{
				if (InternalFun.__ConvertDataToHex(originalData, ref compressData) == false)
				{
					throw new BarcodePrinterGeneralException();
				}
				Out.__AppendtoBuffer(compressData, parent.queueBuf);
			}
			else if (formatType == PPLZDataFormat.Base64)
			{
				sz = ":B64:";
				Out.__CopyToBuffer(sz, parent.queueBuf);

				sz = Convert.ToBase64String(originalData);
				Out.__CopyToBuffer(sz, parent.queueBuf);

				// The CRC covers the raw bytes, not the base64 text, and is written as four
				// uppercase hex digits, for example ":1A2B".
				Crc16Ccitt crc16Ccitt = new Crc16Ccitt(InitialCrcValue.Zeros);
				ushort checksum = crc16Ccitt.ComputeChecksum(originalData);
				sz = string.Format(":{0:X4}", checksum);
				Out.__CopyToBuffer(sz, parent.queueBuf);
			}
			else if (formatType == PPLZDataFormat.Base64_LZ77)
			{
				sz = ":Z64:";
				Out.__CopyToBuffer(sz, parent.queueBuf);

				// At least 1024 bytes so small images still have room for deflate output. The
				// stream starts at offset 2 to leave space for the two header bytes written next.
				compressData = new byte[Math.Max(originalData.Length, 1024)];
				Stream compressStream = new MemoryStream(compressData, 2, compressData.Length - 2);

				// 0x78 0x9C is the zlib header. DeflateStream writes raw deflate only, so the
				// header is added by hand to make a zlib stream.
				compressData[0] = (byte)0x78;
				compressData[1] = (byte)0x9C;

				DeflateStream compressZipStream = new DeflateStream(compressStream, CompressionMode.Compress, true);;
				compressZipStream.Write(originalData, 0, originalData.Length);
				// Close flushes the final deflate block. leaveOpen is true so Position can still
				// be read afterwards.
				compressZipStream.Close();

				// Position counts only bytes written after the header, so the two header bytes are
				// added back.
				int count = (int)compressStream.Position + 2;
				compressStream.Close();

				// Trimmed so the CRC below covers exactly the bytes that were encoded.
				Array.Resize<byte>(ref compressData, count);

				sz = Convert.ToBase64String(compressData, 0, count);
				Out.__CopyToBuffer(sz, parent.queueBuf);

				Crc16Ccitt crc16Ccitt = new Crc16Ccitt(InitialCrcValue.Zeros);
				ushort checksum = crc16Ccitt.ComputeChecksum(compressData);
				sz = string.Format(":{0:X4}", checksum);
				Out.__CopyToBuffer(sz, parent.queueBuf);
			}

			// Every stored image command ends with CRLF, whatever its format.
			sz = "\r\n";
			Out.__CopyToBuffer(sz, parent.queueBuf);
		}

		/// <summary>
		/// Load image files and store inside the printer.
		/// </summary>
		/// <param name="bitmap">A System.Drawing.Bitmap object.</param>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		public void StoreGraphic(Bitmap bitmap, PPLZStorage storageType, string imagename)
		{
			StoreGraphic(bitmap, storageType, imagename, PPLZDataFormat.Hex);
		}

		/// <summary>
		/// Load image files and store inside the printer.
		/// </summary>
		/// <param name="bitmap">A System.Drawing.Bitmap object.</param>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		/// <param name="formatType">PPLZDataFormat object.</param>
		public void StoreGraphic(Bitmap bitmap, PPLZStorage storageType, string imagename, PPLZDataFormat formatType)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.StoreGraphic()\r\n"
							  + "\tstorageType: "+ storageType                                          + "\r\n"
							  + "\timagename: "  + ((string.IsNullOrEmpty(imagename) == false) ? imagename : "(NULL)")  + "\r\n"
							  + "\tformatType: " + formatType                                          + "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			// Only an exact Bitmap type is accepted; a derived type is rejected.
			if (bitmap == null
			 || bitmap.GetType() != typeof(Bitmap)
			 || InternalFun.__IsObjectName(imagename) == false
			 || Enum.IsDefined(typeof(PPLZStorage), storageType) == false
			 || Enum.IsDefined(typeof(PPLZDataFormat), formatType) == false)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			byte[] originalData = new byte[0], compressData = new byte[0];
			int width = 0, height = 0;
			if (InternalFun.__ConvertColorToMono(bitmap, ref width, ref height, ref originalData) == false)
			{
				throw new BarcodePrinterGeneralException();
			}

			string sz = "~DG"
					  + Convert.ToChar(storageType) + ":" + imagename + ".GRF"
					  + "," + originalData.Length
					  + "," + originalData.Length / height
					  + ",";
			Out.__CopyToBuffer(sz, parent.queueBuf);

			// Same encoding as the file overload; this block and the file overload must stay in
			// step.
			if (formatType == PPLZDataFormat.Hex || formatType == PPLZDataFormat.Hex_Compressed)
			{
				if (InternalFun.__ConvertDataToHex(originalData, ref compressData) == false)
				{
					throw new BarcodePrinterGeneralException();
				}
				Out.__AppendtoBuffer(compressData, parent.queueBuf);
			}
			else if (formatType == PPLZDataFormat.Base64)
			{
				sz = ":B64:";
				Out.__CopyToBuffer(sz, parent.queueBuf);

				sz = Convert.ToBase64String(originalData);
				Out.__CopyToBuffer(sz, parent.queueBuf);

				Crc16Ccitt crc16Ccitt = new Crc16Ccitt(InitialCrcValue.Zeros);
				ushort checksum = crc16Ccitt.ComputeChecksum(originalData);
				sz = string.Format(":{0:X4}", checksum);
				Out.__CopyToBuffer(sz, parent.queueBuf);
			}
			else if (formatType == PPLZDataFormat.Base64_LZ77)
			{
				sz = ":Z64:";
				Out.__CopyToBuffer(sz, parent.queueBuf);

				// Same zlib framing as the file overload: header bytes in front of raw deflate
				// output, and the length includes them.
				compressData = new byte[Math.Max(originalData.Length, 1024)];
				Stream compressStream = new MemoryStream(compressData, 2, compressData.Length - 2);

				compressData[0] = (byte)0x78;
				compressData[1] = (byte)0x9C;

				DeflateStream compressZipStream = new DeflateStream(compressStream, CompressionMode.Compress, true);;
				compressZipStream.Write(originalData, 0, originalData.Length);
				compressZipStream.Close();

				int count = (int)compressStream.Position + 2;
				compressStream.Close();

				Array.Resize<byte>(ref compressData, count);

				sz = Convert.ToBase64String(compressData, 0, count);
				Out.__CopyToBuffer(sz, parent.queueBuf);

				Crc16Ccitt crc16Ccitt = new Crc16Ccitt(InitialCrcValue.Zeros);
				ushort checksum = crc16Ccitt.ComputeChecksum(compressData);
				sz = string.Format(":{0:X4}", checksum);
				Out.__CopyToBuffer(sz, parent.queueBuf);
			}

			sz = "\r\n";
			Out.__CopyToBuffer(sz, parent.queueBuf);
		}

		/// <summary>
		/// Print a stored image.<br />
		/// A stored image can be located and printed without downloading the graphic image again.
		/// </summary>
		/// <param name="x">X coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="y">Y coordinate.<br />
		/// From 0 to 32000.
		/// </param>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		/// <param name="horizontal">The horizontal magnification factor is set by this value.<br />
		/// From 1 to 10.
		/// </param>
		/// <param name="vertical">The vertical magnification factor is set by this value.<br />
		/// From 1 to 10.
		/// </param>
		public void PrintStoreGraphic(int x, int y, PPLZStorage storageType, string imagename, int horizontal, int vertical)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.PrintStoreGraphic()\r\n"
							  + "\tx: "			+ x				+ "\r\n"
							  + "\ty: "			+ y				+ "\r\n"
							  + "\tstorageType: "+ storageType	+ "\r\n"
							  + "\timagename: "	+ ((string.IsNullOrEmpty(imagename) == false) ? imagename : "(NULL)")	+ "\r\n"
							  + "\thorizontal: "+ horizontal	+ "\r\n"
							  + "\tvertical: "	+ vertical		+ "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			if (x < 0 || x > PPLZ.MAX_LABEL_WH
			 || y < 0 || y > PPLZ.MAX_LABEL_WH
			 || InternalFun.__IsObjectName(imagename) == false
			 || horizontal < 1 || horizontal > 10
			 || vertical   < 1 || vertical > 10
			 || Enum.IsDefined(typeof(PPLZStorage), storageType) == false)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			string sz;
			sz = "^FO" + x + "," + y;
			// Recalls the image by the same drive letter and .GRF name used in StoreGraphic, so
			// both must match.
			sz += "^XG" + Convert.ToChar(storageType) + ":" + imagename + ".GRF"
				+ "," + horizontal + "," + vertical
				+ "^FS" + "\r\n";
			Out.__CopyToBuffer(sz, parent.queueBuf);
		}

		/// <summary>
		/// Deletes a stored graphic image from the printer's memory.
		/// </summary>
		/// <param name="storageType">PPLZStorage object.</param>
		/// <param name="imagename">Name of the image.<br />
		/// The contents are character strings that conform to the printer's file naming convention.<br />
		/// This name is limited to a maximum of 8 characters.
		/// </param>
		public void DeleteStoreGraphic(PPLZStorage storageType, string imagename)
		{
			#region Logging
			if (LogFile.Enabled)
			{
				string szInfo = "PPLZ.GraphicsUtil.DeleteStoreGraphic()\r\n"
							  + "\tstorageType: "+ storageType											+ "\r\n"
							  + "\timagename: "  + ((string.IsNullOrEmpty(imagename) == false) ? imagename : "(NULL)") + "\r\n";
				LogFile.Append(szInfo);
			}
			#endregion

			if (InternalFun.__IsObjectName(imagename) == false
			 || Enum.IsDefined(typeof(PPLZStorage), storageType) == false)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			string sz;
			// Deletes only the .GRF object of that name on the chosen storage.
			sz = "^ID" + Convert.ToChar(storageType) + ":" + imagename + ".GRF\r\n";
			Out.__CopyToBuffer(sz, parent.queueBuf);
		}
	}
}
