namespace SecurityDevice
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;


    /// <summary>
    /// This class defines errors that occur when manipulating the
    /// smart card device software.
    /// </summary>
    [Serializable]
    public class SmartCardException : SecurityDeviceException
    {
        #region Constructors

        /// <summary>
        /// Creates and initializes a new instance of a SmartCardException
        /// class.
        /// </summary>
        public SmartCardException()
            : this(String.Empty, null, 0)
        { }

        /// <summary>
        /// Creates and initializes a new instance of a SmartCardException
        /// class with the specified error message.
        /// </summary>
        /// 
        /// <param name="message">
        /// A <see cref="String"/> that contains the message that
        /// describes the error. Can be <b>null</b>.
        /// </param>
        public SmartCardException(String message)
            : this(message, null, 0)
        { }

        /// <summary>
        /// Creates and initializes a new instance of a SmartCardException
        /// class with the specified inner exception.
        /// </summary>
        /// 
        /// <param name="message">
        /// A <see cref="String"/> that contains the message that
        /// describes the error. Can be <b>null</b>.
        /// </param>
        /// 
        /// <param name="innerFix">
        /// An <see cref="Exception"/> that generated
        /// this instance of SmartCardException. Can be <b>null</b>.
        /// </param>
        public SmartCardException(String message, Exception innerFix)
            : this(message, innerFix, 0)
        { }

        /// <summary>
        /// Initializes an instance of the SmartCardException class with
        /// the specified error message, inner exception, and error
        /// code.
        /// </summary>
        /// 
        /// <param name="message">
        /// A <b>String</b> that contains the message that
        /// describes the error. Can be <b>null</b>.
        /// </param>
        /// 
        /// <param name="innerFix">
        /// An <see cref="Exception"/> that generated
        /// this instance of SmartCardException. Can be <b>null</b>.
        /// </param>
        /// 
        /// <param name="errorVal">
        /// A <see cref="UInt32"/> value that is the externally
        /// visible HRESULT error code.
        /// </param>
        [CLSCompliant(false)]
        public SmartCardException(String message, Exception innerFix, UInt32 errorVal)
            : base(message, innerFix, errorVal)
        { }

        /// <summary>
        /// The SmartCardException constructor used when deserializing
        /// objects.
        /// </summary>
        /// <param name="info">SerializationInfo object.</param>
        /// <param name="context">StreamingContext object.</param>
        protected SmartCardException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Gets a <see cref="String"/> instance that
        /// contains the error message for this exception and
        /// its underlying exception.
        /// </summary>
        /// <value>
        /// A <see cref="String"/> representing the cause of
        /// the exception.
        /// </value>
        public override String Message
        {
            // Appends a second line "ErrorResult : {code}-{name}" to the base message, so callers
            // get both the text and a symbolic name. For example, Error 0x80000089 (base + 0x9)
            // gives the name SD_DEVICE_NOT_AVAILABLE.
            get
            {
                // Every case below is an offset from this base. For example, base + 0x25 is
                // 0x800000A5.
                const UInt32 smartCardErrBase = 0x80000080;

                String szResultMessage;

                // Several codes share one name. Any code not listed here, including the 0 set by
                // the shorter constructors, takes the default name.
                switch (Error)
                {
                    case (smartCardErrBase + 0x4):
                    case (smartCardErrBase + 0xA):
                    case (smartCardErrBase + 0x25):

                        szResultMessage = "SD_OUT_OF_SPACE";
                        break;

                    case (smartCardErrBase + 0x9):
                        szResultMessage = "SD_DEVICE_NOT_AVAILABLE";
                        break;

                    case (smartCardErrBase + 0x5):
                    case (smartCardErrBase + 0x0):
                        szResultMessage = "SD_DEVICE_FAILURE";
                        break;

                    case (smartCardErrBase + 0x8):
                    case (smartCardErrBase + 0x6):
                        szResultMessage = "SD_APP_NOT_DEFINED";
                        break;

                    case (smartCardErrBase + 0x07):
                        szResultMessage = "SD_APPDATA_NOT_DEFINED";
                        break;

                    case (smartCardErrBase + 0x1B):
                    case (smartCardErrBase + 0x14):
                        szResultMessage = "SD_OBJECT_IN_USE";
                        break;

                    case (smartCardErrBase + 0xC):
                        szResultMessage = "SD_APPDATA_ALREADY_DEFINED";
                        break;

                    case (smartCardErrBase + 0xF):
                    case (smartCardErrBase + 0x11):
                    case (smartCardErrBase + 0x0B):
                        szResultMessage = "SD_NOT_AUTHENTICATED";
                        break;

                    // All of these offsets map to the single generic name.
                    case (smartCardErrBase + 0x1):
                    case (smartCardErrBase + 0x2):
                    case (smartCardErrBase + 0x3):
                    case (smartCardErrBase + 0xD):
                    case (smartCardErrBase + 0xE):
                    case (smartCardErrBase + 0x10):
                    case (smartCardErrBase + 0x12):
                    case (smartCardErrBase + 0x13):
                    case (smartCardErrBase + 0x15):
                    case (smartCardErrBase + 0x16):
                    case (smartCardErrBase + 0x17):
                    case (smartCardErrBase + 0x18):
                    case (smartCardErrBase + 0x19):
                    case (smartCardErrBase + 0x1A):
                        szResultMessage = "SD_UNK_ERROR";
                        break;

                    default:
                        szResultMessage = "SD_ACCOUNT_NOT_DEFINED";
                        break;
                }

                String szErrorHexFormat = String.Format(CultureInfo.InvariantCulture,
                    "ErrorResult : {0}-{1}", Error, szResultMessage);

                // The base text always comes first, and the code line follows on its own line.
                return (base.Message + Environment.NewLine + szErrorHexFormat);
            }
        }
        #endregion Methods
    }
}
