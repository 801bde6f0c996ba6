using System;
using System.Collections;
using System.Collections.Generic;

namespace XgDriverIf
{
    /// <summary>
    /// Events for Port List changes
    /// </summary>
    public enum XgPortEventAction
    {
        /// <summary>
        /// A port was added
        /// </summary>
        XG_PORT_EVENT_ADDED,

        /// <summary>
        /// A port was removed
        /// </summary>
        XG_PORT_EVENT_REMOVED
    };

    /// <summary>
    /// Delegate for the XG_PORT_LIST_CHANGED event
    /// </summary>
    /// <param name="device">
    /// Port that has changed
    /// </param>
    /// <param name="action">
    /// XgPortEventAction enumeration value:
    /// <see cref="XgPortEventAction"/>
    /// </param>
    public delegate void XgPortListChanged(ref XgPort device, XgPortEventAction action);

    /// <summary>
    /// Abstract class that represents the Port Factory object. This object
    /// is resonsible for finding available ports, creating Port objects, and
    /// for opening port drivers on those ports.
    /// </summary>
    public abstract class XgPortFactory
    {
        /// <summary>
        /// ArrayList that holds Port objects. Gets populated within "SubclassQueryPorts()" call.
        /// </summary>
        protected ArrayList portList;
        /// <summary>
        /// Stays XGPORT_INVALID only until the constructor assigns the type the subclass passes in.
        /// </summary>
        protected XgPortType portType = XgPortType.XGPORT_INVALID;

        protected XgPortFactory(XgPortType type)
        {
            portList = new ArrayList(0);
            portType = type;
        }

        protected abstract XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver);
        protected abstract XgDriverError SubclassQueryPorts();
        protected abstract XgDriverError SubclassPortClosed(XgPortDriver port);

        public XgPortType PortType
        {
            get
            {
                return portType;
            }
        }

        /// <summary>
        /// Event source change in port list
        /// </summary>
        public event XgPortListChanged ChangeEvent;

        /// <summary>
        /// Get the list of ports for this port type
        /// </summary>
        public ArrayList Ports
        {
            get
            {
                // Every read of Ports rescans first, so the returned list reflects the latest
                // SubclassQueryPorts result; a failed scan is not reported here and the previous
                // list contents are returned.
                QueryPorts();

                return portList;
            }
        }

        /// <summary>
        /// Open the port and allocate a port driver object
        /// </summary>
        /// <param name="port">
        /// Port object, probably from the portList in "Ports", that describes a port.
        /// </param>
        /// <param name="portDriver">
        /// Port driver for the opened port or null if an error occurs.
        /// </param>
        /// <returns>
        /// XgDriverError.XGDEV_SUCCESS on success.
        /// </returns>
        public XgDriverError Open(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError ret = XgDriverError.XGDEV_NO_DEVICE;

            // An already open port is refused before the lock is taken, so this check can race
            // with another caller opening the same port.
            if (port.Open)
            {
                ret = XgDriverError.XGDEV_DEVICE_OPEN;
            }
            else
            {
                // The lock on this serializes opening with QueryPorts and PortClosed, so portList
                // cannot be rebuilt while membership is checked and the subclass opens.
                lock (this)
                {
                    try
                    {
                        // Only ports found by the last scan can be opened; Contains uses
                        // XgPort.Equals, so a separate object with the same type and ToString text
                        // also matches. Otherwise ret stays XGDEV_NO_DEVICE.
                        if ((portList != null) && (portList.Count > 0) && portList.Contains(port))
                        {
                            ret = SubclassOpen(port, ref portDriver);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("XgPortFactory::Open failed");
                        Console.WriteLine("ERR: " + e.Message);
                    }
                }

                // Any driver left behind by a failed or throwing open is closed here, outside the
                // lock; portDriver itself is not set back to null.
                if ((ret != XgDriverError.XGDEV_SUCCESS) && (portDriver != null))
                {
                    portDriver.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Scan the system for ports, create port objects for each and 
        /// populate the  "portList" member. Valid port list can then be obtained
        /// with th "Ports" property.
        /// </summary>
        protected XgDriverError QueryPorts()
        {
            XgDriverError ret = XgDriverError.XGDEV_NO_DEVICE;

            lock (this)
            {
                try
                {
                    // Exceptions from the subclass are swallowed, and the caller then sees
                    // XGDEV_NO_DEVICE.
                    ret = SubclassQueryPorts();
                }
                catch (Exception e)
                {
                    Console.WriteLine("XgPortFactory::QueryPorts failed");
                    Console.WriteLine("ERR: " + e.Message);
                }
            }

            return ret;
        }

        public XgDriverError PortClosed(XgPortDriver port)
        {
            XgDriverError ret = XgDriverError.XGDEV_NO_DEVICE;

            lock (this)
            {
                try
                {
                    // Drivers report their close here so the subclass can update its own state
                    // under the same lock used by Open and QueryPorts.
                    ret = SubclassPortClosed(port);
                }
                catch (Exception e)
                {
                    Console.WriteLine("XgPortFactory::PortClosed failed");
                    Console.WriteLine("ERR: " + e.Message);
                }
            }

            return ret;
        }

        /// <summary>
        /// This notifies the system that a connected port has been added
        /// </summary>
        /// <param name="device">
        /// Port object to be added
        /// </param>
        protected void RaiseDeviceAddedEvent(XgPort device)
        {
            // The handler list is read twice, so a subscriber removed on another thread between
            // the test and the call can cause a null reference.
            if (ChangeEvent != null)
            {
                // Handlers receive a ref to this method's local copy, so replacing the port in a
                // handler does not reach the caller.
                ChangeEvent(ref device, XgPortEventAction.XG_PORT_EVENT_ADDED);
            }
        }

        /// <summary>
        /// This notifies the system that a connected port has been removed
        /// </summary>
        /// <param name="device">
        /// Port object to be removed
        /// </param>
        protected void RaiseDeviceRemovedEvent(XgPort device)
        {
            if (ChangeEvent != null)
            {
                ChangeEvent(ref device, XgPortEventAction.XG_PORT_EVENT_REMOVED);
            }
        }
    }
}
