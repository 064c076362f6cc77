using System;
using System.Collections.Generic;

using BarcodePrinter_API;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// PPLB Emulationを示すクラスです。
	/// </summary>
	/// <remarks>
	/// clsid : 94BA49C7-40EE-4f38-9C7C-04837C013028
	/// </remarks>
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class PPLB : IEmulation
	{
		/// <summary>
		/// This is the printer whose Connection is used by PrintOut; it stays null until Parent is
		/// set.
		/// </summary>
		private BarcodePrinter parent;
		private PPLB_BarcodeUtil barcodeUtil;
		private PPLB_FormUtil formUtil;
		private PPLB_GraphicsUtil graphicsUtil;
		private PPLB_IOUtil ioUtil;
		private PPLB_SetUtil setUtil;
		private PPLB_TextUtil textUtil;

		/// <summary>
		/// This queue holds all commands built by the util objects until PrintOut sends them and
		/// clears it.
		/// </summary>
		internal Queue<byte[]> queueBuf;


		/// <summary>
		/// PPLB エミュレーションで使用できる最大ラベル/最大フォーマットオブジェクト
		/// 幅/最大フォーマットオブジェクト高さを示す定数値。
		/// </summary>
		/// <remarks>
		/// 32000 の値を示します。
		/// </remarks>
		public static int MAX_LABEL_WH
		{
			// These limits, 32000 dots and 25 times magnification, are inclusive upper bounds in
			// the argument checks of the util classes.
			get { return 32000; }
		}


		/// <summary>
		/// PPLB エミュレーションで使用できる最大ラベル倍幅/倍高さを示す定数値。
		/// </summary>
		/// <remarks>
		/// 25 の値を示します。
		/// </remarks>
		public static int MAX_MULTIPLE_WH
		{
			get { return 25; }
		}

		/// <summary>
		/// 現在 PPLB エミュレーションを操作している バーコードプリンタ を取得
		/// または設定します。
		/// </summary>
		/// <value>
		/// バーコードプリンタ。
		/// </value>
		public BarcodePrinter Parent
		{
			get { return parent; }
			set
			{
				// A null printer is rejected so that PrintOut can always reach Parent.Connection
				// once a printer has been set.
				if ( value == null ) throw new BarcodePrinterIllegalArgumentException();
				parent = value;
			}
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_BarcodeUtil"/> を
		/// 取得します。
		/// </summary>
		/// <value>
		/// バーコード操作のユーティリティクラス
		/// <see cref="PPLB_BarcodeUtil"/>。
		/// </value>
		public PPLB_BarcodeUtil BarcodeUtil
		{
			get { return barcodeUtil; }
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_FormUtil"/> を取得
		/// します。
		/// </summary>
		/// <value>
		/// フォーマット登録操作のユーティリティクラス <see cref="PPLB_FormUtil"/>。
		/// </value>
		public PPLB_FormUtil FormUtil
		{
			get { return formUtil; }
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_GraphicsUtil"/> を
		/// 取得します。
		/// </summary>
		/// <value>
		/// グラフィック操作のユーティリティクラス <see cref="PPLB_GraphicsUtil"/>。
		/// </value>
		public PPLB_GraphicsUtil GraphicsUtil
		{
			get { return graphicsUtil; }
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_IOUtil"/> を取得
		/// します。
		/// </summary>
		/// <value>
		/// プリンタの入出力操作のユーティリティクラス <see cref="PPLB_IOUtil"/>。
		/// </value>
		public PPLB_IOUtil IOUtil
		{
			get { return ioUtil; }
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_SetUtil"/> を取得
		/// します。
		/// </summary>
		/// <value>
		/// 環境設定変更操作のユーティリティクラス <see cref="PPLB_SetUtil"/>。
		/// </value>
		public PPLB_SetUtil SetUtil
		{
			get { return setUtil; }
		}


		/// <summary>
		/// この <see cref="PPLB"/> で操作する <see cref="PPLB_TextUtil"/> を取得
		/// します。
		/// </summary>
		/// <value>
		/// 文字操作のユーティリティクラス <see cref="PPLB_TextUtil"/>。
		/// </value>
		public PPLB_TextUtil TextUtil
		{
			get { return textUtil; }
		}


		/// <summary>
		/// <see cref="PPLB"/> クラスの インスタンスを初期化します。
		/// </summary>
		public PPLB()
		{
			if ( LogFile.Enabled )
			{
				string s = "PPLB.PPLB()" + "\r\n";
				LogFile.Append( s );
			}
			try
			{
				// The queue is created before the util objects, because each of them refers back
				// to this instance and to this queue.
				queueBuf = new Queue<byte[]>();
				barcodeUtil = new PPLB_BarcodeUtil( this );
				formUtil = new PPLB_FormUtil( this );
				graphicsUtil = new PPLB_GraphicsUtil( this );
				ioUtil = new PPLB_IOUtil( this );
				setUtil = new PPLB_SetUtil( this );
				textUtil = new PPLB_TextUtil( this );
			}
			catch ( BarcodePrinterIllegalArgumentException e ) { throw e; }
			catch ( Exception )                          { throw new BarcodePrinterGeneralException(); }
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
		public void PrintOut()
		{
			ioUtil.PrintOut();
		}


		/// <summary>
		/// この <see cref="PPLB"/> を表す <see cref="String"/> を取得します。
		/// </summary>
		/// <returns>
		/// この <see cref="PPLB"/> の<see cref="String"/> による表現。
		/// </returns>
		public override string ToString()
		{
			return "PPLB";
		}
	}
}
