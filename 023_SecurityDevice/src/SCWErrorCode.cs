/*
 * Names the numeric status codes the device calls return, on an unsigned 32-bit base so values
 * above 0x7FFFFFFF fit with no sign. Every failure code has the high bit set, with 0x80-0xA5 for
 * general and file errors and 0xE0-0xE9 for virtual machine errors, while the success codes are 0
 * and 1.
 */
using System;
using System.Linq;

namespace SecurityDevice {
    // Disable warning code for Invalid error code
    // that is happen in a cross-language scenario with COM object
#pragma warning disable 3009

    /// <summary>
    /// Possible error codes returned from calls to SCWmsg.dll methods.
    /// </summary>   
    [CLSCompliant(false)]
    public enum SCWErrorCode : uint {
        /// <summary>
        /// The uint base is not CLS-compliant, hence the attribute. A code read as a signed int,
        /// such as -2147483520, equals 0x80000080 once it is reinterpreted as uint.
        /// </summary>
        SCW_E_NOTIMPLEMENTED = 0x80000080,

        // Range checks
        SCW_E_OUTOFRANGE = 0x80000081,

        // File Errors
        SCW_E_READFAILURE = 0x80000082,
        SCW_E_WRITEFAILURE = 0x80000083,
        SCW_E_PARTITIONFULL = 0x80000084,
        SCW_E_INVALIDPARAM = 0x80000085,
        SCW_E_DIRNOTFOUND = 0x80000086,
        SCW_E_FILENOTFOUND = 0x80000087,
        SCW_E_BADDIR = 0x80000088,
        SCW_E_INITFAILED = 0x80000089,
        SCW_E_MEMORYFAILURE = 0x8000008A,
        SCW_E_ACCESSDENIED = 0x8000008B,
        SCW_E_ALREADYEXISTS = 0x8000008C,
        SCW_E_BUFFERTOOSMALL = 0x8000008D,
        SCW_E_DIRNOTEMPTY = 0x8000008E,
        SCW_E_NOTAUTHORIZED = 0x8000008F,
        SCW_E_TOOMANYACLS = 0x80000090,
        SCW_E_NOTAUTHENTICATED = 0x80000091,
        SCW_E_UNAVAILABLECRYPTOGRAPHY = 0x80000092,
        SCW_E_INCORRECTPADDING = 0x80000093,
        SCW_E_TOOMANYOPENFILES = 0x80000094,
        SCW_E_ACCESSVIOLATION = 0x80000095,
        SCW_E_BADFILETYPE = 0x80000096,
        SCW_E_NOMOREFILES = 0x80000097,
        SCW_E_NAMETOOLONG = 0x80000098,
        SCW_E_BADACLFILE = 0x80000099,
        SCW_E_BADKPFILE = 0x8000009A,
        SCW_E_FILEOPENED = 0x8000009B,
        SCW_E_BACKUPFAILURE = 0x8000009C,
        SCW_E_TOOMANYREFERENCES = 0x8000009D,
        SCW_E_CANTMARSHAL = 0x8000009E,
        SCW_E_KPLOCKED = 0x8000009F,
        SCW_E_TOOMUCHDATAIN = 0x800000A0,
        SCW_E_UNKNOWNPRINCIPAL = 0x800000A1,
        /// <summary>
        /// No member uses 0x800000A2, so casting that number gives an unnamed value whose ToString
        /// prints the number.
        /// </summary>
        SCW_E_FORMATERROR = 0x800000A3,
        SCW_E_CANTUNMARSHAL = 0x800000A4,
        SCW_E_BLOCKTOOBIG = 0x800000A5,

        // Virtual machine errors
        SCW_E_VMSTKOVRFLOW = 0x800000E0,
        /// <summary>
        /// 0x800000E3 and 0x800000E4 are likewise unnamed.
        /// </summary>
        SCW_E_VMSTKUNDRFLOW = 0x800000E1,
        SCW_E_VMBADINSTRUCTION = 0x800000E2,
        SCW_E_VMMATHSTKOVRFLOW = 0x800000E5,
        SCW_E_VMMATHSTKUNDRFLOW = 0x800000E6,
        SCW_E_VMMATHOVRFLOW = 0x800000E7,
        SCW_E_VMNOMEMORY = 0x800000E8,
        SCW_E_VMWRONGVERSION = 0x800000E9,

        SCW_S_OK = 0,
        /// <summary>
        /// SCW_S_FALSE lacks the high bit, so a high-bit test counts it as success.
        /// </summary>
        SCW_S_FALSE = 1
    }
#pragma warning restore 3009
}
