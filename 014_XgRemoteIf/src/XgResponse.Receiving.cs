using System;
using System.IO;

namespace XgRemoteIf
{
	/// <summary>
	/// Receiving half of XgResponse: collects one packet from the bytes as they arrive and checks
	/// its header and payload (layout in XgTransfer.PacketBuilding.cs).
	/// </summary>
	public partial class XgResponse
	{
		/// <summary>
		/// Longest payload one packet carries.
		/// </summary>
		internal const int MAX_PAYLOAD = 65520;

		private byte[] header = new byte[XgTransfer.HEADER_SIZE];
		private int headerBytes = 0;
		private MemoryStream rxPayload = null;
		private XgRemoteMsgType msgType = XgRemoteMsgType.XGREM_MSGTYPE_LAST;
		private ushort msgId = 0;
		private ushort sequenceId = 0;
		private ushort payloadLen = 0;

		public XgRemoteMsgType MsgType
		{
			get
			{
				return msgType;
			}
		}

		public ushort PayloadLen
		{
			get
			{
				return payloadLen;
			}
		}

		public ushort SequenceId
		{
			get
			{
				return sequenceId;
			}
		}

		/// <summary>
		/// Message id of the packet, echoed by the device in its reply.
		/// </summary>
		internal ushort MessageId
		{
			get
			{
				return msgId;
			}
		}

		/// <summary>
		/// Takes bytes from the start of data (at most len, never past the end of one packet) and
		/// returns how many it took. Valid stays INCOMPLETE until the packet is whole, then is
		/// SUCCESS or the fault found. Bytes that do not start with the magic are taken up to the
		/// next possible magic and reported as HDR_MAGIC, so a call with len > 0 takes at least
		/// one byte.
		/// </summary>
		public int AppendData(byte[] data, int len)
		{
			int used = 0;

			if (data == null || len <= 0)
			{
				return 0;
			}
			if (len > data.Length)
			{
				len = data.Length;
			}
			// A finished packet takes no more bytes; the caller starts a new response.
			if (valid != XgRemoteError.XGREM_ERR_LAST && valid != XgRemoteError.INCOMPLETE)
			{
				return 0;
			}

			valid = XgRemoteError.INCOMPLETE;
			while (used < len && valid == XgRemoteError.INCOMPLETE)
			{
				if (headerBytes < XgTransfer.HEADER_SIZE)
				{
					byte b = data[used];
					ushort magic = (ushort)XgRemoteMagicCode.XGREM_MAGIC_DEFAULT;
					byte expected = (headerBytes == 0) ? (byte)magic : (byte)(magic >> 8);
					if (headerBytes < 2 && b != expected)
					{
						// Skip to the next byte that could begin a packet.
						used++;
						while (used < len && data[used] != (byte)magic)
						{
							used++;
						}
						valid = XgRemoteError.XGREM_ERR_HDR_MAGIC;
						break;
					}
					header[headerBytes++] = b;
					used++;
					if (headerBytes == XgTransfer.HEADER_SIZE)
					{
						ReadHeader();
					}
				}
				else
				{
					int need = payloadLen + 2 - (int)rxPayload.Length;
					int take = Math.Min(need, len - used);
					rxPayload.Write(data, used, take);
					used += take;
					if (rxPayload.Length == payloadLen + 2)
					{
						ReadPayload();
					}
				}
			}

			bytesRead += used;
			return used;
		}

		private void ReadHeader()
		{
			msgType = (XgRemoteMsgType)XgTransfer.GetUShort(header, 2);
			msgId = XgTransfer.GetUShort(header, 4);
			sequenceId = XgTransfer.GetUShort(header, 6);
			payloadLen = XgTransfer.GetUShort(header, 8);
			totalBytes = XgTransfer.HEADER_SIZE + payloadLen + ((payloadLen > 0) ? 2 : 0);

			if (XgTransfer.GetUShort(header, 10) != XgTransfer.Checksum(header, 0, XgTransfer.HEADER_SIZE - 2))
			{
				valid = XgRemoteError.XGREM_ERR_HDR_CHKSUM;
			}
			else if (payloadLen > MAX_PAYLOAD)
			{
				valid = XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
			}
			else if (payloadLen == 0)
			{
				payloadStream = new MemoryStream();
				Finish();
			}
			else
			{
				rxPayload = new MemoryStream(payloadLen + 2);
			}
		}

		private void ReadPayload()
		{
			byte[] raw = rxPayload.ToArray();
			payloadChksum = XgTransfer.GetUShort(raw, payloadLen);
			if (payloadChksum != XgTransfer.Checksum(raw, 0, payloadLen))
			{
				valid = XgRemoteError.XGREM_ERR_PLD_CHKSUM;
			}
			else
			{
				payloadStream = new MemoryStream();
				payloadStream.Write(raw, 0, payloadLen);
				payloadStream.Position = 0;
				payloadBytes = payloadLen;
				Finish();
			}
		}

		private void Finish()
		{
			errorCode = XgRemoteError.XGREM_ERR_SUCCESS;
			// A NAK carries the device's error code as one ushort.
			if (msgType == XgRemoteMsgType.XGREM_MSGTYPE_NAK && payloadLen == 2)
			{
				byte[] code = payloadStream.ToArray();
				errorCode = (XgRemoteError)XgTransfer.GetUShort(code, 0);
			}
			valid = XgRemoteError.XGREM_ERR_SUCCESS;
		}
	}
}
