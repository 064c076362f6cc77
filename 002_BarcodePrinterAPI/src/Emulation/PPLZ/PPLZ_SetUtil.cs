/*
 * Builds printer setup command strings and sends queued data to the printer connection.
 * PPLZ_SetUtil's methods check their arguments and throw BarcodePrinterIllegalArgumentException on
 * a bad value. They then format a command ending in CRLF and hand it to Out.__CopyToBuffer
 * together with the parent PPLZ object's queueBuf. PPLZ_IOUtil hands raw bytes or file contents to
 * the same queueBuf. Its PrintOut writes a "^XA" line and then every queued byte array to
 * parent.Parent.Connection, and empties the queue even when writing fails. Both classes share that
 * queue through the PPLZ given to their constructors, and each method logs its name and arguments
 * first when LogFile.Enabled is set.
 */
namespace BarcodePrinter_API.Emulation.PPLZ
{
    using System;
    using System.Runtime.InteropServices;
    using BarcodePrinter_API.Comm;
    using BarcodePrinter_API.Util;
    
	/// <summary>
	/// PPLZSetUtil は、各利用関数を提供します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PPLZ_SetUtil {
		
		#region フィールド

		/// <summary>
		/// 親オブジェクト
		/// </summary>
		private PPLZ parent;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// PPLZ_SetUtil のコンストラクタです。 
		/// </summary>
		/// <param name="emulation"> 設定文字列送信をする親オブジェクト </param>
		public PPLZ_SetUtil(PPLZ emulation) {

			// Logging runs before the null check, so a null emulation is recorded as "(NULL)"
			// before the exception is thrown.
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.PPLZ_SetUtil.PPLZ_SetUtil()\r\n";
					logStr += "\temulation : ";

				if (null == emulation) {  logStr += "(NULL)";
				}  else {  logStr += emulation.ToString();  }

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (emulation == null) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Every method reads parent.queueBuf, so this instance stays bound to the one PPLZ it
			// was built with.
			parent = emulation;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// プリンターを初期化します。
		/// </summary>
		public void SetReset() {
			// 作成時ログ出力   
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetReset()\r\n";
				
				LogFile.Append(logStr);
			}

			// The command takes no arguments, so nothing is checked before it is queued.
			string str = "~JR\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 測定単位を変更します。指定した値は以降の単位に適用されます。
		/// </summary>
		/// <param name="unit"> PPLZUnitType列挙体の値 </param>
		public void SetUnit(PPLZUnitType unit) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetUnit()\r\n";
					logStr += "\tunit: " + unit + "\r\n";

				LogFile.Append(logStr);
			}

