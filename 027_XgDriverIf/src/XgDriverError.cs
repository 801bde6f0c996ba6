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
        XGDEV_DEMO_EXPIRED
    };
}
