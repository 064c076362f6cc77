/*
 * Builds PPLB printer commands for one-dimensional barcodes and for MaxiCode, QR, PDF417, Aztec,
 * RSS and Data Matrix symbols, and appends them to the owning emulation's queue buffer. Each
 * public method first logs its arguments when Util.LogFile is enabled. It then checks ranges and
 * enum values and throws BarcodePrinterIllegalArgumentException before anything is queued, so a
 * rejected call adds nothing to the buffer. Each command is written in three pieces: a text
 * header, the raw data bytes, then a closing quote where the header opened one, followed by CRLF.
 * The only state in use is the parent PPLB's queueBuf.
 */
using System;
using System.Text;

namespace BarcodePrinter_API.Emulation.PPLB {
	/// <summary>
	/// Exposes the class to COM with a dual interface generated from its public members.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class PPLB_BarcodeUtil {
		/// <summary>
		/// Set once by the constructor and never null afterwards; every print method writes into
		/// its queueBuf.
		/// </summary>
		private PPLB parent;

		/// <summary>
		/// Logging runs before the null check, so a null emulation is recorded as "(NULL)" in the
		/// log before the exception is thrown.
		/// </summary>
		public PPLB_BarcodeUtil(PPLB emulation) {
			if (Util.LogFile.Enabled) {
				string s = "PPLB.PPLB_BarcodeUtil.PPLB_BarcodeUtil()\r\n";
				s += "\temulation : ";
				if (null == emulation) {
					s += "(NULL)";
				} else {
					s += emulation.ToString();
				}
				Util.LogFile.Append(s);
			}

			if (null == emulation) {
				throw new BarcodePrinterIllegalArgumentException();
			}
			parent = emulation;
		}

		/// <summary>
		/// Supplies the human-readable field shared by the one-dimensional and RSS commands.
		/// </summary>
		internal static char __ConvertHumanCommand(bool humanReadable) { return humanReadable ? 'B' : 'N'; }
		/// <summary>
		/// Maps an RSS type to its command mnemonic. Any value not listed here yields an empty
		/// string, which would leave the type field of the RSS command empty.
		/// </summary>
		internal static string __ConvertRSSTypeCommand(PPLBRSSType type) {
			switch (type)
			{
				case PPLBRSSType.RSS_14: { return "R14"; }
				case PPLBRSSType.RSS_Limited: { return "RL"; }
				case PPLBRSSType.RSS_Stacked: { return "RS"; }
				case PPLBRSSType.RSS_Stacked_Omnidirectional: { return "RSO"; }
				case PPLBRSSType.RSS_Truncated: { return "RT"; }
				case PPLBRSSType.RSS_Expanded: { return "REX"; }
			}
			return "";
		}

