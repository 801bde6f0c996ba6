/*
 * Declares the card selection dialog call from scarddlg.dll and the Unicode structure it takes. A
 * caller sets fields such as dwFlags, hSCardContext and the share and protocol choices on an
 * OPENCARDNAME and passes it to GetOpenCardName. Because the parameter is marked In and Out, the
 * marshaler copies the fields back into the same object when the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace SecurityDevice
{
	internal sealed class Scarddlg
	{
		#region Imports

		[DllImport("scarddlg.dll", CharSet=CharSet.Unicode)] 
		internal static extern int GetOpenCardName([In, Out, 
			MarshalAs(UnmanagedType.LPStruct)] OPENCARDNAME dlgStruc);

		#endregion Imports

		private Scarddlg() 
		{
		}

		/// <summary>
		/// Sequential layout with Pack=4 places every field, public or private, in declaration
		/// order, so adding, removing or reordering one shifts every later offset.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Unicode, Pack=4)]
		public  class OPENCARDNAME 
		{
			#region Constants

			/// <summary>
			/// The structure declares 23 fields; at four bytes each, as when IntPtr and string
			/// pointers are 32-bit, they total 92.
			/// </summary>
			public const uint OPENCARDNAME_SIZE = 92;
			public const int SCARD_BUFFER_LENGTH = 1024;
			public const uint SC_DLG_MINIMAL_UI = 0x00000001;
			public const uint SC_DLG_NO_UI = 0x00000002;
			public const uint SCARD_SHARE_EXCLUSIVE = 0x00000001;
			public const uint SCARD_PROTOCOL_T0 = 0x00000001;

			#endregion Constants

			#region Masks

			/// <summary>
			/// True only when every bit of mask is set in value: mask 0x3 with value 0x1 gives
			/// false, and a zero mask always gives true.
			/// </summary>
			public static bool IsMaskSet(uint mask, uint value)
			{
				if ( (value & mask) != mask )
					return false;

				return true;
			}

			public static uint SetMask(uint mask, uint value )
			{
				return value | mask;
			}

			public static uint ClearMask(uint mask, uint value )
			{
				return value & ~mask;
			}

			public static uint ToggleMask(uint mask, uint value)
			{
				return value ^ mask;
			}

			#endregion Masks

			public uint dwStructSize = OPENCARDNAME_SIZE;
			/// <summary>
			/// These private fields always hold zero, yet they still take their slots in the
			/// marshaled layout.
			/// </summary>
			uint hwndOwner = 0 == 0 ? (uint)0: (uint)0;
			public IntPtr hSCardContext  = IntPtr.Zero;
			uint lpstrGroupNames = 0 == 0 ? (uint)0: (uint)0;
			uint nMaxGroupNames = 0 == 0 ? (uint)0: (uint)0;
			public string lpstrCardNames = "\0";
			public uint nMaxCardNames;
			uint rgguidInterfaces = 0 == 0 ? (uint)0: (uint)0;
			uint cguidInterfaces = 0 == 0 ? (uint)0: (uint)0;
			public string lpstrRdr = new string('\0', SCARD_BUFFER_LENGTH);
			public uint nMaxRdr = Convert.ToUInt32(SCARD_BUFFER_LENGTH + 1);
			public string lpstrCard = new string('\0', SCARD_BUFFER_LENGTH);
			public uint nMaxCard = Convert.ToUInt32(SCARD_BUFFER_LENGTH + 1);
			uint lpstrTitle = 0 == 0 ? (uint)0: (uint)0;
			public uint dwFlags;
			uint pvUserData = 0 == 0 ? (uint)0: (uint)0;
			/// <summary>
			/// Unless the caller changes them before the call, the defaults ask for exclusive
			/// access over protocol T0.
			/// </summary>
			public uint dwShareMode = SCARD_SHARE_EXCLUSIVE;
			public uint dwPreferredProtocols = SCARD_PROTOCOL_T0;
			public uint dwActiveProtocol;
			uint lpfnConnect = 0 == 0 ? (uint)0: (uint)0;
			uint lpfnCheck = 0 == 0 ? (uint)0: (uint)0;
			uint lpfnDisconnect = 0 == 0 ? (uint)0: (uint)0;
			public IntPtr hCardHandle  = IntPtr.Zero;
			
		}  
	}
}
