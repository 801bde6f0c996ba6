using System;
using System.Collections;
using USBIOCOMLib;
using UsbDescriptors;

namespace XgDriverIf
{
    /// <summary>
    /// Driver factory class for Unity USB devices.
    /// </summary>
    public partial class XgUsbPortFactory : XgPortFactory
    {
        #region XgPortFactory overrides

        /// <summary>
        /// Driver interface used to enumerate devices; QueryUsbPorts calls through it, so it must
        /// be assigned before any port query or PnP notification runs.
        /// </summary>
        protected USBIOInterface3Class usbEnum;

        /// <summary>
        /// Open the USB driver resource.
        /// </summary>
        /// <returns>Status error code.</returns>
        protected override XgDriverError SubclassQueryPorts()
        {
            // USB doesn't support user port initiates.
            return XgDriverError.NO_ERROR;
        }

        /// <summary>
        /// List the USB ports available on this system.
        /// </summary>
        /// <returns></returns>
        protected ArrayList QueryUsbPorts()
        {
            // Stays zero if enumeration throws before setting it, so a failed query yields an
            // empty list.
            int numDevicesFound = 0;
            ArrayList portList = new ArrayList(0);

            // USB driver works off known device GUID.
            try
            {
                // Enumerates by the device GUID; each device found gets an index from zero up to
                // the count minus one.
                usbEnum.EnumerateDevices(XgUsbPort.XG_USB_GUID, out numDevicesFound);

                // Get USB driver device objects
                if (numDevicesFound >= 0)
                {
                    // Each index is what XgUsbPort passes to OpenDevice, so the list order follows
                    // the driver's enumeration order.
                    for (int devIx = 0; devIx < numDevicesFound; devIx++)
                    {
                        // The XgUsbPort constructor opens the device to read its descriptors, so
                        // building the list touches every device found.
                        portList.Add(new XgUsbPort(devIx));
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller gets whatever ports were added before the
                // exception, possibly none.
                Console.WriteLine("XgUSBPortFactory->QueryPorts failed");
                Console.WriteLine("ERR: " + e.Message);
            }

            // Returns a fresh list each call; it is separate from the factory's portList until a
            // caller merges them.
            return portList;
        }

        /// <summary>
        /// Open the USB port supplied.
        /// </summary>
        /// <param name="port">The port to open.</param>
        /// <param name="portDriver">The driver to return.</param>
        /// <returns>Error code.</returns>
        protected override XgDriverError SubclassOpen(XgPort port, ref XgPortDriver portDriver)
        {
            XgDriverError retVal = XgDriverError.NO_ERROR;

            // Only USB ports are accepted; the cast to XgUsbPort below relies on this check
            // running first.
            if (port.PortType != XgPortType.USB)
            {
                retVal = XgDriverError.INVALID_PARAMETER;
            }
            else if (port.Open || ((XgUsbPort)port).InUse)
            {
                // A port already open here, or one another process holds (InUse), is refused
                // before any driver object is created.
                retVal = XgDriverError.INVALID_HANDLE;
            }
            else
            {
                // The driver keeps this factory so that its Close can call back into PortClosed.
                portDriver = new XgUsbPortDriver(this);

                retVal = portDriver.Open(port);

                if (retVal == XgDriverError.NO_ERROR)
                {
                    // The caller's port may be a different object from the one in portList, so
                    // they are matched by display string (product plus serial) and both are marked
                    // open.
                    for (int portCtr = 0; portCtr < portList.Count; portCtr++)
                    {
                        if (port.ToString() == portList[portCtr].ToString())
                        {
                            ((XgPort)portList[portCtr]).Open = true;
                            break;
                        }
                    }

                    // Marked open only after the driver opened successfully; a failed Open leaves
                    // both flags unchanged.
                    port.Open = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// A port has been closed.
        /// </summary>
        /// <param name="port">The port driver being closed.</param>
        /// <returns>Error code.</returns>
        protected override XgDriverError SubclassPortClosed(XgPortDriver port)
        {
            // A driver that never opened has no ActivePort to match, so nothing is cleared for it.
            if (port.IsOpen)
            {
                for (int portCtr = 0; portCtr < portList.Count; portCtr++)
                {
                    // Matches by display string, as SubclassOpen does, so both the listed copy and
                    // the driver's port get their Open flag cleared.
                    if (port.ActivePort.ToString() == portList[portCtr].ToString())
                    {
                        ((XgPort)portList[portCtr]).Open = false;
                        break;
                    }
                }

                port.ActivePort.Open = false;
            }

            return XgDriverError.NO_ERROR;
        }

        /// <summary>
        /// UsbPnP device has been added.
        /// </summary>
        /// <param name="usbio"></param>
        protected void PnPAddNotification(object usbio)
        {
            // Get the current list of USB peripherals
            ArrayList currUsbPorts = QueryUsbPorts();

            // Remove from the addition list any ones already reported as previously opened...
            int scanIx = 0;
            // The index advances only when nothing is removed, because RemoveAt shifts the next
            // item down to scanIx. A null entry would stop scanIx from advancing, so QueryUsbPorts
            // must never add null.
            while (scanIx < currUsbPorts.Count)
            {
                if (currUsbPorts[scanIx] != null)
                {
                    // Contains uses XgUsbPort.Equals, which compares device paths, so a device
                    // already listed is not reported again.
                    if (portList.Contains(currUsbPorts[scanIx]))
                    {
                        currUsbPorts.RemoveAt(scanIx);
                    }
                    else
                    {
                        scanIx++;
                    }
                }
            }

            // If anything was left on the list...
            if (currUsbPorts.Count > 0)
            {
                // Add the newly added to the system list
                portList.AddRange(currUsbPorts);

                // Report the newly added devices to the registered client
                scanIx = 0;
                // Events are raised only after portList holds the new ports, so handlers see an
                // up-to-date list.
                for (; scanIx < currUsbPorts.Count; scanIx++)
                {
                    RaiseDeviceAddedEvent((XgPort)currUsbPorts[scanIx]); // event to report USB attach
                }
            }
        }

        /// <summary>
        /// UsbPnP device has been removed.
        /// </summary>
        /// <param name="usbio"></param>
        protected void PnPRemoveNotification(object usbio)
        {
            // Get the current list of USB peripherals
            ArrayList currUsbPorts = QueryUsbPorts();

            // Copy the full port list.
            ArrayList removedPorts = new ArrayList(portList);

            // Remove any still in the port list
            int portIx = 0;
            // Starts from a copy of every known port and strips those still present; what remains
            // has been unplugged. The same null rule as the add scan applies.
            while (portIx < removedPorts.Count)
            {
                if (removedPorts[portIx] != null)
                {
                    // Compares by device path through Equals. A port that failed to open has an
                    // empty path, so all such ports count as equal.
                    if (currUsbPorts.Contains(removedPorts[portIx]))
                    {
                        removedPorts.RemoveAt(portIx);
                    }
                    else
                    {
                        portIx++;
                    }
                }
            }

            // If ports were removed...
            if (removedPorts.Count > 0)
            {
                // Find the port in the port list and report it removed.
                portIx = 0;
                for (; portIx < removedPorts.Count; portIx++)
                {
                    // Each port is dropped from portList before its removal event is raised.
                    portList.Remove(removedPorts[portIx]);
                    RaiseDeviceRemovedEvent((XgPort)removedPorts[portIx]);
                }
            }
        }
        #endregion
    }
}