		/// <summary>
		/// Shared writer for both PrintOneDBarcode overloads. The data it receives is either a
		/// literal already wrapped in quotes or a bare variable or counter name, and it is written
		/// unchanged. Both callers reject narrow below 1 before calling, so the division that
		/// follows never divides by zero.
		/// </summary>
		private void __PrintOneDBarcode(int x, int y, PPLBOrient orient, PPLBBarCodeType type, int narrow, int wide, int height, bool humanReadable, byte[] data) {
			string s = "";
			// Float division keeps fractional ratios, so wide 5 and narrow 2 give 2.5 rather than
			// 2. Symbologies without the ratio check accept any wide value.
			float radio = (float)wide / (float)narrow;

			switch (type)
			{
				case PPLBBarCodeType.Code_128_UCC: { s = "0"; break; }
				case PPLBBarCodeType.Code_128_Auto_Mode: { s = "1"; break; }
				case PPLBBarCodeType.Code_128_Mode_A: { s = "1A"; break; }
				case PPLBBarCodeType.Code_128_Mode_B: { s = "1B"; break; }
				case PPLBBarCodeType.Code_128_Mode_C: { s = "1C"; break; }
				case PPLBBarCodeType.UCC_EAN_128: { s = "1E"; break; }
				case PPLBBarCodeType.Interleaved_2_of_5: {
						// The same ratio check guards every 2 of 5, Code 39 and Codabar variant.
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "2";
						break;
					}
				case PPLBBarCodeType.Interleaved_2_of_5_With_Mod_10_Check_Digit: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "2C";
						break;
					}
				case PPLBBarCodeType.Interleaved_2_of_5_With_Human_Readable_Check_Digit: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "2D";
						break;
					}
				case PPLBBarCodeType.German_Post_Code: { s = "2G"; break; }
				case PPLBBarCodeType.Matrix_2_of_5: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "2M";
						break;
					}
				case PPLBBarCodeType.UPC_Interleaved_2_of_5: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "2U";
						break;
					}
				case PPLBBarCodeType.Code_39: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "3";
						break;
					}
				case PPLBBarCodeType.Code_39_With_Check_Digit: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "3C";
						break;
					}
				case PPLBBarCodeType.Code_93: { s = "9"; break; }
				case PPLBBarCodeType.EAN_13: { s = "E30"; break; }
				case PPLBBarCodeType.EAN_13_2_Digit_Add_on: { s = "E32"; break; }
				case PPLBBarCodeType.EAN_13_5_Digit_Add_on: { s = "E35"; break; }
				case PPLBBarCodeType.EAN_8: { s = "E80"; break; }
				case PPLBBarCodeType.EAN_8_2_Digit_Add_on: { s = "E82"; break; }
				case PPLBBarCodeType.EAN_8_5_Digit_Add_on: { s = "E85"; break; }
				case PPLBBarCodeType.Codabar: {
						if (!InternalFun.__wide2narrow_radio(radio)) {
							throw new BarcodePrinterIllegalArgumentException();
						}
						s = "K";
						break;
					}
				case PPLBBarCodeType.Postnet: { s = "P"; break; }
				case PPLBBarCodeType.UPC_A: { s = "UA0"; break; }
				case PPLBBarCodeType.UPC_A_2_Digit_Add_on: { s = "UA2"; break; }
				case PPLBBarCodeType.UPC_A_5_Digit_Add_on: { s = "UA5"; break; }
				case PPLBBarCodeType.UPC_E: { s = "UE0"; break; }
				case PPLBBarCodeType.UPC_E_2_Digit_Add_on: { s = "UE2"; break; }
				case PPLBBarCodeType.UPC_E_5_Digit_Add_on: { s = "UE5"; break; }
				// Rejects any type that has no selector here, even if it passed the Enum.IsDefined
				// check in the public method.
				default: { throw new BarcodePrinterIllegalArgumentException(); }
			}

			// Example: x 10, y 20, Code_39, narrow 2, wide 5, height 50, human readable gives
			// "B10,20,<orient char>,3,2,5,50,B," followed by the data and CRLF. Convert.ToChar
			// writes the enum's underlying value as a single character.
			string o = "B" + x + "," + y;
			o = o + "," + Convert.ToChar(orient) + "," + s;
			o = o + "," + narrow + "," + wide + "," + height + "," + __ConvertHumanCommand(humanReadable) + ",";
			// The data follows the trailing comma directly. No quote is added here, because the
			// byte overload has already added its own quotes and a variable name must stay bare.
			Util.Out.__CopyToBuffer(o, parent.queueBuf);
			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);
			o = "\r\n";
			Util.Out.__CopyToBuffer(o, parent.queueBuf);
		}
		public void PrintOneDBarcode(int x, int y, PPLBOrient orient, PPLBBarCodeType type, int narrow, int wide, int height, bool humanReadable, byte[] data) {
			if (Util.LogFile.Enabled) {
				string s = "PPLB.PPLB_BarcodeUtil.PrintOneDBarcode()\r\n";
				s = s + "\tx: " + x + "\r\n";
				s = s + "\ty: " + y + "\r\n";
				s = s + "\torient: " + orient + "\r\n";
				s = s + "\ttype: " + type + "\r\n";
				s = s + "\tnarrow: " + narrow + "\r\n";
				s = s + "\twide: " + wide + "\r\n";
				s = s + "\theight: " + height + "\r\n";
				s = s + "\thumanReadable: " + humanReadable + "\r\n";
				s = s + "\tdata: ";
				if (null == data) {
					s += "(NULL)";
					Util.LogFile.Append(s);
				} else {
					Util.LogFile.Append(s);
					Util.LogFile.Append(data, 0, data.Length);
				}
				s = "\r\n";
				Util.LogFile.Append(s);
			}

			// wide and height have no range check here. wide is checked only through the ratio
			// test for some symbologies, and height is passed through as given.
			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| narrow < 1 || narrow > 10 || null == data || 0 == data.Length
				|| !Enum.IsDefined(typeof(PPLBOrient), orient)
				|| !Enum.IsDefined(typeof(PPLBBarCodeType), type)
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Wraps the literal in double quotes (0x22), so three data bytes 123 become the five
			// bytes "123" on the wire.
			byte[] temp = new byte[data.Length + 2];
			temp[0] = 0x22;
			Array.Copy(data, 0, temp, 1, data.Length);
			temp[data.Length + 1] = 0x22;
			__PrintOneDBarcode(x, y, orient, type, narrow, wide, height, humanReadable, temp);
		}
		/// <summary>
		/// Sends a reference to a named variable or counter instead of literal data.
		/// </summary>
		public void PrintOneDBarcode(int x, int y, PPLBOrient orient, PPLBBarCodeType type, int narrow, int wide, int height, bool humanReadable, string variableName) {
			if (Util.LogFile.Enabled) {
				string s = "PPLB.PPLB_BarcodeUtil.PrintOneDBarcode()\r\n";
				s = s + "\tx: " + x + "\r\n";
				s = s + "\ty: " + y + "\r\n";
				s = s + "\torient: " + orient + "\r\n";
				s = s + "\ttype: " + type + "\r\n";
				s = s + "\tnarrow: " + narrow + "\r\n";
				s = s + "\twide: " + wide + "\r\n";
				s = s + "\theight: " + height + "\r\n";
				s = s + "\thumanReadable: " + humanReadable + "\r\n";
				s = s + "\tvariableName: " + ((string.IsNullOrEmpty(variableName)) ? "(NULL)" : variableName) + "\r\n";
				Util.LogFile.Append(s);
			}

			// The name must pass either the variable-name test or the counter-name test. A name
			// that fails both is rejected.
			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| narrow < 1 || narrow > 10
				|| !Enum.IsDefined(typeof(PPLBOrient), orient)
				|| !Enum.IsDefined(typeof(PPLBBarCodeType), type)
				|| (!InternalFun.__IsVariableName(variableName) && !InternalFun.__IsCounterName(variableName))
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The name is sent as ASCII bytes without surrounding quotes, unlike the literal
			// overload.
			__PrintOneDBarcode(x, y, orient, type, narrow, wide, height, humanReadable, Encoding.ASCII.GetBytes(variableName));
		}

		/// <summary>
		/// Queues a MaxiCode command. service and country must each be 0–999, and the zipcode rules
		/// depend on the mode.
		/// </summary>
		public void PrintMaxiCode(int x, int y, PPLBMaxiCodeMode mode, int service, int country, string zipcode, byte[] data) {
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintMaxiCode()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\tmode: " + mode + "\r\n";
				str = str + "\tservice: " + service + "\r\n";
				str = str + "\tcountry: " + country + "\r\n";
				str = str + "\tzipcode: " + ((string.IsNullOrEmpty(zipcode)) ? "(NULL)" : zipcode) + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| service < 0 || service > 999 || country < 0 || country > 999
				|| null == data || 0 == data.Length
				|| !Enum.IsDefined(typeof(PPLBMaxiCodeMode), mode)
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}
			// Mode_2 requires exactly nine digits. Every other mode requires exactly six letters
			// or digits.
			if (PPLBMaxiCodeMode.Mode_2 == mode) {
				if(!InternalFun.__IsDigit(zipcode) || 9 != zipcode.Length)
					throw new BarcodePrinterIllegalArgumentException();
			} else {
				if (!InternalFun.__IsLetterOrDigit(zipcode) || 6 != zipcode.Length)
					throw new BarcodePrinterIllegalArgumentException();
			}

			// The opening quote comes before service, country and zipcode, so they share one
			// quoted string with the data. Example: service 5, country 12, zipcode 123456 gives
			// b0,0,M,m<mode char>,"005,012,123456, then the data, then the closing quote and CRLF.
			string head = "b" + x + "," + y;
			head += ",M,m" + Convert.ToChar(mode);
			head += ",\"";
			// Service and country are zero padded to three digits, so service 5 becomes 005; the
			// range check keeps them to three digits.
			head += service.ToString("000") + "," + country.ToString("000") + "," + zipcode + ",";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}

		/// <summary>
		/// Queues a QR command. magni must be 1–99, and model and errCorrect must be defined enum
		/// values.
		/// </summary>
		public void PrintQRCode(int x, int y, PPLBQRCodeModel model, int magni, PPLBQRCodeErrCorrect errCorrect, byte[] data) {
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintQRCode()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\tmodel: " + model + "\r\n";
				str = str + "\tmagni: " + magni + "\r\n";
				str = str + "\terrCorrect: " + errCorrect + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| magni < 1 || magni > 99 || null == data || 0 == data.Length
				|| !Enum.IsDefined(typeof(PPLBQRCodeModel), model)
				|| !Enum.IsDefined(typeof(PPLBQRCodeErrCorrect), errCorrect)
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Example: x 5, y 5, magni 4 gives b5,5,Q,m<model char>,s4,e<level char>," then the
			// data, then the closing quote and CRLF.
			string head = "b" + x + "," + y;
			head += ",Q,m" + Convert.ToChar(model);
			head += ",s" + magni + ",e" + Convert.ToChar(errCorrect);
			head += ",\"";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}

		/// <summary>
		/// Queues a PDF417 command. For both rows and columns, 0 means the field is left out of the
		/// command.
		/// </summary>
		public void PrintPDF417(int x, int y, PPLBOrient orient, int maxWidth, int maxHeight, int security,
			PPLBPDF417CompressionMode compressionMode, int narrow, int height, int columns, int rows,
			bool isTruncate, byte[] data) {
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintPDF417()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\torient: " + orient + "\r\n";
				str = str + "\tmaxWidth: " + maxWidth + "\r\n";
				str = str + "\tmaxHeight: " + maxHeight + "\r\n";
				str = str + "\tsecurity: " + security + "\r\n";
				str = str + "\tcompressionMode: " + compressionMode + "\r\n";
				str = str + "\tnarrow: " + narrow + "\r\n";
				str = str + "\theight: " + height + "\r\n";
				str = str + "\tcolumns: " + columns + "\r\n";
				str = str + "\trows: " + rows + "\r\n";
				str = str + "\tisTruncate: " + isTruncate + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			// Limits enforced here: maxWidth and maxHeight 1 to MAX_LABEL_WH, security 0–8, narrow
			// 2–9, height 4–99, columns 0–30, and rows either 0 or 3–90.
			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| maxWidth < 1 || maxWidth > PPLB.MAX_LABEL_WH || maxHeight < 1 || maxHeight > PPLB.MAX_LABEL_WH
				|| security < 0 || security > 8
				|| narrow < 2 || narrow > 9 || height < 4 || height > 99
				|| columns < 0 || columns > 30 || (rows != 0 && (rows < 3 || rows > 90))
				|| !Enum.IsDefined(typeof(PPLBOrient), orient) || !Enum.IsDefined(typeof(PPLBPDF417CompressionMode), compressionMode)
				|| null == data || 0 == data.Length
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			string head = "b" + x + "," + y;
			head += ",P," + maxWidth + "," + maxHeight;
			// The f field is always written as 0, so no caller argument controls it.
			head += ",f" + 0 + ",o" + Convert.ToChar(orient);
			head += ",s" + security + ",c" + Convert.ToChar(compressionMode);
			head += ",x" + narrow + ",y" + height + ",t" + (isTruncate ? '1' : '0');
			// The r and l fields are added only when nonzero. Example: rows 0 and columns 5 add
			// ",l5" and no r field.
			if ( 0 != rows ) {
				head += ",r" + rows;
			}
			if (0 != columns) {
				head += ",l" + columns;
			}

			head += ",\"";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}

		/// <summary>
		/// Queues an Aztec command with magni 1–55. errCorrect is written as a plain number rather
		/// than an enum character.
		/// </summary>
		public void PrintAztecCode(int x, int y, int magni, int errCorrect, bool reverseImage, byte[] data) {
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintAztecCode()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\tmagni: " + magni + "\r\n";
				str = str + "\terrCorrect: " + errCorrect + "\r\n";
				str = str + "\treverseImage: " + reverseImage + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			// Traced case by case, errCorrect is accepted only in 0–99, 101–104 or 201–232, or
			// when it equals exactly 300. For example, 100, 150 and 250 are all rejected.
			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| magni < 1 || magni > 55
				|| errCorrect < 0 || 100 == errCorrect || (errCorrect > 104 && errCorrect < 201)
				|| (errCorrect > 232 && 300 != errCorrect)
				|| null == data || 0 == data.Length
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			string head = "b" + x + "," + y;
			head += ",A,d" + magni + ",e" + errCorrect;
			// The optional r flag goes between the e field and the opening quote.
			if (reverseImage) {
				head += ",r,\"";
			} else {
				head += ",\"";
			}
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}

		/// <summary>
		/// Queues an RSS command, using the same uppercase B prefix as the one-dimensional
		/// commands, whereas the two-dimensional methods use a lowercase b.
		/// </summary>
		public void PrintRSS(int x, int y, PPLBOrient orient, PPLBRSSType type, int magni, int height,
			int segment, bool humanReadable, byte[] data) {
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintRSS()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\torient: " + orient + "\r\n";
				str = str + "\ttype: " + type + "\r\n";
				str = str + "\tmagni: " + magni + "\r\n";
				str = str + "\theight: " + height + "\r\n";
				str = str + "\tsegment: " + segment + "\r\n";
				str = str + "\thumanReadable: " + humanReadable + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| magni < 1 || magni > 10 || height < 1 || height > PPLB.MAX_LABEL_WH
				|| null == data || 0 == data.Length
				|| !Enum.IsDefined(typeof(PPLBOrient), orient)
				|| !Enum.IsDefined(typeof(PPLBRSSType), type)
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}
			// segment is checked only for RSS_Expanded, where it must be an even number from 0 to
			// 22. For the other RSS types any segment value passes and is written as given. A
			// negative odd value gives -1 from % 2, but the segment < 0 test still rejects it.
			if (PPLBRSSType.RSS_Expanded == type && (segment < 0 || segment > 22 || 1 == segment % 2)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Example: RSS_14, magni 2, segment 0, height 50, not human readable gives
			// B<x>,<y>,<orient char>,R14,2,0,50,N," then the data, then the closing quote and
			// CRLF.
			string head = "B" + x + "," + y;
			head += "," + Convert.ToChar(orient) + "," + __ConvertRSSTypeCommand(type);
			head += "," + magni + "," + segment + "," + height + "," + __ConvertHumanCommand(humanReadable);
			head += ",\"";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}

		/// <summary>
		/// 打印Data Matrix
		/// </summary>
		/// <param name="x">水平方向位置(单位：dot)</param>
		/// <param name="y">垂直方向位置(单位：dot)</param>
		/// <param name="columns">列数（但为0时由PPLB自动计算得出）（如指定列数，则有效值为8-144之间的偶数）</param>
		/// <param name="rows">行数（但为0时由PPLB自动计算得出）（如指定行数，则有效值为8-144之间的偶数）</param>
		/// <param name="height">条码单元的高度（单位：dot）</param>
		/// <param name="reverseImage">翻转黑白像素值</param>
		/// <param name="data">数据</param>
		public void PrintDataMatrix(int x, int y, int columns, int rows, int height, bool reverseImage, byte[] data) {
			// Unlike the other methods, x, y and height are checked before columns and rows, but
			// all checks still run before anything is queued.
			if (Util.LogFile.Enabled) {
				string str = "PPLB.PPLB_BarcodeUtil.PrintDataMatrix()\r\n";
				str = str + "\tx: " + x + "\r\n";
				str = str + "\ty: " + y + "\r\n";
				str = str + "\tcolumns: " + columns + "\r\n";
				str = str + "\trows: " + rows + "\r\n";
				str = str + "\theight: " + height + "\r\n";
				str = str + "\treverseImage: " + reverseImage + "\r\n";
				str = str + "\tdata: ";
				if (null == data) {
					str += "(NULL)";
					Util.LogFile.Append(str);
				} else {
					Util.LogFile.Append(str);
					Util.LogFile.Append(data, 0, data.Length);
				}
				str = "\r\n";
				Util.LogFile.Append(str);
			}

			if (x < 0 || x > PPLB.MAX_LABEL_WH || y < 0 || y > PPLB.MAX_LABEL_WH
				|| height < 1 || height > 40
				|| null == data || 0 == data.Length
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}
			// Each of columns and rows must be 0 or an even number from 8 to 144. A negative odd
			// value slips past % 2 as -1 but is still caught by the range test.
			if (1 == columns % 2 || (0!=columns && (columns<8||columns>144))
				|| 1 == rows % 2 || (0 != rows && (rows < 8 || rows > 144))
				) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			string head = "b" + x + "," + y;
			// Zero values are still written, as c0 or r0. Example: columns 16, rows 0, height 5
			// gives ",D,c16,r0,h5".
			head += ",D,c" + columns + ",r" + rows + ",h" + height;
			// The optional v flag goes just before the opening quote of the data.
			if (reverseImage) {
				head += ",v,\"";
			} else {
				head += ",\"";
			}
			Util.Out.__CopyToBuffer(head, parent.queueBuf);

			Util.Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

			head = "\"\r\n";
			Util.Out.__CopyToBuffer(head, parent.queueBuf);
		}
	}
}
