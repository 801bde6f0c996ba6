using System;
using System.Threading;
using USBIOCOMLib;
using UsbDescriptors;

namespace XgDriverIf
{
    /// <summary>
    /// Opening of the Unity-XG USB port driver.
    /// </summary>
    public partial class XgUsbPortDriver
    {
        /// <summary>
        /// Open the USB device of the port: one driver handle for the control and IN endpoints,
        /// one for the OUT endpoint, in the first supported configuration, then start reading.
        /// </summary>
        /// <param name="port">The XgUsbPort to open.</param>
        /// <returns>XGDEV_SUCCESS, or XGDEV_OPEN_FAIL on a driver error.</returns>
        public override XgDriverError Open(XgPort port)
        {
            XgDriverError retVal = XgDriverError.XGDEV_OPEN_FAIL;
            UsbInterfaceDescriptor ifcDesc = null;
            int err = 0;

            if (IsOpen)
            {
                Close();
            }

            if (port == null || port.PortType != XgPortType.USB)
            {
                return XgDriverError.XGDEV_WRONG_TYPE;
            }

            usbPipeIn = new USBIOInterface3Class();
            usbPipeOut = new USBIOInterface3Class();

            usbPipeIn.OpenDevice(((XgUsbPort)port).Index, out err);
            if (err == 0)
            {
                usbPipeOut.OpenDevice(((XgUsbPort)port).Index, out err);
            }

            if (err == 0)
            {
                byte cfgIx = ExtractConfig(ref ifcDesc);
                if (cfgIx == 0xff)
                {
                    err = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_CONFIGURATION_DESCRIPTOR;
                }
                else
                {
                    usbPipeOut.SetConfiguration(cfgIx, out err);
                }
            }

            // Bind the first IN endpoint to the IN pipe and the first OUT endpoint to the OUT pipe.
            bool inBound = false;
            bool outBound = false;
            for (int endpIx = 0; err == 0 && endpIx < ifcDesc.NumberOfEndpoints; endpIx++)
            {
                byte addr = ifcDesc.GetEndpoint(endpIx).Address;
                if ((addr & UsbEndpointDescriptor.ADDR_IN_MSK) != 0 && !inBound)
                {
                    usbPipeIn.Bind(addr, out err);
                    inBound = true;
                }
                else if ((addr & UsbEndpointDescriptor.ADDR_IN_MSK) == 0 && !outBound)
                {
                    usbPipeOut.Bind(addr, out err);
                    outBound = true;
                }
            }
            if (err == 0 && !(inBound && outBound))
            {
                err = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_PIPE_NOT_FOUND;
            }

            if (err == 0)
            {
                usbPipeIn.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(ReadComplete);
                usbPipeOut.WriteComplete += new _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(WriteComplete);
                usbPipeOut.WriteStatusAvailable += new _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(WriteStatusAvailable);

                writeErr = 0;
                xferId = 0;
                stopReading = false;
                readThread = new Thread(threadExec);
                readThread.Name = "XG USB Read Thread";
                readThread.IsBackground = true;
                readThread.Start(this);

                ActivePort = port;
                ActivePort.Open = true;
                retVal = XgDriverError.XGDEV_SUCCESS;
            }
            else
            {
                Console.WriteLine("XgUsbPortDriver::Open failed: " + usbPipeIn.ErrorText(err));
                usbPipeOut.CloseDevice();
                usbPipeIn.CloseDevice();
            }

            return retVal;
        }
    }
}
