// Stand-in for the native half of 021 RadioIOManagedWrapper: the CRadioConn object and the calls
// that the wrapper makes on it, declared over stubs/RadioConn/radioconn.c (the OMAP radio whose
// flash is a folder). Mono finds the library through RadioIOManagedWrapper.dll.config.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RadioIOManagedWrapper
{
	[StructLayout(LayoutKind.Sequential)]
	public struct CRadioConn
	{
		public sbyte m_cSize;
	}

	internal static unsafe class cclass
	{
		const string Lib = "RadioConn.dll";

		[DllImport(Lib, EntryPoint = "rc_malloc")]
		public static extern void* malloc(ulong size);

		[DllImport(Lib, EntryPoint = "rc_construct")]
		public static extern CRadioConn* CRadioConn(CRadioConn* c);

		[DllImport(Lib, EntryPoint = "rc_close")]
		public static extern void CloseConn(CRadioConn* c);

		[DllImport(Lib, EntryPoint = "rc_delete")]
		public static extern void delete(CRadioConn* c);

		[DllImport(Lib, EntryPoint = "rc_cmd_close")]
		public static extern int CallCmdCloseConnection(CRadioConn* c);

		[DllImport(Lib, EntryPoint = "rc_initialize")]
		public static extern int CallCmdInitializeConnection(CRadioConn* c);

		[DllImport(Lib, EntryPoint = "rc_process")]
		public static extern int CallCmdProcessCommand(CRadioConn* c, int mode, string arg, StringBuilder list, int cap, out uint freeBytes);

		[DllImport(Lib, EntryPoint = "rc_details")]
		public static extern int CallCmdGetRadioDetails(CRadioConn* c, StringBuilder buf, int cap);

		[DllImport(Lib, EntryPoint = "rc_set_port")]
		public static extern int SetCOMPort(int port);

		[DllImport(Lib, EntryPoint = "rc_jump_to_application")]
		public static extern int CallCmdJumpToApplicationCode(CRadioConn* c);
	}
}
