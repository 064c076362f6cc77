// Stand-in for the address and password entry controls that the Parameter page declares
// (TestFlexFieldControl and Password, outside libraries that are not here): plain text boxes.
using System.Windows.Forms;

namespace TestFlexFieldControl
{
    public class IPAddressControl : TextBox
    {
    }

    public class IPv6AddressControl : TextBox
    {
    }

    public class IPv6InterfaceIDControl : TextBox
    {
    }

    public class MACAddressControl : TextBox
    {
    }
}

namespace Password
{
    public class PasswordTextBox : TextBox
    {
        public PasswordTextBox()
        {
            UseSystemPasswordChar = true;
        }
    }
}
