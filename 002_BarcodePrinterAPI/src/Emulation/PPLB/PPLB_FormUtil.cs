using System;

using BarcodePrinter_API;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// フォーマット登録操作のユーティリティクラスです。
	/// </summary>
	/// <remarks>
	/// clsid : 3DC93CCA-FF6B-40fa-8523-E51E70440E81
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class PPLB_FormUtil
	{
		private PPLB parent;

		/// <summary>
		/// <see cref="PPLB_FormUtil"/> クラスの インスタンスを初期化します。
		/// </summary>
		/// <param name="emulation">
		/// <see cref="PPLB_FormUtil"/> を制御する <see cref="PPLB"/> 。
		/// </param>
		public PPLB_FormUtil( PPLB emulation )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.PPLB_FormUtil()" + "\r\n";
				s += "\temulation : ";
				if ( null == emulation ) s += "(NULL)";
				else                     s += emulation.ToString();
				LogFile.Append( s );
			}
			if ( emulation == null ) throw new BarcodePrinterIllegalArgumentException();
			parent = emulation;
		}


		/// <summary>
		/// ラベルフォーマット(フォーム)オブジェクト内容を記述する処理を開始します。
		/// </summary>
		/// <param name="name">
		/// 登録するフォーマット名。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// フォーマット名に *(アスタリスク) は登録できません。
		/// </remarks>
		public void StoreFormStart( string name )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.StoreFormStart()" + "\r\n";
				s += "\tname: " + ( string.IsNullOrEmpty(name) ? "(NULL)" : name ) + "\r\n";
				LogFile.Append( s );
			}

			if ( !InternalFun.__IsObjectName(name) ) throw new BarcodePrinterIllegalArgumentException();

			// The name is checked before the command is queued, so an invalid name leaves the
			// queue unchanged.
			string text = "FS\"" + name + "\"\r\n";
			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// ラベルフォーマット(フォーム)オブジェクト内容を記述する処理を完了します。
		/// </summary>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		public void StoreFormEnd()
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.StoreFormEnd()" + "\r\n";
				LogFile.Append( s );
			}

			string text = "FE\r\n";
			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// ラベルフォーマット(フォーム)オブジェクトを削除する処理です。
		/// </summary>
		/// <param name="name">
		/// 削除するフォーマット名。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// フォーマット名に "*"(アスタリスク)をセットした場合、存在するすべての
		/// ラベルフォーマット(フォーム)オブジェクトを削除します。
		/// </remarks>
		public void DeleteStoreForm( string name )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.DeleteStoreForm()" + "\r\n";
				s += "\tname: " + ( string.IsNullOrEmpty(name) ? "(NULL)" : name ) + "\r\n";
				LogFile.Append( s );
			}

			// The true argument lets "*" through here; StoreFormStart and PrintStoreForm reject
			// it.
			if ( !InternalFun.__IsObjectName(name,true) ) throw new BarcodePrinterIllegalArgumentException();

			string text = "FK\"" + name + "\"\r\n";
			// For a single name the FK command is queued twice, and for "*" it is queued once.
			if ( "*" != name )
			{
				text += text;
			}
			Out.__CopyToBuffer( text, parent.queueBuf );
		}

		/// <summary>
		/// 登録フォーマットを印刷するよう要求する命令コマンドを送信です。
		/// </summary>
		/// <param name="name">
		/// 印刷するフォーマット名。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// 印刷するのは、すでに印刷登録処理がされているラベルフォーマット(フォーム)
		/// オブジェクトです。
		/// </remarks>
		public void PrintStoreForm( string name )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.PrintStoreForm()" + "\r\n";
				s += "\tname: " + ( string.IsNullOrEmpty(name) ? "(NULL)" : name ) + "\r\n";
				LogFile.Append( s );
			}

			if ( !InternalFun.__IsObjectName(name) ) throw new BarcodePrinterIllegalArgumentException();

			string text = "FR\"" + name + "\"\r\n";
			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// 変数を登録するための処理です。変数はフォーマットデータ記述中にセットされ
		/// ます。
		/// </summary>
		/// <param name="name">
		/// 変数名(15 文字以内)
		/// </param>
		/// <param name="maxNumber">
		/// 変数の最大数字数。1 〜 99 の値を示します。
		/// </param>
		/// <param name="fieldJustify">
		/// 変数の桁揃えを示す値。
		/// </param>
		/// <param name="prompt">
		/// 書換え時に入力要求するプロンプトメッセージ(45 文字以内)。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// <para>
		/// prompt には、使用を許可する文字(US-ASCII 文字) 以外の文字は使用できません。
		/// </para>
		/// <listheader>
		/// 変数名として適用される文字</listheader>
		/// <item>半角英文字 A〜Z a〜z</item>
		/// <item>半角数字 0〜9</item>
		/// <item>半角英文字 _ (アンダースコア)</item>
		/// <para>
		/// 上記以外の文字を変数名として使用すると例外
		/// "BarcodePrinterIllegalArgumentException" がスローされます。
		/// </para>
		/// </remarks>
		public void SetVariable( string name, int maxNumber, PPLBFieldJustification fieldJustify, string prompt )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.SetVariable()" + "\r\n";
				s += "\tname: " + ( string.IsNullOrEmpty(name) ? "(NULL)" : name ) + "\r\n";
				s += "\tmaxNumber: " + maxNumber + "\r\n";
				s += "\tfieldJustify: " + fieldJustify + "\r\n";
				s += "\tprompt: " + ( string.IsNullOrEmpty(prompt) ? "(NULL)" : prompt ) + "\r\n";
				LogFile.Append( s );
			}
			if ( !InternalFun.__IsVariableName(name) ||
			     maxNumber < 1 || maxNumber > 99 ||
			     !Enum.IsDefined(typeof(PPLBFieldJustification),fieldJustify) )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			// Produces name,maxNumber,justify,"prompt". For example ABC,10,<j>,"Enter" followed by
			// CRLF.
			string text = name + "," + maxNumber + "," + Convert.ToChar( fieldJustify ) + ",";
			// The prompt is not checked here, and a null prompt produces an empty pair of quotes.
			text += "\"" + prompt + "\"\r\n";

			Out.__CopyToBuffer( text, parent.queueBuf );
		}

		/// <summary>
		/// カウンタ変数を登録するための処理です。変数はフォーマットデータ記述中に
		/// セットされます。
		/// </summary>
		/// <param name="name">
		/// 変数名(15 文字以内)
		/// </param>
		/// <param name="maxNumber">
		/// 変数の最大数字数。1〜29 の値を示します。
		/// </param>
		/// <param name="fieldJustify">
		/// 変数の桁揃えを示す値。
		/// </param>
		/// <param name="step">
		/// ステップ値。
		/// </param>
		/// <param name="prompt">
		/// 書換え時に入力要求するプロンプトメッセージ(45 文字以内)。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// <para>
		/// prompt には、使用を許可する文字(US-ASCII 文字) 以外の文字は使用できません。
		/// </para>
		/// <listheader>
		/// 変数名として適用される文字</listheader>
		/// <item>半角英文字 A〜Z a〜z</item>
		/// <item>半角数字 0〜9</item>
		/// <item>半角英文字 _ (アンダースコア)</item>
		/// <para>
		/// 上記以外の文字を変数名として使用すると例外
		/// "BarcodePrinterIllegalArgumentException" がスローされます。
		/// </para>
		/// </remarks>
		public void SetCounter( string name, int maxNumber, PPLBFieldJustification fieldJustify, int step, string prompt )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.SetCounter()" + "\r\n";
				s += "\tname: " + ( string.IsNullOrEmpty(name) ? "(NULL)" : name ) + "\r\n";
				s += "\tmaxNumber: " + maxNumber + "\r\n";
				s += "\tfieldJustify: " + fieldJustify + "\r\n";
				s += "\tstep: " + step + "\r\n";
				s += "\tprompt: " + ( string.IsNullOrEmpty(prompt) ? "(NULL)" : prompt ) + "\r\n";
				LogFile.Append( s );
			}
			// Counters allow 1 through 29 digits, while variables in SetVariable allow 1 through
			// 99.
			if ( !InternalFun.__IsCounterName(name) ||
			     maxNumber < 1 || maxNumber > 29 ||
			     !Enum.IsDefined(typeof(PPLBFieldJustification),fieldJustify) )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}

			string text = name + "," + maxNumber + "," + Convert.ToChar( fieldJustify ) + ",";

			// The printer needs an explicit sign on the step. For example step 1 gives "+1" and
			// step -2 gives "-2"; zero gives "+0".
			if ( step >= 0 ) text += "+";
			text += step + ",\"" + prompt + "\"\r\n";

			Out.__CopyToBuffer( text, parent.queueBuf );
		}


		/// <summary>
		/// データをセットする変数を登録するための処理です。
		/// </summary>
		/// <param name="data">
		/// データを格納した配列。
		/// </param>
		/// <exception cref="BarcodePrinterIllegalArgumentException">
		/// 不正な引数が与えられた場合にスローします。
		/// </exception>
		/// <exception cref="BarcodePrinterGeneralException">
		/// 入出力に関して致命的な障害が発生した場合にスローします。
		/// </exception>
		/// <remarks>
		/// 変数の入力要求プロンプトは無し、桁数はセットしたデータのバイト数分、変数名は
		/// "?"となります。
		/// </remarks>
		public void SetDownloadVariable( byte[] data )
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB_FormUtil.SetDownloadVariable()" + "\r\n";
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
			// A null array is refused before anything is queued.
			if ( null == data )
			{
				throw new BarcodePrinterIllegalArgumentException();
			}
			Out.__CopyToBuffer( "?\r\n", parent.queueBuf );
			Out.__CopyToBuffer( data, 0, data.Length, parent.queueBuf );		
			Out.__CopyToBuffer( "\r\n", parent.queueBuf );
		}
	}
}
