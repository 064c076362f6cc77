using System.IO;

using BarcodePrinter_API;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// PPLB Emulation の入出力操作を制御するクラスです。
	/// </summary>
	/// <remarks>
	/// clsid : F2C5685B-FB02-47B8-8694-471ECA9B6A3B
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class PPLB_IOUtil
	{
		/// <summary>
		/// Every queued command goes to the queue owned by this PPLB instance, so this reference is
		/// set once in the constructor and never replaced.
		/// </summary>
		private PPLB parent;

		/// <summary>
		/// <see cref="PPLB_IOUtil"/> クラスの インスタンスを初期化します。
		/// </summary>
		/// <param name="emulation">
		/// <see cref="PPLB_IOUtil"/> を制御する <see cref="PPLB"/> 。
		/// </param>
		public PPLB_IOUtil( PPLB emulation )
		{
			// The log entry is written before the null check, so a rejected call still leaves a
			// trace that shows "(NULL)".
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_IOUtil.PPLB_IOUtil()" + "\r\n";
				s += "\temulation : ";
				if ( null == emulation ) s += "(NULL)";
				else                     s += emulation.ToString();
				LogFile.Append( s );
			}
			if ( emulation == null ) throw new BarcodePrinterIllegalArgumentException();
			parent = emulation;
		}


		/// <summary>
		/// この Emulation で定義された内容に従い、プリンタのバッファに格納された
		/// データを出力します。
		/// </summary>
		/// <exception cref="BarcodePrinterBufferOverflowException">
		/// 出力処理の結果プリンタのバッファがオーバーフローした場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// 入出力用のバッファに送信データを格納していない場合は何も実行しません。
		/// </remarks>
		public void PrintOut()
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_IOUtil.PrintOut()" + "\r\n";
				LogFile.Append( s );
			}

			// The catch only rethrows, so connection exceptions reach the caller unchanged; the
			// try exists for the finally.
			try
			{
				// Buffers are sent in the order they were queued, so command parts split across
				// several buffers reach the printer in sequence.
				foreach ( byte[] buffer in parent.queueBuf )
				{
					parent.Parent.Connection.Write( buffer, 0, buffer.Length );
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// The queue is cleared even when a write fails, so buffers queued before the
				// failure are dropped and not resent on the next call.
				parent.queueBuf.Clear();
			}
		}


		/// <summary>
		/// 指定したファイルより出力データを読み込み、プリンタ操作の入出力用バッファに
		/// データを格納します。
		/// </summary>
		/// <param name="filename">
		/// 出力データを読み込むファイルファイル名。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられてた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// 指定したファイルが存在しない場合など例外をスローします。
		/// </remarks>
		public void AppendFile( string filename )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_IOUtil.AppendFile()" + "\r\n";
				s += "\tfilename: " + ( string.IsNullOrEmpty(filename) ? "(NULL)" : filename ) + "\r\n";
				LogFile.Append( s );
			}
			// A missing file is reported as an argument error, before any stream is opened.
			if ( !File.Exists(filename) ) throw new BarcodePrinterIllegalArgumentException();

			FileStream stream = null;
			byte[] buffer = null;
			try
			{
				stream = File.OpenRead( filename );
				// The whole file is read into one array, so this path handles files whose length
				// fits in an int.
				buffer = new byte[stream.Length];
				stream.Read( buffer, 0, (int)stream.Length );
			}
			catch
			{
				// Any open or read failure is turned into a general exception, and nothing is
				// queued.
				throw new BarcodePrinterGeneralException();
			}
			finally
			{
				if ( null != stream ) stream.Close();
			}
			// The file contents are queued as they are, without checks or added line ends.
			Out.__CopyToBuffer( buffer, 0, buffer.Length, parent.queueBuf );
		}


		/// <summary>
		/// 指定したバイト配列の出力データを読み込み、プリンタ操作の入出力用バッファにデータ
		/// を格納します。
		/// </summary>
		/// <param name="array">
		/// 出力データを読み込むバイト配列。
		/// </param>
		/// <param name="offset">
		/// 出力データを読み込むバイト配列の先頭位置。
		/// </param>
		/// <param name="count">
		/// 出力データを読み込むバイトサイズ。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられてた場合にスローします。
		/// </exception>
		/// <remarks>
		/// offset ＋ count がバイト配列 array の最大サイズを超えるなどの不正変数の
		/// 場合、例外をスローします。
		/// </remarks>
		public void AppendData( byte[] array, int offset, int count )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_IOUtil.AppendData()" + "\r\n";
				s += "\tarray: ";
				if ( null == array )
				{
					s += "(NULL)";
					LogFile.Append( s );
				}
				else
				{
					LogFile.Append( s );
					LogFile.Append( array, 0, array.Length );
				}
				s = "\r\n";
				s += "\toffset: " + offset + "\r\n";
				s += "\tcount: " + count + "\r\n";
				LogFile.Append( s );
			}

			// Only null and negative values are checked here; offset + count beyond the array
			// length is not tested in this method.
			if ( array == null || offset < 0 || count < 0 ) throw new BarcodePrinterIllegalArgumentException();
			Out.__CopyToBuffer( array, offset, count, parent.queueBuf );
		}
	}
}
