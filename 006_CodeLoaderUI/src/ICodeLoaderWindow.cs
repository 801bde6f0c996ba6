/*
 * Declares the IDispatch-only COM interface that late-bound callers use to launch the code-load
 * window through dispatch ID 1.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeLoaderUI
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    Guid("FAC3DCD3-B4D6-42f4-A680-035F57B2B428")]
    public interface ICodeLoaderWindow
    {
        [DispId(1)]
        void LaunchFormWithUnmanagedOwner(long parentHwnd, string port);
    }
}
