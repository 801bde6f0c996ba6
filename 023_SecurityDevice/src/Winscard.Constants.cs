using System;
namespace SecurityDevice
{
    internal sealed partial class Winscard
    {
        /// <summary>
        /// Buffer length that asks SCardListReaders to allocate the buffer itself.
        /// </summary>
        public const UInt32 SCARD_AUTOALLOCATE = 0xFFFFFFFF;

        /// <summary>
        /// Status codes returned by the winscard.dll calls.
        /// </summary>
        public static class WinscardReturnCode
        {
            public const Int32 SCARD_S_SUCCESS = 0;

            public const Int32 SCARD_E_CANCELLED = unchecked((Int32)0x80100002);

            public const UInt32 SCARD_E_NO_READERS_AVAILABLE = 0x8010002E;
        }
    }
}
