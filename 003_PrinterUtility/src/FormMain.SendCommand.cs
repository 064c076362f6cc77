namespace Printer_Utility
{
    public partial class FormMain
    {
        /// <summary>
        /// Codes of the Bluetooth settings entries read and written by the Parameter page.
        /// </summary>
        public enum SendCommand
        {
            GetInquiryMethod = 60,
            SetInquiryMethod = 60,
            bluetoothget_allset = 3100,
            bluetoothget_pin = 3101,
            bluetoothset_pin = 3101,
            bluetoothget_name = 3102,
            bluetoothset_name = 3102,
            bluetoothget_bdaddress = 3103
        }
    }
}
