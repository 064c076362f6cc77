using System;
using System.Windows.Forms;

namespace Printer_Utility
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Command-line mode: send the -xml file's settings to the printer and end.
            if (OutputXML.TryParse(args))
            {
                OutputXML.Send(args);
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new FormMain(args));
        }
    }
}
