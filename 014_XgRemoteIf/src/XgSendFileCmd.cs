using System;

namespace XgRemoteIf {
  /// <summary>
  /// XG Remote Send-File Command.
  /// </summary>
  /// 
  public partial class XgSendFileCmd : XgTransfer {

    /// <summary>
    /// File properties and access values
    /// </summary>
    protected System.IO.FileStream file = null;
    protected System.IO.BinaryReader fileReader = null;
    protected int bytesTx = 0;
    protected int seqId = -1;

    protected ushort lastWord = 0;
    protected ushort fileChk = 0xA55A;

    // Command specific - File Transmit

    /// <summary>
    /// XG Remote send-file command constructor.  Provide the .NET file object reference.
    /// </summary>
    public XgSendFileCmd( System.IO.FileStream sendFile ) : base( XgRemoteMsgType.XGREM_MSGTYPE_SENDFILE, 4 ) {
      // Custom XG remote commands need to configure the transfer command class
      bool constructed = false;
      try {
        file = sendFile;

        // Check filename, availability, and file size - here

        if (sendFile != null && sendFile.Length > 0 && file.CanRead && file.Name.Length > 0) {
          fileReader = new System.IO.BinaryReader( file );

          // The first packet is built during construction, so valid holds SUCCESS (ToArray then
          // gives it) or an error.
          valid = CreateFilePacket();
          // Requests must fit inside a payload   
        }
        else if (file != null && file.Length == 0) {
          // An empty file is rejected with INVALID_SIZE; a null or unreadable stream, or one
          // without a name, gives FILE_ERROR.
          valid = XgRemoteError.XGREM_ERR_INVALID_SIZE;
        }
        else {
          valid = XgRemoteError.XGREM_ERR_FILE_ERROR;
        }
        constructed = true;
      }
      finally {
        // If an exception escaped before constructed was set, base resources are released here,
        // since the caller never receives the object to dispose it.
        if (!constructed) {
          base.Dispose( true );  // Release base resources if construction failed...
        }
      }
    }

    /// <summary>
    /// Utility function to Close and eliminate the transfer file info.
    /// </summary>
    private void CloseFile() {
      if (file != null) {
        // The stream is disposed before the reader; both references are cleared so a second call
        // does nothing.
        file.Dispose();
        file = null;
      }
      if (fileReader != null) {
        fileReader.Dispose();
        fileReader = null;
      }
    }

    /// <summary>
    /// Query function, returns file name
    /// </summary>
    public string Filename {
      get {
        int slashpos = -1;
        string retv = "<FILE ERROR>";
        if (file != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR) {
          // Accepts both backslash and forward slash as separators; with neither, slashpos stays
          // -1 and Substring(0) returns the whole name.
          slashpos = file.Name.LastIndexOf( '\\' );
          if (slashpos == -1) {
            slashpos = file.Name.LastIndexOf( '/' );
            if (slashpos == -1) {
              retv = file.Name;
            }
          }
          retv = file.Name.Substring( slashpos + 1 );
        }
        return (retv);
      }
    }

    /// <summary>
    /// Query function, returns file size in bytes
    /// </summary>
    public int Size {
      get {
        int retv = 0;
        if (file != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR) {
          // The cast to int truncates files of 2 GiB or more.
          retv = (int) file.Length;
        }
        return (retv);
      }
    }

    /// <summary>
    /// Recover the total number of bytes transferred so far...
    /// </summary>
    public int BytesSent {
      get {
        return (bytesTx);
      }
    }
    /// <summary>
    /// XG Remote Message override to process response command response packet.
    /// </summary>
    protected override XgRemoteError SubclassProcessResponse( XgResponse response ) {
      XgRemoteError retv = XgRemoteError.XGREM_ERR_HDR_SEQID;
      // Control message processing - message specific.

      // First check that file access ok
      if (file != null && fileReader != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR) {
        // A response only advances the transfer when it echoes the sequence id of the packet just
        // sent; otherwise HDR_SEQID is returned.
        if (response.SequenceId == seqId) {
          // Sequence id 0 was the last chunk, so its acknowledgement ends the transfer with
          // SUCCESS.
          if (seqId == 0) {
            // all done!
            retv = XgRemoteError.XGREM_ERR_SUCCESS;  // send command done - ready for next command...
          }
          else {
            retv = CreateFilePacket();  // create *next* file packet...
          }
        }
      }
      else {
        retv = XgRemoteError.XGREM_ERR_FILE_ERROR;
      }
      return (retv);
    }

