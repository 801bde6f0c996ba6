namespace XgRemoteIf
{ 	/// <summary>
	///  The XgRemoteInfo class contains shared/static methods that are available
	///  to higher levels of the software dealing with many aspects of the 
	///  XgRemote packets.
	/// </summary>
	public sealed class XgRemoteInfo 
	{
	#region Instance Members and Constructors/Destructors

		/// <summary>
		/// The class holds only static members; the protected constructor keeps it from being
		/// created from outside.
		/// </summary>
		protected XgRemoteInfo()
		{
		}
	#endregion
	
	#region Public Methods/Properties

		/// <summary>
		/// Translates XgRemote error codes into string representations for display purposes.
		/// </summary>
		/// <param name="err">
		/// The error code to translate. 
		/// </param>
		/// <returns>
		/// A string that represents the error code.
		/// The returned string is the same as the error code, but spelled out as an ASCII string.
		/// </returns>
        public static unsafe string XlateXgRemoteErr(XgRemoteError err)
        {
            string errStr = "";
            // The native call returns a null-terminated ANSI string or null; an unknown code gives
            // an empty string instead of an exception.
            sbyte* errStrSb = Module1.XgRemXlateError(err);
            if (errStrSb != null)
            {
                errStr = new string(errStrSb);
            }
            return errStr;
        }
		/// <summary>
		/// Translates a user keypress (XgRemoteKeypress) into a string representation.
		/// </summary>
		/// <param name="key">
		/// The keypress to translate. 
		/// </param>
		/// <returns>
		/// A string that represents the keypress, spelled out as an ASCII string.
		/// </returns>
		public static unsafe string XlateXgRemoteKeypress(XgRemoteKeypress key)
		{
			string keyStr = "";
			// An unknown key gives an empty string because the native lookup returns null for it.
			sbyte* keyStrSb = Module1.XgRemXlateKeypress ( key );
			if (keyStrSb != null)
			{
				keyStr = new string(keyStrSb);
			}
			return keyStr;
		}
		
		/// <summary>
		/// Translates an XgRemoteMsgType (uint16_t) into a string to represent the message type in a human-readable way.
		/// </summary>
		/// <param name="msgType">
		/// The message type to be translated. 
		/// </param>
		/// <returns>
		/// A string to represent the message type, ASCII spelling of msgType.
		/// </returns>
		public static unsafe string XlateXgRemoteMsgType(XgRemoteMsgType msgType)
		{
			string mText = "";
			// The command table entry can be null for a message type it does not list, and that
			// gives an empty string.
			XG_REMOTE_COMMAND_INFO* cmdInfo = Module1.XgRemGetCommandInfo ( (ushort)msgType );
			if (cmdInfo != null)
			{
				mText = new string(cmdInfo->commandString);
			}
			return mText;
		}

	#endregion	// Public Members/Methods	
	
	}// End of XgRemoteInfo class

}// End of Namespace
