using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace XgRemoteIf
{
	/// <summary>
	/// Entry of the command table: the message type and its name as an ANSI string.
	/// </summary>
	internal unsafe struct XG_REMOTE_COMMAND_INFO
	{
		public ushort commandId;
		public sbyte* commandString;
	}

	/// <summary>
	/// The XgRem* helper functions of the XG remote library that the command classes call,
	/// in managed code.
	/// </summary>
	internal static unsafe class Module1
	{
		// Names handed out as ANSI strings stay allocated for the life of the process, one per
		// value asked for.
		private static Dictionary<string, IntPtr> names = new Dictionary<string, IntPtr>();
		private static Dictionary<ushort, IntPtr> commands = new Dictionary<ushort, IntPtr>();

		/// <summary>
		/// Checks the type of a received packet against the type of the command sent. The device
		/// answers type T with T or ~T; 0xA001-0xA003 arrive unsolicited and leave the command
		/// waiting.
		/// </summary>
		internal static XgRemoteError XgRemValidateResponseMsgType(ushort sentType, ushort rxType)
		{
			XgRemoteError err = XgRemoteError.XGREM_ERR_HDR_MSGTYPE;

			if (rxType == (ushort)XgRemoteMsgType.XGREM_MSGTYPE_NAK)
			{
				err = XgRemoteError.XGREM_ERR_ERR_RECEIVED;
			}
			else if (rxType == sentType || rxType == (ushort)~sentType)
			{
				err = XgRemoteError.XGREM_ERR_SUCCESS;
			}
			else if (rxType >= (ushort)XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT &&
				rxType <= (ushort)XgRemoteMsgType.XGREM_MSGTYPE_DBT_RESPONSE)
			{
				err = XgRemoteError.XGREM_ERR_MORE_DATA;
			}
			return err;
		}

		/// <summary>
		/// Appends a field (length byte, then its bytes) to the multi-field buffer whose first
		/// byte counts the fields. Returns the length of the buffer in use; a field that does not
		/// fit leaves the buffer as it was.
		/// </summary>
		internal static ushort XgRemMultiFieldAdd(byte* buf, ushort bufLen, byte* field, byte fieldLen)
		{
			int end = 1;
			for (int i = 0; i < buf[0] && end < bufLen; i++)
			{
				end += 1 + buf[end];
			}
			if (end + 1 + fieldLen <= bufLen)
			{
				buf[end] = fieldLen;
				for (int i = 0; i < fieldLen; i++)
				{
					buf[end + 1 + i] = field[i];
				}
				buf[0]++;
				end += 1 + fieldLen;
			}
			return (ushort)end;
		}

		internal static sbyte* XgRemXlateError(XgRemoteError err)
		{
			return Name(err.ToString());
		}

		internal static sbyte* XgRemXlateKeypress(XgRemoteKeypress key)
		{
			return Name(key.ToString());
		}

		internal static XG_REMOTE_COMMAND_INFO* XgRemGetCommandInfo(ushort msgType)
		{
			lock (commands)
			{
				IntPtr info;
				if (!commands.TryGetValue(msgType, out info))
				{
					info = Marshal.AllocHGlobal(sizeof(XG_REMOTE_COMMAND_INFO));
					XG_REMOTE_COMMAND_INFO* p = (XG_REMOTE_COMMAND_INFO*)info;
					p->commandId = msgType;
					p->commandString = Name(((XgRemoteMsgType)msgType).ToString());
					commands[msgType] = info;
				}
				return (XG_REMOTE_COMMAND_INFO*)info;
			}
		}

		private static sbyte* Name(string text)
		{
			lock (names)
			{
				IntPtr p;
				if (!names.TryGetValue(text, out p))
				{
					p = Marshal.StringToHGlobalAnsi(text);
					names[text] = p;
				}
				return (sbyte*)p;
			}
		}
	}
}
