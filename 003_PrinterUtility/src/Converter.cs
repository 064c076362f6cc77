/*
 * Converts label measurements between millimetres, tenths and hundredths of a millimetre, inches,
 * hundredths of an inch and printer dots in decimal arithmetic, and turns printable ASCII text
 * into a hex string.
 */
using System;
using System.Text;

namespace Printer_Utility
{
    /// <summary>
    /// Conversions between the label units: mm, 0.1 mm, 0.01 mm, inch, 0.01 inch and dots.
    /// </summary>
    public static class UnitConverter
    {
        /// <summary>
        /// Every inch-based conversion multiplies or divides by this exact decimal, so 25.4 mm
        /// comes out as exactly 1 inch.
        /// </summary>
        private const decimal MMPerInch = 25.4M;

        public static decimal MM0_1ToMM(decimal value) { return value / 10; }
        public static decimal MM0_1ToMM0_01(decimal value) { return value * 10; }
        public static decimal MM0_1ToInch(decimal value) { return value / 10 / MMPerInch; }
        public static decimal MM0_01ToMM(decimal value) { return value / 100; }
        public static decimal MM0_01ToInch(decimal value) { return value / 100 / MMPerInch; }
        /// <summary>
        /// Example: 2540 at 203 dpi gives 2540 / 100 = 25.4 mm, then / 25.4 = 1 inch, then * 203 =
        /// 203 dots.
        /// </summary>
        public static decimal MM0_01ToDots(decimal value, int dpi) { return value / 100 / MMPerInch * dpi; }
        public static decimal MMToMM0_1(decimal value) { return value * 10; }
        public static decimal MMToInch0_01(decimal value) { return value / MMPerInch * 100; }
        public static decimal InchToMM0_1(decimal value) { return value * MMPerInch * 10; }
        public static decimal InchToInch0_01(decimal value) { return value * 100; }
        public static decimal Inch0_01ToInch(decimal value) { return value / 100; }
        /// <summary>
        /// A dpi of zero throws DivideByZeroException, as decimal division by zero does.
        /// </summary>
        public static decimal DotsToMM(decimal value, int dpi) { return value * MMPerInch / dpi; }
        public static decimal DotsToInch(decimal value, int dpi) { return value / dpi; }
    }

    public static class StringConverter
    {
        /// <summary>
        /// Writes each character from 0x20 to 0x7F as two hex digits, so "AB" becomes "4142".
        /// </summary>
        public static string Char0x20To0x7FToHex(string value)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in value)
            {
                // The first character outside the range ends the whole conversion with the input
                // string as the message, and no partial result is returned.
                if (c < 0x20 || c > 0x7F) throw new ArgumentException(value);
                hex.Append(((int)c).ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
