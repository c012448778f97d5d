using System;

namespace VideoOS.Sdk.SystemInformation
{
	/// <summary>
	/// Converts times to the form the audio player takes.
	/// </summary>
	public static class TimeConverter
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static double ToDouble(DateTime time)
		{
			return (time.ToUniversalTime() - Epoch).TotalMilliseconds;
		}
	}
}
