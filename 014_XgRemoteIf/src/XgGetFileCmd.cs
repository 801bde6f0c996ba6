using System;
using System.Runtime.InteropServices;
using System.IO;

namespace XgRemoteIf
{
	/// <summary>
	/// XgGetFileCmd retrieves a file from the Series X and writes it to a stream, one packet at a time.
	/// </summary>
	public class XgGetFileCmd : XgTransfer
	{
		/// <summary>
		/// Constructor XgGetFileCmd builds with the name of a binary file and a stream to write 
		/// the retrieved file to as it is being retrieved.
		/// </summary>
		/// <param name="filename">
		/// Path/file/extension portion of the string must be formatted for Windows. Leading separator 
		/// must be elided.
		/// </param>
		/// <param name="getFile">
		/// A stream that is opened and writable .  
		/// </param>
		public XgGetFileCmd(string filename, FileStream getFile) : base ( XgRemoteMsgType.XGREM_MSG_TYPE_GET, 4)
		{	
		
			file = null;
			fileWriter = null;
			myFilename = filename;
			bytesRx		= 0;
			respMsgLen	= 0;
			seqId=1;
			lastWord=0;
			// lastWord and fileChk are given their starting values here but are not read anywhere
			// else in this class.
			fileChk=0xA55A;
			bool init = false;
			try 
			{
				file = getFile;

				// A missing or unwritable stream, or an empty name, records a file error instead
				// of throwing, so callers must check Valid.
				if (getFile != null && getFile.CanWrite && myFilename != null && myFilename.Length > 0)
				{
					// The writer wraps the caller's stream, and Dispose later closes both.
					fileWriter = new BinaryWriter ( file );
					this.valid = CreateRequestPacket();
					init = true;
				}
				else
				{
					this.valid = XgRemoteError.XGREM_ERR_FILE_ERROR;
					init = true;
				}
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
		/// returns the name of the file to the caller.
		/// </summary>
		public string Filename 
		{
			get  
			{
				string myName = "<FILE ERROR>";

				if (file != null && myFilename != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR)
				{
					myName = myFilename;
				}

				return myName;
			}
		}

		/// <summary>
		/// returns the size of the file to the caller.
		/// </summary>
		public Int32 Size 
		{
			get 
			{
				int size = 0;

				if (file != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR)
				{
					size = fileSize;
				}

				return size;
			}
		}

		/// <summary>
		/// Provides the command's internal bytesRx property to the caller.
		/// </summary>
		public Int32 BytesReceived 
		{
			get {return bytesRx;}
		}

		/// <summary>
		/// Provides the command's internal respMsgLen property to the caller.
		/// </summary>
		public Int32 ResponseMsgLen 
		{
			get {return respMsgLen;}
		}

		/// <summary>
		/// SubclassProcessResponse is called from ProcessResponse() on all non-header-error packets.
		/// Validation of the packet's msgType, sequenceId and payloadSize have already occurred.
		/// </summary>
 		/// <param name="response">
		/// Response message object. 
		/// </param>
		/// <returns>
		///  XgRemoteError result of processing the packet.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse(XgResponse response) 
		{
			XgRemoteError subclassRC = XgRemoteError.XGREM_ERR_HDR_SEQID;

			if (file != null && fileWriter != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR)
			{
				// A reply whose sequence id does not match gets HDR_SEQID and leaves
				// responseResult unchanged.
				if (response.SequenceId==seqId)
				{
					lastSeqId=(ushort)seqId;
					if (seqId == 1)
					{
						// Sequence 1 carries the file's name and size; later sequences carry the
						// file data.
						subclassRC = ProcessFirstPacket(response);
					}
					else
					{
						subclassRC = ProcessFilePacket(response);
					}
					// NEXT_CMD means more data is needed, so the next request packet is built
					// straight away and its build result becomes responseResult.
					if (subclassRC == XgRemoteError.XGREM_ERR_NEXT_CMD)
					{
						responseResult = CreateRequestPacket();
					}
					else
					{
						responseResult = subclassRC;
					}
				}
			}
			else
			{
				subclassRC = XgRemoteError.XGREM_ERR_FILE_ERROR;
			}
			return subclassRC;
		}// end of SubclassProcessResponse() for XgGetFileCmd class

		/// <summary>
		/// Inherits XgTransfer's ToString method.
		/// </summary>
		/// <returns>
		/// A string that describes this packet for diagnostic purposes.
		/// </returns>
		public override string ToString()
		{
			Int32 mySize;
			XgRemoteError myValid = this.valid;

			mySize = 0;
			if (file != null && myValid != XgRemoteError.XGREM_ERR_FILE_ERROR)
			{
				mySize = fileSize;
			}

			return ( 
				"XgGetFileCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"  File: " + this.Filename +
				"  Size: " + mySize +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(myValid));
		}

		/// <summary>
		/// CreateRequestPacket() builds the request packet for the current sequence id.
		/// </summary>
		/// <returns>
		/// An XgRemoteError that indicate required status of the API.
		/// </returns>
		unsafe protected XgRemoteError CreateRequestPacket() 
		{
			XgRemoteError rCode;
			ushort payloadLength=(ushort) 0;
			int len;

			// Sequence 1 asks for the file by name, sequence 0 ends the transfer with only a
			// header, and higher ids request the next data packet.
			switch(seqId)
			{
				case 1:
				{
					int getLen;
					// The buffer leaves 10 spare bytes beyond the name for the field framing that
					// XgRemMultiFieldAdd adds.
					ushort bufferLength = (ushort)(Filename.Length + 10);
					IntPtr buffer = Marshal.AllocHGlobal(bufferLength);
					// Filename gives "<FILE ERROR>" when the command is invalid, so that text is
					// what gets marshalled in that case.
					IntPtr fname = Marshal.StringToHGlobalAnsi(Filename);
					byte* rPtr = (byte*)buffer.ToPointer();

					if (rPtr != null)
					{
						*rPtr = 0;
						// The name length is cast to a byte, so names longer than 255 characters
						// are cut short.
						payloadLength = Module1.XgRemMultiFieldAdd(rPtr, bufferLength, (byte*)fname.ToPointer(), (byte)Filename.Length);
					}
					Marshal.FreeHGlobal(fname);

					rCode = ConfigureHeader(payloadLength, (ushort)seqId);
					// MORE_DATA from ConfigureHeader means the header expects a payload; the field
					// bytes and the checksum are written only in that case.
					if (rCode == XgRemoteError.XGREM_ERR_MORE_DATA)
					{
						len = 0;
						getLen = (int)payloadLength;
						if (0 < getLen)
						{
							do
							{
								writer.Write(*(rPtr + len));
								payloadBytes++;
								len++;
							} while (len < getLen);
						}
						rCode = AddPayloadChecksum();
					}
					Marshal.FreeHGlobal(buffer);
				} // end of seqId==1

				break;

			// seqId is a signed int, so -1 never occurs on the normal path but is handled as
			// success with nothing built.
			case -1:
				{
					rCode = XgRemoteError.XGREM_ERR_SUCCESS;
				}
				break;
			default:
				{
					rCode = ConfigureHeader(0,(ushort)seqId);
				}
				break;
			} // end of 'switch(seqId)'

			return rCode;
		}


		/// <summary>
		/// ProcessFirstPacket verifies the file name and size values in the first response message and
		/// determines whether further packets must be requested.
		/// </summary>
		protected XgRemoteError ProcessFirstPacket (XgResponse response) 
		{
			byte[] payload;
			int psChunk;
			int parmId;
			XgRemoteError rCode;
            string      rxFilename="";

			rCode = XgRemoteError.XGREM_ERR_NEXT_CMD;	// assume first packet requests an additional packet

			psChunk = (int) response.PayloadLen;
			payload = response.GetPayload();

			if (psChunk > 0 && payload != null && payload.Length > 0)
			{
				// The first byte must be at least 2 for the reply to carry both a name and a size.
				if ( (int) payload[0] < 2 || payload.Length < 2)
				{
					rCode = XgRemoteError.XGREM_ERR_INV_ARGUMENT;
					this.seqId = 0;
				}
				else
				{
					parmId = payload[1];
					// A name length that runs past the payload leaves rxFilename empty, so the
					// name check that follows fails.
					if ((parmId + 2) <= psChunk && (parmId + 2) <= payload.Length) 
					{
						rxFilename = System.Text.Encoding.ASCII.GetString(payload, 2, parmId );
					}

					// The device must echo the exact requested name; a mismatch sets seqId to 0 so
					// the next request ends the transfer.
					if(rxFilename !=myFilename)
					{
						rCode =  XgRemoteError.XGREM_ERR_BAD_FILENAME;
						this.seqId = 0;
					}
					else
					{
						int idx;
						int hexVal;

						hexVal=0;

						idx = parmId+2;
						parmId=(idx < payload.Length) ? payload[idx] : 0;

						idx=idx+1;

						if (parmId == 4 && (idx+4)<=response.PayloadLen && (idx+4)<=payload.Length)
						{
							// Little-endian 4-byte size: bytes 00 00 01 00 give 65536.
							fileSize = ((((((((int)payload[idx+3])*256) + ((int)payload[idx+2]))*256) + ((int)payload[idx+1]))*256) + ((int)payload[idx]));
						}
						else 
						{
							rCode =  XgRemoteError.XGREM_ERR_INVALID_SIZE;
						}
						hexVal=fileSize;
                        // A size of zero or less ends the transfer, which also covers sizes read
                        // with the top bit set.
                        if (hexVal <= 0)
                        {
                            rCode = XgRemoteError.XGREM_ERR_INVALID_SIZE;
                            this.seqId = 0;
                        }
                        else if ((rCode == XgRemoteError.XGREM_ERR_NEXT_CMD) && (hexVal > XgResponse.MAX_PAYLOAD))
                        {
                            this.seqId = this.seqId + 1;
                        }
                        else
                        {
                            this.seqId = 0;
                        }


					} // end of if-else( rxFilename !=myFilename) else-part when the filename matches
				} // end of if-else ((int) payload[0] < 2) 
			} // end of if (psChunk > 0 && payload != null && payload.Length > 0) 
			else 
			{
				rCode =  XgRemoteError.XGREM_ERR_INV_ARGUMENT;
			}
			return rCode;
		} // end of 'ProcessFirstPacket()'

		/// <summary>
		/// ProcessFilePacket writes incoming file bytes to the file and advances the sequence id.
		/// </summary>
		protected XgRemoteError ProcessFilePacket (XgResponse response) 
			{
			byte[] payload;
			int psChunk;

			XgRemoteError rCode;
			int seq;

			rCode = XgRemoteError.XGREM_ERR_SUCCESS;
			// get the size of the body of the data from the packet
			psChunk = ((int) response.PayloadLen);
			// get the data in the packet
			payload = response.GetPayload();
			// if there is data, then extract the data.

			if (response.PayloadLen > 0 && payload != null && payload.Length > 0)
			{
				psChunk = response.PayloadLen;
				respMsgLen = psChunk;
				bytesRx = bytesRx+psChunk;
				// The whole payload array is written, not just PayloadLen bytes, so the two are
				// assumed to be the same size.
				fileWriter.Write(payload);
				fileWriter.Flush();
				seq = seqId;
				if (seq != 0)
				{
					rCode = XgRemoteError.XGREM_ERR_NEXT_CMD;
					// Once 65520 bytes or fewer are left, the next request is the last one (seqId
					// 0); for example, with 100000 bytes and 40000 received, 60000 are left.
					if(fileSize-bytesRx <= XgResponse.MAX_PAYLOAD)
					{
						seqId = 0;
					}
					else
					{
						seqId = seq+1;
					}
				}
			}
			else
			{
				// An empty data packet ends the transfer.
				seqId = 0;
			}

			return rCode;
		}// end of 'ProcessFilePacket()'

	#region Private Methods/Properties
		private void Uninitialize()
		{
			// close the file that was opened by the object.
			{
				// The stream belongs to the caller but is closed here, so callers must not use it
				// after Dispose.
				FileStream handle = file;
				if (handle != null)
				{
					handle.Dispose();
					file = null;
				}
			}

			{
				BinaryWriter myWriter = fileWriter;
				if (myWriter != null)
				{
					// Disposing the writer also closes the stream it wraps, which was already
					// closed just above.
					myWriter.Dispose();
					fileWriter = null;
				}
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool explicitCall)
		{
			if (explicitCall) 
			{
				// Releasing the file is put in try so base.Dispose still frees the header if
				// closing the file throws.
				try
				{
					Uninitialize();
				}
				finally 
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		} // end of 'Dispose'
	#endregion

	#region Private Instance Members
		protected FileStream		file;
		protected BinaryWriter	fileWriter;
		protected string			myFilename;
		protected int				bytesRx;
		protected int				respMsgLen;
		protected int				fileSize;
		protected int				seqId;
		protected ushort			lastWord; // used to end send
		protected ushort			fileChk; // used to signal checksum.
	#endregion
	}
}
