namespace SecurityDevice
{
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// This class defines errors that occur when manipulating the
    /// objects (keys, passwords, data) held on the security device.
    /// The error value is one of the ErrorCode values.
    /// </summary>
    [Serializable]
    public class SecurityObjectException : SecurityDeviceException
    {
        #region Constructors

        /// <summary>
        /// Creates and initializes a new instance of a SecurityObjectException
        /// class with the specified error message, inner exception and error code.
        /// </summary>
        /// 
        /// <param name="message">
        /// A <b>String</b> that contains the message that
        /// describes the error. Can be <b>null</b>.
        /// </param>
        /// 
        /// <param name="innerFix">
        /// An <see cref="Exception"/> that generated
        /// this instance of SecurityObjectException. Can be <b>null</b>.
        /// </param>
        /// 
        /// <param name="errorVal">
        /// A <see cref="UInt32"/> value that is the error code.
        /// </param>
        [CLSCompliant(false)]
        public SecurityObjectException(String message, Exception innerFix, UInt32 errorVal)
            : base(message, innerFix, errorVal)
        { }

        /// <summary>
        /// The SecurityObjectException constructor used when deserializing
        /// objects.
        /// </summary>
        /// <param name="info">SerializationInfo object.</param>
        /// <param name="context">StreamingContext object.</param>
        protected SecurityObjectException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion Constructors
    }
}
