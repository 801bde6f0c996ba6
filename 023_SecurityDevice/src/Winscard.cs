/*
 * Declares bindings to the Windows PC/SC smart-card library Winscard.dll, plus a reader-state
 * structure and bit-mask helpers used with it. A caller establishes a context first. It passes
 * that handle to the status-change, cancel, connect and list-readers calls, then releases the
 * context when done.
 */
using System;
using System.Runtime.InteropServices;
namespace SecurityDevice
{
    /// <summary>
    /// 智能卡调用函数
    /// </summary>
    internal sealed partial class Winscard
    {
        /// <summary>
        /// The private constructor stops instances being created, so every member is static or a
        /// nested type.
        /// </summary>
        private Winscard() { }
        public const UInt32 SCARD_SCOPE_USER = 0;
        /// <summary>
        /// All bits are set, and passed as dwTimeout this makes the status-change call wait with no
        /// time limit.
        /// </summary>
        public const UInt32 INFINITE = 0xFFFFFFFF;

        [DllImport("Winscard.dll", EntryPoint = "SCardEstablishContext")]

        public static extern Int32 SCardEstablishContext(UInt32 dwScope,
            UInt32 pvReserved1,
            UInt32 pvReserved2,
            out IntPtr phContext);

        [DllImport("Winscard.dll", EntryPoint = "SCardReleaseContext")]

        public static extern Int32 SCardReleaseContext(IntPtr hContext);

        /// <summary>
        /// The sequential layout, Pack 4 and Unicode strings mirror the native wide reader-state
        /// record. Because it is a class, it is passed by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]

        public class SCARD_READERSTATE
        {

            public const UInt32 SCARD_STATE_UNAWARE = 0x00000000;

            public const UInt32 SCARD_STATE_IGNORE = 0x00000001;

            public const UInt32 SCARD_STATE_CHANGED = 0x00000002;

            public const UInt32 SCARD_STATE_UNKNOWN = 0x00000004;

            public const UInt32 SCARD_STATE_UNAVAILABLE = 0x00000008;

            public const UInt32 SCARD_STATE_EMPTY = 0x00000010;

            public const UInt32 SCARD_STATE_PRESENT = 0x00000020;

            public const UInt32 SCARD_STATE_ATRMATCH = 0x00000040;

            public const UInt32 SCARD_STATE_EXCLUSIVE = 0x00000080;

            public const UInt32 SCARD_STATE_INUSE = 0x00000100;

            public const UInt32 SCARD_STATE_MUTE = 0x00000200;

            public const UInt32 SCARD_STATE_UNPOWERED = 0x00000400;




            [MarshalAs(UnmanagedType.LPWStr)]

            public String szReader = String.Empty;

            public IntPtr pvUserData = IntPtr.Zero;

            public UInt32 dwCurrentState;

            public UInt32 dwEventState;

            public UInt32 cbAtr;

            /// <summary>
            /// The native record holds a fixed 36-byte ATR, and only the first cbAtr bytes have
            /// meaning.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]

            public Byte[] rgbAtr = new Byte[36];

            /// <summary>
            /// Returns true only when every bit of mask is set in value: mask 0x22 with value 0x20
            /// gives false, while with 0x32 it gives true.
            /// </summary>
            public static bool IsMaskSet(UInt32 mask, UInt32 value)
            {
                if ((value & mask) != mask)
                    return false;
                else
                    return true;
            }

            /// <summary>
            /// Works on a copy of value, so the caller's variable is unchanged: SetMask(0x20, 0x10)
            /// returns 0x30.
            /// </summary>
            public static UInt32 SetMask(UInt32 mask, UInt32 value)
            {
                return value |= mask;
            }

            /// <summary>
            /// ClearMask(0x20, 0x30) returns 0x10.
            /// </summary>
            public static UInt32 ClearMask(UInt32 mask, UInt32 value)
            {
                return value &= ~mask;
            }

            /// <summary>
            /// ToggleMask(0x20, 0x30) returns 0x10, and applying it again gives 0x30 back.
            /// </summary>
            public static UInt32 ToggleMask(UInt32 mask, UInt32 value)
            {
                return value ^= mask;
            }
        }

        /// <summary>
        /// Only one state object is marshaled in and out per call, so the results come back in that
        /// same object's dwEventState.
        /// </summary>
        [DllImport("Winscard.dll", EntryPoint = "SCardGetStatusChange", CharSet = CharSet.Auto)]

        public static extern Int32 SCardGetStatusChange(IntPtr hContext,

            UInt32 dwTimeout,

            [In, Out, MarshalAs(UnmanagedType.LPStruct)]SCARD_READERSTATE rgReaderStates,

            UInt32 cReaders);

        [DllImport("Winscard.dll", EntryPoint = "SCardCancel")]

        public static extern Int32 SCardCancel(IntPtr hContext);


        [DllImport("WINSCARD.DLL", EntryPoint = "SCardConnect", CharSet = CharSet.Auto)]

        public static extern Int32 SCardConnect(IntPtr hContext,

            String szReader,

            UInt32 dwShareMode,

            UInt32 dwPreferredProtocols,

            out IntPtr phCard,

            out UInt32 pdwActiveProtocol);

        /// <summary>
        /// Returns UInt32, unlike the other imports, which return Int32.
        /// </summary>
        [DllImport("WINSCARD.DLL", EntryPoint = "SCardListReaders", CharSet = CharSet.Auto)]

        public static extern UInt32 SCardListReaders(

                IntPtr hContext,

                string mszGroups,

                ref IntPtr pmszReaders,

                ref UInt32 pcchReaders

        );
    }
}
