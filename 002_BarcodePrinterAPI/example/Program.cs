using System;
using System.Text;
using BarcodePrinter_API;
using BarcodePrinter_API.Comm;
using BarcodePrinter_API.Emulation.PPLB;
using BarcodePrinter_API.Emulation.PPLZ;

// Prints one label with PPLZ and one with PPLB (a text, a barcode and a box) to a network
// printer and to a file: LabelExample <address> <port> <file>
class Program
{
    static void PrintLabels(IPrinterConnection connection)
    {
        PPLZ pplz = new PPLZ();
        BarcodePrinter printer = new BarcodePrinter(connection, pplz);
        pplz.TextUtil.PrintText(20, 20, PPLZOrient.Clockwise_0_Degrees, PPLZFont.Font_D, 18, 20, Encoding.ASCII.GetBytes("Hello PPLZ"), 0);
        byte[] barcode = Encoding.ASCII.GetBytes("^FO20,60^BCN,50,Y,N,N^FD12345678^FS\r\n");
        pplz.IOUtil.AppendData(barcode, 0, barcode.Length);
        pplz.GraphicsUtil.PrintBox(10, 10, 400, 200, 3);
        printer.Emulation.PrintOut();

        PPLB pplb = new PPLB();
        printer.Emulation = pplb;
        pplb.TextUtil.PrintText(20, 20, PPLBOrient.Clockwise_0_Degrees, PPLBFont.Font_3, 1, 1, false, Encoding.ASCII.GetBytes("Hello PPLB"));
        pplb.BarcodeUtil.PrintOneDBarcode(20, 60, PPLBOrient.Clockwise_0_Degrees, PPLBBarCodeType.Code_39, 2, 5, 50, true, Encoding.ASCII.GetBytes("12345678"));
        pplb.GraphicsUtil.PrintBox(10, 10, 400, 200, 3);
        pplb.SetUtil.SetPrintOut(1, 1);
        printer.Emulation.PrintOut();
    }

    static void Main(string[] args)
    {
        TCPConnection tcp = new TCPConnection(args[0], int.Parse(args[1]));
        tcp.Open();
        PrintLabels(tcp);
        tcp.Close();
        Console.WriteLine("Sent to " + tcp);

        FileStreamConnection file = new FileStreamConnection(args[2]);
        file.Open();
        PrintLabels(file);
        file.Close();
        Console.WriteLine("Written to " + args[2]);
    }
}
