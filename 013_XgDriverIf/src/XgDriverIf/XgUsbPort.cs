using System;
using USBIOCOMLib;
using UsbDescriptors;

namespace XgDriverIf
{
    /// <summary>
    /// Definition of an XG-Message Port.
    /// </summary>
    public class XgUsbPort : XgPort
    {
        /// <summary>
        /// USB driver GUID for finding Unity-XG device.
        /// </summary>
        public const string XG_USB_GUID = "{693BEEDD-9767-47d8-8288-6B5FBA744B2B}";

        /// <summary>
        /// Stored product name.
        /// </summary>
        protected string product;

        /// <summary>
        /// Stored serial number.
        /// </summary>
        protected string serial;

        /// <summary>
        /// USB Vendor ID for this USB device.
        /// </summary>
        protected ushort vendorId;

        /// <summary>
        /// USB product ID for this USB device.
        /// </summary>
        protected ushort productId;

        /// <summary>
        /// USB path descriptor.
        /// </summary>
        protected string path;

        /// <summary>
        /// In use flag.
        /// </summary>
        protected bool inUse;

        /// <summary>
        /// USB index of this port.
        /// </summary>
        protected int index = -1; // required by USBIO--naming of a specific port

        /// <summary>
        /// Constructor.
        /// </summary>
        public XgUsbPort() : base(XgPortType.USB)
        {
            // An index of -1 skips the device query, leaving placeholder names and an empty path.
            Initialize();
        }

        /// <summary>
        /// Construct with the specified USB index.
        /// </summary>
        /// <param name="usbIndex"></param>
        public XgUsbPort(int usbIndex) : base(XgPortType.USB)
        {
            index = usbIndex;
            Initialize();
        }

        #region XgUsbPort properties

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public string Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        public string Serial
        {
            get
            {
                return serial;
            }
            set
            {
                serial = value;
            }
        }

        /// <summary>
        /// Counts as in use when another process holds the device, it is configured, or it is open
        /// here.
        /// </summary>
        protected override bool CheckInUse()
        {
            return inUse || Open;
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public ushort VendorId
        {
            get
            {
                return vendorId;
            }
            set
            {
                vendorId = value;
            }
        }

        public ushort ProductId
        {
            get
            {
                return productId;
            }
            set
            {
                productId = value;
            }
        }
        #endregion 

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize()
        {
            int err = 0;

            UsbDeviceDescriptor udd = null;
            UsbStringDescriptor usd = null;
            byte numCfg;

            Array descData = new byte[255];
            int descLen = 255;

            product = "<INVALID>";
            serial = "<INVALID>";
            path = "";
            vendorId = 0;
            productId = 0;

            if (index > -1)
            {
                USBIOInterface3Class usbPipeIn = new USBIOInterface3Class(); // an instance of the driver for control and IN endpoints
                USBIOInterface3Class usbPipeOut = null;

                usbPipeIn.OpenDevice(index, out err);

                // The device is held elsewhere, so it gets fixed placeholder text and no path.
                // Every such port has an empty path, so they all compare equal.
                if (err == -536866784) // device already in use
                {
                    product = "UNITY XG DEVICE";
                    serial = "<IN USE>";
                    inUse = true;
                }
                else if (err == 0)
                {
                    // The device path is the identity that Equals and GetHashCode use.
                    path = usbPipeIn.DevicePathName;

                    usbPipeOut = new USBIOInterface3Class(); // an instance of the driver for the OUT endpoint
                    usbPipeOut.OpenDevice(index, out err);
                }

                if (err == 0)
                {
                    // descLen is in/out and is reset to 255 before each request.
                    usbPipeIn.GetDeviceDescriptor(ref descData, ref descLen, out err); // examine the device descriptors which are aggregated amongst all the endpoints.
                    if (err == 0)
                    {
                        udd = new UsbDeviceDescriptor((byte[])descData, descLen);
                    }
                    else
                    {
                        Console.WriteLine("Device Descriptor Error: " + usbPipeIn.ErrorText(err));
                    }

                    // Descriptors are read only when a product string index exists; otherwise the
                    // placeholder text stays.
                    if (udd != null &&
                        udd.ProductStringIndex > 0 &&
                        err == 0)
                    {
                        vendorId = udd.VendorId;
                        productId = udd.ProductId;
                        descLen = 255;
                        usbPipeIn.GetStringDescriptor(ref descData, ref descLen, udd.ProductStringIndex, UsbStringDescriptor.LANGUAGE_ENGLISH, out err);
                        if (err == 0)
                        {
                            usd = new UsbStringDescriptor((byte[])descData, descLen);
                            product = usd.ToString();

                            descLen = 255;
                            usbPipeIn.GetStringDescriptor(ref descData, ref descLen, udd.SerialStringIndex, UsbStringDescriptor.LANGUAGE_ENGLISH, out err);
                        }
                        // Also runs when the product request failed, in which case the failure is
                        // logged here.
                        if (err == 0)
                        {
                            usd = new UsbStringDescriptor((byte[])descData, descLen);
                            serial = usd.ToString();
                        }
                        else
                        {
                            Console.WriteLine("String Descriptor Error: " + usbPipeIn.ErrorText(err));
                        }

                        if (err == 0)
                        {
                            // A non-zero configuration means another client has configured the
                            // device, so it is marked in use.
                            usbPipeIn.GetConfiguration(out numCfg, out err);
                            if (err == 0)
                            {
                                inUse = (numCfg > 0);
                            }
                        }
                    }
                }

                // Both handles are closed before returning; the port keeps only the values it
                // read.
                if (usbPipeOut != null)
                {
                    usbPipeOut.CloseDevice();
                }
                if (usbPipeIn != null)
                {
                    usbPipeIn.CloseDevice();
                }
            }
        }

        /// <summary>
        /// Convert to a string format.
        /// </summary>
        /// <returns>String containing USB port name plus the serial number.</returns>
        public override string ToString()
        {
            // SubclassOpen and SubclassPortClosed match ports by this string, so two devices with
            // the same product and serial are treated as one.
            return product + "(S/N " + serial + ")";
        }

        /// <summary>
        /// Test for equality.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public override bool Equals(object a)
        {
            XgUsbPort devPort = null;
            bool result = false;

            // Equality uses only the device path, so a null or empty path matches any other port
            // with the same path.
            if(a is XgUsbPort)
            {
                devPort = (XgUsbPort)a;

                if(Path == devPort.Path)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Get the hash code for this port.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Consistent with Equals, since equal paths give equal sums. A null path would throw
            // here.
            int hash = (int)PortType;
            string hashKey = Path;

            for (int hashLen = 0; hashLen < hashKey.Length; hashLen++)
            {
                hash += hashKey[hashLen];
            }

            return hash;
        }
    }
}
