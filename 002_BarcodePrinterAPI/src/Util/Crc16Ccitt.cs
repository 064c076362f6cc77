namespace BarcodePrinter_API.Util
{
	/// <summary>
	/// Start values of the CRC-16/CCITT register.
	/// </summary>
	internal enum InitialCrcValue : ushort
	{
		Zeros = 0x0000,
		NonZero1 = 0xffff,
		NonZero2 = 0x1D0F
	}

	/// <summary>
	/// CRC-16/CCITT (polynomial 0x1021, most significant bit first).
	/// </summary>
	internal class Crc16Ccitt
	{
		private const ushort poly = 0x1021;
		private ushort initialValue;

		public Crc16Ccitt(InitialCrcValue initialValue)
		{
			this.initialValue = (ushort)initialValue;
		}

		public ushort ComputeChecksum(byte[] bytes)
		{
			ushort crc = initialValue;
			foreach (byte b in bytes)
			{
				crc ^= (ushort)(b << 8);
				for (int i = 0; i < 8; i++)
				{
					crc = (ushort)((crc & 0x8000) != 0 ? (crc << 1) ^ poly : crc << 1);
				}
			}
			return crc;
		}
	}
}
