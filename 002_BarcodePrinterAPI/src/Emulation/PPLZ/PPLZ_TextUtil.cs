/*
 * Builds caret-prefixed printer command text for a PPLZ emulation and appends it to that
 * emulation's queueBuf. PrintText checks position, scale and font limits, then queues a field
 * origin, a font selection, the raw field bytes and a closing command that may carry a
 * serialization step. StoreTextGraphic draws a string with a GDI+ font onto a bitmap, turns it
 * into monochrome bytes, and queues a graphic download command followed by those bytes as hex.
 * Each method logs its arguments first when LogFile is enabled and throws before queuing anything
 * when an argument is rejected.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLZ
{
    /// <summary>
    /// Text utility class
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PPLZ_TextUtil
    {
        /// <summary>
        /// The emulation whose queueBuf receives every command this class builds; set once by the
        /// constructor and never null after it.
        /// </summary>
        private PPLZ parent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emulation">PPLZ emulation</param>
        public PPLZ_TextUtil(PPLZ emulation)
        {
            // Logging runs before the null check, so a null emulation is still recorded as
            // "(NULL)" before the exception is thrown.
            if (LogFile.Enabled == true) {
                string log = "PPLZ.PPLZ_TextUtil.PPLZ_TextUtil()\r\n";
                log += "\temulation : ";
                if (null == emulation) {
                    log += "(NULL)";
                } else {
                    log += emulation.ToString();
                }
                LogFile.Append(log);
            }

            if (emulation == null)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }
            this.parent = emulation;
        }

        /// <summary>
        /// Print text
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <param name="orient">PPLZOrient</param>
        /// <param name="font">PPLZFont</param>
        /// <param name="width">Width Multiplier</param>
        /// <param name="height">Height Multiplier</param>
        /// <param name="data">The byte data that is about to add</param>
        /// <param name="increase">Incease of every letter</param>
        public void PrintText(
            int x,
            int y,
            PPLZOrient orient,
            PPLZFont font,
            int width,
            int height,
            byte[] data,
            int increase) {

            if (LogFile.Enabled == true) {
                string log = "PPLZ.TextUtil.PrintText()\r\n";
                log +=
                    "\tx: " + x + "\r\n" +
                    "\ty: " + y + "\r\n" +
                    "\torient: " + orient + "\r\n" +
                    "\tfont: " + font + "\r\n" +
                    "\twidth: " + width + "\r\n" +
                    "\theight: " + height + "\r\n";
                log += "\tdata: ";
                if (null == data) {
                    log += "(NULL)";
                    LogFile.Append(log);
                } else {
                    // The text part is written before the data bytes, which go through the byte
                    // overload so they are logged raw rather than converted to a string.
                    LogFile.Append(log);
                    LogFile.Append(data, 0, data.Length);
                }
                log = "\r\n";
                log +=
                    "\tincrease: " + increase + "\r\n";
                LogFile.Append(log);
            }
            // Every check here and at the per-font check below runs before any write, so a
            // rejected call leaves queueBuf unchanged; Enum.IsDefined also rejects integers cast
            // to the enum types.
            if (
                   (x < 0)
                || (x > PPLZ.MAX_LABEL_WH)
                || (y < 0)
                || (y > PPLZ.MAX_LABEL_WH)
                || (width < 1)
                || (width > PPLZ.MAX_LABEL_WH)
                || (height < 1)
                || (height > PPLZ.MAX_LABEL_WH)
                || (null == data)
                || (0 == data.Length)
                || (false == Enum.IsDefined(typeof(PPLZOrient), orient))
                || (false == Enum.IsDefined(typeof(PPLZFont), font))
                )
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            int minWidth = 1, minHeight = 1;
            int maxWidth, maxHeight;

            // The font's enum value is read as a character so it can match these letter labels;
            // for example font 'A' with height 100 exceeds maxHeight 90 and is rejected below.
            switch (Convert.ToChar(font))
            {
                case 'A':
                    maxHeight = 90;
                    maxWidth = 50;
                    break;
                case 'B':
                    maxHeight = 110;
                    maxWidth = 70;
                    break;
                case 'C':
                case 'D':
                    maxHeight = 180;
                    maxWidth = 100;
                    break;
                case 'E':
                    maxHeight = 280;
                    maxWidth = 150;
                    break;
                case 'F':
                    maxHeight = 260;
                    maxWidth = 130;
                    break;
                case 'G':
                    maxHeight = 600;
                    maxWidth = 400;
                    break;
                case 'H':
                    maxHeight = 210;
                    maxWidth = 130;
                    break;
                case '0':
                case 'P':
                case 'Q':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'V':
                    // Scalable Fonts
                    minWidth = 10;
                    minHeight = 10;
                    maxHeight = PPLZ.MAX_LABEL_WH;
                    maxWidth = PPLZ.MAX_LABEL_WH;
                    break;
                default:
                    // switch 구문 밖에서 걸러지기 때문에 이 경우는 없습니다.
                    maxHeight = Int32.MinValue;
                    maxWidth = Int32.MinValue;
                    minWidth = Int32.MinValue;
                    minHeight = Int32.MinValue;
                    break;
            }

            if (
                   (height < minHeight) || (height > maxHeight)
                || (width < minWidth) || (width > maxWidth)
                )
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            string buffer;
            // For x=10, y=20, height 30 and width 20 this gives "^FO10,20^A" then the font and
            // orient characters, then ",30,20^FD"; height comes before width.
            buffer = "^FO" + x + "," + y;
            buffer += "^A" +
                    Convert.ToChar(font) +
                    Convert.ToChar(orient) + "," +
                    height + "," +
                    width;
            buffer += "^FD";

            Out.__CopyToBuffer(buffer, parent.queueBuf);

            // The data bytes are copied as given, with no encoding or escaping, right after the
            // field-data command.
            Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);

            if (0 != increase) {
                string L, h;
                // The L and h strings come from the data and increase; the minus sign is added
                // here only when increase is negative, and an increase of 0 just closes the field.
                InternalFun.__SFcommand(data, increase, out L, out h);
                buffer = "^SF" + L + "," +
                    ((increase < 0) ? "-" : "") + h +
                    "^FS\r\n";
            } else {
                buffer = "^FS\r\n";
            }

            Out.__CopyToBuffer(buffer, parent.queueBuf);
        }

        /// <summary>
        /// Store Text Graphic
        /// </summary>
        /// <param name="fontname">Font name</param>
        /// <param name="fontsize">Font size</param>
        /// <param name="useBold">true : font bold</param>
        /// <param name="useItalic">true : font italic</param>
        /// <param name="useUnderline">true : font underline</param>
        /// <param name="useStrikeout">true : font strickout</param>
        /// <param name="storageType">PPLZStorage</param>
        /// <param name="imagename">Image name</param>
        /// <param name="data">Text string</param>
        public void StoreTextGraphic(
            string fontname,
            int fontsize,
            bool useBold,
            bool useItalic,
            bool useUnderline,
            bool useStrikeout,
            PPLZStorage storageType,
            string imagename,
            string data) {

            // Empty strings are logged as "(NULL)" the same way null ones are.
            if (LogFile.Enabled == true) {
                string log = "PPLZ.TextUtil.StoreTextGraphic()\r\n";
                log +=
                    "\tfontname: " + (string.IsNullOrEmpty(fontname) ? "(NULL)" : fontname) + "\r\n" +
                    "\tfontsize: " + fontsize + "\r\n" +
                    "\tuseBold: " + useBold + "\r\n" +
                    "\tuseItalic: " + useItalic + "\r\n" +
                    "\tuseUnderline: " + useUnderline + "\r\n" +
                    "\tuseStrikeout: " + useStrikeout + "\r\n" +
                    "\tstorageType: " + storageType + "\r\n" +
                    "\timagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n" +
                    "\tdata: " + (string.IsNullOrEmpty(data) ? "(NULL)" : data) + "\r\n";
                LogFile.Append(log);
            }
            // A font size of 0 passes this check and is left to the Font constructor, whose
            // failure then becomes BarcodePrinterGeneralException in the catch below.
            if (
                string.IsNullOrEmpty(fontname) ||
                (fontsize < 0) ||
                (false == InternalFun.__IsObjectName(imagename)) ||
                string.IsNullOrEmpty(data) ||
                (false == Enum.IsDefined(typeof(PPLZStorage), storageType))
                ) {
                throw new BarcodePrinterIllegalArgumentException();
            }

            byte[] rtnData = new byte[0];
            byte[] asciiData = new byte[0];
            // iSetSize drives exactly two passes: the first measures the string on a 10x10 bitmap,
            // the second draws it on a bitmap sized to that measurement.
            int iSetSize = 2;
            int iWidth = 10, iHeight = 10;
            try {
                // The using blocks release the bitmap and graphics when a step below throws.
                while (0 != iSetSize--)
                using (Bitmap bitmap = new Bitmap(iWidth, iHeight))
                using (Graphics graphics = Graphics.FromImage(bitmap)) {
                    FontStyle fs = FontStyle.Regular;
                    if (useBold) fs |= FontStyle.Bold;
                    if (useItalic) fs |= FontStyle.Italic;
                    if (useUnderline) fs |= FontStyle.Underline;
                    if (useStrikeout) fs |= FontStyle.Strikeout;
                    Font font = new Font(fontname, (float)fontsize, fs);
                    SolidBrush dotBrush = new SolidBrush(Color.Black);
                    SizeF stringSize = graphics.MeasureString(data, font);

                    // Sizes are truncated, so a measured 123.7 by 25.4 gives a 123 by 25 bitmap
                    // for the drawing pass.
                    if (1 == iSetSize) {
                        iWidth = (int)stringSize.Width;
                        iHeight = (int)stringSize.Height;
                    } else {
                        graphics.Clear(Color.White);
                        graphics.DrawString(data, font, dotBrush, 0f, 0f);
                        // Width and height are passed by ref, so the header below uses whatever
                        // values this call leaves in iWidth and iHeight, together with the filled
                        // rtnData.
                        InternalFun.__ConvertColorToMono(bitmap, ref iWidth, ref iHeight, ref rtnData);
                    }

                    dotBrush.Dispose();
                    font.Dispose();
                    graphics.Dispose();
                    bitmap.Dispose();
                }
            } catch {
                // Any failure while measuring, drawing or converting is reported as a general
                // exception, and nothing has been queued by then.
                throw new BarcodePrinterGeneralException();
            }

            string buffer;
            // The header holds the storage character, the name with ".GRF", the total byte count
            // and the bytes per row; 600 bytes over a height of 25 gives 24 per row, and the
            // trailing comma leads straight into the hex data.
            buffer = "~DG" + Convert.ToChar(storageType) + ":" +
                imagename +
                ".GRF," +
                rtnData.Length + "," +
                rtnData.Length / iHeight + "," +
                "";
            Out.__CopyToBuffer(buffer, parent.queueBuf);

            // The header is already in queueBuf when this conversion runs, so a failure here
            // leaves it queued without its data.
            if (false == InternalFun.__ConvertDataToHex(rtnData, ref asciiData)) {
                throw new BarcodePrinterGeneralException();
            }
            Out.__AppendtoBuffer(asciiData, parent.queueBuf);

            buffer = "\r\n";
            Out.__CopyToBuffer(buffer, parent.queueBuf);
        }
    }
}
