namespace SecurityDevice
{
	/// <summary>
	/// Checks the status codes that the winscard.dll calls return.
	/// </summary>
	internal sealed class WinscardReturnCodes
	{
		/// <summary>
		/// SCARD_S_SUCCESS (zero) is the only success value.
		/// </summary>
		public static bool IsSuccessfulReturnCode(int returnCode)
		{
			return returnCode == Winscard.WinscardReturnCode.SCARD_S_SUCCESS;
		}
		private WinscardReturnCodes() 
		{
		}
	}
}
