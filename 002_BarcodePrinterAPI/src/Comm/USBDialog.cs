using System;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    /// <summary>Dialog Class for USB Connection</summary>
    public class USBDialog : CommonDialog
    {
        /// <summary>
        /// One form is kept for the dialog's lifetime, so values set through these properties carry
        /// over between ShowDialog calls. ShowDialog does not dispose the form.
        /// </summary>
        private USBSettingForm _USBform;

        #region Comment
        /// <summary>Get or set the caption </summary>
        #endregion
        public string Caption
        {
            get { return _USBform.Text; }
            set { _USBform.Text = value; }
        }

        #region Comment
        /// <summary>Get or set the device path</summary>
        /// <remarks>Ver1.1.6.23</remarks>
        #endregion
        public string DevicePath
        {
            get { return _USBform.DevicePath; }
            set { _USBform.DevicePath = value; }
        }

        #region Comment
        /// <summary>Get the hardware ID</summary>
        #endregion
        public string HardwareID
        {
            get { return _USBform.HardwareID; }
        }

        #region Comment
        /// <summary>Get the model Name</summary>
        #endregion
        public string ModelName
        {
            get { return _USBform.ModelName; }
        }

        #region Comment
        /// <summary>Constructor</summary>
        #endregion
        public USBDialog()
        {
            _USBform = new USBSettingForm();
        }
        #region Comment
        /// <summary>Release of resources used by this dialog, including its form</summary>
        /// <param name="disposing">have you called the Dispose method in object</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _USBform.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Comment
        /// <summary>Reset the setting of this dialog</summary>
        #endregion
        public override void Reset()
        {
            _USBform.Reset();
        }
        #region Comment
        /// <summary>Run this dialog</summary>
        /// <param name="hwndOwner">the handle of owner window</param>
        /// <returns>Which Button that was pressed is OK =true ,Cansel = false </returns>
        #endregion
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // hwndOwner is not passed on, and the form is shown modally without an explicit owner.
            // Only OK maps to true. Cancel or closing the window gives false.
            if (DialogResult.OK == _USBform.ShowDialog())
            {
                return true;
            }
            return false;
        }
    }
}