    public override string ToString() {
      int len = 0;
      XgRemoteError local = valid;
      if (file != null && valid != XgRemoteError.XGREM_ERR_FILE_ERROR) {
        len = (int) file.Length;
      }
      string retv = String.Format( "XgSendFileCmd - MsgType: {0}  File: {1}  Size: {2}  Valid: {3}", XgRemoteInfo.XlateXgRemoteMsgType( MsgType ), Filename, len, XgRemoteInfo.XlateXgRemoteErr( local ) );
      return (retv);
    }

    protected XgRemoteError CreateFilePacket() {
      XgRemoteError retv;

      // A sequence id of -1 means nothing has been sent yet, so the first packet is built by a
      // separate path.
      if (seqId == -1) {
        retv = CreateFirstPacket();
      }
      else {
        if (file != null) {
          // Normal packet sending.
          int datalen = (int) file.Length - bytesTx;
          // Each packet carries at most 65520 bytes of file data; a larger remainder bumps the
          // sequence id, and the final chunk is always sent with sequence id 0, which marks end of
          // file.
          if (datalen > XgResponse.MAX_PAYLOAD) {
            datalen = XgResponse.MAX_PAYLOAD;
            seqId++;
          }
          else {
            seqId = 0;
          }
          // The length and sequence id are narrowed to ushort; datalen is at most 65520 here, so
          // it fits.
          retv = ConfigureHeader( (ushort) datalen, (ushort) seqId );  // Using sequence-id to determine EOF...

          // Important min/max file size protection here!
          if (retv == XgRemoteError.XGREM_ERR_MORE_DATA) {
            // Generate a header + payload packet, rather than the data
            try {
              // File data is written at offset 12 of the command buffer, directly after the
              // header, and the stream position is then moved forward by the same length.
              file.Read( cmdData.GetBuffer(), HEADER_SIZE, datalen );
              cmdData.Position += datalen;   // update offset forward file data length
              payloadBytes += datalen;
              bytesTx += datalen;
              retv = AddPayloadChecksum();
            }
            catch (Exception ex) {
              Console.WriteLine( "XgSendFileCmd::CreateFilePacket - File Read Error" );
              Console.WriteLine( "  ERR: " + ex.Message );
              retv = XgRemoteError.XGREM_ERR_READ_FAILED;
            }
            // Only logs a mismatch on the last chunk; the return code is not changed by it.
            if ((seqId == 0) && (bytesTx != Size)) {
              Console.WriteLine( "XgSendFileCmd::CreateFilePacket - Length error: TX:{0}  Size:{1}", bytesTx, Size ); 
            }
          }
          // A packet that was built and checksummed is reported as NEXT_CMD so the caller sends it
          // rather than treating the command as finished.
          if (retv == XgRemoteError.XGREM_ERR_SUCCESS) {
            retv = XgRemoteError.XGREM_ERR_NEXT_CMD;
          }
        }
        else {
          retv = XgRemoteError.XGREM_ERR_FILE_ERROR;
        }
      }
      return (retv);
    }

    /// <summary>
    /// Releases the transfer file and the command resources.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if (disposing) {
        try {
          // The transfer file is closed before base cleanup, and the finally makes sure base
          // cleanup still runs if closing throws.
          CloseFile();
        }
        finally {
          base.Dispose( true );
        }
      }
      else {
        base.Dispose( false );
      }
      return;
    }
  } // -- class XgSendFileCmd

} // -- namespace XgRemoteIf