			// Enum.IsDefined rejects integers cast to the enum that are not declared members, such
			// as (PPLZUnitType)99, before they can become a command character.
			if(!Enum.IsDefined(typeof(PPLZUnitType), unit)){
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Convert.ToChar uses the member's underlying numeric value as a character code, so a
			// member whose value is 68 yields "^MUD\r\n".
			string str = "^MU" + Convert.ToChar(unit) + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// ラベル用紙の長さ（送り方向）を設定です。
		/// </summary>
		/// <param name="length">単位はdotで、長さは1～PPLZ.MAX_LABEL_WH</param>
		public void SetLabelLength(int length) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetLabelLength()\r\n";
					logStr += "\tlength: " + length + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (length <1 || length > PPLZ.MAX_LABEL_WH) {
				// Thrown for zero, for negatives and for anything above PPLZ.MAX_LABEL_WH; the
				// bound itself is accepted.
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The int is written in decimal, so 800 gives "^LL800\r\n".
			string str = "^LL" + length + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// バーコードやイメージ等を印字するデータ領域の長さを設定します。
		/// </summary>
		/// <param name="width">印字領域長さ（dot）</param>
		public void SetPrintWidth(int width) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetPrintWidth()\r\n";
					logStr += "\twidth: " + width + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (width < 2) {
				// Only the lower bound is checked here: 2 and above pass, with no upper limit in
				// this method.
				throw new BarcodePrinterIllegalArgumentException();
			}

			string str = "^PW" + width + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 印字対象メディアの種類の設定を行います。
		/// </summary>
		/// <param name="type">PPLZMediaTrack列挙体の値</param>
		public void SetMediaTrack(PPLZMediaTrack type) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetMediaTrack()\r\n";
					logStr += "\ttype: " + type + "\r\n";

				LogFile.Append(logStr);
			}

			// Same membership check as SetUnit, so an undeclared cast value never reaches
			// Convert.ToChar.
			if (!Enum.IsDefined(typeof(PPLZMediaTrack), type)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The member's numeric value becomes the command character, as in SetUnit.
			string str = "^MN" + Convert.ToChar(type) + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// ラベル先端位置を設定することができます。
		/// </summary>
		/// <param name="x">左端からの位置（dot）</param>
		/// <param name="y">上端からの位置（dot）</param>
		public void SetHomePosition(int x, int y) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetHomePosition()\r\n";
					logStr += "\tx: " + x + "\r\n";
					logStr += "\ty: " + y + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (x < 0 || x > PPLZ.MAX_LABEL_WH || y < 0 || y > PPLZ.MAX_LABEL_WH) {
				// Both coordinates are accepted from 0 through PPLZ.MAX_LABEL_WH inclusive, so 0,0
				// is allowed.
				throw new BarcodePrinterIllegalArgumentException();
			}

			// For example, x = 10 and y = 20 give "^LH10,20\r\n".
			String str = "^LH" + x + "," + y + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// ラベルの印字位置を、上下左右反対にする場合にtrueを指定します。
		/// </summary>
		/// <param name="isMirror"> ON は、true </param>
		public void SetMirror(bool isMirror) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetMirror()\r\n";
					logStr += "\tisMirror: " + isMirror + "\r\n";

				LogFile.Append(logStr);
			}

			// true is sent as 'Y' and false as 'N'.
			char tf = isMirror ? 'Y' : 'N';

			string str = "^PM" + tf + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 印字処理の種類の設定を行います。
		/// </summary>
		/// <param name="mode"> PPLZPrintMode列挙体の値 </param>
		public void SetPrintMode(PPLZPrintMode mode) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetPrintMode()\r\n";
					logStr += "\tmode: " + mode + "\r\n";

				LogFile.Append(logStr);
			}

			if (!Enum.IsDefined(typeof(PPLZPrintMode), mode)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The enum's numeric value becomes the mode character, as in SetUnit.
			string str = "^MM" + Convert.ToChar(mode) + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 熱感媒体、感熱媒体の区別を行います。
		/// </summary>
		/// <param name="type"> PPLZMediaType列挙体の値 </param>
		public void SetMediaType(PPLZMediaType type) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetMediaType()\r\n";
					logStr += "\ttype: " + type + "\r\n";

				LogFile.Append(logStr);
			}

			if (!Enum.IsDefined(typeof(PPLZMediaType), type)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The enum's numeric value becomes the media type character, as in SetUnit.
			string str = "^MT" + Convert.ToChar(type) + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// バックフィード量を調整することができます。
		/// </summary>
		/// <param name="length"> -255～255 </param>
		public void SetBackfeed(int length) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetBackfeed()\r\n";
					logStr += "\tlength: " + length + "\r\n";
				
				LogFile.Append(logStr);
			}

			// 異常時処理
			if (length < -255 || length > 255) {
				// Both bounds are inclusive, and negative values keep their sign, so -30 gives
				// "~TA-30\r\n".
				throw new BarcodePrinterIllegalArgumentException();
			}

