using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Dialog Class for TCP Connection</summary>
    #endregion
    public class TCPDialog : CommonDialog
    {
        #region Comment
        /// <summary>List item of TCP/IP connection information</summary>
        #endregion
        public class TCPListItem
        {
            #region Comment
            /// <summary>IP address</summary>
            #endregion
            public string Address;
            #region Comment
            /// <summary>Port number</summary>
            #endregion
            public int Port;
            #region Comment
            /// <summary>The value of whether selected</summary>
            #endregion
            public bool Checked;
        }

        /// <summary>
        /// Every property forwards to this single form, so values can be set before ShowDialog and
        /// read after it. The form is reused across runs, because ShowDialog does not dispose it.
        /// </summary>
        private TCPSettingForm _tcpform;

        #region Comment
        /// <summary>Get or set the caption </summary>
        #endregion
        public string Caption
        {
            get { return _tcpform.Text; }
            set { _tcpform.Text = value; }
        }

        /// <summary>Get or set the caption for MessageBox</summary>
        public string MessageBoxCaption 
        {
            get { return _tcpform.MessageBoxCaption; }
            set { _tcpform.MessageBoxCaption = value; }
        }

        #region Comment
        /// <summary>Get or set the IP address</summary>
        #endregion
        public string Address
        {
            get { return _tcpform.Address; }
            set { _tcpform.Address = value; }
        }

        #region Comment
        /// <summary>Get or set the Port number</summary>
        #endregion
        public int Port
        {
            get { return _tcpform.Port; }
            set { _tcpform.Port = value; }
        }

        #region Comment
        /// <summary>Get or set the Enable port</summary>
        #endregion
        public bool EnablePort
        {
            get { return _tcpform.EnablePort; }
            set { _tcpform.EnablePort = value; }
        }

        #region Comment
        /// <summary>Get or set the  of  list item.</summary>
        #endregion
        public TCPListItem[] AddressList
        {
            get { return _tcpform.AddressList; }
            set { _tcpform.AddressList = value; }
        }

        #region Comment
        /// <summary>Get or set the Multi select </summary>
        #endregion
        public bool MultiSelect
        {
            get { return _tcpform.MultiSelect; }
            set { _tcpform.MultiSelect = value; }
        }

        #region Comment
        /// <summary>Get or set the  of  list port.</summary>
        #endregion
        public int[] PortList
        {
            get { return _tcpform.PortList; }
            set { _tcpform.PortList = value; }
        }

        #region Comment
        /// <summary>Constructor</summary>
        #endregion
        public TCPDialog()
        {
            // The form is created here so that properties can be set before the first ShowDialog
            // call.
            _tcpform = new TCPSettingForm();
        }
        #region Comment
        /// <summary>Release of resources used by this dialog, including its form</summary>
        /// <param name="disposing">have you called the Dispose method in object</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tcpform.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Comment
        /// <summary>Reset the setting of this dialog</summary>
        #endregion
        public override void Reset()
        {
            _tcpform.Reset();
        }
        #region Comment
        /// <summary>Run this dialog</summary>
        /// <param name="hwndOwner">the handle of owner window</param>
        /// <returns>Which Button that was pressed is OK =true ,Cansel = false </returns>
        #endregion
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // hwndOwner is unused. OK gives true, and every other result, including closing the
            // window, gives false.
            if (DialogResult.OK == _tcpform.ShowDialog())
            {
                return true;
            }
            return false;
        }
    }
}
