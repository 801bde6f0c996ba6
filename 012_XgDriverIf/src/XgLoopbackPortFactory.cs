using System.Collections;

namespace XgDriverIf
{
    /// <summary>
    /// The LOOPBACK port factory.
    /// </summary>
    public class XgLoopbackPortFactory : XgPortFactory
    {
        public XgLoopbackPortFactory()
            : base(XgPortType.LOOPBACK)
        {
        }
        
        /// <summary>
        /// Queries the ports which are available.
        /// </summary>
        /// <returns>An error code</returns>
        protected override XgDriverError SubclassQueryPorts()
        {
            XgDriverError retVal = XgDriverError.NOERR;

            // The list always holds exactly one loopback port and is rebuilt on every query.
            portList = new ArrayList(0);
            portList.Add(new XgLoopbackPort());

            return retVal;
       }

        /// <summary>
        /// Open the specified port.
        /// </summary>
        /// <param name="port">The port to be opened.</param>
        /// <param name="portDriver">The port driver instance</param>
        /// <returns>An error code</returns>
        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError retVal = XgDriverError.NOERR;

            // INVALPORT here differs from the driver's own INVALPORTTYPE for the same mismatch.
            if (port.PortType != XgPortType.LOOPBACK)
            {
                retVal = XgDriverError.INVALPORT;
            }
            else if (port.Open)
            {
                // Only one driver may hold a port; a second open while Open is set returns
                // ACTPORT.
                retVal = XgDriverError.ACTPORT;
            }
            else
            {
                portDriver = new XgLoopbackPortDriver(this);
                retVal = portDriver.Open(port);

                if (retVal == XgDriverError.NOERR)
                {
                    // Marks the listed entry too, in case the caller passed an object other than
                    // the one in portList.
                    for (int i = 0; i < portList.Count; i++)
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

            return retVal;
        }

        /// <summary>
        /// Handle a driver notifying us that a port has been closed.
        /// </summary>
        /// <param name="port">The closed port.</param>
        /// <returns>An error code.</returns>
        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            // Close calls this before clearing ActivePort, so IsOpen and ActivePort still refer to
            // the closing port here.
            if (port.IsOpen)
            {
                for (int i = 0; i < portList.Count; i++)
                {
                    if (port.ActivePort == ((XgPort)portList[i]))
                    {
                        ((XgPort)portList[i]).Open = false;
                        break;
                    }
                }

                port.ActivePort.Open = false;
            }

            return XgDriverError.NOERR;
        }
    }
}
