using System;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    /// <summary>
    /// SerialComm 용 CommonDialog 클래스
    /// </summary>
    public class SerialDialog : CommonDialog
    {
        private SerialSettingForm _serialform;

        /// <summary>
        /// Caption 속성입니다.
        /// </summary>
        public string Caption {
            // Caption is the form's window title.
            get { return _serialform.Text; }
            set { _serialform.Text = value; }
        }

        /// <summary>
        /// PortName 속성입니다.
        /// </summary>
        public string PortName
        {
            get { return _serialform.PortName; }
            set { _serialform.PortName = value; }
        }

        /// <summary>
        /// FriendyName 속성입니다.
        /// </summary>
        public string FriendyName
        {
            // Read-only; the value comes from the form.
            get { return _serialform.FriendyName; }
        }

        /// <summary>
        /// FriendyNameVisible 속성입니다.
        /// </summary>
        public bool FriendyNameVisible
        {
            get { return _serialform.FriendyNameVisible; }
            set { _serialform.FriendyNameVisible = value; }
        }

        /// <summary>
        /// PortNameEnabled 속성입니다.
        /// </summary>
        public bool PortNameEnabled {
            get { return _serialform.PortNameEnabled; }
            set { _serialform.PortNameEnabled = value; }
        }

        /// <summary>
        /// PortNameVisible 속성입니다.
        /// </summary>
        public bool PortNameVisible
        {
            get { return _serialform.PortNameVisible; }
            set { _serialform.PortNameVisible = value; }
        }

        /// <summary>
        /// BaudRate 속성입니다.
        /// </summary>
        public int BaudRate
        {
            get { return _serialform.BaudRate; }
            set { _serialform.BaudRate = value; }
        }

        /// <summary>
        /// BaudRateList 속성입니다.
        /// </summary>
        public int[] BaudRateList
        {
            // Array of choices shown for baud rate; BaudRate selects among them.
            get { return _serialform.BaudRateList; }
            set { _serialform.BaudRateList = value; }
        }

        /// <summary>
        /// BaudRateEnabled 속성입니다.
        /// </summary>
        public bool BaudRateEnabled
        {
            get { return _serialform.BaudRateEnabled; }
            set { _serialform.BaudRateEnabled = value; }
        }

        /// <summary>
        /// BaudRateVisible 속성입니다.
        /// </summary>
        public bool BaudRateVisible
        {
            get { return _serialform.BaudRateVisible; }
            set { _serialform.BaudRateVisible = value; }
        }

        /// <summary>
        /// DataBits 속성입니다.
        /// </summary>
        public int DataBits
        {
            get { return _serialform.DataBits; }
            set { _serialform.DataBits = value; }
        }

        /// <summary>
        /// DataBitsList 속성입니다.
        /// </summary>
        public int[] DataBitsList
        {
            get { return _serialform.DataBitsList; }
            set { _serialform.DataBitsList = value; }
        }

        /// <summary>
        /// DataBitsEnabled 속성입니다.
        /// </summary>
        public bool DataBitsEnabled
        {
            get { return _serialform.DataBitsEnabled; }
            set { _serialform.DataBitsEnabled = value; }
        }

        /// <summary>
        /// DataBitsVisible 속성입니다.
        /// </summary>
        public bool DataBitsVisible
        {
            get { return _serialform.DataBitsVisible; }
            set { _serialform.DataBitsVisible = value; }
        }

        /// <summary>
        /// Parity 속성입니다.
        /// </summary>
        public SerialParity Parity
        {
            get { return _serialform.Parity; }
            set { _serialform.Parity = value; }
        }

        /// <summary>
        /// ParityList 속성입니다.
        /// </summary>
        public SerialParity[] ParityList
        {
            get { return _serialform.ParityList; }
            set { _serialform.ParityList = value; }
        }

        /// <summary>
        /// ParityEnabled 속성입니다.
        /// </summary>
        public bool ParityEnabled
        {
            get { return _serialform.ParityEnabled; }
            set { _serialform.ParityEnabled = value; }
        }

        /// <summary>
        /// ParityVisible 속성입니다.
        /// </summary>
        public bool ParityVisible
        {
            get { return _serialform.ParityVisible; }
            set { _serialform.ParityVisible = value; }
        }

        /// <summary>
        /// StopBits 속성입니다.
        /// </summary>
        public SerialStopBits StopBits
        {
            get { return _serialform.StopBits; }
            set { _serialform.StopBits = value; }
        }

        /// <summary>
        /// StopBitsList 속성입니다.
        /// </summary>
        public SerialStopBits[] StopBitsList
        {
            get { return _serialform.StopBitsList; }
            set { _serialform.StopBitsList = value; }
        }

        /// <summary>
        /// StopBitsEnabled 속성입니다.
        /// </summary>
        public bool StopBitsEnabled
        {
            get { return _serialform.StopBitsEnabled; }
            set { _serialform.StopBitsEnabled = value; }
        }

        /// <summary>
        /// StopBitsVisible 속성입니다.
        /// </summary>
        public bool StopBitsVisible
        {
            get { return _serialform.StopBitsVisible; }
            set { _serialform.StopBitsVisible = value; }
        }

        /// <summary>
        /// Handshake 속성입니다.
        /// </summary>
        public SerialHandshake Handshake
        {
            get { return _serialform.Handshake; }
            set { _serialform.Handshake = value; }
        }

        /// <summary>
        /// HandshakeList 속성입니다.
        /// </summary>
        public SerialHandshake[] HandshakeList
        {
            get { return _serialform.HandshakeList; }
            set { _serialform.HandshakeList = value; }
        }

        /// <summary>
        /// HandshakeEnabled 속성입니다.
        /// </summary>
        public bool HandshakeEnabled
        {
            get { return _serialform.HandshakeEnabled; }
            set { _serialform.HandshakeEnabled = value; }
        }

        /// <summary>
        /// HandshakeVisible 속성입니다.
        /// </summary>
        public bool HandshakeVisible
        {
            get { return _serialform.HandshakeVisible; }
            set { _serialform.HandshakeVisible = value; }
        }

        /// <summary>
        /// SerialDialog 기본 생성자입니다.
        /// </summary>
        public SerialDialog()
        {
            // The form is created once and reused across ShowDialog calls, so settings persist
            // between runs until Reset.
            this._serialform = new SerialSettingForm();
        }
        #region Comment
        /// <summary>Release of resources used by this dialog, including its form</summary>
        /// <param name="disposing">have you called the Dispose method in object</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _serialform.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reset 함수입니다.
        ///
        /// 모든 옵션들을 다시 설정합니다.
        /// </summary>
        public override void Reset()
        {
            // Delegates to the form's own Reset.
            _serialform.Reset();
        }

        /// <summary>
        /// RunDialog 함수입니다.
        ///
        /// 다이얼로그를 보여주어 Port 목록을 갱신합니다.
        /// </summary>
        /// <param name="hwndOwner">다이얼로그의 Owner인 윈도우 핸들</param>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            if (DialogResult.OK != _serialform.ShowDialog()) {
                return false;
            }

            return true;
        }
    }
}
