using System;

namespace XgDriverIf
{
    public enum XgDeviceStatus
    {
        XGDEV_STATUS_OPENED,
        XGDEV_STATUS_CLOSED,
        XGDEV_STATUS_REMOVED,
        XGDEV_STATUS_WRITE_FAILED,
        XGDEV_STATUS_READ_FAILED,

        // Name used by the USB driver for a removed device
        NOT_READY = XGDEV_STATUS_REMOVED
    }

    /// <summary>
    /// Delegate to hold device event callbacks
    /// </summary>
    /// <param name="ev">
    /// XgDeviceStatus value holding reason for device event
    /// </param>
    public delegate void XgDeviceStatusEvent(XgDeviceStatus ev);

    /// <summary>
    /// Delegate to call on new Rx data. 
    /// </summary>
    /// <param name="data">
    /// Character data array of data buffer
    /// </param>
    /// <param name="bufSize">
    /// Size, in bytes, of data contained in data buffer
    /// </param>
    public delegate void XgDeviceRxData(byte[] data, int bufSize);

    /// <summary>
    /// Abstract class that represents a Port and defines the behavioral requirements 
    /// of all transport drivers (Serial, USB, Bluetooth, etc).
    /// </summary>
    public abstract class XgPortDriver
    {
        private XgPortType portType = XgPortType.XGPORT_INVALID;
        private XgPortFactory portFactory;
        private XgPort activePort;

        /// <summary>
        /// fact is kept so derived drivers can reach their factory, for example to call PortClosed.
        /// </summary>
        protected XgPortDriver(XgPortType type, XgPortFactory fact)
        {
            this.portFactory = fact;
            // A new driver starts closed; IsOpen depends only on activePort being non-null.
            activePort = null;
            portType = type;
        }

        public XgPortType PortType
        {
            get
            {
                return portType;
            }
        }

        /// <summary>
        /// New data from the port driver is reported here.
        /// </summary>
        public event XgDeviceRxData NewRxDataEvent;

        /// <summary>
        /// Event source for Device status events such as "REMOVED", etc
        /// </summary>
        public event XgDeviceStatusEvent DeviceStatusEvent;

        /// <summary>
        /// Port object that is the active port for this driver.  This is null if 
        /// no port is opened.
        /// </summary>
        public XgPort ActivePort
        {
            get
            {
                return activePort;
            }

            // Only derived drivers may set or clear the active port, which is how they mark
            // opening and closing.
            protected set
            {
                activePort = value;
            }
        }

        /// <summary>
        /// This indicates whether the port is open
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Being open means an active port is assigned, independent of XgPort.Open.
                return !(activePort == null);
            }
        }
        
        protected XgPortFactory PortFactory
        {
            get
            {
                return portFactory;
            }
        }

        /// <summary>
        /// Open the port and prepare the receipt of data.  This includes setting up
        /// of any receive or transmit buffers as well as allocating and setting up the
        /// port driver itself.
        /// </summary>
        /// <param name="port">
        /// Port object that holds information about the port to open.
        /// </param>
        public abstract XgDriverError Open(XgPort port);

        /// <summary>
        /// Close the open port and release any resources associated with the driver,
        /// buffers and port driver.
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Send a data packet out the transport
        /// </summary>
        /// <param name="data">
        /// Data array holding packet data.
        /// </param>
        /// <returns>
        /// XgDriverError.XGDEV_SUCCESS on success.
        /// </returns>
        public abstract XgDriverError SendData(byte[] data);

        /// <summary>
        /// Stop the send in progress
        /// </summary>
        public abstract void CancelSend();

        /// <summary>
        /// Report new Rx data to the NewRxDataEvent subscribers.
        /// </summary>
        protected virtual XgDriverError NewRxData(byte[] data, int bufSize)
        {
            // This default is returned when the driver is open but nobody is subscribed, so
            // received data is dropped and not queued.
            XgDriverError ret = XgDriverError.XGDEV_NO_CALLBACK;

            // Data arriving after close is rejected with XGDEV_NOT_OPEN and subscribers are not
            // called.
            if (!IsOpen)
            {
                ret = XgDriverError.XGDEV_NOT_OPEN;
            }
            else if (NewRxDataEvent != null)
            {
                // Subscribers run on the caller's thread; bufSize may be less than data.Length, so
                // only the first bufSize bytes are valid.
                NewRxDataEvent(data, bufSize);
                ret = XgDriverError.XGDEV_SUCCESS;
            }

            return ret;
        }

        /// <summary>
        /// Report Device events to call back if it has been set.
        /// </summary>
        protected void ReportDeviceEvent(XgDeviceStatus ev)
        {
            // Status events are skipped silently when there are no subscribers; no result is
            // returned, unlike NewRxData.
            if (DeviceStatusEvent != null)
            {
                DeviceStatusEvent(ev);
            }
        }
    }
}
