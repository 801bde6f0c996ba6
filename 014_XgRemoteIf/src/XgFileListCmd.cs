using System;
using System.Text;

namespace XgRemoteIf
{
	/// <summary>
	///  XgFileListCmd provides a wrapper class for issuing the XGREM_MSG_TYPE_FILELIST command.
	/// </summary>
	/// <remarks>
	///  XgFileListCmd collects the names and sizes of the files reported by the Series X.
	/// </remarks>
	
	public class XgFileListCmd : XgTransfer
	{
		protected string[] files;
		protected uint[] sizes;

		/// <summary>
		/// Manufactures a file list request to send to the Series X.
		/// </summary>
		public XgFileListCmd() : base ( XgRemoteMsgType.XGREM_MSG_TYPE_FILELIST)
		{
			bool init = false;
			try 
			{
				// Starts with an empty list so FileList holds no names until a reply has been
				// processed.
				files = new string[] {};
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
		public string[] FileList
		{
			get 
			{
				if (files != null)
				{
					return files;
				}
				else
				{
					return new string[] {};
				}
			}
		}

		public uint[] SizeList
		{
			get 
			{
				if (sizes != null)
				{
					return sizes;
				}
				else
				{
					return new uint[] {};
				}
			}
		}
		/// <summary>
		/// The subclassed member function performs file list response processing.
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		/// XgRemoteError : Indicates successful operation or errors in transfer.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse(XgResponse response) 
		{
			int inx;
			byte[] payload;
			int filenameStart=0;
			int sizeStart;
			int numFiles;
			int filenameLen;
			int nameLen;
			int sizeParamLen;
			int filesProcessed=0;
			XgRemoteError rCode = XgRemoteError.XGREM_ERR_SUCCESS;

			payload = response.GetPayload();

			if ((response.PayloadLen > 0) && (payload != null) && (payload.Length > 0))
			{
				// extract the file list
				numFiles = (int) payload[0];
				inx = 1;
				// The arrays are sized to the stated count up front; entries the payload never
				// reaches stay null in files and zero in sizes.
				Array.Resize(ref files, numFiles);
				Array.Resize(ref sizes, numFiles);

				if (0 < numFiles)
				{
					while (inx < response.PayloadLen && inx < payload.Length) 
					{
						filenameLen = (int)payload[inx];
						inx++;
						filenameStart = inx;
						nameLen = filenameLen;
						sizeParamLen=0;
						sizeStart=0;

						// see if there is a possible 'size' field to follow.
						// i.e. this must be subsetted with the remaining fields
						// in the payload.
						for(int z=0;z<filenameLen && z+inx<payload.Length;z++)
						{
							if (payload[z+inx]==(byte)0)
							{
								sizeStart = filenameStart+z+1;
								nameLen = z;
								break;
							}
						}

						if (nameLen+inx <= response.PayloadLen && nameLen+inx <= payload.Length)
						{
							files[filesProcessed] = System.Text.Encoding.ASCII.GetString(payload, inx, nameLen);
						}
						else
						{
							files[filesProcessed] = "<INCOMPLETE>";
						}

						// The size check uses the real array length, not the entry length, so a
						// size may be read from bytes past the end of its entry.
						if ((sizeStart > 0) && ((sizeParamLen=payload.Length)-sizeStart)>=4)
						{

							sizes[filesProcessed] = (uint)
								(((((((uint)payload[sizeStart+3])*256) + ((uint)payload[sizeStart+2]))*256) +((uint)payload[sizeStart+1]))*256 +((uint)payload[sizeStart]));
						}
						else
						{
							sizes[filesProcessed]=0;
						}

						filesProcessed++;
						// Moves ahead by the whole entry length, so the name, the separator and
						// the size are all skipped together.
						inx = filenameLen + inx;

						if (filesProcessed >= numFiles)
						{
							break;
						}
					} // end of while (inx < response.PayloadLen) ... 
				} // end of if (0 < numFiles) ...

				// If the entries do not end exactly at PayloadLen, the reply is reported as a bad
				// length, though the names already decoded stay in place.
				if (inx != response.PayloadLen)
				{
					rCode = XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
				}
			}

			return rCode;
		}// end of SubclassProcessResponse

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
				"XgFileListCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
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
	}// end of Class
}// end of Namespace
