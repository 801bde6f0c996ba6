// Stands in for the native C++ CCRC that 004's ManagedCrcCalculator wraps (out of the build): the
// same class name with the member that 005's CrcChecker calls. The native polynomial is not in the
// repository; this stand-in uses CRC-32 (IEEE 802.3, as zlib), computed by the Crc32.NET package.
using System;
using System.Runtime.InteropServices;
using Force.Crc32;

namespace CodeHeaderWrapper
{
	public class ManagedCrcCalculator
	{
		public uint GetCRC32(IntPtr bytes, int NBytesInBlock)
		{
			byte[] buf = new byte[NBytesInBlock];
			Marshal.Copy(bytes, buf, 0, NBytesInBlock);
			return Compute(buf, NBytesInBlock);
		}

		internal static uint Compute(byte[] data, int count)
		{
			return Crc32Algorithm.Compute(data, 0, count);
		}
	}
}
