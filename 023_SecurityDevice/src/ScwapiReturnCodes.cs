/*
 * Lists the status codes that the scwapi.dll calls return and tests a status for success. Zero is
 * success. Every failure constant has the high bit set and lies between 0x80000080 and 0x800000E9,
 * with gaps such as 0x80000089 and 0x800000A2 left undefined here.
 */
namespace SecurityDevice
{
	internal sealed class ScwapiReturnCodes
	{
		#region Constants

		/// <summary>
		/// This is the only success value, and IsSuccessfulReturnCode compares against it alone.
		/// </summary>
		public const uint SCW_S_OK							= 0x00000000;
		public const uint SCW_E_NOTIMPLEMENTED				= 0x80000080;
		public const uint SCW_E_OUTOFRANGE					= 0x80000081;
		public const uint SCW_E_READFAILURE					= 0x80000082;
		public const uint SCW_E_WRITEFAILURE				= 0x80000083;
		public const uint SCW_E_PARTITIONFULL				= 0x80000084;
		public const uint SCW_E_INVALIDPARAM				= 0x80000085;
		public const uint SCW_E_DIRNOTFOUND					= 0x80000086;
		public const uint SCW_E_FILENOTFOUND				= 0x80000087;
		public const uint SCW_E_BADDIR						= 0x80000088;
		public const uint SCW_E_MEMORYFAILURE				= 0x8000008A;
		public const uint SCW_E_ACCESSDENIED				= 0x8000008B;
		public const uint SCW_E_ALREADYEXISTS				= 0x8000008C;
		public const uint SCW_E_BUFFERTOOSMALL				= 0x8000008D;
		public const uint SCW_E_DIRNOTEMPTY					= 0x8000008E;
		public const uint SCW_E_NOTAUTHORIZED				= 0x8000008F;
		public const uint SCW_E_TOOMANYACLS					= 0x80000090;
		public const uint SCW_E_NOTAUTHENTICATED			= 0x80000091;
		public const uint SCW_E_UNAVAILABLECRYPTOGRAPHY		= 0x80000092;
		public const uint SCW_E_INCORRECTPADDING			= 0x80000093;
		public const uint SCW_E_TOOMANYOPENFILES			= 0x80000094;
		public const uint SCW_E_ACCESSVIOLATION				= 0x80000095;
		public const uint SCW_E_BADFILETYPE					= 0x80000096;
		public const uint SCW_E_NOMOREFILES					= 0x80000097;
		public const uint SCW_E_NAMETOOLONG					= 0x80000098;
		public const uint SCW_E_BADACLFILE					= 0x80000099;
		public const uint SCW_E_BADKPFILE					= 0x8000009A;
		public const uint SCW_E_FILEOPENED					= 0x8000009B;
		public const uint SCW_E_BACKUPFAILURE				= 0x8000009C;
		public const uint SCW_E_TOOMANYREFERENCES			= 0x8000009D;
		public const uint SCW_E_CANTMARSHAL					= 0x8000009E;
		public const uint SCW_E_KPLOCKED					= 0x8000009F;
		public const uint SCW_E_TOOMUCHDATAIN				= 0x800000A0;
		public const uint SCW_E_UNKNOWNPRINCIPAL			= 0x800000A1;
		public const uint SCW_E_FORMATERROR					= 0x800000A3;
		public const uint SCW_E_CANTUNMARSHAL				= 0x800000A4;
		public const uint SCW_E_BLOCKTOOBIG					= 0x800000A5;
		/// <summary>
		/// The codes from 0x800000E0 form a second block, which skips 0x800000E3 and 0x800000E4.
		/// </summary>
		public const uint SCW_E_VMSTKOVRFLOW				= 0x800000E0;
		public const uint SCW_E_VMSTKUNDRFLOW				= 0x800000E1;
		public const uint SCW_E_VMBADINSTRUCTION			= 0x800000E2;
		public const uint SCW_E_VMMATHSTKOVRFLOW			= 0x800000E5;
		public const uint SCW_E_VMMATHSTKUNDRFLOW			= 0x800000E6;
		public const uint SCW_E_VMMATHOVRFLOW				= 0x800000E7;
		public const uint SCW_E_VMNOMEMORY					= 0x800000E8;
		public const uint SCW_E_VMWRONGVERSION				= 0x800000E9;

		#endregion Constants

		/// <summary>
		/// Returns true only for an exact match with SCW_S_OK. A status of 0 gives true, while
		/// 0x80000087 or any value absent from this list gives false, so unknown codes count as
		/// failures.
		/// </summary>
		public static bool IsSuccessfulReturnCode(uint returnCode)
		{
			bool ret = false;
			if ( SCW_S_OK == returnCode )
				ret = true;
			else
				ret = false;
			return ret;
		}
		/// <summary>
		/// With the constructor private, the class serves only as a holder of constants and the
		/// static test.
		/// </summary>
		private ScwapiReturnCodes() 
		{
		}
	}
}
