/*
 * Five ApplicationException subclasses that each keep their own message string and return it from
 * an overridden Message, so the text a catcher sees never comes from the base class. Each type has
 * a parameterless constructor that supplies a fixed English text and a string constructor that
 * stores the caller's text unchanged. Only the first type carries the COM AutoDual class-interface
 * attribute, which exposes a dual class interface to COM clients.
 */
using System;

namespace BarcodePrinter_API
{
    /// <summary>
    /// 基本コンストラクタ作成
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class  BarcodePrinterConnectionException : System.ApplicationException
    {
        /// <summary>
        /// Holds the text Message returns; a constructor writes it once and nothing changes it
        /// afterwards.
        /// </summary>
        String errorMsg;

        /// <summary>
        /// メッセージの取得
        /// </summary>
        public override String Message
        {
            // Replaces the base message entirely, so the text set by the base ApplicationException
            // constructor is never returned.
            get { return errorMsg; }
        }

        public BarcodePrinterConnectionException()
        {
            // Fixed fallback text for when the thrower supplies no detail.
            errorMsg = "The Printer Connection has a error happend.";
        }

        public BarcodePrinterConnectionException(String message)
        {
            // Stored without any check, so a null argument makes Message return null.
            errorMsg = message;
        }
    }

    /// <summary>
    /// 基本コンストラクタ作成
    /// </summary>
    public class BarcodePrinterIllegalArgumentException : System.ApplicationException
    {
        /// <summary>
        /// Same pattern as the connection type: this field is the only source of Message.
        /// </summary>
        string errorMsg;

        /// <summary>
        /// メッセージの取得
        /// </summary>
        public override String Message
        {
            get { return errorMsg; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BarcodePrinterIllegalArgumentException()
        {
            // Default text used by the parameterless throw in the USB setting form's DevicePath
            // setter when a path is rejected.
            errorMsg = "The argument is illegal.";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>

        public BarcodePrinterIllegalArgumentException(String message)
        {
            // No null or empty check; the string is returned exactly as given.
            errorMsg = message;
        }
    }

    /// <summary>
    /// 一般的な略称
    /// </summary>
    public class BarcodePrinterGeneralException : System.ApplicationException
    {
        String errorMsg;


        /// <summary>
        /// メッセージの取得
        /// </summary>
        public override String Message
        {
            get { return errorMsg; }
        }

        /// <summary>
        /// 基本コンストラクタ
        /// </summary>
        public  BarcodePrinterGeneralException()
        {
            // Fallback text for when this type is thrown without a message.
            errorMsg = "The message is non-Barcode Printer exceptions.";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>

        public BarcodePrinterGeneralException(String message)
        {
            errorMsg = message;
        }
    }

    /// <summary>
    /// 書き込みタイムアウト
    /// </summary>
    public class BarcodePrinterWriteTimeoutException : System.ApplicationException
    {
        String errorMsg;


        /// <summary>
        /// メッセージの取得
        /// </summary>
        public override String Message
        {
            get { return errorMsg; }
        }

        /// <summary>
        /// 基本コンストラクタ
        /// </summary>
        public BarcodePrinterWriteTimeoutException()
        {
            // Fallback text for a write timeout raised without a message.
            errorMsg = "The message is write timeout exceptions.";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public BarcodePrinterWriteTimeoutException(String message)
        {
            errorMsg = message;
        }
    }

    /// <summary>
    /// 読込タイムアウト
    /// </summary>
    public class BarcodePrinterReadTimeoutException : System.ApplicationException
    {
        /// <summary>
        /// As in the other four types, only a constructor writes this field.
        /// </summary>
        string errorMsg;

        /// <summary>
        /// メッセージの取得
        /// </summary>
        public override string Message
        {
            get { return errorMsg; }
        }

        /// <summary>
        /// 基本コンストラクタ
        /// </summary>
        public BarcodePrinterReadTimeoutException()
        {
             // Fallback text for a read timeout raised without a message.
             errorMsg = "The message is read timeout exceptions.";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public BarcodePrinterReadTimeoutException(string message)
        {
             errorMsg = message;
        }
    }
}
