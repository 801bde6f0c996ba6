using System;
using System.Runtime.InteropServices;
using System.IO;

namespace XgRemoteIf
{
	/// <summary>
	/// Class XgTransfer serves as the base class for all command object classes. 
	/// </summary>
	public abstract partial class XgTransfer : IDisposable
	{

	#region Instance Members and Constructors/Destructors

		//*****************************************
		// Class members
		//*****************************************
		protected MemoryStream cmdData = null;


		//*****************************************
		// Constructors
		//*****************************************
		protected XgTransfer (XgRemoteMsgType msgType, ushort payloadLen, ushort sequenceId)
		{
			// Valid holds whatever Initialize returns; subclasses test it before writing their
			// payload, and ToArray yields nothing unless it is zero.
			valid = Initialize (msgType, payloadLen, sequenceId);
		}
		protected XgTransfer (XgRemoteMsgType msgType, ushort payloadLen) 
		{
			valid = Initialize(msgType, payloadLen, 0);
		}
		protected XgTransfer (XgRemoteMsgType msgType) 
		{
			valid = Initialize(msgType, 0, 0);
		}

		// provide the same functionality for serial communications objects
		// as a Dispose pattern for byte buffers
		protected virtual void Dispose(bool explicitCall) 
		{
			if (explicitCall)
				Uninitialize();
		}

        public void Dispose()
        {
            this.Dispose(true);

            // stop garbage collection on already "finalized" objects
            GC.SuppressFinalize(this);
        }
		#endregion

	#region Public Methods/Properties

		#region Public Properties

		/// <summary>
		/// Returns the result from the execution of ProcessResponse() for the command.
		/// </summary>
		public XgRemoteError Valid 
		{
			get 
			{
				return valid;
			}
		}

		/// <summary>
		/// Returns the result of the Series X response to the command.
		/// </summary>
		public XgRemoteError ResponseResult 
		{
			get 
			{
				return responseResult;
			}
		}
		#endregion

		/// <summary>
		/// Uninitialize releases the header that has been created.
		/// </summary>
		private void Uninitialize () 
		{
			// Frees the header block once and nulls it, so calling Dispose twice stays harmless.
			if (hdrPtr != null) 
			{
				Marshal.FreeHGlobal( (IntPtr) hdrPtr );
				hdrPtr = null;
			}
		}
		/// <summary>
		/// Returns an array of bytes that can be sent to the Series X. 
		/// </summary>
		/// <returns>
		/// A byte array.  If the object is found to be invalid, an empty byte array is returned.
		/// </returns>
		virtual public byte[] ToArray ()
		{
			// An invalid or unbuilt command gives an empty array rather than null, so callers can
			// always read its Length.
			byte[] cmd = new Byte[] {};

			if (cmdData != null && valid == 0)
			{
				cmd = cmdData.ToArray();
			}

			return cmd;
		}

		/// <summary>
		/// Creates a human-readable description of the transmittable message for diagnostic purposes.
		/// </summary>
		/// <returns>
		/// A sentence describing this message and its attributes.
		/// </returns>
		public override string ToString()
		{
			XgRemoteError xgRemoteErr = this.valid;

			return (
				"XgTransfer - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType ) +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		}

		/// <summary>
		/// ProcessResponse performs header verification of responses and may be overridden for 
		/// further processing of responses.
		/// </summary>
		/// <param name="response">
		///  Response message object.
		/// </param>
		public XgRemoteError ProcessResponse(XgResponse response)
		{
			// A null response is reported as an invalid argument and leaves responseResult
			// unchanged.
			XgRemoteError xgRemoteErr = XgRemoteError.XGREM_ERR_INV_ARGUMENT;
			if (response != null) 
			{
				xgRemoteErr = Module1.XgRemValidateResponseMsgType ((ushort)MsgType, (ushort) response.MsgType);
				if (xgRemoteErr == XgRemoteError.XGREM_ERR_ERR_RECEIVED) 
				{
					responseResult = XgRemoteError.XGREM_ERR_ERR_RECEIVED;
					// An error reply carries its device error code as exactly one 16-bit value;
					// any other length keeps the generic ERR_RECEIVED result.
					if (response.PayloadLen == 2) 
					{
						BinaryReader reader = response.PayloadReader;
						if (reader != null && reader.BaseStream.Length == 2) 
						{
							// PayloadReader does not rewind the stream, so the position is reset
							// here before the code is read.
							reader.BaseStream.Position = 0;
							responseResult = (XgRemoteError) reader.ReadUInt16();
						}
					}
				}
				else if (response.Valid != 0) 
				{
					xgRemoteErr = response.Valid;
					responseResult = xgRemoteErr;
				}
				else 
				{
					responseResult = xgRemoteErr;
					// Subclass processing runs only when the message type matched and the response
					// itself is valid, so overrides can assume a well-formed header.
					if (xgRemoteErr == 0) 
					{
						xgRemoteErr = this.SubclassProcessResponse(response);
					}
				}
			}
			return xgRemoteErr;
		}

		#endregion	// Public Members/Methods

	#region Private/Protected Methods/Properties

		protected abstract XgRemoteError SubclassProcessResponse(XgResponse response);


	#endregion

	#region Protected Instance Members 


		protected BinaryWriter writer = null;
		protected ValueType hdrPtr = null;
		protected Int32 payloadBytes = 0;
		protected ushort payloadChksum = 0;
		protected XgRemoteError	valid = XgRemoteError.XGREM_ERR_LAST;
		private static ushort msgId;
		protected bool finalized = false;
		protected XgRemoteError responseResult;
		/// <summary>
		/// 65535 marks that no sequence id has been accepted yet.
		/// </summary>
		protected ushort lastSeqId = 65535;

		/// <summary>
		/// Returns -1 for null data without touching the payload; otherwise the result comes from
		/// the three-argument overload.
		/// </summary>
		protected int SetPayload(byte[] data, int dataLen) 
		{
			int rCode = -1;

			if (data != null) 
			{
				rCode = this.SetPayload(data, 0, dataLen);
			}
			return rCode;
		}

		protected int SetPayload (byte[] data) 
		{
			int rCode = -1;

			if (data != null) 
			{
				rCode = this.SetPayload(data, 0, data.Length);
			}
			return rCode;
		}
	#endregion

	}// End of XgTransfer Class

}// End of Namespace
