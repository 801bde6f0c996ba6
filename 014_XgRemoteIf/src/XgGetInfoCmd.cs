using System;
using System.Text;

namespace XgRemoteIf
{/// <summary>
    ///  XgGetInfoCmd provides a wrapper class for issuing the XGREM_MSG_TYPE_INFO command.
    /// </summary>
    /// <remarks>
    ///  XgGetInfoCmd collects the information strings reported by the Series X.
    /// </remarks>
	
	public class XgGetInfoCmd : XgTransfer
	{
		protected string[] info;
		/// <summary>
		/// Manufactures an info request to send to the Series X.
		/// </summary>
		public XgGetInfoCmd() : base ( XgRemoteMsgType.XGREM_MSG_TYPE_INFO)
		{
			bool init = false;
			try 
			{
				info = new string[] {};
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

		public string[] Info
		{
			get  
			{
				if (info != null)
				{
					return info;
				}
				else
				{
					return new string[] {};
				}
			}
		}

		/// <summary>
		/// The subclassed member function performs info response processing.
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		/// XGREM_ERR_SUCCESS, or XGREM_ERR_PLD_BAD_LEN if the payload length does not match its contents.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse(XgResponse response) 
		{
			int inx;
			byte[] payload;
			int strLen;
			int infoProcessed=0;
            XgRemoteError rCode = XgRemoteError.XGREM_ERR_SUCCESS;
			int numInfo;

			payload = response.GetPayload();

			// extract the info list
			numInfo = (payload != null && payload.Length > 0) ? (int) payload[0] : 0;
			inx = 1;
			// Sized to the stated count; entries the payload never reaches stay null.
			Array.Resize(ref info, numInfo);

			if (0 < numInfo)
			{
				while (inx < response.PayloadLen && inx < payload.Length) 
				{
					strLen = (int)payload[inx];
					inx++;

					// A string running past the end is stored as "<INCOMPLETE>", and the final
					// length check then fails.
					if (inx+strLen <= response.PayloadLen && inx+strLen <= payload.Length)
					{
						info[infoProcessed] = System.Text.Encoding.ASCII.GetString(payload, inx, strLen );
					}
					else
					{
						info[infoProcessed] = "<INCOMPLETE>";
					}

					infoProcessed++;
					inx = inx + strLen;

					if (infoProcessed >= numInfo)
					{
						break;
					}
				}
			}

			// The entries must end exactly at PayloadLen; for example a count of 2 with strings of
			// 3 and 4 bytes gives 1+1+3+1+4 = 10.
			if (inx != response.PayloadLen)
			{
				rCode = XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
			}

			return rCode;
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
				"XgGetInfoCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		}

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
	}
}
