using System.Windows.Forms;

// Address and password entry controls of the Parameter page; plain text boxes here.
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
