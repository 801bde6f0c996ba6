/*
 * Copies a length-prefixed binary block out of a direct binary transfer response. Byte 4 of the
 * payload holds the block length and the data starts at byte 5; bytes 0 to 3 are not read. Each
 * data byte goes both through the inherited writer and into testData. valid becomes success,
 * XGREM_ERR_PLD_BAD_LEN, or the response's own error. This class sets neither info nor text, so
 * Info substitutes an empty array for null.
 */
using System;

namespace XgRemoteIf
{
	/// <summary>
	/// XgDirectBinaryResponse 
	/// </summary>
	public class XgDirectBinaryResponse : XgTransfer
	{
        public ValueType[] info;
        public byte[] testData;
		protected string text;
		
		public XgDirectBinaryResponse( XgResponse response ) 
			: base (response.MsgType, response.PayloadLen)
		{
			bool init = false;
			try 
			{
				XgRemoteError rCode = XgRemoteError.XGREM_ERR_SUCCESS;
				if (response.Valid == XgRemoteError.XGREM_ERR_SUCCESS)
				{
					byte[] payload =  response.GetPayload();
                    int packetLength = 0;
                    int counter = 0;

                    // Guarantees every index 5..4+count lies inside the array. Example: an 8-byte
                    // payload with payload[4]=3 copies bytes 5, 6 and 7, while payload[4]=4 yields
                    // XGREM_ERR_PLD_BAD_LEN.
                    if (payload != null && payload.Length > 4 && (int)payload[4] <= payload.Length - 5)
                    {
                        packetLength = payload[4];

                        testData = new byte[packetLength];
                        counter = 0;
                        while (counter < packetLength)
                        {
                            writer.Write(payload[counter + 5]);
                            counter++;
                        }

                        counter = 0;
                        while (counter < packetLength)
                        {
                            testData[counter] = payload[counter + 5];
                            counter++;
                        }
                    }
                    else
                    {
                        rCode = XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
                    }

				}
				else
				{
					// An invalid response passes its own error code through, and testData stays
					// null.
					rCode = response.Valid;
				}
				// If the response was invalid, valid carries its error code and no data is copied.
				valid = rCode;
				// Set even when rCode is an error, so a malformed response leaves a live object
				// whose error is reported through Valid.
				init = true;
			}
			finally
			{
				if (init == false)
				{
					Dispose(true);
				}
			}
		}

		public string Text 
		{
			get { return text;}
		}

        public ValueType[] Info
        {
            get
            {
                if (info != null)
                {
                    return info;
                }
                else
                {
                    // Returns a new empty array on each call, so callers never receive null.
                    return new ValueType[] { };
                }
                
            }

        }

		/// <summary>
		/// subclassed member function (does Nothing)
		/// </summary>
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
			// This object is built from a response, so it declines to process further responses.
			return XgRemoteError.XGREM_ERR_NOT_FOR_ME;
		}

		/// <summary>
		/// ToString 
		/// </summary>
		/// <returns>
		/// A string that describes this packet for diagnostic purposes.
		/// </returns>
		public override string ToString()
		{
			XgRemoteError xgRemoteErr = this.valid;

			return ( 
				"XgDirectBinaryResponse - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"' Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		} // end of 'ToString'

	#region Private Methods/Properties

		private void Uninitialize()
		{
		}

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
					// Local cleanup runs first, then the base class frees its native header.
					Uninitialize();
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);

		} // end of 'Dispose'

	#endregion

	#region Private Instance Members 
		#endregion
	}
}
