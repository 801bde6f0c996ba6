/*
 * Turns an ASCII output response into one CRLF-separated text block. The constructor reads a line
 * count from the first payload byte, then that many length-prefixed strings. It then checks that
 * parsing ended exactly at PayloadLen and stores success or a length error in valid. On any error,
 * Text holds a fixed message instead of partial output. SubclassProcessResponse returns
 * NOT_FOR_ME, because this object is built from a response rather than used to process one.
 */
using System;
using System.Text;

namespace XgRemoteIf
{
	/// <summary>
	/// XgAsciiOutput 
	/// </summary>
	public class XgAsciiOutput : XgTransfer
	{
		public XgAsciiOutput( XgResponse response ) : base(response.MsgType, response.PayloadLen )
		{
			bool init = false;
			try 
			{
				if (response.Valid == XgRemoteError.XGREM_ERR_SUCCESS)
				{
					int strLen;
					int chkingNumber = 0;
					int rxPos=0;
					byte[] payload = response.GetPayload();

					// Example: payload {2, 3,'a','b','c', 1,'d'} gives "abc\r\n" then "d\r\n", and
					// rxPos ends at 7, which must equal PayloadLen.
					int numberOfLines=(payload != null && payload.Length > 0) ? (int)payload[0] : 0;

					rxPos = 1;

					if (0 < numberOfLines)
					{
						for (;;)
						{
							// Stops early when the payload runs out before numberOfLines strings
							// have been read.
							if (rxPos < response.PayloadLen && rxPos < payload.Length)
							{
								strLen = (int)payload[rxPos];
								rxPos++;
							}
							else
							{
								break;
							}

							if (rxPos+strLen <= response.PayloadLen && rxPos+strLen <= payload.Length)
							{
								text = text + ASCIIEncoding.ASCII.GetString(payload, rxPos, strLen);
							}
							else
							{
								// rxPos still advances by the overrunning strLen below, so it
								// passes PayloadLen and the length check reports
								// XGREM_ERR_PLD_BAD_LEN.
								text = text + "<INCOMPLETE>";
							}

							text = text + "\r\n";

							++(chkingNumber);

							rxPos = rxPos + strLen;

							if (chkingNumber >= numberOfLines)
							{
								break;
							}
						}
					}


					// With a zero line count rxPos stays 1, so only a one-byte payload counts as
					// well-formed.
					if (rxPos != response.PayloadLen)
					{
						valid = XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
					}
					else
					{
						valid = XgRemoteError.XGREM_ERR_SUCCESS;
					}
				}
				else
				{
					valid = response.Valid;
				}

				if (valid == XgRemoteError.XGREM_ERR_SUCCESS)
				{
					init = true;
				}
				else
				{
					// Partial text is discarded, but init stays true so the object is kept and the
					// message is visible through Text.
					text = "ERROR: Unable to parse ASCII Output";
					init = true;
				}

			}
			finally
			{
				// Reached only when an exception escaped the try block, because both branches
				// above set init.
				if (init == false)
				{
					Dispose(true);
				}
			}
		}

        public string Text 
		{
			get {return text;}
		}

		/// <summary>
		/// subclassed member function (does Nothing)
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		/// XGREM_ERR_NOT_FOR_ME, as this object does not process responses.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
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
				"XgAsciiOutput - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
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
					Uninitialize();
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);

		} // end of 'Dispose'

	#endregion

	#region Private Instance Members 
		protected string text;
	#endregion
	}
}
