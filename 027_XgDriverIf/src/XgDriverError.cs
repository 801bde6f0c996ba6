namespace XgDriverIf
{
    /// <summary>
    /// Results of operations in XgPortFactory or XgPortDriver
    /// </summary>
    public enum XgDriverError
    {
        /// <summary>
        /// Success
        /// </summary>
        XGDEV_SUCCESS,

        /// <summary>
        /// Unable to scan the ports in the system
        /// </summary>
        XGDEV_QUERY_FAIL,
        
        /// <summary>
        /// Device port is already open
        /// </summary>
        XGDEV_DEVICE_OPEN,

        /// <summary>
        /// No device
        /// </summary>
        XGDEV_NO_DEVICE,
        
        /// <summary>
        /// Device port is nonexistent
        /// </summary>
        XGDEV_NO_SUCH_DEVICE,
        
        /// <summary>
        /// Port selected is the wrong type for this driver
        /// </summary>
        XGDEV_WRONG_TYPE,
        
        /// <summary>
        /// PortObject does not have all the information needed to open the port
        /// </summary>
        XGDEV_BAD_DEVICE,
        
        /// <summary>
        /// General Driver open failure
        /// </summary>
        XGDEV_OPEN_FAIL,
        
        /// <summary>
        /// Port is not open
        /// </summary>
        XGDEV_NOT_OPEN,
        
        /// <summary>
        /// Callback has not been set
        /// </summary>
        XGDEV_NO_CALLBACK,
        
        /// <summary>
        /// Failed to write to port
        /// </summary>
        XGDEV_WRITE_FAIL,
        
        /// <summary>
        /// Failed to read from port
        /// </summary>
        XGDEV_READ_FAIL,

        /// <summary>
        /// Demo time limit expired
        /// </summary>
        XGDEV_DEMO_EXPIRED,

        /// <summary>
        /// A send was stopped by CancelSend or a failed write (serial drivers)
        /// </summary>
        DRIVER_SEND_CANCELED,

        // Names used by the loopback, USB and serial drivers for the same values
        NOERR = XGDEV_SUCCESS,
        NO_ERROR = XGDEV_SUCCESS,
        DRIVER_NO_ERRORS = XGDEV_SUCCESS,
        NODRIVER = XGDEV_NO_DEVICE,
        INVALPORT = XGDEV_WRONG_TYPE,
        INVALPORTTYPE = XGDEV_WRONG_TYPE,
        INVALID_PARAMETER = XGDEV_WRONG_TYPE,
        DRIVER_PORT_NOT_SUPPORTED = XGDEV_WRONG_TYPE,
        ACTPORT = XGDEV_DEVICE_OPEN,
        INVALID_HANDLE = XGDEV_DEVICE_OPEN,
        DRIVER_PORT_INUSE = XGDEV_DEVICE_OPEN,
        PORT_NOT_OPENED = XGDEV_NOT_OPEN,
        COMMUNICATIONS_ERR = XGDEV_WRITE_FAIL,
        DRIVER_SEND_ERROR = XGDEV_WRITE_FAIL,
        DRIVER_INTERFACE_ERROR = XGDEV_QUERY_FAIL,
        DRIVER_INCOMPLETE = XGDEV_OPEN_FAIL
    };
}
