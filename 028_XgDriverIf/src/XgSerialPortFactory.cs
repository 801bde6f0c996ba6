/*
 * Supplies serial ports and their drivers to the base XgPortFactory. SubclassQueryPorts lists the
 * system's serial port names, SubclassOpen creates and opens an XgSerialPortDriver for a port, and
 * SubclassPortClosed clears the Open flags when a driver closes. The Open flags on portList
 * entries and on passed ports are what keep a port from being opened twice.
 */
using System;
using System.IO.Ports;

namespace XgDriverIf
{
    /// <summary>
    /// Port Factory for Serial Port Port/Driver pairs
    /// </summary>
    public class XgSerialPortFactory : XgPortFactory
    {
        public XgSerialPortFactory()
            : base(XgPortType.SERIAL_PORT)
        {
        }

        /// <summary>
        /// Implements Subclass version of Peripheral binary interface
        /// </summary>
        protected override XgDriverError SubclassQueryPorts()
        {
            XgDriverError error = XgDriverError.DRIVER_NO_ERRORS;
            // Check to make sure serial ports are supported on this system.
            String[] ports = null;
            try
            {
                // The list is rebuilt on every query, so ports that have left the system drop out.
                portList = new System.Collections.ArrayList(0);
                ports = SerialPort.GetPortNames();
                if (ports != null)
                {
                    for (int i = 0; i < ports.Length; ++i)
                    {
                        portList.Add(new XgSerialPort(ports[i]));
                    }
                    // Sorting uses XgSerialPort.CompareTo, which orders by the number after COM,
                    // so COM3 sorts before COM10. Names without COM compare as 255.
                    portList.Sort();
                }
            }
            catch (Exception expt)
            {
                Console.WriteLine("XgSerialPortFactory->QueryPorts failed");
                Console.WriteLine("ERR: " + expt.Message);
                error = XgDriverError.DRIVER_INTERFACE_ERROR;
            }
            return error;
        }

        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError error = XgDriverError.DRIVER_NO_ERRORS;
            if (port.PortType != XgPortType.SERIAL_PORT)
            {
                error = XgDriverError.DRIVER_PORT_NOT_SUPPORTED;
            }
            else
            {
                // A port already marked Open yields DRIVER_PORT_INUSE, and no driver is created.
                if (port.Open == true)
                {
                    error = XgDriverError.DRIVER_PORT_INUSE;
                }
                else
                {
                    // The driver is given this factory so that its Close can report back through
                    // PortClosed.
                    portDriver = new XgSerialPortDriver(this);
                    error = portDriver.Open(port);
                    if (error == XgDriverError.DRIVER_NO_ERRORS)
                    {
                        // Marks the matching list entry as well as the passed port, so portList
                        // also shows the port as in use.
                        for (int i = 0; i < portList.Count; ++i)
                        {
                            if (port == ((XgPort)portList[i]))
                            {
                                ((XgPort)portList[i]).Open = true;
                                break;
                            }
                        }
                        port.Open = true;
                    }
                }
            }
            return error;
        }

        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            // Port flags are reset only for an open driver, and the result is DRIVER_NO_ERRORS in
            // either case.
            if (port.IsOpen)
            {
                for (int i = 0; i < portList.Count; ++i)
                {
                    if (port.ActivePort == ((XgPort)portList[i]))
                    {
                        ((XgPort)portList[i]).Open = false;
                        break;
                    }
                }
                port.ActivePort.Open = false;
            }
            return XgDriverError.DRIVER_NO_ERRORS;
        }
    }
}
