using System;
using System.Runtime.InteropServices;
using System.IO;

namespace XgRemoteIf
{
	/// <summary>
	/// The XgResponse class is a wrapper around the messages received from the Series X.
	/// </summary>
	public partial class XgResponse : IDisposable
	{

	#region Instance Members and Constructors/Destructors

		// Provide the same functionality for serial communications objects
		// as a Dispose pattern for byte buffers
		protected virtual void Dispose(bool explicitCall) 
		{
			if (explicitCall)
			{
				Uninitialize();
			}
			
			return;
		}


		/// <summary>
		/// Releases the unmanaged header and payload buffers; a second call does nothing because
		/// both fields are reset to null after freeing.
		/// </summary>
		public void Dispose()  
		{
			Dispose(true);
			// No finalizer is declared here, so this only stops a finalizer a subclass might add
			// from repeating the release.
			GC.SuppressFinalize(this);
		}
	#endregion

	#region Public Methods/Properties

		#region Public Properties

		/// <summary>
		/// Property indicating if the response is generally valid
		/// </summary>
		public XgRemoteError Valid 
		{
			get 
			{
				return valid;
			}
		}

		/// <summary>
		/// Provides the error code from the Series X when the response has a non-zero msgType (MsgType property)
		/// </summary>
		public XgRemoteError ErrorCode 
		{
			get 
			{
				return errorCode;
			}
		}

		/// <summary>
		/// Returns a new binary reader, positioned at the beginning, for reading the response payload data.  
		/// </summary>
		public BinaryReader PayloadReader 
		{
			get 
			{
				// Each call wraps the same stream in a new reader and does not rewind it, so
				// callers must set BaseStream.Position themselves before reading.
				if (payloadStream != null) 
				{
					return new BinaryReader( payloadStream );
				}
				return new BinaryReader( new MemoryStream() );
			}
		}
        #endregion

		#endregion	// Public Members/Methods	

	#region Private Methods/Properties


		/// <summary>
		/// Get an array of bytes that represent the entire message.  If the message is invalid, then null is returned.
		/// </summary>
		public byte[] GetPayload() 
		{
			byte[] payload=null;

			// Only a response whose Valid is zero exposes its bytes; any other state returns null,
			// so callers must check for null.
			if (payloadStream != null && valid == 0)
				payload = payloadStream.ToArray();

			return payload;
		}
		/// <summary>
		/// Frees the HGlobal blocks once; nulling each field keeps a repeated Dispose from freeing
		/// the same pointer twice.
		/// </summary>
		private void Uninitialize () 
		{
			if (hdrPtr != null) 
			{
				Marshal.FreeHGlobal( (IntPtr) hdrPtr );
				hdrPtr = null;
			}
			if (payloadPtr != null)
			{
				Marshal.FreeHGlobal( (IntPtr) payloadPtr );
				payloadPtr = null;
			}
		}
	#endregion


	#region Private Members 

		//*****************************************
		// Class members
		//*****************************************
        protected MemoryStream payloadStream = null;
		protected BinaryWriter writer = null;
		protected ValueType hdrPtr = null;
		protected ValueType payloadPtr = null;
		protected Int32 bytesRead = 0;
		protected Int32 totalBytes = 0;
		protected Int32 payloadBytes = 0;
		protected ushort payloadChksum = 0;
		/// <summary>
		/// Starts at XGREM_ERR_LAST so a response that was never filled in does not read as
		/// success.
		/// </summary>
		protected XgRemoteError	valid = XgRemoteError.XGREM_ERR_LAST;
		protected XgRemoteError errorCode = XgRemoteError.XGREM_ERR_LAST;
		protected FileStream message = null;

	#endregion
	}
}
