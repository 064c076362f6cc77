using System;
using System.Runtime.InteropServices;

namespace BarcodePrinter_API.Util
{
	/// <summary>
	/// Converts between byte arrays and marshalled structures.
	/// </summary>
	internal static class ConvertFunction
	{
		/// <summary>
		/// Reads a structure of the given type from the buffer, starting at offset.
		/// </summary>
		public static object ByteArrayToStructure(byte[] buffer, Type type, int offset)
		{
			int size = Marshal.SizeOf(type);
			IntPtr ptr = Marshal.AllocHGlobal(size);
			try
			{
				Marshal.Copy(buffer, offset, ptr, size);
				return Marshal.PtrToStructure(ptr, type);
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <summary>
		/// Writes the structure into the buffer, which is resized to the structure's size.
		/// </summary>
		public static void StructureToByteArray(object structure, ref byte[] buffer)
		{
			int size = Marshal.SizeOf(structure);
			Array.Resize(ref buffer, size);
			IntPtr ptr = Marshal.AllocHGlobal(size);
			try
			{
				Marshal.StructureToPtr(structure, ptr, false);
				Marshal.Copy(ptr, buffer, 0, size);
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}
	}
}
