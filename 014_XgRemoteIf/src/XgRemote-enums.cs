using System;
using System.Linq;

namespace XgRemoteIf {
  /// <summary>
  /// Response status values to merge into normal command processing...
  /// </summary>
  public enum XgRemoteError : ushort {
    /// <summary>
    /// Values below 0x0100 are builder statuses rather than errors; packet code tests for SUCCESS,
    /// MORE_DATA and NEXT_CMD exactly.
    /// </summary>
    XGREM_ERR_SUCCESS           = 0x0000,   // 0 - Operation complete - no action needed...
    XGREM_ERR_MORE_DATA         = 0x0001,   // 1 - Not an error - packet builder status
    XGREM_ERR_NEXT_CMD          = 0x0002,   // 2 - Not an error - packet builder status
    XGREM_ERR_HDR_VALID         = 0x0004,   // 4 - Not an error - packet builder status
    /// <summary>
    /// 0x01xx holds protocol and header faults found while checking a received packet.
    /// </summary>
    XGREM_ERR_NAK_RECEIVED      = 0x0101,   // 257 - NAK was received from peer.
    XGREM_ERR_CMD_IN_PROGRESS   = 0x0102,   // 258 - Command already in progress.
    XGREM_ERR_INV_ARGUMENT      = 0x0103,   // 259 - Invalid parameter to function, or valid but not implemented...
    XGREM_ERR_HDR_MAGIC         = 0x0110,   // 272 - Received command header has bad magic bytes.
    XGREM_ERR_HDR_CHKSUM        = 0x0111,   // 273 - Received command header has bad checksum.
    XGREM_ERR_HDR_MSGID         = 0x0112,   // 274 - Received message-ID does not match sent command.
    XGREM_ERR_HDR_MSGTYPE       = 0x0113,   // 275 - Received response is not a valid response type.
    XGREM_ERR_HDR_SEQID         = 0x0114,   // 276 - Received sequence-ID does not match sent command.
    XGREM_ERR_PLD_REQUIRED      = 0x0120,   // 288
    XGREM_ERR_PLD_NONE          = 0x0121,   // 289
    XGREM_ERR_PLD_BAD_LEN       = 0x0122,   // 290
    XGREM_ERR_PLD_CHKSUM        = 0x0123,   // 291

    /// <summary>
    /// 0x02xx holds local link and driver failures.
    /// </summary>
    XGREM_ERR_NULL_POINTER      = 0x0200,   // 512 - NULL pointer passed for required argument.
    XGREM_ERR_DENIED            = 0x0201,   // 513 - Function denied for unknown reason.
    XGREM_ERR_DISABLED          = 0x0202,   // 514 - Command is disabled.
    XGREM_ERR_NOT_SUPPORTED     = 0x0203,   // 515 - Command is not supported.
    XGREM_ERR_TIMEOUT           = 0x0204,   // 516 - Operation timed out.
    XGREM_ERR_NOT_OPEN          = 0x0205,   // 517 - Communication channel is not open.
    XGREM_ERR_ALREADY_OPEN      = 0x0206,   // 518 - Communication channel is already open.
    XGREM_ERR_NO_DEVICES        = 0x0207,   // 519 - No devices were found during discovery.
    XGREM_ERR_NO_CALLBACK       = 0x0208,   // 520 - No callback function registered for discovery.
    XGREM_ERR_ABORT_FAILED      = 0x0209,   // 521 - Command sending failed.
    XGREM_ERR_NO_COMMAND        = 0x020A,   // 522 - No command was sent to peer (skip response processing).
    XGREM_ERR_ERR_RECEIVED      = 0x020B,   // 523 - Existing operation ERR_RECEIVED...
    XGREM_ERR_NOT_FOR_ME        = 0x020C,   // 524 - Not our device packet???
    XGREM_ERR_INVALID_PORT      = 0x020D,   // 525 - Open failed due to bad port description/number...
    XGREM_ERR_ABORTED           = 0x020E,   // 526 - Abort failed...
    XGREM_ERR_NO_HANDLES        = 0x020F,   // 527 - Max open hDisc number exceeded for link-type interface...
    XGREM_ERR_NO_MEMORY         = 0x0210,   // 528 - No memory - malloc failed...

    /// <summary>
    /// Groups from 0x2000 up are per-command: acquire/release 0x20xx–0x21xx, files 0x30xx, keypad
    /// 0x40xx, screen 0x41xx.
    /// </summary>
    XGREM_ERR_ACQ_IN_USE        = 0x2000,
    XGREM_ERR_ACQ_ALREADY       = 0x2001,
    XGREM_ERR_REL_NOT_OWNED     = 0x2100,

