using System;
using System.Collections.Generic;
using System.Text;

namespace XgRemoteIf
{
	/// <summary>
	/// The device side of the XG remote protocol for the loopback port: takes one request packet
	/// and builds the device's reply to it. Acquire/release bookkeeping is the caller's.
	/// </summary>
	public class XgLoopbackCmd
	{
		private XgResponse request = null;
		private byte[] requestBytes = null;

		/// <summary>
		/// Parses one request packet from data. Returns SUCCESS, or the fault of the packet.
		/// </summary>
		public XgRemoteError SetRequest(byte[] data, int dataLen)
		{
			request = null;
			requestBytes = null;

			if (data == null || dataLen <= 0)
			{
				return XgRemoteError.XGREM_ERR_PLD_NONE;
			}

			XgResponse rsp = new XgResponse();
			int used = rsp.AppendData(data, dataLen);
			if (rsp.Valid == XgRemoteError.INCOMPLETE)
			{
				// The bytes end before the packet does.
				return XgRemoteError.XGREM_ERR_PLD_BAD_LEN;
			}
			if (rsp.Valid != XgRemoteError.XGREM_ERR_SUCCESS)
			{
				return rsp.Valid;
			}

			request = rsp;
			requestBytes = new byte[used];
			Array.Copy(data, requestBytes, used);
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}

		/// <summary>
		/// Type of the request, or RESPONSE for any reply-type packet (0xAxxx, NAK, ~T).
		/// </summary>
		public XgRemoteMsgType MsgType
		{
			get
			{
				if (request == null)
				{
					return XgRemoteMsgType.XGREM_MSGTYPE_LAST;
				}
				ushort t = (ushort)request.MsgType;
				if (t == (ushort)XgRemoteMsgType.XGREM_MSGTYPE_NAK || (t & 0xF000) == 0xA000 || t >= 0xFF00)
				{
					return XgRemoteMsgType.RESPONSE;
				}
				return request.MsgType;
			}
		}

		/// <summary>
		/// The device's reply: a reply-type packet is echoed; a request gets type ~T with its
		/// message and sequence ids. ASCII is followed by an ASC_OUTPUT echoing the command line.
		/// </summary>
		public byte[] GetResponse()
		{
			if (request == null)
			{
				return null;
			}
			if (MsgType == XgRemoteMsgType.RESPONSE)
			{
				return (byte[])requestBytes.Clone();
			}

			byte[] payload = null;
			byte[] output = null;
			switch (request.MsgType)
			{
				case XgRemoteMsgType.XGREM_MSGTYPE_GETINFO:
					payload = BuildFieldList(new string[] { "LOOPBACK" });
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_FILELIST:
					payload = new byte[] { 0 };
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_GETFILE:
					return GetErrorResponse(XgRemoteError.XGREM_ERR_NOT_FOUND);

				case XgRemoteMsgType.XGREM_MSGTYPE_ASCII:
					{
						string line = Encoding.ASCII.GetString(request.GetPayload()).TrimEnd('\r', '\n');
						output = BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, 0, BuildFieldList(new string[] { line }));
					}
					break;
			}

			byte[] reply = XgTransfer.BuildPacket((ushort)~(ushort)request.MsgType, request.MessageId, request.SequenceId, payload);
			if (output != null)
			{
				byte[] both = new byte[reply.Length + output.Length];
				Array.Copy(reply, both, reply.Length);
				Array.Copy(output, 0, both, reply.Length, output.Length);
				reply = both;
			}
			return reply;
		}

		/// <summary>
		/// A NAK carrying err, with the message and sequence ids of the request if one was parsed.
		/// </summary>
		public byte[] GetErrorResponse(XgRemoteError err)
		{
			byte[] code = new byte[2];
			XgTransfer.PutUShort(code, 0, (ushort)err);
			ushort id = (request != null) ? request.MessageId : XgTransfer.NextMessageId();
			ushort seq = (request != null) ? request.SequenceId : (ushort)0;
			return XgTransfer.BuildPacket((ushort)XgRemoteMsgType.XGREM_MSGTYPE_NAK, id, seq, code);
		}

		/// <summary>
		/// A packet of the given type, sequence id and payload (null for none), for device
		/// stand-ins that answer requests themselves.
		/// </summary>
		public static byte[] BuildPacket(XgRemoteMsgType type, ushort sequenceId, byte[] payload)
		{
			return XgTransfer.BuildPacket((ushort)type, XgTransfer.NextMessageId(), sequenceId, payload);
		}

		/// <summary>
		/// A field list as GETINFO and ASC_OUTPUT payloads carry it: a count byte, then a length
		/// byte and the ASCII bytes of each field.
		/// </summary>
		public static byte[] BuildFieldList(string[] fields)
		{
			List<byte> list = new List<byte>();
			list.Add((byte)fields.Length);
			foreach (string f in fields)
			{
				byte[] b = Encoding.ASCII.GetBytes(f);
				list.Add((byte)b.Length);
				list.AddRange(b);
			}
			return list.ToArray();
		}
	}
}
