// Stands in for the native C++ CCRC that 004's ManagedCrcCalculator wraps
// (004_CodeHeaderWrapper/src/CodeHeaderWrapper/CodeHeaderWrapper.cs): a struct that lives in unmanaged
// memory, with the members the wrapper calls. The native polynomial is not in the repository; this
// stand-in uses CRC-32 (IEEE 802.3, as zlib), computed by the Crc32.NET package.
using System;
using System.Runtime.InteropServices;
using Force.Crc32;

internal unsafe struct CCRC
{
	public CCRC* Constructor()
	{
		fixed (CCRC* self = &this)
		{
			return self;
		}
	}

	public void Destructor()
	{
	}

	public uint getCrc(byte* block, int count)
	{
		byte[] data = new byte[count];
		Marshal.Copy((IntPtr)block, data, 0, count);
		return Crc32Algorithm.Compute(data, 0, count);
	}
}