			string str = "~TA" + length + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// プリンターの濃度調整（黒さ）の調節を行います。
		/// </summary>
		/// <param name="darkness">0～30</param>
		public void SetDarkness(int darkness) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetDarkness()\r\n";
					logStr += "\tdarkness: " + darkness + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (darkness < 0 || darkness > 30) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// One string carries two commands, "^MD0" and then "~SD" with the darkness, so 15
			// gives "^MD0~SD15\r\n".
			string str = "^MD0~SD" + darkness + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 印刷速度の調整を行います。
		/// </summary>
		/// <param name="printSpeed"> 1-12 </param>
		/// <param name="feedSpeed"> 1-12 </param>
		/// <param name="backfeedSpeed"> 1-12 </param>
		public void SetPrintRate(int printSpeed, int feedSpeed, int backfeedSpeed) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetPrintRate()\r\n";
					logStr += "\tprintSpeed: " + printSpeed + "\r\n";
					logStr += "\tfeedSpeed: " + feedSpeed + "\r\n";
					logStr += "\tbackfeedSpeed: " + backfeedSpeed + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (printSpeed < 1 || printSpeed > 12 || feedSpeed < 1 || feedSpeed > 12 || backfeedSpeed < 1 || backfeedSpeed > 12) {
				// All three speeds must lie in 1..12; one bad value rejects the whole call and
				// nothing is queued.
				throw new BarcodePrinterIllegalArgumentException();
			}

			// For example, 4, 6, 2 gives "^PR4,6,2\r\n".
			string str = "^PR" + printSpeed + "," + feedSpeed + "," + backfeedSpeed + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// 印刷速度の調整を行います。
		/// </summary>
		/// <param name="printSpeed"> 1-12 </param>
		public void SetPrintRate(int printSpeed) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetPrintRate()\r\n";
					logStr += "\tprintSpeed: " + printSpeed + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (printSpeed < 1 || printSpeed > 12) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// This overload sends only the print speed, so 5 gives "^PR5\r\n".
			string str = "^PR" + printSpeed + "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// プリンタ本体に保存された記憶領域をクリアーします。
		/// </summary>
		/// <param name="storageType"> PPLZStorage列挙体の値 </param>
		public void ClearStore(PPLZStorage storageType) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.ClearStore()\r\n";
					logStr += "\tstorageType: " + storageType + "\r\n";

