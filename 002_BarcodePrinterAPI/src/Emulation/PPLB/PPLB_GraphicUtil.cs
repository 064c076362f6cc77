/*
 * Converts images to 1-bit, run-length-encoded PCX data and builds PPLB printer command strings
 * for lines, boxes and stored graphics. Each command is appended to the parent emulation's queue
 * buffer. The public class checks its arguments, optionally logs them, and throws on bad input or
 * a failed conversion. Storing an image goes from a file or Bitmap, through optional scaling, to
 * __ConvertBMPToPCX. That method thresholds each pixel by brightness, packs eight pixels per byte
 * and encodes every row through __encPCXOneLine and __encPCXOnePattern. The image is uploaded
 * under a name of up to eight letters or digits, which PrintStoreGraphic and DeleteStoreGraphic
 * later use.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using BarcodePrinter_API.Util;

namespace BarcodePrinter_API.Emulation.PPLB
{
    internal static class InternalFun
    {
        /// <summary>
        /// Byte-packed layout of the PCX file header: 4 single bytes, six shorts, a 48-byte
        /// palette, 2 bytes, two shorts and a 58-byte filler add up to 128 bytes, matching the
        /// 128-byte header assumed in the size calculation below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PCXHeader
        {
            public byte manufacturer;
            public byte version;
            public byte encoding;
            public byte bits_per_pixel;
            public short xmin;
            public short ymin;
            public short xmax;
            public short ymax;
            public short hres;
            public short vres;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public byte[] palette;
            public byte reserved;
            public byte color_planes;
            public short bytes_per_line;
            public short palette_type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 58)]
            public byte[] filler;
        };

        /// <summary>
        /// Emits one run at dec[index] and advances index. A zero count writes nothing. A single
        /// byte whose top two bits are not both set is written as-is. Anything else becomes a count
        /// byte 0xC0|cnt followed by the value, so 3 × 0xFF gives 0xC3 0xFF and a single 0xC5 gives
        /// 0xC1 0xC5. Callers keep cnt at 63 or below so it fits the low six bits.
        /// </summary>
        internal static void __encPCXOnePattern(byte byt, int cnt, byte[] dec, ref int index)
        {
            if (0 == cnt)
                return;
            else if ((1 == cnt) && (0xC0 != (0xC0 & byt)))
                dec[index++] = byt;
            else
            {
                dec[index++] = (byte)(0xC0 | cnt);
                dec[index++] = byt;
            }
        }

        /// <summary>
        /// Run-length encodes inLen bytes of one row into dec at offset, with src[0] read
        /// unconditionally, so inLen must be at least 1. Runs are capped at 63: 70 zero bytes flush
        /// as 0xFF 0x00 when the count reaches 63, then the count restarts from 0 and the final
        /// flush writes 0xC7 0x00 for the remaining 7.
        /// </summary>
        internal static void __encPCXOneLine(byte[] src, int inLen, byte[] dec, ref int offset)
        {
            byte current_data, remember_data;
            int count, i;
            remember_data = src[0];
            count = 1;
            for (i = 1; i < inLen; i++)
            {
                current_data = src[i];
                if (current_data == remember_data)
                {
                    count++;
                    if (63 == count)
                    {
                        __encPCXOnePattern(remember_data, count, dec, ref offset);
                        // Resetting to 0 rather than 1 means the next equal byte starts a fresh
                        // run of 1, and a following different byte skips the empty flush below.
                        count = 0;
                    }
                }
                else
                {
                    if (0 != count)
                        __encPCXOnePattern(remember_data, count, dec, ref offset);
                    remember_data = current_data;
                    count = 1;
                }
            }

            // Flushes the run still pending when the row ends.
            if (0 != count)
                __encPCXOnePattern(remember_data, count, dec, ref offset);
        }

        /// <summary>
        /// Thresholds on HSL lightness in the 0–1 range: brightness at or above 0.8 counts as white
        /// (0), anything darker as black (1). For example, pure white (1.0) gives 0 and mid grey
        /// (128,128,128, about 0.50) gives 1.
        /// </summary>
        internal static int __Get1BitColor(Color color)
        {
            if (0.8 <= color.GetBrightness())
                return (0);
            else
                return (1);
        }

        /// <summary>
        /// Rounds width×bpp bits up to a whole multiple of splitSize bytes. For width 10, bpp 1 and
        /// split 1, (10+7)/8×1 = 2 bytes. For width 20 with split 2, (20+15)/16×2 = 4 bytes.
        /// </summary>
        internal static int __PerLineByte(int width, int bpp, int splitSize)
        {
            int byte_per_line = width * bpp;
            return ((byte_per_line + 8 * splitSize - 1) / (8 * splitSize) * splitSize);
        }

        /// <summary>
        /// Fills pcxData with a header plus one encoded plane per pixel row and returns true, or
        /// returns false on any exception. On failure, pcxData may already have been resized.
        /// </summary>
        internal static bool __ConvertBMPToPCX(Bitmap bitmap, ref byte[] pcxData)
        {
            int width, height, pcx_size;
            int split_size = 1;

            byte bit_data = 0;
            Color color;
            int colorInt;
            byte[] line_byte;
            int pcxOffset = 0;

            try
            {
                width = bitmap.Width;							// 画像の幅を取得
                height = bitmap.Height;							// 画像の高さを取得
                /*
                 * PCX サイズを計算
                 * 
                 *	128byte（PCX ヘッダー）
                 *	+ (1 bit/pixel * 幅 / 8) * 2 * 高さ
                 */

                pcx_size = Marshal.SizeOf(typeof(PCXHeader))
                         + __PerLineByte(width, 1, split_size) * 2 * height;
                // Each encoded byte costs at most two output bytes, so reserving twice the raw row
                // bytes per row cannot overflow. The excess is trimmed after encoding.
                Array.Resize(ref pcxData, pcx_size);
            }
            catch
            {
                return false;
            }

            BitmapData data = null;
            try
            {
                int x, y;
                int lineLoop = 0;
                int byte_per_line = __PerLineByte(width, 1, split_size);
                int pcxHeaderSize = Marshal.SizeOf(typeof(PCXHeader));
                Rectangle rect = new Rectangle(0, 0, width, height);

                // Locking as Format32bppRgb converts any source format to 4 bytes per pixel. Rows
                // are addressed through Stride below rather than width×4.
                data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                IntPtr p = data.Scan0; 							// 先頭ポインタ
                int pos;

                // If the row buffer cannot be allocated, dest stays null and pixels are read one
                // at a time from the locked memory instead.
                int[] dest = null;
                try
                {
                    dest = new int[width];
                }
                catch
                {
                    dest = null;
                }

                // Heder set
                byte[] headerBuf = new byte[pcxHeaderSize];
                // Starting from an all-zero buffer leaves every field not assigned below at zero.
                PCXHeader header = (PCXHeader)ConvertFunction.ByteArrayToStructure(headerBuf, typeof(PCXHeader), 0);

                // PCX marker values: manufacturer 10 and encoding 1, which denotes run-length
                // encoding, with one bit per pixel in a single plane.
                header.manufacturer = 10;
                header.version = 5;
                header.encoding = 1;
                header.bits_per_pixel = 1;
                header.ymin = header.xmin = (short)(0);
                // The PCX extents are inclusive, hence width−1 and height−1.
                header.xmax = (short)(width - 1);
                header.ymax = (short)(height - 1);
                header.hres = 3;
                header.vres = 3;
                Array.Clear(header.palette, 0, header.palette.Count());
                header.reserved = 0;
                header.color_planes = 1;
                header.bytes_per_line = (short)byte_per_line;
                header.palette_type = 1;
                Array.Clear(header.filler, 0, header.filler.Count());
                ConvertFunction.StructureToByteArray(header, ref headerBuf);
                Array.Copy(headerBuf, pcxData, pcxHeaderSize);
                pcxOffset = pcxHeaderSize;
                int byteData = 0;
                pos = 0;
                // With split_size 1, byte_per_line equals ceil(width/8), exactly the number of
                // bytes the pixel loop fills. Every entry of the reused row buffer is therefore
                // overwritten on each row.
                line_byte = new byte[byte_per_line];
                for (y = 0; y < height; y++)
                {
                    // Row start in bytes. In the fallback path, pos then advances 4 bytes per
                    // pixel.
                    pos = y * data.Stride;

                    if (null != dest)
                    {
                        /* 指定座標からwidth分のデータをdest配列にコピーする */
                        IntPtr dp = new IntPtr(p.ToInt64() + pos);
                        Marshal.Copy(dp, dest, 0, width);
                    }

                    int byteIndex = 0;
                    for (x = 0; x < width; x++)
                    {
                        if (0 == (x & (8 - 1)))
                        {
                            /* 8bit分の作業域をゼロ初期化 */
                            bit_data = 0;
                        }

                        if (null != dest)
                        {
                            colorInt = dest[x];
                        }
                        else
                        {
                            colorInt = Marshal.ReadInt32(p, pos);
                            pos += 4;
                        }

                        color = Color.FromArgb(colorInt);
                        // Shifting before OR-ing puts the leftmost pixel of each group of eight in
                        // bit 7.
                        bit_data <<= 1;
                        bit_data |= (byte)__Get1BitColor(color);

                        /* 8bit分読み取ったか? */
                        if (0 == ((x + 1) & (8 - 1)))
                        {
                            /* 8bit分読み取り ０：白色、１：黒色 → ０：黒色、１：白色変換処理にする */
                            line_byte[byteIndex++] = (byte)(~bit_data);
                        }
                    }

                    /* 8bit境界に合わせて残りビットの処理 */
                    x &= (8 - 1);

                    // Handles a partial last byte. For width 10, x ends at 10 and x&7 is 2, so the
                    // two pending bits are shifted up by 6. After inversion the six padding bits
                    // become 1, which is white.
                    if (0 != x)
                    {

                        /* 8bit分読み取り ０：白色、１：黒色 → ０：黒色、１：白色変換処理にする */
                        line_byte[byteIndex++] = (byte)(~(bit_data << (8 - x)));
                    }
                    // Encodes the finished row straight after the header or the previous row.
                    __encPCXOneLine(line_byte, byte_per_line, pcxData, ref pcxOffset);	// 1 プレーン分のデータを PCX に変換
                }
                // Shrinks the buffer to the bytes actually written.
                Array.Resize(ref pcxData, pcxOffset);
                return (true);
            }
            catch
            {
                return (false);
            }
            finally
            {
                // Runs on success and failure alike, so the bitmap is never left locked by this
                // method.
                if (null != data)
                    bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Loads the image file into a Bitmap and converts it. A load failure, such as an
        /// unreadable file, is reported as false.
        /// </summary>
        internal static bool __ConvertBMPToPCX(string name, ref byte[] pcxData)
        {
            try
            {
                bool result;
                Bitmap bitmap = new Bitmap(name);
                result = __ConvertBMPToPCX(bitmap, ref pcxData);
                bitmap.Dispose();

                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Scales the loaded image to width×height with the Bitmap(Image, int, int) constructor
        /// before thresholding. Both bitmaps are disposed after conversion.
        /// </summary>
        internal static bool __ConvertBMPToPCX(string name, int width, int height, ref byte[] pcxData)
        {
            try
            {
                bool result;
                Bitmap src_image = new Bitmap(name);
                Bitmap desImage = new Bitmap(src_image, width, height);

                result = __ConvertBMPToPCX(desImage, ref pcxData);

                src_image.Dispose();
                desImage.Dispose();

                return result;
            }
            catch
            {
                return false;
            }
        }

        internal static bool __wide2narrow_radio(float radio)
        {
            return true;
        }

        /// <summary>
        /// Accepts 1 to 8 characters, each a letter or digit by char.IsLetterOrDigit, which also
        /// admits non-ASCII letters. "LOGO1" passes; "LOGO_1" and nine-character names fail.
        /// </summary>
        internal static bool __IsObjectName(string name)
        {

            if (string.IsNullOrEmpty(name) || (8 < name.Length)) return false;

            for (int i = 0; i < name.Length; i++)
                if (!char.IsLetterOrDigit(name, i)) return false;

            return true;
        }

        /// <summary>
        /// Uppercase 'V' followed by at most two digits: "V", "V1" and "V12" pass, while "V123" and
        /// "v1" fail.
        /// </summary>
        internal static bool __IsVariableName(string name)
        {
            if (string.IsNullOrEmpty(name) || (3 < name.Length)) return false;
            if ('V' != name[0]) return false;

            for (int i = 1; i < name.Length; i++)
                if (!char.IsDigit(name, i)) return false;

            return true;
        }

        /// <summary>
        /// Uppercase 'C' followed by at most one digit: "C" and "C5" pass, "C10" fails.
        /// </summary>
        internal static bool __IsCounterName(string name)
        {
            if (string.IsNullOrEmpty(name) || (2 < name.Length)) return false;
            if ('C' != name[0]) return false;

            for (int i = 1; i < name.Length; i++)
                if (!char.IsDigit(name, i)) return false;

            return true;
        }

        /// <summary>
        /// Same 8-character rule as the single-argument overload, but '*' is also accepted
        /// anywhere, so "LOGO*" and "*" pass.
        /// </summary>
        internal static bool __IsObjectName(string name, bool supportAsterisk)
        {
            if (string.IsNullOrEmpty(name) || (8 < name.Length)) return false;

            for (int i = 0; i < name.Length; i++)
                if (!char.IsLetterOrDigit(name, i) && (name[i] != '*')) return false;

            return true;
        }

        /// <summary>
        /// True when no character outside ASCII 0–9 occurs, so an empty string also returns true.
        /// </summary>
        internal static bool __IsDigit(string str)
        {
            Regex regex = new Regex(@"[^0-9]");
            if (regex.IsMatch(str))
                return false;
            return true;
        }

        /// <summary>
        /// Only ASCII letters count here, unlike char.IsLetterOrDigit, so "Ä" fails. An empty
        /// string returns true.
        /// </summary>
        internal static bool __IsLetterOrDigit(string str)
        {
            // Any character that is not a letter or digit fails the string.
            Regex regex = new Regex(@"[^0-9A-Za-z]");
            if (regex.IsMatch(str))
                return false;
            return true;
        }
    }

    /// <summary>
    /// AutoDual exposes the public members to COM clients through a dual interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PPLB_GraphicsUtil
    {
        /// <summary>
        /// Set once by the constructor. Its queueBuf receives every command built by this class.
        /// </summary>
        private PPLB parent;

        /// <summary>
        /// The argument is logged before the null check, so a null emulation still appears in the
        /// log before the exception.
        /// </summary>
        public PPLB_GraphicsUtil(PPLB emulation)
        {
            if (LogFile.Enabled)
            {
                string log = "PPLB.PPLB_GraphicsUtil.PPLB_GraphicsUtil()\r\n";
                log += "\temulation : ";
                if (null == emulation)
                    log += "(NULL)";
                else
                    log += emulation.ToString();
                LogFile.Append(log);
            }

            if (emulation == null)
                throw new BarcodePrinterIllegalArgumentException();

            parent = emulation;
        }

        /// <summary>
        /// Positions must lie in 0..MAX_LABEL_WH, lengths in 1..MAX_LABEL_WH, and mode must be a
        /// defined PPLBDraw member. Otherwise BarcodePrinterIllegalArgumentException is thrown and
        /// nothing is queued.
        /// </summary>
        public void PrintLine(int x, int y, int width, int height, PPLBDraw mode)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.PrintLine()\r\n";
                log += "	x: " + x + "\r\n";	// 線開始位置(X座標値) 
                log += "	y: " + y + "\r\n";	// 線開始位置(Y座標値)
                log += "	width: " + width + "\r\n";	// 線長さ(X座標値))
                log += "	height: " + height + "\r\n";	// 線長さ(Y座標値)
                log += "	mode: " + mode + "\r\n";	// 白黒反転モード
                LogFile.Append(log);
            }

            if ((x < 0 || x > PPLB.MAX_LABEL_WH)
                || (y < 0 || y > PPLB.MAX_LABEL_WH)
                || (width < 1 || width > PPLB.MAX_LABEL_WH)
                || (height < 1 || height > PPLB.MAX_LABEL_WH)
                || !Enum.IsDefined(typeof(PPLBDraw), mode))
                    throw new BarcodePrinterIllegalArgumentException();

            // "L" and the mode's character are followed by x,y,width,height. For x=10, y=20,
            // width=100, height=5, the text after the mode character is "10,20,100,5" plus CRLF.
            string line = "L" + Convert.ToChar(mode) + x + "," + y + "," + width + "," + height + "\r\n";
            Out.__CopyToBuffer(line, parent.queueBuf);
        }

        /// <summary>
        /// Same position and size ranges as PrintLine, and thickness must be 1..MAX_LABEL_WH.
        /// </summary>
        public void PrintBox(int x, int y, int width, int height, int thickness)
        {
            string log;
            if (LogFile.Enabled)
            {

                log = "PPLB.PPLB_GraphicsUtil.PrintBox()\r\n";
                log += "	x: " + x + "\r\n";	// ボックス開始位置(X座標値)
                log += "	y: " + y + "\r\n";	// ボックス開始位置(Y座標値)
                log += "	width: " + width + "\r\n";	// ボックス長さ(X座標値)
                log += "	height: " + height + "\r\n";	// ボックス長さ(Y座標値)
                log += "	thickness: " + thickness + "\r\n";	// ボックスの太さ(ドット数)
                LogFile.Append(log);
            }

            if ((x < 0 || x > PPLB.MAX_LABEL_WH)
                || (y < 0 || y > PPLB.MAX_LABEL_WH)
                || (width < 1 || width > PPLB.MAX_LABEL_WH)
                || (height < 1 || height > PPLB.MAX_LABEL_WH)
                || (thickness < 1 || thickness > PPLB.MAX_LABEL_WH))
                throw new BarcodePrinterIllegalArgumentException();

            // Thickness comes before width and height in the command: x=10, y=20, width=100,
            // height=50, thickness=3 gives "X10,20,3,100,50".
            string line = "X" + x + "," + y + "," + thickness + "," + width + "," + height + "\r\n";
            Out.__CopyToBuffer(line, parent.queueBuf);
        }

        /// <summary>
        /// Requires an existing file and a valid object name, otherwise
        /// BarcodePrinterIllegalArgumentException. A failed conversion raises
        /// BarcodePrinterGeneralException before anything is queued.
        /// </summary>
        public void StoreGraphic(string filename, string imagename)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.StoreGraphic()\r\n";
                log += "	filename: " + (string.IsNullOrEmpty(filename) ? "(NULL)" : filename) + "\r\n";      // 登録する画像ファイル名
                log += "	imagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 画像登録名
                LogFile.Append(log);
            }

            if (!System.IO.File.Exists(filename) || !InternalFun.__IsObjectName(imagename))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            byte[] data = new byte[0];
            if (!InternalFun.__ConvertBMPToPCX(filename, ref data))
            {
                throw new BarcodePrinterGeneralException();
            }
            else
            {
                string headerMsg;
                // The header carries the quoted name and the PCX byte count, such as GM"LOGO"1234
                // for 1234 bytes of PCX data.
                headerMsg = "GM\"" + imagename + "\"" + data.Length + "\r\n";

                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
                // The raw PCX bytes follow the header line directly, and a CRLF closes the upload.
                Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);
                headerMsg = "\r\n";
                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
            }
        }
        /// <summary>
        /// Also requires width and height in 1..MAX_LABEL_WH. The image is scaled to that size
        /// before it is thresholded to black and white.
        /// </summary>
        public void StoreGraphic(string filename, string imagename, int width, int height)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.StoreGraphic()\r\n";
                log += "	filename: " + (string.IsNullOrEmpty(filename) ? "(NULL)" : filename) + "\r\n";      // 登録する画像ファイル名
                log += "	imagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 画像登録名
                log += "	width: " + width + "\r\n";	// 画面描画する際の横幅(ドット単位)
                log += "	height: " + height + "\r\n";	// 画面描画する際の縦幅(ドット単位)
                LogFile.Append(log);
            }

            if (!System.IO.File.Exists(filename)
                || !InternalFun.__IsObjectName(imagename)
                || width < 1 || width > PPLB.MAX_LABEL_WH
                || height < 1 || height > PPLB.MAX_LABEL_WH)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            byte[] data = new byte[0];
            if (!InternalFun.__ConvertBMPToPCX(filename, width, height, ref data))
            {
                throw new BarcodePrinterGeneralException();
            }
            else
            {
                string headerMsg;
                headerMsg = "GM\"" + imagename + "\"" + data.Length + "\r\n";

                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
                Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);
                headerMsg = "\r\n";
                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
            }
        }
        /// <summary>
        /// The bitmap must be non-null and of type Bitmap. It stays owned by the caller and is not
        /// disposed here.
        /// </summary>
        public void StoreGraphic(Bitmap bitmap, string imagename)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.StoreGraphic()\r\n";
                log += "	imagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 画像登録名
                LogFile.Append(log);
            }

            if (null == bitmap
                || bitmap.GetType() != typeof(Bitmap)
                || !InternalFun.__IsObjectName(imagename))
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            byte[] data = new byte[0];
            if (!InternalFun.__ConvertBMPToPCX(bitmap, ref data))
            {
                throw new BarcodePrinterGeneralException();
            }
            else
            {
                string headerMsg;
                headerMsg = "GM\"" + imagename + "\"" + data.Length + "\r\n";

                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
                Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);
                headerMsg = "\r\n";
                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
            }
        }
        /// <summary>
        /// Works on a scaled copy owned by this method, leaving the caller's bitmap untouched.
        /// </summary>
        public void StoreGraphic(Bitmap bitmap, string imagename, int width, int height)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.StoreGraphic()\r\n";
                log += "	imagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 画像登録名
                log += "	width: " + width + "\r\n";	// 画面描画する際の横幅(ドット単位)
                log += "	height: " + height + "\r\n";	// 画面描画する際の縦幅(ドット単位)
                LogFile.Append(log);
            }

            if (null == bitmap
                || bitmap.GetType() != typeof(Bitmap)
                || !InternalFun.__IsObjectName(imagename)
                || width < 1 || width > PPLB.MAX_LABEL_WH
                || height < 1 || height > PPLB.MAX_LABEL_WH)
            {
                throw new BarcodePrinterIllegalArgumentException();
            }

            byte[] data = new byte[0];
            Bitmap resize = null;
            try
            {
                // A failure to create the scaled copy is reported as
                // BarcodePrinterGeneralException.
                resize = new Bitmap(bitmap, width, height);
            }
            catch
            {
                throw new BarcodePrinterGeneralException();
            }
            if (!InternalFun.__ConvertBMPToPCX(resize, ref data))
            {
                // The copy is released before throwing, so the failure path leaves nothing
                // undisposed.
                resize.Dispose();
                throw new BarcodePrinterGeneralException();
            }
            else
            {
                string headerMsg;
                // The scaled copy is disposed after conversion, on either path.
                resize.Dispose();
                headerMsg = "GM\"" + imagename + "\"" + data.Length + "\r\n";

                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
                Out.__CopyToBuffer(data, 0, data.Length, parent.queueBuf);
                headerMsg = "\r\n";
                Out.__CopyToBuffer(headerMsg, parent.queueBuf);
            }
        }
        /// <summary>
        /// Only the coordinate ranges and the name's syntax are checked; whether an image was
        /// stored under that name is not. x=50, y=100 and "LOGO" queue GG50,100,"LOGO".
        /// </summary>
        public void PrintStoreGraphic(int x, int y, string imagename)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.PrintStoreGraphic()\r\n";
                log += "	x: " + x + "\r\n";	// 画像開始位置(X座標値) 
                log += "	y: " + y + "\r\n";	// 画像開始位置(Y座標値)
                log += "	imagename: " + (String.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 印字する画像登録名
                LogFile.Append(log);
            }

            if ((x < 0 || x > PPLB.MAX_LABEL_WH)
                || (y < 0 || y > PPLB.MAX_LABEL_WH)
                || !InternalFun.__IsObjectName(imagename))
                throw new BarcodePrinterIllegalArgumentException();

            string msg = "GG" + x + "," + y;
            msg += ",\"" + imagename + "\"" + "\r\n";

            Out.__CopyToBuffer(msg, parent.queueBuf);
        }

        public void DeleteStoreGraphic(string imagename)
        {
            string log;
            if (LogFile.Enabled)
            {
                log = "PPLB.PPLB_GraphicsUtil.DeleteStoreGraphic()\r\n";
                log += "	imagename: " + (string.IsNullOrEmpty(imagename) ? "(NULL)" : imagename) + "\r\n";	// 削除する画像登録名
                LogFile.Append(log);
            }

            // Unlike the other commands, this one accepts '*' in the name.
            if (!InternalFun.__IsObjectName(imagename, true))
                throw new BarcodePrinterIllegalArgumentException();

            // For "LOGO" this queues GK"LOGO" followed by CRLF.
            string msg = "GK\"" + imagename + "\"" + "\r\n";

            Out.__CopyToBuffer(msg, parent.queueBuf);
        }
    }
}
