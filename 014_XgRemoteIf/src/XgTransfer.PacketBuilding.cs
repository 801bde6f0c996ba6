using System;
using System.IO;

namespace XgRemoteIf
{
	/// <summary>
	/// Packet building half of XgTransfer. A packet is a 12-byte header of six little-endian
	/// ushorts (magic, message type, message id, sequence id, payload length, header checksum),
	/// then the payload, then a 2-byte payload checksum when the payload length is above zero.
	/// </summary>
	public abstract partial class XgTransfer
	{
		/// <summary>
		/// Size of the packet header in bytes.
		/// </summary>
		internal const int HEADER_SIZE = 12;

		protected XgRemoteMsgType msgType = XgRemoteMsgType.XGREM_MSGTYPE_LAST;
		protected ushort hdrMsgId = 0;
		protected ushort hdrSeqId = 0;

		/// <summary>
		/// The message type this command sends.
		/// </summary>
		public XgRemoteMsgType MsgType
		{
			get
			{
				return msgType;
			}
		}

		/// <summary>
		/// Starts the packet: a header for the given type, length and sequence id, the next message
		/// id, and a writer positioned at the payload.
		/// </summary>
		protected XgRemoteError Initialize(XgRemoteMsgType type, ushort payloadLen, ushort seqId)
		{
			msgType = type;
			cmdData = new MemoryStream();
			writer = new BinaryWriter(cmdData);
			hdrMsgId = NextMessageId();
			WriteHeader(payloadLen, seqId);
			cmdData.Position = HEADER_SIZE;
			payloadBytes = 0;
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}

		/// <summary>
		/// Rewrites the header for the next packet of a multi-packet command and makes room for a
		/// payload of len bytes. Returns MORE_DATA when a payload is to follow, else SUCCESS.
		/// </summary>
		protected XgRemoteError ConfigureHeader(ushort len, ushort seq)
		{
			hdrMsgId = NextMessageId();
			WriteHeader(len, seq);
			cmdData.SetLength(HEADER_SIZE + len);
			cmdData.Position = HEADER_SIZE;
			payloadBytes = 0;
			return (len > 0) ? XgRemoteError.XGREM_ERR_MORE_DATA : XgRemoteError.XGREM_ERR_SUCCESS;
		}

		/// <summary>
		/// Closes the payload written so far: appends its checksum and sets the header's payload
		/// length and checksum to match.
		/// </summary>
		protected XgRemoteError AddPayloadChecksum()
		{
			byte[] buf = cmdData.GetBuffer();
			if (payloadBytes > 0)
			{
				payloadChksum = Checksum(buf, HEADER_SIZE, payloadBytes);
				cmdData.Position = HEADER_SIZE + payloadBytes;
				writer.Write(payloadChksum);
				writer.Flush();
				cmdData.SetLength(HEADER_SIZE + payloadBytes + 2);
			}
			else
			{
				cmdData.SetLength(HEADER_SIZE);
			}
			WriteHeader((ushort)payloadBytes, hdrSeqId);
			cmdData.Position = cmdData.Length;
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}

		/// <summary>
		/// Writes len bytes of data as the payload and closes it with its checksum.
		/// </summary>
		protected int SetPayload(byte[] data, int offset, int dataLen)
		{
			cmdData.Position = HEADER_SIZE + payloadBytes;
			writer.Write(data, offset, dataLen);
			writer.Flush();
			payloadBytes += dataLen;
			AddPayloadChecksum();
			return 0;
		}

		private void WriteHeader(ushort len, ushort seq)
		{
			long pos = cmdData.Position;
			hdrSeqId = seq;
			byte[] hdr = new byte[HEADER_SIZE];
			PutHeader(hdr, (ushort)msgType, hdrMsgId, seq, len);
			cmdData.Position = 0;
			cmdData.Write(hdr, 0, HEADER_SIZE);
			cmdData.Position = pos;
		}

		/// <summary>
		/// Next message id; every packet sent carries its own.
		/// </summary>
		internal static ushort NextMessageId()
		{
			lock (typeof(XgTransfer))
			{
				return ++msgId;
			}
		}

		/// <summary>
		/// Fills the first 12 bytes of buf with a header, its checksum last.
		/// </summary>
		internal static void PutHeader(byte[] buf, ushort type, ushort id, ushort seq, ushort len)
		{
			PutUShort(buf, 0, (ushort)XgRemoteMagicCode.XGREM_MAGIC_DEFAULT);
			PutUShort(buf, 2, type);
			PutUShort(buf, 4, id);
			PutUShort(buf, 6, seq);
			PutUShort(buf, 8, len);
			PutUShort(buf, 10, Checksum(buf, 0, HEADER_SIZE - 2));
		}

		/// <summary>
		/// A whole packet: header, payload and payload checksum.
		/// </summary>
		internal static byte[] BuildPacket(ushort type, ushort id, ushort seq, byte[] payload)
		{
			int len = (payload != null) ? payload.Length : 0;
			byte[] pkt = new byte[HEADER_SIZE + len + ((len > 0) ? 2 : 0)];
			PutHeader(pkt, type, id, seq, (ushort)len);
			if (len > 0)
			{
				Array.Copy(payload, 0, pkt, HEADER_SIZE, len);
				PutUShort(pkt, HEADER_SIZE + len, Checksum(payload, 0, len));
			}
			return pkt;
		}

		/// <summary>
		/// 16-bit sum of the bytes.
		/// </summary>
		internal static ushort Checksum(byte[] buf, int offset, int count)
		{
			ushort sum = 0;
			for (int i = offset; i < offset + count; i++)
			{
				sum = (ushort)(sum + buf[i]);
			}
			return sum;
		}

		internal static void PutUShort(byte[] buf, int offset, ushort value)
		{
			buf[offset] = (byte)value;
			buf[offset + 1] = (byte)(value >> 8);
		}

		internal static ushort GetUShort(byte[] buf, int offset)
		{
			return (ushort)(buf[offset] | (buf[offset + 1] << 8));
		}
	}
}
