using System;
using System.Text;

namespace XgRemoteIf
{
	/// <summary>
	///  XgAsciiCmd provides a wrapper class for issuing the XGREM_MSG_TYPE_ASCII command.
	/// </summary>
	/// <remarks>
	///  XgAsciiCmd encapsulates a human-readable Console command string.
	/// </remarks>
	
	public class XgAsciiCmd : XgTransfer
	{

	#region Instance Members and Constructors/Destructors
		
		//*****************************************
		// Class members
		//*****************************************
		protected string	text = null;
		protected string		respText	= null;

		//*****************************************
		// Constructors
		//*****************************************
		/// <summary>
		/// Manufactures an ASCII command to send to the Series X.
		/// </summary>
		/// <param name="cmd">
		/// The command to send to the Series X in ASCII.
		/// </param>
		public XgAsciiCmd ( string cmd) : base ( XgRemoteMsgType.XGREM_MSG_TYPE_ASCII, (ushort)(cmd != null ? cmd.Length : 0)) 
		{
			bool init = false;
			try 
			{
				// A null command builds a packet with a zero-length payload and leaves Text null.
				if (cmd != null) 
				{
					text = cmd;
					// Characters outside ASCII are turned into '?' by Encoding.ASCII, so the byte
					// count stays equal to the declared length.
					SetPayload ( Encoding.ASCII.GetBytes(cmd.ToCharArray()));
				}
				init = true;
			}
			finally
			{
				if (!init)
				{
					Dispose(true);
				}
			}

		}

		public string Text
		{
			get {return text;}
		}

		public string Response
		{
			get {return respText;}
		}

		/// <summary>
		/// ToString provides a human-readable version of the packet and its contents for diagnostic purposes.
		/// </summary>
		/// <returns>
		///  A string that describes this packet and its command text.
		/// </returns>
		public override string ToString()
	    {
			XgRemoteError xgRemoteErr = this.valid;

			return ( 
				"XgAsciiCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"  Text: '" + text + "'" +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
	    }

	#endregion

	#region Private Methods/Properties

		/// <summary>
		/// The subclassed member function performs no additional response processing.
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		/// 0 to indicate successful operation.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
			// The device's reply text is not read here, so Response stays null.
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}
	
		private void Uninitialize()
		{
		}

		/// <summary>
		/// Runs cleanup in finally so the base release happens even if the protected region is
		/// interrupted.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool explicitCall)
		{
			if (explicitCall) 
			{
				try
				{
				}
				finally 
				{
					Uninitialize();
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		} // end of 'Dispose'
	
	#endregion
	
	}// End of XgAsciiCmd class
}// End of Namespace
