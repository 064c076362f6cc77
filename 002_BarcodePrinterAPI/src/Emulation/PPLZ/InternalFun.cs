/*
 * Static helpers for the printer emulation. They cover colour analysis and 1-bit thresholding of
 * pixels, conversion of a bitmap or bitmap file into packed monochrome rows, checks and reversal
 * of strings, building the mask and increment strings for an SF command from sample data, and
 * turning bytes into uppercase hex text. __ConvertColorToMono relies on __Get1BitColor for each
 * pixel and on __LineByte to size its output, and __SFcommand relies on __Reverse. The bitmap and
 * hex conversions catch their own exceptions and return false instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace BarcodePrinter_API.Emulation.PPLZ
{
    /// <summary>
    /// The class to emulate the 
    /// Barcode Printer ZPL Printer.
    /// </summary>
    internal static class InternalFun
    {
        #region 共通
        /// <summary>
        /// ラジオが変更されたときは
        /// 必ず変更が通るとは限らない
        /// </summary>
        /// <param name="radio">変更済みラジオ</param>
        /// <returns>常に true</returns>
        internal static bool __wide2narrow_radio(float radio)
        {
            // The argument is ignored and the result is always true, so a caller never receives a
            // rejection from this method.
            return true;
        }
        #endregion

        #region カラーの取得
        /// <summary>
        /// Color構造体をHSVに変換する。
        /// </summary>
        /// <param name="color">
        /// Color構造体
        /// </param>
        /// <param name="hue">色相</param>
        /// <param name="saturation">彩度</param>
        /// <param name="value">明度</param>
        internal static void __ColorToHSV(Color color, out float hue, out float saturation, out float value)
        {
            // The channel maximum and minimum drive all three outputs. Example: R 200, G 100, B 50
            // gives max 200, min 50, saturation 0.75, value 200/255 ≈ 0.78 and hue 60*50/150 = 20.
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));

            // A fully transparent pixel is treated as white whatever its RGB, giving saturation 0
            // and value 1.
            if (0 == color.A)
            {
                max = min = 255;
            }

            if (max == min)
            {
                hue = 0;    // UNDEFINED;
            }
            else if (max == color.R && color.G >= color.B)
            {
                // Integer arithmetic: the division truncates, so this branch yields a whole number
                // of degrees.
                hue = 60 * (color.G - color.B) / (max - min);
            }
            else if (max == color.R && color.G < color.B)
            {
                // Adding 360 brings a negative result from the red sector back into the 0 to 360
                // range.
                hue = 60 * (color.G - color.B) / (max - min) + 360;
            }
            else if (max == color.G)
            {
                hue = 60 * (color.B - color.R) / (max - min) + 120;
            }
            else
            {
                hue = 60 * (color.R - color.G) / (max - min) + 240;
            }

            // A max of 0 means black, where the ratio would divide by zero, so saturation is set
            // to 0 instead.
            saturation = max == 0 ? 0 : 1f - (1f * min / max);
            value = max / 255f;

            float brightness = color.GetBrightness();
            if (brightness != value)
                if (Math.Abs(brightness - value) > 0.1)
                    brightness = value;

            // Whenever the computed hue differs from Color.GetHue, the library value replaces it,
            // so the final hue always equals GetHue, which is computed from RGB alone.
            if (hue != color.GetHue())
                hue = color.GetHue();
        }


        /// <summary>
        /// Value-only variant: it applies the same transparent-as-white rule and returns the
        /// largest channel divided by 255.
        /// </summary>
        internal static void __ColorToHSV(Color color, out float value)
        {
            int max;

            if (0 == color.A)
            {
                max = 255;
            }
            else
            {
                max = Math.Max(color.R, Math.Max(color.G, color.B));
            }
            value = max / 255f;
        }
        #endregion

        #region 2値化
        /// <summary>
        /// Color→1Bit(0:黒 1:白)
        /// </summary>
        /// <param name="color">変換フォーマットColor</param>
        /// <returns>
        /// 0:黒
        /// 1:白 
        /// </returns>
        internal static int __Get1BitColor(Color color)
        {
            float max;

            // Transparent pixels count as bright and therefore give 0.
            if (0 == color.A)
            {
                max = 255;
            }
            else
            {
                max = Math.Max(color.R, Math.Max(color.G, color.B));
            }

            // The threshold uses only the brightest channel: (200, 10, 10) gives 0, (100, 100,
            // 100) gives 1, and a maximum of exactly 127 gives 0.
            return (max >= 127) ? 0 : 1;
        }
        #endregion

        #region ライン長(byte単位)
        /// <summary>
        /// ビットマップの1ラインのバイト数を取得する。
        /// </summary>
        /// <param name="width">
        /// Widthヘッダ
        /// </param>
        /// <param name="bpp">
        /// 1ドットあたりのビット数
        /// </param>
        /// <param name="splitSize">
        /// 1ラインのバイト数を描画単位で割りたいときに使用する
        /// </param>
        /// <returns>
        /// ビットマップの1ラインのバイト数
        /// </returns>
        internal static int __LineByte(int width, int bpp, int splitSize)
        {
            int rawLine = width * bpp;

            // Ceiling division of the bit count by the unit size in bits. Example: width 10, bpp 1
            // and splitSize 1 give (10 + 7) / 8 = 2 bytes.
            return (rawLine + (8 * splitSize) - 1) / (8 * splitSize);
        }
        #endregion

        #region Bitmap
        /// <summary>
        /// カラー画像をモノクロ画像に変換する。
        /// </summary>
        /// <param name="bitmap">
        /// カラー画像
        /// </param>
        /// <param name="width">
        /// 変換後の横幅
        /// </param>
        /// <param name="height">
        /// 変換後の高さ
        /// </param>
        /// <param name="monoData">変換後イメージデータ</param>
        /// <returns>
        /// <b>true</b>:成功<br/>
        /// <b>false</b>:失敗
        /// </returns>
        internal static bool __ConvertColorToMono(Bitmap bitmap, ref int width, ref int height, ref byte[] monoData)
        {
            BitmapData bitmapData;
            int idx;
            int x;
            int y;
            byte data;
            Rectangle rect;
            IntPtr ptr;
            int[] buffer;
            Color col;
            int index;
            int pt;
            IntPtr f1ptr;

            try
            {
                width = bitmap.Width;
                height = bitmap.Height;
                // Each row is padded to whole bytes, so a 10 x 3 image needs 2 * 3 = 6 bytes, and
                // the loop below overwrites every byte.
                Array.Resize<byte>(ref monoData, __LineByte(width, 1, sizeof(byte)) * height);
            }
            catch
            {
                // The assignment sets both sizes to 0, so the comparison is always false and the
                // failure is reported as false with zeroed sizes.
                return (width = height = 0) != 0;
            }

            bitmapData = null;

            try
            {
                idx = 0;
                data = 0;
                rect = new Rectangle(0, 0, width, height);

                // Locking as 32bpp ARGB makes every pixel one int whatever the source format; the
                // finally block unlocks it on every path after this point.
                bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

                ptr = bitmapData.Scan0;

                try
                {
                    // Holds one row of pixels at a time; if this allocation fails, the loop falls
                    // back to reading each pixel directly.
                    buffer = new int[width];
                }
                catch
                {
                    buffer = null;
                }

                // Read position from Scan0: a pixel count when the row buffer is used, and a byte
                // offset in the fallback. Rows are read back to back because 4-byte pixels leave
                // no padding between rows.
                index = 0;

                for (y = 0; y < height; y++)
                {
                    if (null != buffer)
                    {
                        // Pointer arithmetic has to use the process's pointer width: ToInt32 in a
                        // 32-bit process and ToInt64 otherwise.
                        if (sizeof(int) == IntPtr.Size)
                        {
                            f1ptr = new IntPtr(ptr.ToInt32() + index * sizeof(int));
                        }
                        else
                        {
                            f1ptr = new IntPtr(ptr.ToInt64() + index * sizeof(int));
                        }
                        Marshal.Copy(f1ptr, buffer, 0, width);
                    }

                    for (x = 0; x < width; x++)
                    {
                        // Every eight pixels start a new output byte, and x restarts at 0 on each
                        // row, so no two rows share a byte.
                        if (0 == (x & 7))
                        {
                            data = 0;
                        }

                        if (null != buffer)
                        {
                            pt = buffer[x];
                            ++index;
                        }
                        else
                        {
                            pt = Marshal.ReadInt32(ptr, index);
                            index += 4;
                        }

                        col = Color.FromArgb(pt);

                        // Shifts earlier pixels to the left, so the leftmost pixel of each group
                        // of eight ends in the most significant bit.
                        data = (byte)(data << 1 | __Get1BitColor(col));

                        // After the eighth pixel of a group (x = 7, 15, ...) the byte is complete
                        // and is stored.
                        if (0 == (x + 1 & 7))
                        {
                            monoData[idx++] = data;
                        }
                    }

                    // Pixels left over when the width is not a multiple of 8; "8 - x" binds
                    // tighter than the shift, so the partial byte moves up by 8 - x and is padded
                    // with 0 bits. Example: width 10 leaves x = 2, and the two bits shift up by 6.
                    x &= 7;
                    if (0 != x)
                    {
                        monoData[idx++] = (byte)(data << 8 - x);
                    }
                }

                return true;
            }
            catch
            {
                return (width = height = 0) != 0;
            }
            finally
            {
                if (null != bitmapData)
                {
                    bitmap.UnlockBits(bitmapData);
                }
            }
        }

        /// <summary>
        /// カラー画像をモノクロ画像に変換する。
        /// </summary>
        /// <param name="name">カラーBitmapファイル名</param>
        /// <param name="width">変換後イメージ横幅</param>
        /// <param name="height">変換後イメージ縦幅</param>
        /// <param name="monoData">変換後イメージデータ</param>
        /// <returns>
        /// <b>true</b>: 成功<br/>
        /// <b>false</b>: 失敗
        /// </returns>
        internal static bool __ConvertColorToMono(string name, ref int width, ref int height, ref byte[] monoData)
        {
            try
            {
                bool rc;
                // If the file cannot be opened, the catch returns false and leaves width, height
                // and monoData unchanged.
                Bitmap bitmap = new Bitmap(name);
                rc = __ConvertColorToMono(bitmap, ref width, ref height, ref monoData);
                bitmap.Dispose();
                return rc;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region String
        /// <summary>
        /// オブジェクト名が正当であるかどうか判定する。<br/>
        /// オブジェクト名は、英数文字のみで、かつ8文字以内であること。
        /// </summary>
        /// <param name="name">オブジェクト名</param>
        /// <returns>
        /// <b>true</b>: 正当なオブジェクト名<br/>
        /// <b>false</b>: 正当でないオブジェクト名
        /// </returns>
        internal static bool __IsObjectName(string name)
        {
            // Accepts 1 to 8 characters, and char.IsLetterOrDigit also accepts non-ASCII letters
            // and digits. Example: "LOGO1" passes, while "LOGO_1" and any nine-character name
            // fail.
            if (string.IsNullOrEmpty(name) || 8 < name.Length)
                return false;

            for (int i = 0; i < name.Length; i++)
            {
                if (!char.IsLetterOrDigit(name, i))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列が数字か判定する。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>
        /// <b>true</b>: 数字<br/>
        /// <b>false</b>: 数字ではない
        /// </returns>
        internal static bool __IsDigit(string str)
        {
            // null and empty strings are not numbers; signs, spaces and decimal points fail the
            // per-character test, while char.IsDigit accepts any Unicode decimal digit.
            if (string.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++)
            {
                if (!char.IsDigit(str, i))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ストリングを逆転する。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>
        /// ストリング反転データ
        /// </returns>
        internal static string __Reverse(String str)
        {
            int inLen = str.Length;
            string outStr = "";

            // The test reads inLen before decrementing, so the body sees indexes Length-1 down to
            // 0 and "abc" becomes "cba"; a null str throws at str.Length.
            while (0 != inLen--)
                outStr += str[inLen];

            return outStr;
        }
        #endregion

        #region SF
        /// <summary>
        /// "SF"コマンドの各パラメータを取得する。
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="increase">増分値</param>
        /// <param name="maskStr">マスク文字列</param>
        /// <param name="incStr">増分値文字列</param>
        internal static void __SFcommand(byte[] data, int increase, out string maskStr, out string incStr)
        {
            maskStr = "";
            incStr = "";
            int i;
            char inChar;

            for (i = 0; i < data.Length; i++)
            {
                // Each byte is taken as a single character code and classified into the mask: a
                // digit becomes D, an upper-case letter A, a lower-case letter a, and anything
                // else %.
                inChar = ((char)data[i]);
                if (char.IsDigit(inChar)) inChar = 'D';
                else if (char.IsUpper(inChar)) inChar = 'A';
                else if (char.IsLower(inChar)) inChar = 'a';
                else inChar = '%';

                maskStr = maskStr + inChar;   // 定義文字マスク
            }

            // The walk starts at the rightmost mask position and stops once the remaining
            // increment reaches 0 or the mask runs out; any remainder beyond the mask is dropped.
            i = maskStr.Length;
            int rem;
            // The sign of increase is discarded.
            rem = Math.Abs(increase);

            while (i-- != 0 && 0 != rem)
            {
                inChar = maskStr[i];

                switch (inChar)
                {
                    case 'D':
                        // Each digit position takes one base-10 digit of the increment.
                        incStr += rem % 10;
                        rem /= 10;              // 増加値文字列
                        break;

                    case 'A':
                        // Each letter position takes one base-26 digit of the increment, written
                        // as a letter offset from A or a.
                        incStr += (char)('A' + rem % 26);
                        rem /= 26;              // 増加値文字列
                        break;

                    case 'a':
                        incStr += (char)('a' + rem % 26);
                        rem /= 26;              // 増加値文字列
                        break;

                    default:
                        // Non-alphanumeric positions get % and consume none of the increment.
                        incStr += '%';          // 増加値文字列
                        break;
                }
            }

            // The characters were collected right to left, so reversing aligns incStr with the
            // right end of the mask. Example: data "A-9" with increase 27 gives mask "A%D", and
            // the walk yields 7, %, C, reversed to "C%7". An increase of 0 gives an empty incStr.
            incStr = __Reverse(incStr);     // 増加値文字列
        }
        #endregion

        #region ASCII to HEX
        /// <summary>
        /// データ⇒16進文字列変換
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="hexData">16進文字列</param>
        /// <returns>
        /// <b>true</b>: 成功<br/>
        /// <b>false</b>: 失敗
        /// </returns>
        internal static bool __ConvertDataToHex(byte[] data, ref byte[] hexData)
        {
            try
            {
                int i, j;

                byte[] DATA_HEX = {
                (byte)'0', (byte)'1',  (byte)'2',  (byte)'3',
                (byte)'4', (byte)'5',  (byte)'6',  (byte)'7',
                (byte)'8', (byte)'9',  (byte)'A',  (byte)'B',
                (byte)'C', (byte)'D',  (byte)'E',  (byte)'F'};

                // The output holds exactly two characters per input byte; a null data throws here,
                // and the catch returns false.
                Array.Resize<byte>(ref hexData, data.Length * 2);

                for (i = 0, j = 0; i < data.Length; i++)
                {
                    // The high nibble comes first and the digits are uppercase, so 0x1F becomes
                    // '1','F' and 0xA0 becomes 'A','0'.
                    hexData[j++] = DATA_HEX[(byte)(((byte)data[i]) >> 4)];
                    hexData[j++] = DATA_HEX[(byte)(((byte)data[i]) & 0xF)];
                }

                return true;

            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
