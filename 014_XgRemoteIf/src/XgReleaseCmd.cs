using System;

namespace XgRemoteIf {
  /// <summary>
  /// XG Remote Release Command.
  /// </summary>
  public class XgReleaseCmd : XgTransfer {

    /// <summary>
    /// XG Remote release command constructor.
    /// </summary>
    public XgReleaseCmd() : base( XgRemoteMsgType.XGREM_MSGTYPE_RELEASE ) {
    }

    /// <summary>
    /// Placeholder for message-specific request packet generation; the release command has no payload.
    /// </summary>
    private void PackGenericCommand() {
    }

    /// <summary>
    /// XG Remote Message override to process response command response packet.
    /// </summary>
    protected override XgRemoteError SubclassProcessResponse( XgResponse response ) {
      // No further action needed for the release response.
      return XgRemoteError.XGREM_ERR_SUCCESS;
    }

    public override string ToString() {
      // Reports the message type and the current validity code through the shared translation
      // helpers, so log lines match other commands.
      string retv = String.Format("XgReleaseCmd - MsgType: {0}  Valid: {1}", XgRemoteInfo.XlateXgRemoteMsgType( MsgType ), XgRemoteInfo.XlateXgRemoteErr( valid ));
      return( retv );
    }

    /// <summary>
    /// Releases the command resources.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      // The release command owns no resources of its own, so both paths only forward to the base
      // class; the finally keeps base cleanup running if release logic is added to the try later.
      if (disposing) {
        try {
        } 
        finally {
          base.Dispose(true);
        }
      }
      else {
        base.Dispose( false );
      }
      return;
    }
  } // -- class XgReleaseCmd
} // -- namespace XgRemoteIf
