using System;
using USBIOCOMLib;

namespace TorteMex.FillLoaderEngine
{
    public partial class USBTransport
    {
        /// <summary>
        /// Readies the device opened by the constructor for traffic: sets its configuration, binds
        /// the first IN endpoint of the interface found to the in pipe and the first OUT endpoint
        /// to the out pipe, and attaches the driver's completion callbacks. False when the device
        /// did not open, has no usable interface, or the driver refuses a step.
        /// </summary>
        public bool Configure()
        {
            int usbRetVal = 0;
            bool inBound = false;
            bool outBound = false;

            // ExtractConfig only runs, and leaves an interface, when both pipes opened.
            if (m_ifcDesc == null || m_configurationValue == 0xFF)
            {
                return false;
            }

            usbPipeOut.SetConfiguration(m_configurationValue, out usbRetVal);

            for (int endpIx = 0; usbRetVal == 0 && endpIx < m_ifcDesc.NumberOfEndpoints; endpIx++)
            {
                byte addr = m_ifcDesc.GetEndpoint(endpIx).Address;
                if ((addr & USBEndpointDescriptor.ADDR_IN_MSK) != 0 && !inBound)
                {
                    usbPipeIn.Bind(addr, out usbRetVal);
                    inBound = true;
                }
                else if ((addr & USBEndpointDescriptor.ADDR_IN_MSK) == 0 && !outBound)
                {
                    usbPipeOut.Bind(addr, out usbRetVal);
                    outBound = true;
                }
            }

            if (usbRetVal != 0 || !inBound || !outBound)
            {
                return false;
            }

            usbPipeIn.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(ReadComplete);
            usbPipeOut.WriteComplete += new _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(WriteComplete);
            usbPipeOut.WriteStatusAvailable += new _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(WriteStatusAvailable);
            return true;
        }

        /// <summary>
        /// Releases the device: unbinds and closes both pipes.
        /// </summary>
        public void Unconfigure()
        {
            int wkUSBRetVal = 0;

            if (usbPipeIn != null)
            {
                usbPipeIn.ReadComplete -= new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(ReadComplete);
                usbPipeIn.Unbind(out wkUSBRetVal);
                usbPipeIn.CloseDevice();
            }
            if (usbPipeOut != null)
            {
                usbPipeOut.WriteComplete -= new _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(WriteComplete);
                usbPipeOut.WriteStatusAvailable -= new _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(WriteStatusAvailable);
                usbPipeOut.CyclePort(out wkUSBRetVal);
                usbPipeOut.Unbind(out wkUSBRetVal);
                usbPipeOut.CloseDevice();
            }
        }
    }
}
