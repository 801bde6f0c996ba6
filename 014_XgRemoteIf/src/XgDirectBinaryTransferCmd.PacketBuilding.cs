using System;

namespace XgRemoteIf
{
	/// <summary>
	/// Packet building for XgDirectBinaryTransferCmd.
	/// </summary>
	public partial class XgDirectBinaryTransferCmd
	{
		/// <summary>
		/// Payload as XgDirectBinaryResponse reads it: four leading bytes (the target as a
		/// little-endian ushort, then two zero bytes), the data length at [4], the data from [5].
		/// </summary>
		protected XgRemoteError CreateDBTPacket(byte[] data, ushort target)
		{
			if (data == null)
			{
				return XgRemoteError.XGREM_ERR_NULL_POINTER;
			}
			if (data.Length > 255)
			{
				return XgRemoteError.XGREM_ERR_TOO_LARGE;
			}

			ushort len = (ushort)(5 + data.Length);
			ConfigureHeader(len, 0);
			writer.Write(target);
			writer.Write((ushort)0);
			writer.Write((byte)data.Length);
			writer.Write(data);
			payloadBytes += len;
			AddPayloadChecksum();

			outGoingData = new string(Array.ConvertAll(data, b => (char)b));
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}
	}
}
