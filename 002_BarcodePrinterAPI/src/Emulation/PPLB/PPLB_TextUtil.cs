using System;
using System.Drawing;

using BarcodePrinter_API;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// 文字操作のユーティリティクラスです。
	/// </summary>
	/// <remarks>
	/// clsid : E3C921D2-3A35-4c71-A380-968C3B15F899
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class PPLB_TextUtil
	{
		private PPLB parent;

		/// <summary>
		/// <see cref="PPLB_TextUtil"/> クラスの インスタンスを初期化します。
		/// </summary>
		/// <param name="emulation">
		/// <see cref="PPLB_TextUtil"/> を制御する <see cref="PPLB"/> 。
		/// </param>
		public PPLB_TextUtil( PPLB emulation )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_TextUtil.PPLB_TextUtil()" + "\r\n";
				s += "\temulation : ";
				if ( null == emulation ) s += "(NULL)";
				else                     s += emulation.ToString();
				LogFile.Append( s );
			}
			if ( emulation == null ) throw new BarcodePrinterIllegalArgumentException();
			parent = emulation;
		}


		/// <summary>
		/// 'R' asks for reverse printing and 'N' for normal printing in the text command.
		/// </summary>
		internal static char __ConvertReverseImageCommand( bool reverseImage )
		{
			return reverseImage ? 'R' : 'N';
		}


		/// <summary>
		/// データをラベルの任意の場所に印刷するように要求するコマンドを送信する処理
		/// です。
		/// </summary>
		/// <param name="x">
		/// X位置。
		/// </param>
		/// <param name="y">
		/// Y位置。
		/// </param>
		/// <param name="orient">
		/// 印刷の向きを示す値。
		/// </param>
		/// <param name="font">
		/// フォントの種類を示す値。
		/// </param>
		/// <param name="widthMultiple">
		/// デフォルトフォントのX 軸拡大率。1 〜 25 の値を示します。
		/// </param>
		/// <param name="heightMultiple">
		/// デフォルトフォントのY 軸拡大率。1 〜 25 の値を示します。
		/// </param>
		/// <param name="reverseImage">
		/// 反転して印刷する場合は true、そうでない場合は false。
		/// </param>
		/// <param name="data">
		/// 印刷するデータのバイト配列。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		public void PrintText( int x, int y, PPLBOrient orient, PPLBFont font, int widthMultiple, int heightMultiple, bool reverseImage, byte[] data )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_TextUtil.PrintText()" + "\r\n";
				s += "\tx: " + x + "\r\n";
				s += "\ty: " + y + "\r\n";
				s += "\torient: " + orient + "\r\n";
				s += "\tfont: " + font + "\r\n";
				s += "\twidthMultiple: " + widthMultiple + "\r\n";
				s += "\theightMultiple: " + heightMultiple + "\r\n";
				s += "\treverseImage: " + reverseImage + "\r\n";
				s += "\tdata: ";
				if ( null == data )
				{
					s += "(NULL)";
					LogFile.Append( s );
				}
				else
				{
					LogFile.Append( s );
					LogFile.Append( data, 0, data.Length );
				}
				s = "\r\n";
				LogFile.Append( s );
			}

			// Coordinates may be 0 through 32000 and multiples 1 through 25; empty data is
			// rejected because the command would have no text.
			if ( x < 0 || x > PPLB.MAX_LABEL_WH ||
			     y < 0 || y > PPLB.MAX_LABEL_WH ||
			     widthMultiple < 1 || widthMultiple > PPLB.MAX_MULTIPLE_WH ||
			     heightMultiple < 1 || heightMultiple > PPLB.MAX_MULTIPLE_WH ||
			     data == null || data.Length == 0 ||
			     !Enum.IsDefined( typeof( PPLBOrient ), orient ) ||
			     !Enum.IsDefined( typeof( PPLBFont ), font ) )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			// The command has the form A x,y,orient,font,width,height,R|N,"data". For example
			// x=10, y=20, width 1 and height 2 give A10,20,<o>,<f>,1,2,N,"...". The horizontal
			// (width) multiple comes before the vertical (height) multiple.
			string text = "A" + x + "," + y;
			// Convert.ToChar on the enum value uses its numeric value as the character code, so
			// each enum member must be defined as the code of its command letter.
			text += "," + Convert.ToChar( orient ) + "," + Convert.ToChar( font );
			text += "," + widthMultiple + "," + heightMultiple;
			text += "," + __ConvertReverseImageCommand( reverseImage ) + ",\"";
			Out.__CopyToBuffer( text, parent.queueBuf );

			// The data bytes are placed between the quotes as they are, without escaping.
			Out.__CopyToBuffer( data, 0, data.Length, parent.queueBuf );

			text = "\"\r\n";
			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// フォーマット登録されている指定名の変数に対して、印刷するように要求する
		/// コマンドを送信する処理です。
		/// </summary>
		/// <param name="x">
		/// X位置。
		/// </param>
		/// <param name="y">
		/// Y位置。
		/// </param>
		/// <param name="orient">
		/// 印刷の向きを示す値。
		/// </param>
		/// <param name="font">
		/// フォントの種類を示す値。
		/// </param>
		/// <param name="widthMultiple">
		/// デフォルトフォントのX 軸拡大率。1 〜 25 の値を示します。
		/// </param>
		/// <param name="heightMultiple">
		/// デフォルトフォントのY 軸拡大率。1 〜 25 の値を示します。
		/// </param>
		/// <param name="reverseImage">
		/// 反転して印刷する場合は true、そうでない場合は false。
		/// </param>
		/// <param name="variableName">
		/// 印刷する変数名。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		public void PrintText( int x, int y, PPLBOrient orient, PPLBFont font, int widthMultiple, int heightMultiple, bool reverseImage, string variableName )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_TextUtil.PrintText()" + "\r\n";
				s += "\tx: " + x + "\r\n";
				s += "\ty: " + y + "\r\n";
				s += "\torient: " + orient + "\r\n";
				s += "\tfont: " + font + "\r\n";
				s += "\twidthMultiple: " + widthMultiple + "\r\n";
				s += "\theightMultiple: " + heightMultiple + "\r\n";
				s += "\treverseImage: " + reverseImage + "\r\n";
				s += "\tvariableName: " + ( string.IsNullOrEmpty(variableName) ? "(NULL)" : variableName ) + "\r\n";
				s += "\r\n";
				LogFile.Append( s );
			}

			// The name may be either a variable name or a counter name; each InternalFun check is
			// tried in turn.
			if ( x < 0 || x > PPLB.MAX_LABEL_WH ||
			     y < 0 || y > PPLB.MAX_LABEL_WH ||
			     widthMultiple < 1 || widthMultiple > PPLB.MAX_MULTIPLE_WH ||
			     heightMultiple < 1 || heightMultiple > PPLB.MAX_MULTIPLE_WH ||
			     !Enum.IsDefined( typeof( PPLBOrient ), orient ) ||
			     !Enum.IsDefined( typeof( PPLBFont ), font ) ||
			     ( !InternalFun.__IsVariableName(variableName) && !InternalFun.__IsCounterName(variableName) ) )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			string text = "A" + x + "," + y;
			text += "," + Convert.ToChar( orient ) + "," + Convert.ToChar( font );
			text += "," + widthMultiple + "," + heightMultiple;
			// A variable reference is written without quotes, unlike literal data, so the printer
			// takes it as a name.
			text += "," + __ConvertReverseImageCommand( reverseImage ) + ",";
			Out.__CopyToBuffer( text, parent.queueBuf );

			Out.__CopyToBuffer( variableName, parent.queueBuf );

			text = "\r\n";
			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// Windows フォントで書式設定した文字列をビットマップにして、<b>メモリカード
		/// 上にグラフィック登録</b>をするかを制御します。
		/// </summary>
		/// <param name="fontname">
		/// フォント名。
		/// </param>
		/// <param name="fontsize">
		/// フォントサイズ。
		/// </param>
		/// <param name="useBold">
		/// 太字を使用する場合は true、そうではない場合は false。
		/// </param>
		/// <param name="useItalic">
		/// 斜字を使用する場合は true、そうではない場合は false。
		/// </param>
		/// <param name="useUnderline">
		/// 下線を使用する場合は true、そうではない場合は false。
		/// </param>
		/// <param name="useStrikeout">
		/// 打ち消し線を使用する場合は true、そうではない場合は false。
		/// </param>
		/// <param name="imagename">
		/// 登録名(15文字以内)。(0 - 9 / a - z / A - Z / _) が利用できます。
		/// それ以外の文字が存在した場合は例外 BarcodePrinterIllegalArgumentException
		/// がスローされます。
		/// </param>
		/// <param name="data">
		/// 文字列。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// フォント名がセットされなかった場合、
		/// 登録名に不正な文字列がセットされていた場合にスローされます。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// フォントを作成して、文字列に描画します。フォントが用意されていない場合は
		/// 代替のフォントを使って描画されます。
		/// </remarks>
		public void StoreTextGraphic( string fontname, int fontsize, bool useBold, bool useItalic, bool useUnderline, bool useStrikeout, string imagename, string data )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_TextUtil.StoreTextGraphic()" + "\r\n";
				s += "\tfontname: " + ( string.IsNullOrEmpty(fontname) ? "(NULL)" : fontname ) + "\r\n";
				s += "\tfontsize: " + fontsize + "\r\n";
				s += "\tuseBold: " + useBold + "\r\n";
				s += "\tuseItalic: " + useItalic + "\r\n";
				s += "\tuseUnderline: " + useUnderline + "\r\n";
				s += "\tuseStrikeout: " + useStrikeout + "\r\n";
				s += "\timagename: " + ( string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename ) + "\r\n";
				s += "\tdata: " + ( string.IsNullOrEmpty(data) ? "(NULL)" : data ) + "\r\n";
				LogFile.Append( s );
			}

			// A fontsize of 0 gets past this check; in that case the Font constructor fails, and
			// that failure comes back as a general exception.
			if ( string.IsNullOrEmpty(fontname) ||
			     fontsize < 0 ||
			     !InternalFun.__IsObjectName(imagename) ||
			     string.IsNullOrEmpty(data) )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			byte[] buffer = new byte[0];

			// The first 10x10 bitmap only gives a Graphics to measure with; it is replaced once
			// the text size is known.
			int x = 10;
			int y = 10;

			try
			{
				FontStyle style = FontStyle.Regular;
				if ( useBold ) style |= FontStyle.Bold;
				if ( useItalic ) style |= FontStyle.Italic;
				if ( useUnderline ) style |= FontStyle.Underline;
				if ( useStrikeout ) style |= FontStyle.Strikeout;
				Font font = new Font( fontname, (float)fontsize, style );
				SolidBrush blackBrush = new SolidBrush( Color.Black );
				Bitmap dummyMap = new Bitmap( x, y );
				Graphics dummyG = Graphics.FromImage( dummyMap );
				SizeF size = dummyG.MeasureString( data, font );
				// The measured size is truncated to whole pixels. For example 123.7 x 18.4 gives a
				// 123 x 18 bitmap.
				x = (int)(size.Width);
				y = (int)(size.Height);

				dummyG.Dispose();
				dummyMap.Dispose();
				dummyMap = new Bitmap( x, y );
				dummyG = Graphics.FromImage( dummyMap );
				// The bitmap is cleared to white so that only the black text pixels make up the
				// image.
				dummyG.Clear( Color.White );
				dummyG.DrawString( data, font, blackBrush, 0, 0 );
				InternalFun.__ConvertBMPToPCX( dummyMap, ref buffer );
				dummyG.Dispose();
				dummyMap.Dispose();
				blackBrush.Dispose();
				font.Dispose();
			}
			catch
			{
				throw new BarcodePrinterGeneralException();
			}
			// The header gives the name and the byte count of the PCX data, so the length must be
			// known before the data is queued.
			string commandPart = "GM\"" + imagename + "\"" + buffer.Length + "\r\n";
			Out.__CopyToBuffer( commandPart, parent.queueBuf );
			Out.__CopyToBuffer( buffer, 0, buffer.Length, parent.queueBuf );
			commandPart = "\r\n";
			Out.__CopyToBuffer( commandPart, parent.queueBuf );
		}
	}
}
