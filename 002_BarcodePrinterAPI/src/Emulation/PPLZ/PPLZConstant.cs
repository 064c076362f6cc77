namespace BarcodePrinter_API.Emulation.PPLZ
{
	/// <summary>Fonts; each value is the font's command letter.</summary>
	public enum PPLZFont : sbyte
	{
		Font_0 = (sbyte)'0',
		Font_A = (sbyte)'A',
		Font_B = (sbyte)'B',
		Font_C = (sbyte)'C',
		Font_D = (sbyte)'D',
		Font_E = (sbyte)'E',
		Font_F = (sbyte)'F',
		Font_G = (sbyte)'G',
		Font_H = (sbyte)'H',
		Font_P = (sbyte)'P',
		Font_Q = (sbyte)'Q',
		Font_R = (sbyte)'R',
		Font_S = (sbyte)'S',
		Font_T = (sbyte)'T',
		Font_U = (sbyte)'U',
		Font_V = (sbyte)'V'
	}

	/// <summary>Storage devices; each value is the device letter.</summary>
	public enum PPLZStorage : sbyte
	{
		Dram = (sbyte)'R',
		Flash = (sbyte)'E'
	}

	/// <summary>Orientations; each value is the orientation letter.</summary>
	public enum PPLZOrient : sbyte
	{
		Clockwise_0_Degrees = (sbyte)'N',
		Clockwise_90_Degrees = (sbyte)'R',
		Clockwise_180_Degrees = (sbyte)'I',
		Clockwise_270_Degrees = (sbyte)'B'
	}

	/// <summary>Media tracking (^MN).</summary>
	public enum PPLZMediaTrack : sbyte
	{
		Continuous_Media_Mode = (sbyte)'N',
		Gap_Mode = (sbyte)'Y',
		Black_Line_Mode = (sbyte)'M'
	}

	/// <summary>Print modes (^MM).</summary>
	public enum PPLZPrintMode : sbyte
	{
		Tear_Off = (sbyte)'T',
		Peel_Off = (sbyte)'P',
		Cutter = (sbyte)'C'
	}

	/// <summary>Media types (^MT).</summary>
	public enum PPLZMediaType : sbyte
	{
		Thermal_Transfer_Media = (sbyte)'T',
		Direct_Thermal_Media = (sbyte)'D'
	}

	/// <summary>Units of measure (^MU).</summary>
	public enum PPLZUnitType : sbyte
	{
		Dots = (sbyte)'D',
		Inches = (sbyte)'I',
		Millimeters = (sbyte)'M'
	}

	/// <summary>Formats of stored graphic data (~DG).</summary>
	public enum PPLZDataFormat
	{
		Hex = 0,
		Hex_Compressed = 1,
		Base64 = 2,
		Base64_LZ77 = 3
	}
}