    XGREM_ERR_TOO_LARGE         = 0x3001,
    XGREM_ERR_EXISTS            = 0x3002,
    XGREM_ERR_FILE_ERROR        = 0x3003,
    XGREM_ERR_NOT_FOUND         = 0x3004,
    XGREM_ERR_INVALID_SIZE      = 0x3005,
    XGREM_ERR_BAD_FILENAME      = 0x3006,
    XGREM_ERR_OPEN_FAILED       = 0x3007,
    XGREM_ERR_WRITE_FAILED      = 0x3008,
    XGREM_ERR_READ_FAILED       = 0x3009,
    XGREM_ERR_QUERY_FAILED      = 0x300A,
    XGREM_ERR_DRIVE_FULL        = 0x300B,

    XGREM_ERR_KEY_INVALID       = 0x4000,
    XGREM_ERR_KEY_NO_KEYPAD     = 0x4001,

    XGREM_ERR_SCR_NO_SCREEN     = 0x4100,
    
    /// <summary>
    /// 0xFFFF is a range end marker and not a real status.
    /// </summary>
    XGREM_ERR_LAST              = 0xFFFF,   // Indicator of last error code...

    // Names used by 012 and 015 for the same values
    NOERR                       = XGREM_ERR_SUCCESS,
    SUCCESS                     = XGREM_ERR_SUCCESS,
    BULK_OUT                    = XGREM_ERR_NEXT_CMD,
    BULK_IN                     = XGREM_ERR_MORE_DATA,
    DATA_PENDING                = XGREM_ERR_MORE_DATA,
    INCOMPLETE                  = XGREM_ERR_MORE_DATA,
    ILLEGAL                     = XGREM_ERR_LAST,
    INVALIDSTATE                = XGREM_ERR_ACQ_IN_USE,
    CONNREFUSED                 = XGREM_ERR_DENIED,
  }

  /// <summary>
  /// XG remote message IDs (enum values), which indicates the RESPONSE message ID
  ///   no ID in the value set is a REQUEST message ID...
  ///   A receive packet with ID not in this set are invalid (should either NAK or IGNORE the receive...)
  ///   
  /// While not specified in the Magic/Type, a receiver can determine whether the message is a REQUEST or RESPONSE:
  ///   if not a member of this type (response msg IDs) then can only be a REQUEST message...
  /// </summary>
  public enum XgRemoteMsgType : ushort {
    /// <summary>
    /// The message type travels as a ushort on the wire, so these values must not change.
    /// </summary>
    XGREM_MSGTYPE_LAST         = 0xFFFF,   // Indicator of last command ID...

    /// <summary>
    /// 0x4B4E is a NAK response type and lies outside both the 0xFx request group and the 0xAxxx
    /// response group.
    /// </summary>
    XGREM_MSGTYPE_NAK          = 0x4B4E, // as a response, this is a NAK response
    XGREM_MSGTYPE_GETINFO      = 0x0001, // Get-current-info command

    // 0xFN message group - requests
    XGREM_MSGTYPE_ACQUIRE     = 0xFF,
    /// <summary>
    /// Request types occupy 0xF0–0xFF; a received type outside the response set can only be a
    /// request.
    /// </summary>
    XGREM_MSGTYPE_RELEASE     = 0xF0,
    XGREM_MSGTYPE_DIRECTED_BINARY = 0xF7,
    XGREM_MSGTYPE_SCREENSHOT      = 0xF6,
    XGREM_MSGTYPE_KEYPRESS    = 0xF5,
    XGREM_MSGTYPE_GETFILE     = 0xF4,
    XGREM_MSGTYPE_SENDFILE    = 0xF3,
    XGREM_MSGTYPE_FILELIST    = 0xF2,
    XGREM_MSGTYPE_ASCII        = 0xF1,

    // 0xAJKL message big group - responses
    XGREM_MSGTYPE_ASC_OUTPUT    = 0xA001,  // added DEC 2015 - complements ASCII command
    /// <summary>
    /// The 0xA0xx responses arrive unsolicited and are not matched to a pending command.
    /// </summary>
    XGREM_MSGTYPE_SA_MESSAGE    = 0xA002,  // Since 8/31/2015 - Asynchronous message from XG peer...  Things that don't use response mgmt
    XGREM_MSGTYPE_DBT_RESPONSE  = 0xA003,  // added DEC 2015 - an asynchronous response with no attachment to an existing command.

    // Any reply-type packet (0xAxxx, NAK, ~T) as the loopback device sees it
    RESPONSE                    = 0xA000,

