using System;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// パラレル設定ダイアログ
    /// </summary>
    public class ParallelDialog : CommonDialog
    {
        /// <summary>
        /// パラレル設定フォーム
        /// </summary>
        private ParallelSettingForm _parallelform;

        /// <summary>
        /// キャプションの取得・設定を行います。
        /// </summary>
        public string Caption
        {
            get
            {
                // Caption and PortName pass straight through to the one form created in the
                // constructor, so values carry over between ShowDialog calls.
                return _parallelform.Text;
            }
            set
            {
                _parallelform.Text = value;
            }
        }

        /// <summary>
        /// ポートの名前の取得・設定を行います。
        /// </summary>
        public string PortName
        {
            get
            {
                return _parallelform.PortName;
            }
            set
            {
                _parallelform.PortName = value;
            }
        }

        /// <summary>
        /// パラレル設定ダイアログオブジェクトを初期化します。
        /// </summary>
        public ParallelDialog()
        {
            _parallelform = new ParallelSettingForm();
        }
        #region Comment
        /// <summary>Release of resources used by this dialog, including its form</summary>
        /// <param name="disposing">have you called the Dispose method in object</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _parallelform.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void Reset()
        {
            _parallelform.Reset();
        }

        /// <summary>
        /// ダイアログ実行
        /// </summary>
        /// <param name="hwndOwner">Windowsハンドル</param>
        /// <returns>
        /// true：正常終了
        /// false：エラー終了
        /// </returns>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // hwndOwner is not passed on, and any result other than OK, including closing from the
            // title bar, returns false.
            if (DialogResult.OK == _parallelform.ShowDialog())
            {
                return true;
            }
            else
            {
                return false; 
            }
        }
    }
}
