namespace BarcodePrinter_API.Util
{
	/// <summary>
	/// An internal class which defines some constants used
	/// throughout the classes in the library. 
	/// </summary>
	internal class InternalData
	{
		/// <summary>
		/// Matches ParallelConnection.InfiniteTimeout; WaitForData compares against this value.
		/// </summary>
		public const int	infiniteTime= -1;			// -1 ms Represents an infinite timeout
		public const int	minSleepTime= 10;			// 10 ms

		/// <summary>
		/// Placeholder used in logs for null or empty strings.
		/// </summary>
		public const string	szNull		= "(NULL)";
		public const string	szEnter		= "\r\n";
	}
}