    // Names used by 014's commands, 012 and 015 for the same values
    XGREM_MSG_TYPE_ACQUIRE      = XGREM_MSGTYPE_ACQUIRE,
    XGREM_MSG_TYPE_ASCII        = XGREM_MSGTYPE_ASCII,
    XGREM_MSG_TYPE_FILELIST     = XGREM_MSGTYPE_FILELIST,
    XGREM_MSG_TYPE_KEYPRESS     = XGREM_MSGTYPE_KEYPRESS,
    XGREM_MSG_TYPE_DBT          = XGREM_MSGTYPE_DIRECTED_BINARY,
    XGREM_MSG_TYPE_GET          = XGREM_MSGTYPE_GETFILE,
    XGREM_MSG_TYPE_INFO         = XGREM_MSGTYPE_GETINFO,
    ACQ_REQ                     = XGREM_MSGTYPE_ACQUIRE,
    ACQUIRE_CH                  = XGREM_MSGTYPE_ACQUIRE,
    REL_REQ                     = XGREM_MSGTYPE_RELEASE,
    BULK_END                    = XGREM_MSGTYPE_RELEASE,
    GETINFO_CMD                 = XGREM_MSGTYPE_GETINFO,
    ASCII_MSG                   = XGREM_MSGTYPE_ASC_OUTPUT,
  }

  /// <summary>
  /// Magic code definition
  /// </summary>
  public enum XgRemoteMagicCode : ushort {
    /// <summary>
    /// Zero is reserved to mark an invalid command, so no real magic code may be zero.
    /// </summary>
    XGREM_MAGIC_INVALID    = 0,      // Must be zero .. as invalid command indicator.
    /// <summary>
    /// Every packet header must begin with this magic value; any other value gives HDR_MAGIC.
    /// </summary>
    XGREM_MAGIC_DEFAULT    = 0x4758  // As shown by Wireshark on Serial/USB
  } ;

  /// <summary>
  /// Connection type definitions
  /// </summary>
  public enum XgRemoteInterface : ushort {
    XGREM_IFC_USB        = 0,
    XGREM_IFC_BLUETOOTH  = 1,
    XGREM_IFC_SERIAL     = 2,  // Added DEC 2015
    /// <summary>
    /// LAST is a count sentinel; valid interfaces are 0 through 2.
    /// </summary>
    XGREM_IFC_LAST       = 3,
  } ;

  /// <summary>
  /// Display type / options
  /// </summary>
  public enum XgRemoteDisplay : ushort {
    XGREM_DISPLAY_FRONT = 1,  // front display on XG
    XGREM_DISPLAY_TOP   = 2   // top display on HPN-10/100 (and MPD set)
  } ;

  /// <summary>
  /// Keypress-specific options
  /// </summary>
  public enum XgRemoteKeypress : ushort {
    XGREM_KEY_1 = 1,
    XGREM_KEY_2 = 2,
    XGREM_KEY_3 = 3,
    XGREM_KEY_4 = 4,
    XGREM_KEY_5 = 5,
    XGREM_KEY_6 = 6,
    XGREM_KEY_7 = 7,
    XGREM_KEY_8 = 8,
    XGREM_KEY_9 = 9,
    /// <summary>
    /// Key 0 is encoded as 10 and not 0; codes run 1 to 26 with no zero entry.
    /// </summary>
    XGREM_KEY_0 = 10,
    XGREM_KEY_POUND = 11,
    XGREM_KEY_ASTERISK = 12,
    XGREM_KEY_LEFT = 13,
    XGREM_KEY_RIGHT = 14,
    XGREM_KEY_UP = 15,
    XGREM_KEY_DOWN = 16,
    XGREM_KEY_ENT = 17,
    XGREM_KEY_SOFT1 = 18,
    XGREM_KEY_SOFT2 = 19,
    XGREM_KEY_USER1 = 20,
    XGREM_KEY_USER2 = 21,
    XGREM_KEY_USER3 = 22,
    XGREM_KEY_PTT = 23,
    XGREM_KEY_EMERGENCY = 24,
    XGREM_KEY_ACC_PTT = 25,
    XGREM_KEY_ACC_EMER = 26
  } ;

  public enum XgRemoteAcqPermission : ushort {
    XGREM_ACQUIRE_NONE = 0x00,
    XGREM_ACQUIRE_DEFAULT = 0x01,
    /// <summary>
    /// The engineering and factory levels use fixed 16-bit codes in place of small counters, so
    /// they must be sent exactly as given.
    /// </summary>
    XGREM_ACQUIRE_ENGINEERING = 0xA9C8,
    XGREM_ACQUIRE_FACTORY = 0xC35F
  } ;
}
