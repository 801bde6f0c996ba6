/*
 * Builds an outgoing direct binary transfer command from a byte array and a target. The result of
 * CreateDBTPacket becomes valid, and the base ToArray hands out bytes only while valid is zero.
 * Size reports the length of outGoingData unless it is null or a file error was recorded. Response
 * handling reports success for any response that passes the base header checks.
 */
using System;

namespace XgRemoteIf
{
	/// <summary>
	/// XgDirectBinaryTransferCmd 
	/// </summary>
	public partial class XgDirectBinaryTransferCmd : XgTransfer
	{
        protected int seqId;
		
		protected string outGoingData;
        protected ValueType[] info;

        public XgDirectBinaryTransferCmd(byte[] DBTData, ushort target)
            : base(XgRemoteMsgType.XGREM_MSG_TYPE_DBT)
        {
            bool init = false;
            try
            {
                // Set before packet construction, so Info has a non-null array to return even if
                // CreateDBTPacket fails.
                info = new ValueType[] { };

                // A non-zero result here makes ToArray return an empty array, so the command
                // cannot be sent.
                valid = CreateDBTPacket(DBTData, target);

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
        #region Public Methods/Properties
        public int Size
        {
            get
            {
                int returnValue = 0;
                // Example: a 12-character outGoingData gives 12, while null data or
                // XGREM_ERR_FILE_ERROR gives 0.
                if (outGoingData != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR)
                {
                    returnValue = outGoingData.Length;
                }
                return returnValue;
            }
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
                    return new ValueType[] { };
                }

            }

        }

        
		/// <summary>
		/// subclassed member function checks the response result.
		/// </summary>
		/// 
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
            byte[] payload =  response.GetPayload();
            // ProcessResponse calls this only after the message type and validity checks pass, and
            // any payload is then accepted.
            return XgRemoteError.XGREM_ERR_SUCCESS;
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
				"XgDirectBinaryTransferCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		}

#endregion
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
					// Local cleanup runs before the base class frees its native header.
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
    } // end of the XgDirectBinaryTransferCmd class Definition

} // end of Namespace
