namespace BarcodePrinter_API.Emulation.PPLB
{
	/// <summary>
	/// The support Font Attribute.
	/// </summary>
	public enum PPLBFont : sbyte
	{
		/// <summary>
		/// Refer to Programming Guide for available fonts for your printer
		/// </summary>
		Font_1 = (sbyte)'1',
		/// <summary>
		/// Each font value is the ASCII code of its font selector character; the sbyte type holds
		/// these because they are all below 128.
		/// </summary>
		Font_2 = (sbyte)'2',
		Font_3 = (sbyte)'3',
		Font_4 = (sbyte)'4',
		Font_5 = (sbyte)'5',
		Font_6 = (sbyte)'6',
		Font_7 = (sbyte)'7',
		Font_a = (sbyte)'a',
		Font_b = (sbyte)'b',
		Font_c = (sbyte)'c',
		Font_d = (sbyte)'d',
		Font_e = (sbyte)'e',
		Font_f = (sbyte)'f',
		Font_g = (sbyte)'g',
		Font_h = (sbyte)'h',
		Font_i = (sbyte)'i',
		Font_j = (sbyte)'j',
		Font_k = (sbyte)'k',
		Font_l = (sbyte)'l',
		Font_m = (sbyte)'m',
		Font_n = (sbyte)'n',
		Font_o = (sbyte)'o',
		Font_p = (sbyte)'p',
		Font_q = (sbyte)'q',
		Font_r = (sbyte)'r',
		Font_s = (sbyte)'s',
		Font_t = (sbyte)'t',
		Font_u = (sbyte)'u',
		Font_v = (sbyte)'v',
		Font_w = (sbyte)'w',
		Font_x = (sbyte)'x',
		Font_y = (sbyte)'y',
		Font_z = (sbyte)'z',
    }

