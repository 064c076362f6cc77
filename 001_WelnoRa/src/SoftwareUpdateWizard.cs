/*
 * Declares the WebUpdateWait export of wuw4.dll, which takes a URL and a timeout.
 */
using System.Runtime.InteropServices;

namespace WelnoRa
{
    class SoftwareUpdateWizard
    {
        [DllImport("wuw4.dll")]
        public static extern int WebUpdateWait(string URL, uint nTimeOut);
    }
}