				LogFile.Append(logStr);
			}

			// Undeclared cast values are rejected here, as in the other enum-based setters.
			if (!Enum.IsDefined(typeof(PPLZStorage), storageType)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The storage character is followed by the pattern ":*.*"; a member with value 69
			// would give "^IDE:*.*\r\n".
			string str = "^ID" + Convert.ToChar(storageType) + ":*.*\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// PPL-Zアダプター、プリンター間でシリアル通信を行う場合のネゴシエーションを行います。
		/// </summary>
		/// <param name="baudRate"> ボーレート（600、1200、2400、4800、9600、19200、38400、57600、115200の中から指定） </param>
		/// <param name="parity"> パリティ（SerialParity.Noneなど） </param>
		/// <param name="dataBits"> データビット（7、8） </param>
		/// <param name="stopBits"> ストップビット（SerialStopBits.Oneなど） </param>
		public void SetSerial(int baudRate, SerialParity parity, int dataBits, SerialStopBits stopBits) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetSerial()\r\n";
					logStr += "\tbaudRate: " + baudRate + "\r\n";
					logStr += "\tparity: " + parity + "\r\n";
					logStr += "\tdataBits: " + dataBits + "\r\n";
					logStr += "\tstopBits: " + stopBits + "\r\n";

				LogFile.Append(logStr);
			}

			// Fields are added in the order baud, data bits, parity, stop bits. This differs from
			// the parameter order, so changing the order changes the command.
			string str = "^SC";

			// 異常時処理
			switch (baudRate) {
				case 600:
				case 1200:
				case 2400:
				case 4800:
				case 9600:
				case 19200:
				case 38400:
				case 57600:
				case 115200:
					// For example, 9600, Even, 8 and One build "^SC9600,8,E,1\r\n".
					str += baudRate;
					break;
				default:
					// Checking and building are interleaved, so a throw in any switch drops the
					// partial string and nothing is queued.
					throw new BarcodePrinterIllegalArgumentException();
			}

			// 異常時処理
			switch (dataBits) {
				case 7:
				case 8:
					str += "," + dataBits;
					break;
				default:
					throw new BarcodePrinterIllegalArgumentException();
			}

			switch (parity) {
				case SerialParity.None:
					str += ",N";
					break;
				case SerialParity.Odd:
					str += ",O";
					break;
				case SerialParity.Even:
					str += ",E";
					break;
				default:
					// Only None, Odd and Even are accepted; any other SerialParity value is
					// rejected here.
					throw new BarcodePrinterIllegalArgumentException();
			}

			switch (stopBits) {
				case SerialStopBits.One:
					str += ",1";
					break;
				case SerialStopBits.Two:
					str += ",2";
					break;
				default:
					// Only One and Two are accepted; any other SerialStopBits value is rejected.
					throw new BarcodePrinterIllegalArgumentException();
			}

			str += "\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// ラベルセンサの調整をオートキャリブレーション機能で行います。
		/// </summary>
		public void SetMediaCalibration() {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.SetUtil.SetMediaCalibration()\r\n";
				
				LogFile.Append(logStr);
			}

			// The command takes no arguments.
			string str = "~JC\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		/// <summary>
		/// ラベルを連続印字する場合の枚数などを設定することができます。
		/// </summary>
		/// <param name="totalLabel"> 総印刷枚数 </param>
		/// <param name="pauseCutValue"> 各ラベルのポーズ枚数やカット枚数 </param>
		/// <param name="copies"> 同一ラベルの印刷枚数 </param>
		/// <param name="usePauseCut"> ポーズ機能使用の場合はfalse、カット機能使用の場合はtrue </param>
		public void SetPrintOut(int totalLabel, int pauseCutValue, int copies, bool usePauseCut) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr = "PPLZ.SetUtil.SetPrintOut()\r\n";
					logStr += "\ttotalLabel: " + totalLabel + "\r\n";
					logStr += "\tpauseCutValue: " + pauseCutValue + "\r\n";
					logStr += "\tcopies: " + copies + "\r\n";
					logStr += "\tusePauseCut: " + usePauseCut + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (totalLabel < 1 || pauseCutValue < 0 || copies < 0) {
				// totalLabel must be at least 1, while pauseCutValue and copies may be 0.
				throw new BarcodePrinterIllegalArgumentException();
			}

  			// usePauseCut true writes ",N" and false writes ",Y", so 100, 10, 2, true gives
  			// "^PQ100,10,2,N".
  			string str = "^PQ" + totalLabel + "," + pauseCutValue + "," + copies + (usePauseCut ? ",N" : ",Y") + "\r\n";

			// After the quantity, a "^XZ" line and a "^XA" line are queued, the same pair PrintOut
			// places around the queue, so later commands start a new block.
			str += "^XZ\r\n";
			str += "^XA\r\n";

			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		#endregion
	}

	/// <summary>
	/// PPLZUtil・バーコード印刷通信クラスです。
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class PPLZ_IOUtil {

        #region フィールド

        /// <summary>
        /// 親オブジェクト
        /// </summary>
		private PPLZ parent;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// PPLZ_IOUtil のコンストラクタです。 
        /// </summary>
        /// <param name="emulation"> 通信をする親オブジェクト </param>
		public PPLZ_IOUtil(PPLZ emulation) {
			
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.PPLZ_IOUtil.PPLZ_IOUtil()\r\n";
					logStr += "\temulation : ";

				if (null == emulation) {  logStr += "(NULL)";
				}  else {  logStr += emulation.ToString();  }

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (emulation == null) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Stores the PPLZ whose queueBuf this instance reads and empties.
			parent = emulation;
		}
		
		#endregion

		#region メソッド
		
		/// <summary>
        /// 送信キューのデータを印字します。
		/// </summary>
		public void PrintOut() {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.IOUtil.PrintOut()\r\n";
				
				LogFile.Append(logStr);
			}

			// "^XZ" is added at the end of the queue, after every command and data item already
			// queued.
			string str = "^XZ\r\n";

			try {
				Out.__CopyToBuffer(str, parent.queueBuf);
				
				str = "^XA\r\n";

				// The "^XA" line goes into its own empty array, which is filled through ref,
				// rather than into the queue, so it can be written first.
				byte[] bytesFirst = new byte[0];

				Out.__CopyToBuffer(str, 0, ref bytesFirst);

				// The order on the connection is therefore "^XA", then the queued entries, ending
				// with the "^XZ" added above.
				parent.Parent.Connection.Write(bytesFirst);
		
				// Each queued array is written whole, in the order it was queued.
				foreach (byte[] bytes in parent.queueBuf) {
					parent.Parent.Connection.Write(bytes, 0, bytes.Length);
				}
			} catch {
				throw;
			} finally {
				// The queue is cleared on success and on failure alike, so after a failed write
				// the commands must be queued again before another PrintOut.
				parent.queueBuf.Clear();
			}
		}

		/// <summary>
        /// 送信キューにファイルの内容を追加します。
		/// </summary>
        /// <param name="filename"> データを送信するファイルパス </param>
		public void AppendFile(string filename) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.IOUtil.AppendFile()\r\n";
					logStr += "\tfilename: " + (string.IsNullOrEmpty(filename) ? "(NULL)" : filename) + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (!System.IO.File.Exists(filename)) {
				throw new BarcodePrinterIllegalArgumentException();
			}

			System.IO.FileStream fs = null;
			
			byte[] bytes = null;

			try {
				fs = System.IO.File.OpenRead(filename);

				// The whole file is read into memory at once, sized from the stream length.
				bytes = new byte[fs.Length];

				fs.Read(bytes, 0, (int)fs.Length);
			} catch {
				// Any open or read error becomes BarcodePrinterGeneralException, and the original
				// exception is not passed on.
				throw new BarcodePrinterGeneralException();
			} finally {
				// Closing in finally releases the handle even when the exception above is thrown.
				if (null != fs) fs.Close();
			}

			string str = "\r\n";

			// The file bytes are followed by CRLF, so the next queued item starts on a new line.
			Out.__CopyToBuffer(bytes, 0, bytes.Length, parent.queueBuf);
			Out.__CopyToBuffer(str, parent.queueBuf);
		}
			
		/// <summary>
		/// 送信キューにデータを追加します。
		/// </summary>
        /// <param name="array"> 送信するデータを含む 8 ビット符号なし整数の配列 </param>
        /// <param name="offset"> array パラメータのデータを送信するために使用される、0 から始まるバイト オフセット </param>
        /// <param name="count"> 送信するバイト数 </param>
		public void AppendData(byte[] array, int offset, int count) {
			// 作成時ログ出力
			if (LogFile.Enabled) {
				string logStr  = "PPLZ.IOUtil.AppendData()\r\n";
					logStr += "\tarray: ";

				// With a non-null array the whole array is logged, not only the offset..count
				// range.
				if (null == array) {  
					logStr += "(NULL)"; 
					LogFile.Append(logStr);
				}  else {  
					LogFile.Append(logStr);
					LogFile.Append(array, 0, array.Length);
				}

				logStr  = "\r\n";
				logStr += "\toffset: " + offset + "\r\n";
				logStr += "\tcount: " + count + "\r\n";

				LogFile.Append(logStr);
			}

			// 異常時処理
			if (array == null || offset < 0 || count < 0) {
				// Only null and negative values are rejected here; a count of zero passes.
				throw new BarcodePrinterIllegalArgumentException();
			}

			string str = "\r\n";

			// The selected bytes are followed by CRLF, as in AppendFile.
			Out.__CopyToBuffer(array, offset, count, parent.queueBuf);
			Out.__CopyToBuffer(str, parent.queueBuf);
		}

		#endregion
	}
}
