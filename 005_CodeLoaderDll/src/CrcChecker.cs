using System;

using CodeHeaderWrapper;

namespace CodeLoaderDll
{
    /// <summary>
    /// CrcChecker Class
    /// Used to calculate 32 bit Crc-type stuff
    /// </summary>
    public class CrcChecker
    {
        ManagedCrcCalculator _crc = null;

        public CrcChecker()
        {
            _crc = new ManagedCrcCalculator();

        }

        /// <summary>
        /// numBytes must not exceed dataBytes.Length, or Marshal.Copy throws. The unmanaged buffer
        /// from AllocCoTaskMem is freed before returning.
        /// </summary>
        public uint Get32BitCrc(byte[] dataBytes, int numBytes)
        {
            IntPtr buffPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(numBytes); 
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(dataBytes, 0, buffPtr, numBytes);
                return _crc.GetCRC32(buffPtr, numBytes);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(buffPtr);
            }
        }
    }
}
