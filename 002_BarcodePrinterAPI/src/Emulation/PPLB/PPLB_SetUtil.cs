namespace BarcodePrinter_API.Emulation.PPLB
{
using System;
using System.Runtime.InteropServices;
/// <summary>
/// COM-visible class with a dual interface, so its public methods can be called from scripting and
/// COM clients as well as from .NET; every Set method only appends text to the parent's queue
/// buffer and sends nothing itself.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]

	public class PPLB_SetUtil
	{
		/// <summary>
		/// the parent
		/// </summary>
		private PPLB parent;
		
		/// <summary>
		/// Constructor Method
		/// </summary>
		/// <param name="emulation">Emulation Object</param>
		public PPLB_SetUtil(PPLB emulation)
		{
			#region LOG

			// The log entry is written before the argument check, so a null emulation is still
			// logged as "(NULL)" before the exception is thrown.
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.PPLB_SetUtil()\r\n";
			
				o += "\temulation : ";
				if(null == emulation)
				{
					o += "(NULL)";
				}
				else
				{
					o += emulation.ToString();
				}

				Util.LogFile.Append(o);
			}
			#endregion
			
			// check argument
			if(emulation == null)
			{
				// A null emulation is rejected here because every Set method dereferences
				// parent.queueBuf; the parent is fixed for the object's life.
				throw new BarcodePrinterIllegalArgumentException();
			}
			this.parent = emulation;
		}
		
		/// <summary>
		/// Reset the printer.
		/// The Reset command performs a hard re-initialization of the printer.
		/// After the Reset command is sent to the printer, the printer will not respond to host
		/// communications for up to two seconds.
		/// </summary>
        public void SetReset()
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetReset()\r\n";
			
				Util.LogFile.Append(o);
			}
			
			#endregion
			
			// Every command in this class ends with CR LF; the printer reads one command per line,
			// so a missing terminator would merge it with the next queued command.
			String strData = "^@" + "\r\n";
            
			// Reset only queues the text; since the printer ignores the host for up to two seconds
			// afterwards, anything queued right after it may need a delay when the buffer is
			// finally sent.
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Clears the image buffer.
		/// This command clears the image buffer of the printer. In addition, any labels pending in a
		/// batch (due to a serial number, date, batch quantity, string substitution field) are cleared.
		/// </summary>
		public void SetClearImageBuffer()
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetClearImageBuffer()\r\n";
			
				Util.LogFile.Append(o);
			}
			
			#endregion
			
			string strData = "N" + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

		/// <summary>
		/// Sets storage parameter. Select storage medium for downloaded graphics and character
		/// fonts.
		/// </summary>
		/// <param name="storageType">The object</param>
	    public void SetStorage(PPLBStorage storageType)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetStorage()\r\n";
				o += "\tstorageType: " + storageType + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion
            // Enum.IsDefined is needed because a cast integer can carry any sbyte value; without
            // it an undefined value would be turned into a stray character in the command.
            if (!Enum.IsDefined(typeof(PPLBStorage), storageType))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

			// The enum's underlying value is the command letter itself, so Dram gives "ZN" and
			// Flash gives "ZS"; the same "Z" prefix is used by SetOrientation with 'T' and 'B', so
			// the enum must never gain those two letters.
			String strData = "Z" + Convert.ToChar(storageType) + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Configure the printer for the type of media track formatter installed.
		/// </summary>
		/// <param name="type">The object</param>
		/// <param name="length">Set the length of the printable web. Sent in thousanths.</param>
		/// <param name="gap">Set the size of the continuous media gap.</param>
		public void SetLabelLength(PPLBMediaTrack type, int length, int gap)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetLabelLength()\r\n";
				o += "\ttype: " + type + "\r\n";
				o += "\tlength: " + length + "\r\n";
				o += "\tgap: " + gap + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// Gap is only range-checked (16 to 600) for gap and black line modes; in continuous
			// mode any gap value is accepted and ignored because ",0" is always sent.
			if (length < 1 || length > PPLB.MAX_LABEL_WH
				|| !Enum.IsDefined(typeof(PPLBMediaTrack), type)
				|| (type != PPLBMediaTrack.Continuous_Media_Mode
				&& (gap < 16 || gap > 600))
                )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			
			// Example: length 812 with Gap_Mode and gap 24 gives "Q812,24", with Black_Line_Mode
			// it gives "Q812,B24", and continuous mode gives "Q812,0".
			String strData = ("Q" + length);

			switch (type)
			{
                case PPLBMediaTrack.Continuous_Media_Mode:
                    strData += ",0\r\n";
                    break;
				case PPLBMediaTrack.Gap_Mode:
                    strData += "," + gap + "\r\n";
					break;
				case PPLBMediaTrack.Black_Line_Mode:
					strData += ",B" + gap + "\r\n";
					break;
                // Unreachable after the IsDefined check above, but keeps the switch total if
                // PPLBMediaTrack gains a member without a matching case.
                default:
                    throw new BarcodePrinterIllegalArgumentException();
			}
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

		/// <summary>
		/// This command sets the physical width of the media being used.
		/// </summary>
        /// <param name="width">Printable width measured in dots.</param>
		public void SetPrintWidth(int width)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetPrintWidth()\r\n";
				o += "\twidth: " + width + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion
			// Only a lower bound is checked; unlike label length and home position, width is not
			// capped at PPLB.MAX_LABEL_WH.
			if (width < 2)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			
			String strData = "q" + width + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Set left, top position of a label
		/// In some cases, the application may find that it is desirable to shift the image
		/// position on the media.
		///
		/// For example, when using fixed length media with fixed graphics that do not appear in
		/// the correct position for the given media, the home position can be shifted so that the graphics
		/// appear in the correct position.
		/// </summary>
		/// <param name="x">The new Home x</param>
		/// <param name="y">The new Home y</param>
		public void SetHomePosition(int x, int y)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetHomePosition()\r\n";
				o += "\tx: " + x + "\r\n";
				o += "\ty: "  + y + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// Zero is allowed for both coordinates, unlike label length, which must be at least 1.
			if (x < 0 || x > PPLB.MAX_LABEL_WH
				|| y < 0 || y > PPLB.MAX_LABEL_WH)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			String strData = "R" + x + "," + y + "\r\n";
			
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Set label orientation
		/// Specify whether a label will be printed normally, as in ASCII text and bar codes will
		/// be readable from the front, or printed upside-down.
		/// </summary>
		/// <param name="isInvert">Whether the label is printed upside-down</param>
		public void SetOrientation(bool isInvert)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetOrientation()\r\n";
				o += "\tisInvert: " + isInvert + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion
			// 'T' prints normally and 'B' upside-down; both share the "Z" command with SetStorage,
			// which uses 'N' and 'S'.
			char type = isInvert ? 'B' : 'T';
			string strData = "Z" + type + "\r\n";

			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Detailed information about media type and behavior.
		/// </summary>
		/// <param name="mediaType">The type of media being used</param>
		/// <param name="printMode">Printer operational functions</param>
		/// <param name="cutValue">Set the action of the Printer Register after a label cut for printer models equipped with a cutter or only when the Prince Mode is a cut mode.</param>
		public void SetHardwareOption(PPLBMediaType mediaType, PPLBPrintMode printMode, int cutValue)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				// The log names this call SetPrintMode although the method is SetHardwareOption,
				// so search the log by that name.
				String o = "PPLB.PPLB_SetUtil.SetPrintMode()\r\n";
				o += "\tmediaType: " + mediaType + "\r\n";
				o += "\tprintMode: "  + printMode + "\r\n";
				o += "\tcutValue: "  + cutValue + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// cutValue is only checked in Cutter mode; for Tear_Off and Peel_Off it is accepted at
			// any value and not sent.
			if ((PPLBPrintMode.Cutter == printMode
                && (cutValue < 1 || cutValue > 255))
                || !Enum.IsDefined(typeof(PPLBMediaType), mediaType)
                || !Enum.IsDefined(typeof(PPLBPrintMode), printMode)
                )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

            // The options are joined with commas only after the first one, hence the length checks
            // below: a length of 1 means only "O" is in the string. Examples: Direct_Thermal with
            // Cutter 5 gives "OD,C5"; Thermal_Transfer with Peel_Off gives "OP"; Thermal_Transfer
            // with Tear_Off gives a bare "O".
            String strData = "O";
            switch (mediaType)
            {
                case PPLBMediaType.Direct_Thermal_Media:
                    strData += "D";
                    break;
                case PPLBMediaType.Thermal_Transfer_Media:
                    //Do nothing
                    break;
                default:
                    throw new BarcodePrinterIllegalArgumentException();
            }
            // No default case here, unlike the media switch; this relies on the IsDefined check
            // above to rule out unknown print modes.
            switch (printMode)
            {
                case PPLBPrintMode.Tear_Off:
                    //Do nothing
                    break;
                case PPLBPrintMode.Peel_Off:
                    strData += 1 == strData.Length ? "P" : ",P";
                    break;
                case PPLBPrintMode.Cutter:
                    strData += (1 == strData.Length ? "C" : ",C") + cutValue;
                    break;
            }
            strData += "\r\n";
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Power On backfeed. Backfeed will occur when when the printer is powered up
		/// </summary>
		/// <param name="isEnable">Whether if backfeed is needed</param>
		/// <param name="offset">This parameter sets the amount of adjustment to the backfeed that occurs automatically when the printer is powered on. </param>
		public void SetBackfeed(bool isEnable, int offset)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetBackfeed()\r\n";
				o += "\tisEnable: " + isEnable + "\r\n";
				o += "\toffset: "  + offset + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// The offset is sent added to 100, so the allowed -30..30 maps to 70..130; for example
			// offset -5 gives "f95".
			if (offset < -30 || offset > 30)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			
			// The enable/disable line always comes before the "f" adjustment, and both are queued
			// together in one call.
			String strData = isEnable ? "JF\r\n" : "JB\r\n";
			strData += "f" + (100 + offset) + "\r\n";
			
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}
		
		/// <summary>
		/// Set print darkness
		/// Print speed/Print density parameterization are useful in optimizing image quality.
		/// </summary>
		/// <param name="darkness">The darkness level is denoted with the integer from 0 to 15. level 0 means the lightest level.</param>
		public void SetDarkness(int darkness)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetDarkness()\r\n";
				o += "\tdarkness: " + darkness + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// 0 is the lightest and 15 the darkest level; the value is sent as plain decimal, e.g.
			// "D8".
			if (darkness< 0 || darkness > 15)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			
			String strData = "D" + darkness + "\r\n";
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

		/// <summary>
		/// The speed of the printing and the movement of the media during non printing periods.
		/// </summary>
		/// <param name="printSpeed">The print speed, from 1 to 8.</param>
		public void SetPrintRate(int printSpeed)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetPrintRate()\r\n";
				o += "\tprintSpeed: " + printSpeed + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion
			
            // The accepted range is 1 to 8; the value is sent as plain decimal, e.g. "S4".
            if (printSpeed < 1 || printSpeed > 8)
            {
                //Invalid parameterized value
                throw new BarcodePrinterIllegalArgumentException();
            }
            String strData = "S" + printSpeed + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}


		
		/// <summary>
		/// Define the active serial port.
		/// </summary>
		/// <param name="baudRate">speed in baud specified as number between 2400 and 115200</param>
		/// <param name="parity">parity</param>
        /// <param name="dataBits">dataBits</param>
        /// <param name="stopBits">stopBits</param>
        public void SetSerial(
            int baudRate,
            BarcodePrinter_API.Comm.SerialParity parity,
            int dataBits,
            BarcodePrinter_API.Comm.SerialStopBits stopBits)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetSerial()\r\n";
				o += "\tbaudRate: " + baudRate + "\r\n";
				o += "\tparity: "  + parity + "\r\n";
				o += "\tdataBits: "  + dataBits + "\r\n";
				o += "\tstopBits: "  + stopBits + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// Only the listed baud rates are accepted and each is sent as a two-character code, so
			// 19200 and 115200 are sent as "19" and "11". Example: 9600, Even, 8, One gives
			// "Y96,E,8,1".
			String strData = "Y";
            switch (baudRate)
            {
                case 2400:
                    strData += "24";
                    break;
                case 4800:
                    strData += "48";
                    break;
                case 9600:
                    strData += "96";
                    break;
                case 19200:
                    strData += "19";
                    break;
                case 38400:
                    strData += "38";
                    break;
                case 57600:
                    strData += "57";
                    break;
                case 115200:
                    strData += "11";
                    break;
				default:
                    throw new BarcodePrinterIllegalArgumentException();
            }
            switch (parity)
            {
				
				case BarcodePrinter_API.Comm.SerialParity.None:
                    strData += ",N";
                    break;
				case BarcodePrinter_API.Comm.SerialParity.Odd:
                    strData += ",O";
                    break;
				case BarcodePrinter_API.Comm.SerialParity.Even:
                    strData += ",E";
                    break;
                default:
                    throw new BarcodePrinterIllegalArgumentException();
            }
            // Only 7 or 8 data bits pass; any other count throws before anything is queued.
            switch (dataBits)
            {
                case 7:
                case 8:
                    strData += "," + dataBits;
                    break;
                default:
                    throw new BarcodePrinterIllegalArgumentException();
            }
            switch (stopBits)
            {
                case BarcodePrinter_API.Comm.SerialStopBits.One:
                    strData += ",1";
                    break;
                case BarcodePrinter_API.Comm.SerialStopBits.Two:
                    strData += ",2";
                    break;
                default:
                    throw new BarcodePrinterIllegalArgumentException();
            }
            strData += "\r\n";
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

		/// <summary>
		/// Command that starts the media calibration process
		/// </summary>
        public void SetMediaCalibration()
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetMediaCalibration()\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion
			
			// Only queues the calibration command; waiting for calibration to finish is left to
			// the caller.
			String strData = "xa" + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

		/// <summary>
		/// Print out the last label format
		/// </summary>
		/// <param name="numberOfLabelSet">1 ~ 65535, submit number of same label set</param>
		/// <param name="numberOfCopyOfEachLabel">1 ~ 65535, submit number of copy of each label</param>
        public void SetPrintOut(int numberOfLabelSet, int numberOfCopyOfEachLabel)
		{
			#region LOG
			
			if(Util.LogFile.Enabled == true)
			{
				String o = "PPLB.PPLB_SetUtil.SetPrintOut()\r\n";
				o += "\tnumberOfLabelSet: " + numberOfLabelSet + "\r\n";
				o += "\tnumberOfCopyOfEachLabel: "  + numberOfCopyOfEachLabel + "\r\n";
				Util.LogFile.Append(o);
			}
			
			#endregion

			// Both counts are limited to 1..65535, so zero copies or larger values throw rather
			// than being sent.
			if (numberOfLabelSet < 1 || numberOfLabelSet > 65535
				|| numberOfCopyOfEachLabel < 1 || numberOfCopyOfEachLabel > 65535)
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			
			// Example: 2 label sets with 3 copies of each gives "P2,3".
			String strData = "P" + numberOfLabelSet + "," + numberOfCopyOfEachLabel + "\r\n";
            
			Util.Out.__CopyToBuffer(strData, this.parent.queueBuf);
		}

	}
}
