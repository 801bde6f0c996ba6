/*
 * Exposes kernel32 functions through P/Invoke so managed code can open a device by name, read and
 * clear its communications errors, and close the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace TorteMex.Utility.Interop
{
    public static class Win32
    {
        public const uint GenericRead = 0x80000000;
        public const uint GenericWrite = 0x40000000;
        public const uint OpenExisting = 0x3;
        /// <summary>
        /// Same bits as GenericWrite, but this goes in the flags argument, not the access argument,
        /// so the two do not clash.
        /// </summary>
        public const uint FileFlagOverlapped = 0x40000000;
        /// <summary>
        /// CreateFile returns this value on failure; compare the returned IntPtr against it.
        /// </summary>
        public const int InvalidHandleValue = -1;

        [DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern IntPtr CreateFile
        (
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile
        );

        /// <summary>
        /// Returns nonzero on success; passing IntPtr.Zero for lpStat skips the status structure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int ClearCommError
        (
            IntPtr hFile,
            out uint lpErrors,
            IntPtr lpStat
        );


        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle
        (
            IntPtr hObject
        );

    }
}
