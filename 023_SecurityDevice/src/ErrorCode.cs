using System;
using System.Linq;

namespace SecurityDevice {
    /// <summary>
    /// Possible error codes returned from calls to SCWmsg.dll methods.
    /// </summary>
    internal enum ErrorCode : int {
        /// <summary>
        /// Function Call was performed successfully.
        /// </summary>
        SD_OK = 0,

        /// <summary>
        /// Device is not available.
        /// </summary>
        SD_DEVICE_NOT_AVAILABLE = 30001,

        /// <summary>
        /// Device failure.
        /// </summary>
        SD_DEVICE_FAILURE = 30002,

        /// <summary>
        /// Application not defined.
        /// </summary>
        SD_APP_NOT_DEFINED = 30003,

        /// <summary>
        /// Specified file doesn't exists in the Security Device.
        /// </summary>
        SD_APPDATA_NOT_DEFINED = 30004,

        /// <summary>
        /// Specified account ID doesn't exists, invalid or missmatch key blob.
        /// </summary>
        SD_ACCOUNT_NOT_DEFINED = 30005,

        /// <summary>
        /// Device is in used, to close another session using SDClose().
        /// </summary>
        SD_OBJECT_IN_USE = 30006,

        /// <summary>
        /// File already exists in the Security Device.
        /// </summary>
        SD_APPDATA_ALREADY_DEFINED = 30007,

        /// <summary>
        /// User was not authenticated, to authenticate using SDAuthenticateUser().
        /// </summary>
        SD_NOT_AUTHENTICATED = 30008,

        /// <summary>
        /// Package processing error.
        /// </summary>
        SD_PACKAGE_FAILURE = 30009,

        /// <summary>
        /// System don't have enough memory resource to establish connection with the
        /// Security Device.
        /// </summary>
        SD_OUT_OF_SPACE = 30010,

        /// <summary>
        /// File corrupted.
        /// </summary>
        SD_PARSE_FAILURE = 30011,

        /// <summary>
        /// Index doesn't exists.
        /// </summary>
        SD_INDEX_NOTAVAILABLE = 30012,

        /// <summary>
        /// Invalid value.
        /// </summary>
        SD_INVALID_VALUE = 30013,

        /// <summary>
        /// System Fatal Error.
        /// </summary>
        SD_FATAL_ERROR = 30014,

        /// <summary>
        /// No error information available.
        /// </summary>
        SD_UNK_ERROR = 30030,
    }
}
