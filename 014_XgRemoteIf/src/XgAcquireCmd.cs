namespace XgRemoteIf
{
	/// <summary>
	///  Wrapper class for issuing the XGREM_MSG_TYPE_ACQUIRE command to unconditionally receive control ownership from other control owners.
	/// </summary>
	public class XgAcquireCmd : XgTransfer
	{

	#region Instance Members and Constructors/Destructors

		//*****************************************
		// Constructors
		//*****************************************
		public XgAcquireCmd ( uint value) : base (XgRemoteMsgType.XGREM_MSG_TYPE_ACQUIRE, 4)
		{
			// If the write or the checksum throws, init stays false and the finally block frees
			// the header before the exception leaves the constructor.
			bool init = false;
			try 
			{
				// The uint is written as four bytes, matching the payload length of 4 declared to
				// the base constructor.
				writer.Write(value);
				this.payloadBytes += 4;
				// The checksum must be added after the whole payload is written, because it covers
				// every payload byte.
				AddPayloadChecksum();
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

		/// <summary>
		/// Default constructor
		/// </summary>
		public XgAcquireCmd () : base ( XgRemoteMsgType.XGREM_MSG_TYPE_ACQUIRE )
		{
        }
		/// <summary>
		/// Inherits XgTransfer's ToString method.
		/// </summary>
		/// <returns>
		/// A string that describes this packet for diagnostic purposes.
		/// </returns>
		public override string ToString()
		{
			XgRemoteError xgRemoteErr = this.valid;

			return (
				"XgAcquireCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType ) +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		}
	#endregion

	#region Private Methods/Properties

		private void Uninitialize()
		{
		}
		/// <summary>
		/// This subclassed function implements no behavior for this response message.
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		/// XgRemoteError return dereived from processing the response. Success
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}
	#endregion

	#region Private Instance Members 
		/// <summary>
		/// The empty try with cleanup in finally makes sure the release code is not cut short by a
		/// thread abort.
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
	
	}// End of XgAcquireCmd class

}// End of Namespace
