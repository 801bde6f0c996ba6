using System;
using System.Text;

namespace XgRemoteIf {
  /// <summary>
  /// First packet of the send-file command.
  /// </summary>
  public partial class XgSendFileCmd {

    /// <summary>
    /// Builds sequence 1, which carries the file's name and size as two fields:
    /// [2][name length][name][4][size, little-endian].
    /// </summary>
    protected XgRemoteError CreateFirstPacket() {
      byte[] name = Encoding.ASCII.GetBytes( Filename );
      if (name.Length > 255) {
        return (XgRemoteError.XGREM_ERR_BAD_FILENAME);
      }
      ushort len = (ushort) (1 + 1 + name.Length + 1 + 4);

      ConfigureHeader( len, 1 );
      writer.Write( (byte) 2 );
      writer.Write( (byte) name.Length );
      writer.Write( name );
      writer.Write( (byte) 4 );
      writer.Write( (uint) Size );
      payloadBytes += len;
      AddPayloadChecksum();
      seqId = 1;
      return (XgRemoteError.XGREM_ERR_SUCCESS);
    }
  } // -- class XgSendFileCmd
} // -- namespace XgRemoteIf