    /// <summary>
    /// Storage parameter
    /// </summary>
    public enum PPLBStorage : sbyte
    {
        /// <summary>
        /// Use DRAM for storing downloaded graphics and fonts.
        /// </summary>
        Dram = (sbyte)'N',
        /// <summary>
        /// Use flash memory for storing downloaded graphics and fonts.
        /// </summary>
        Flash = (sbyte)'S'
    }
    /// <summary>
    /// Used with Orientation parameter
    /// </summary>
    public enum PPLBOrient : sbyte
    {
        /// <summary>
        /// Orient in portrait position is clockwise 0 degrees, normal printing.
        /// </summary>
        Clockwise_0_Degrees = (sbyte)'0',
        /// <summary>
        /// Orient in portrait position is clockwise 90 degrees, normal printing.
        /// </summary>
        Clockwise_90_Degrees = (sbyte)'1',
        /// <summary>
        /// Orient in portrait position is clockwise 180 degrees, normal printing.
        /// </summary>
        Clockwise_180_Degrees = (sbyte)'2',
        /// <summary>
        /// Orient in portrait position is clockwise 270 degrees, normal printing.
        /// </summary>
        Clockwise_270_Degrees = (sbyte)'3'
    }
    /// <summary>
    /// Used with Justification parameter
    /// </summary>
    public enum PPLBFieldJustification : sbyte
    {
        /// <summary>
        /// Fields will be justified on the left margin.
        /// </summary>
        Left = (sbyte)'L',
        /// <summary>
        /// Fields will be justified on the right margin.
        /// </summary>
		Right = (sbyte)'R',
        /// <summary>
        /// Fields will be justified centered between the left margin and right margin.
        /// </summary>
		Center = (sbyte)'C',
        /// <summary>
        /// No automatic justification. Fields will use X,Y field coordinates.
        /// </summary>
		No_Justification = (sbyte)'N'
    }
    /// <summary>
    /// Each member's value is the command character sent for it; the summaries do not follow the
    /// names, so go by the character, not the label.
    /// </summary>
    public enum PPLBDraw : sbyte
    {
        /// <summary>
        /// Clean the area
        /// </summary>
		Draw_Black = (sbyte)'O',
        /// <summary>
        /// Reverse the original color
        /// </summary>
		Draw_XOR = (sbyte)'E',
        /// <summary>
        /// Draw as original color
        /// </summary>
		Draw_White = (sbyte)'W'
    }
    /// <summary>
    /// Used with the Field Identifier parameter for Model 1 symbols.
    /// </summary>
    public enum PPLBPDF417CompressionMode : sbyte
    {
        /// <summary>
        /// Specifies auto-encoding(default).
        /// </summary>
		Auto_Encoding = (sbyte)'0',
        /// <summary>
        /// Specifies binary mode encoding.
        /// </summary>
		Binary_Mode = (sbyte)'1'
    }
    /// <summary>
    /// Used with the Field Identifier parameter for Model 1 symbols.
    /// </summary>
    public enum PPLBQRCodeModel : sbyte
    {
        /// <summary>
        /// Model 1 
        /// </summary>
		Model_1 = (sbyte)'1',
        /// <summary>
        /// Model 2
        /// </summary>
		Model_2 = (sbyte)'2'
    }
    /// <summary>
    /// Used with the Error Correction parameter for Model 1 symbols.
    /// </summary>
    public enum PPLBQRCodeErrCorrect : sbyte
    {
        /// <summary>
        /// High density, equivalent to Model 1.
        /// </summary>
		High_Density = (sbyte)'L',
        /// <summary>
        /// Standard(default).
        /// </summary>
		Standard = (sbyte)'M',
        /// <summary>
        /// High reliability.
        /// </summary>
		High_Reliability = (sbyte)'Q',
        /// <summary>
        /// Ultra high reliability.
        /// </summary>
		Ultra_High_Reliability = (sbyte)'H'
    }
    /// <summary>
    /// Used with the Mode parameter for Model 2 symbols.
    /// </summary>
    public enum PPLBMaxiCodeMode : sbyte
    {
		/// <summary>
		/// Values are the mode digit characters, so only modes 2 and 3 can be expressed by this
		/// enum.
		/// </summary>
		Mode_2 = (sbyte)'2',
		Mode_3 = (sbyte)'3'
    }
    /// <summary>
    /// Media type.
    /// </summary>
    public enum PPLBMediaType
    {
        /// <summary>
        /// Thermal transfer. That's the normal method of printing media type.
        /// </summary>
        Thermal_Transfer_Media = 0,
        /// <summary>
        /// Direct thermal. That's the special method of printing media type.
        /// </summary>
        Direct_Thermal_Media = 1
    }
    /// <summary>
    /// Media track mode, use for detection fixed length label.
    /// </summary>
    public enum PPLBMediaTrack
    {
        /// <summary>
        /// Continuous media and line mode, no tear-off and line detection.
        /// </summary>
        Continuous_Media_Mode,
        /// <summary>
        /// Continuous label mode and tear-off
        /// </summary>
        Gap_Mode,
        /// <summary>
        /// Continuous label mode and line mode 
        /// </summary>
        Black_Line_Mode
    }
    /// <summary>
    /// Print mode.
    /// </summary>
    public enum PPLBPrintMode
    {
        /// <summary>
        /// After printing stop position is a label's head.
        /// </summary>
        Tear_Off = 0,
        /// <summary>
        /// Similar to “Tear-Off” mode, except after a label is printed, until the label
        /// is removed from the printer, the next label is not printed
        /// </summary>
        Peel_Off = 1,
        /// <summary>
        /// After printing stop position is a label's end.
        /// </summary>
        Cutter = 2
    }
	/// <summary>
	/// GS1 DataBar (RSS) symbology type.
	/// </summary>
	public enum PPLBRSSType
	{
		/// <summary>
		/// GS1 DataBar 14 and can not represent
		/// </summary>
		RSS_14 = 1,
		/// <summary>
		/// GS1 DataBar truncated and can not represent
		/// </summary>
		RSS_Truncated = 2,
		/// <summary>
		/// GS1 DataBar stacked and can not represent
		/// </summary>
		RSS_Stacked = 3,
		/// <summary>
		/// GS1 DataBar stacked omnidirectional and can not represent
		/// </summary>
		RSS_Stacked_Omnidirectional = 4,
		/// <summary>
		/// GS1 DataBar limited and can not represent
		/// </summary>
		RSS_Limited = 5,
		/// <summary>
		///  GS1 DataBar expanded  and can not represent
		/// </summary>
		RSS_Expanded= 6
	}
	/// <summary>
	/// Print barcode type 
	/// </summary>
	public enum PPLBBarCodeType
	{
		#region barcode
		/// <summary>
		/// Code 128 encodes ASCII characters 20 through 126.
		/// </summary>
        Code_128_UCC = 0,
		/// <summary>
		/// Code 128 automatically selects subset to encodes using the least number of characters.
		/// </summary>
		Code_128_Auto_Mode = 1,
		/// <summary>
		/// Code 128 encodes ASCII characters 20 through 126.
		/// </summary>
		Code_128_Mode_A = 2,
		/// <summary>
		/// Code 128 Code Set B encodes ASCII characters 20 through 126.
		/// </summary>
		Code_128_Mode_B = 3,
		/// <summary>
		/// Code 128 Code Set C encodes numbers 00 through 99.
		/// </summary>
		Code_128_Mode_C = 4,
		/// <summary>
		/// UCC Shipping Container Code
		/// </summary>
		UCC_EAN_128 = 5,
		/// <summary>
		/// Interleaved 2 of 5 encodes numbers 0 through 9.
		/// </summary>
		Interleaved_2_of_5 = 6,
		/// <summary>
		/// Interleaved 2 of 5 encodes numbers 0 through 9 with mod 10 check digit.
		/// </summary>
		Interleaved_2_of_5_With_Mod_10_Check_Digit = 7,
		/// <summary>
		/// Interleaved 2 of 5 encodes numbers 0 through 9 with human readable check digit.
		/// </summary>
		Interleaved_2_of_5_With_Human_Readable_Check_Digit = 8,
		/// <summary>
		/// Posten bar code encodes numbers 0 through 9.
		/// </summary>
		German_Post_Code = 9,
		/// <summary>
		/// Matrix 2 of 5 encodes numbers 0 through 9.
		/// </summary>
		Matrix_2_of_5 = 10,
        /// <summary>
		/// UPC interleaved 2 of 5 encodes numbers 0 through 9.
		/// </summary>
		UPC_Interleaved_2_of_5 = 11,
        /// <summary>
		/// Code 39 encode number 1, capital letter, and symbol.
		/// </summary>
		Code_39 = 12,
        /// <summary>
		/// Code 39 encode number 1, capital letter, and symbol with modulo 43 check digit.
		/// </summary>
		Code_39_With_Check_Digit = 13,
        /// <summary>
		/// Code 93 encode number 1, capital letter, and symbol.
		/// </summary>
		Code_93 = 14,
        /// <summary>
		/// EAN 13
		/// </summary>
		EAN_13 = 15,
        /// <summary>
		/// Uses with Barcode Type letter “E” and specifies a two-digit add-on.
		/// </summary>
		EAN_13_2_Digit_Add_on = 16,
        /// <summary>
		/// Uses with Barcode Type letter “E” and specifies a five-digit add-on.
		/// </summary>
		EAN_13_5_Digit_Add_on = 17,
        /// <summary>
		/// EAN 8
		/// </summary>
		EAN_8  = 18,
		/// <summary>
		/// Uses with Barcode Type letter “E” and specifies a two-digit add-on.
		/// </summary>
		EAN_8_2_Digit_Add_on  = 19,
		/// <summary>
		/// Uses with Barcode Type letter “E” and specifies a five-digit add-on.
		/// </summary>
		EAN_8_5_Digit_Add_on  = 20,
        /// <summary>
		/// Codabar
		/// </summary>
		Codabar = 21,
        /// <summary>
		/// U.S. Postnet 
		/// </summary>
		Postnet = 22,
        /// <summary>
		/// UPC-A
		/// </summary>
		UPC_A = 23,
        /// <summary>
		/// Uses with Barcode Type letter “U” and specifies a two-digit add-on.
		/// </summary>
		UPC_A_2_Digit_Add_on = 24, 
        /// <summary>
		/// Uses with Barcode Type letter “U” and specifies a five-digit add-on.
		/// </summary>
		UPC_A_5_Digit_Add_on = 25,
        /// <summary>
		/// UPC-E
		/// </summary>
		UPC_E = 26,
        /// <summary>
		/// Uses with Barcode Type letter “U” and specifies a two-digit add-on.
		/// </summary>
		UPC_E_2_Digit_Add_on = 27,
        /// <summary>
		/// Uses with Barcode Type letter “U” and specifies a five-digit add-on.
		/// </summary>
		UPC_E_5_Digit_Add_on = 28,
		#endregion
    }
}
