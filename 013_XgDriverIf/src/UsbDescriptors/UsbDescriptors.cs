using System;

namespace UsbDescriptors
{
    #region UsbDescriptorType

    /// <summary>
    /// USB descriptor types.
    /// </summary>
    public enum UsbDescriptorType
    {
        /// <summary>
        /// Values match the bDescriptorType codes in the USB specification; a descriptor's byte 1
        /// is checked against them.
        /// </summary>
        USB_DESC_DEVICE = 0x01,
        USB_DESC_CONFIGURATION =    0x02,
        USB_DESC_STRING =           0x03,
        USB_DESC_INTERFACE =        0x04,
        USB_DESC_ENDPOINT =         0x05,
        USB_DESC_DEVICE_QUALIFIER = 0x06,
        USB_DESC_OTHER_SPEED =      0x07,
        USB_DESC_INTERFACE_POWER =  0x08
    };
    #endregion

    #region UsbBaseDescriptor

    /// <summary>
    /// Base class for USB standard descriptor classes.
    /// </summary>
    public abstract class UsbBaseDescriptor
    {
        /// <summary>
        /// Offset within a descriptor array where the descriptor length can be found.
        /// </summary>
        public const int LENGTH_OFST = 0;

        /// <summary>
        /// Length of the data in the descriptor array that contains the descriptor length.
        /// </summary>
        public const int LENGTH_LEN = 1;

        /// <summary>
        /// Offset within a descriptor array where the descriptor type can be found.
        /// </summary>
        public const int DESC_TYPE_OFST = 1;

        /// <summary>
        /// Length of the data in the descriptor array that contains the descriptor type.
        /// </summary>
        public const int DESC_TYPE_LEN = 1;

        /// <summary>
        /// Contents of the descriptor data.
        /// </summary>
        protected byte[] descriptor;

        /// <summary>
        /// Length of the descriptor information.
        /// </summary>
        protected int descLength;

        /// <summary>
        /// Create a USB standard descriptor.
        /// </summary>
        /// <param name="descType">The type of descriptor.</param>
        /// <param name="descData">Descriptor contents.</param>
        /// <param name="descLen">Length of the data.</param>
        public UsbBaseDescriptor(
            UsbDescriptorType descType,
            byte[] descData,
            int descLen)
        {
            // A buffer counts only if it has more than two bytes and byte 1 holds the expected
            // type. Otherwise descLength stays 0 and every field reads as 0.
            if (descData.Length > 2 &&
                descData[1] == (byte)descType)
            {
                descriptor = descData;

                // The usable length is capped at the real array size, so a descLen larger than the
                // buffer cannot push reads past its end.
                if (descData.Length < descLen)
                {
                    descLength = descData.Length;
                }
                else
                {
                    descLength = descLen;
                }
            }
            else
            {
                // The descriptor array stays null here; the extractors never touch it because
                // descLength is 0.
                descLength = 0;
            }
        }

        /// <summary>
        /// Retrieve the defined length of the descriptor.
        /// </summary>
        public byte Length
        {
            get
            {
                return ExtractByte(LENGTH_OFST);
            }
        }

        /// <summary>
        /// Retrieve the type of the descriptor.
        /// </summary>
        public UsbDescriptorType DescriptorType
        {
            get
            {
                return (UsbDescriptorType)ExtractByte(DESC_TYPE_OFST);
            }
        }

        /// <summary>
        /// Extract a 8-bit value at the specified offset within a descriptor.
        /// </summary>
        /// <param name="offset">Offset within the byte array of the data.</param>
        /// <returns></returns>
        protected byte ExtractByte(int offset)
        {
            byte result = 0;

            // Offsets beyond the usable length return 0 rather than throwing.
            if (descLength > offset)
            {
                result = descriptor[offset];
            }

            return result;
        }

        /// <summary>
        /// Extract a 16-bit value at the specified offset within a descriptor.
        /// </summary>
        /// <param name="offset">Offset within the byte array of the data.</param>
        /// <returns>Parsed 16-bit value.</returns>
        protected ushort ExtractUInt16(int offset)
        {
            ushort result = 0;

            // Both bytes must lie inside the usable length. With descLength 9, offset 8 returns 0
            // because offset 9 is missing.
            if (descLength > offset + 1)
            {
                // USB fields are little-endian: bytes 0x34, 0x12 give 0x1234.
                result = (ushort)((descriptor[offset + 1] << 8) +
                    descriptor[offset]);
            }

            return result;
        }
    }
    #endregion

    #region UsbDeviceDescriptor

    /// <summary>
    /// Descriptor for the USB device.
    /// </summary>
    public class UsbDeviceDescriptor : UsbBaseDescriptor
    {
        #region Class constants

        /// <summary>
        /// Offset with the descriptor to find the USB specification number.
        /// </summary>
        public const int BCD_USB_OFST = 2;

        /// <summary>
        /// Length within the descriptor that specifies the USB specification number.
        /// </summary>
        public const int BCD_USB_LEN = 2;

        /// <summary>
        /// Offset within the descriptor to find the device class.
        /// </summary>
        public const int CLASS_OFST = 4;

        /// <summary>
        /// Length within the descriptor that specifies the device class.
        /// </summary>
        public const int CLASS_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the device subclass.
        /// </summary>
        public const int SUBCLASS_OFST = 5;

        /// <summary>
        /// Length within the descriptor that specifies the device subclass.
        /// </summary>
        public const int SUBCLASS_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the device protocol.
        /// </summary>
        public const int PROTOCOL_OFST = 6;

        /// <summary>
        /// Length within the descriptor that specifies the device protocol.
        /// </summary>
        public const int PROTOCOL_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the endpoint zero packet size.
        /// </summary>
        public const int MAX_PACKET_SIZE_OFST = 7;

        /// <summary>
        /// Length within the descriptor that specifies the endpoint zero packet size.
        /// </summary>
        public const int MAX_PACKET_SIZE_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the vendor ID.
        /// </summary>
        public const int VENDOR_OFST = 8;

        /// <summary>
        /// Length within the descriptor that specifies the vendor ID.
        /// </summary>
        public const int VENDOR_LEN = 2;

        /// <summary>
        /// Offset within the descriptor to find the product ID.
        /// </summary>
        public const int PRODUCT_OFST = 10;

        /// <summary>
        /// Length within the descriptor that specifies the product ID.
        /// </summary>
        public const int PRODUCT_LEN = 2;

        /// <summary>
        /// Offset within the descriptor to find the device revision (BCD formatted version).
        /// </summary>
        public const int BCD_DEVICE_OFST = 12;

        /// <summary>
        /// Length within the descriptor that specifies the device revision.
        /// </summary>
        public const int BCD_DEVICE_LEN = 2;

        /// <summary>
        /// Offset within the descriptor to find the manufacturer string descriptor index.
        /// </summary>
        public const int MANUF_STG_IDX_OFST = 14;

        /// <summary>
        /// Length within the descriptor that specifies the manufacturer string descriptor index.
        /// </summary>
        public const int MANUF_STG_IDX_LEN = 1;
        
        /// <summary>
        /// Offset within the descriptor to find the product string descriptor index.
        /// </summary>
        public const int PRODUCT_STG_IDX_OFST = 15;

        /// <summary>
        /// Length within the descriptor that specifies the product string descriptor index.
        /// </summary>
        public const int PRODUCT_STG_IDX_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the serial number string descriptor index.
        /// </summary>
        public const int SERIAL_STG_IDX_OFST = 16;

        /// <summary>
        /// Length within the descriptor that specifies the serial number string descriptor index.
        /// </summary>
        public const int SERIAL_STG_IDX_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the number of configurations available.
        /// </summary>
        public const int NUM_CONFIG_OFST = 17;

        /// <summary>
        /// Length within the descriptor that specifies the number of configurations available.
        /// </summary>
        public const int NUM_CONFIG_LEN = 1;
        #endregion

        /// <summary>
        /// Laid out as the standard 18-byte USB device descriptor. Any field past the returned
        /// length reads as 0.
        /// </summary>
        public UsbDeviceDescriptor(byte[] descData, int descLen) :
            base(UsbDescriptorType.USB_DESC_DEVICE, descData, descLen)
        {
        }

        /// <summary>
        /// BCD coded: 0x0200 means USB 2.00.
        /// </summary>
        public ushort BcdUsbVersion
        {
            get
            {
                return ExtractUInt16(BCD_USB_OFST);
            }
        }

        public byte Class
        {
            get
            {
                return ExtractByte(CLASS_OFST);
            }
        }

        public byte Subclass
        {
            get
            {
                return ExtractByte(SUBCLASS_OFST);
            }
        }

        public byte Protocol
        {
            get
            {
                return ExtractByte(PROTOCOL_OFST);
            }
        }

        public byte MaxPacketSize
        {
            get
            {
                return ExtractByte(MAX_PACKET_SIZE_OFST);
            }
        }

        /// <summary>
        /// A 16-bit little-endian value read from bytes 8 and 9.
        /// </summary>
        public ushort VendorId
        {
            get
            {
                return ExtractUInt16(VENDOR_OFST);
            }
        }

        public ushort ProductId
        {
            get
            {
                return ExtractUInt16(PRODUCT_OFST);
            }
        }

        public ushort BcdDevice
        {
            get
            {
                return ExtractUInt16(BCD_DEVICE_OFST);
            }
        }

        /// <summary>
        /// A value of 0 means no string; callers test for that before asking for the string.
        /// </summary>
        public byte ManufacturerStringIndex
        {
            get
            {
                return ExtractByte(MANUF_STG_IDX_OFST);
            }
        }

        public byte ProductStringIndex
        {
            get
            {
                return ExtractByte(PRODUCT_STG_IDX_OFST);
            }
        }

        public byte SerialStringIndex
        {
            get
            {
                return ExtractByte(SERIAL_STG_IDX_OFST);
            }
        }

        /// <summary>
        /// ExtractConfig asks for configurations 0 to this count minus one.
        /// </summary>
        public byte NumConfigurations
        {
            get
            {
                return ExtractByte(NUM_CONFIG_OFST);
            }
        }
    }
    #endregion

    #region UsbConfigDescriptor

    /// <summary>
    /// USB configuration descriptor class
    /// </summary>
    public class UsbConfigDescriptor : UsbBaseDescriptor
    {
        #region Class constants

        /// <summary>
        /// Offset within the descriptor to find the total length of configuration data
        /// including interface, endpoint, and other data.
        /// </summary>
        public const int TOTAL_LEN_OFST = 2;

        /// <summary>
        /// Length within the descriptor that defines the specification number.
        /// </summary>
        public const int TOTAL_LEN_LEN = 2;

        /// <summary>
        /// The maximum length of the configuration descriptor.
        /// </summary>
        public const int TOTAL_LEN_MAX = 1024;

        /// <summary>
        /// Offset within the descriptor to find the number of interfaces available
        /// from this configuration.
        /// </summary>
        public const int NUM_INTF_OFST = 4;

        /// <summary>
        /// Length within the descriptor that defines the number of interfaces available.
        /// </summary>
        public const int NUM_INTF_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the configuration value to pass to
        /// set configuration.
        /// </summary>
        public const int CONFIG_VAL_OFST = 5;

        /// <summary>
        /// Length within the descriptor that defines config value.
        /// </summary>
        public const int CONFIG_VAL_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the string descriptor index of
        /// configuration name.
        /// </summary>
        public const int STG_IDX_OFST = 6;

        /// <summary>
        /// Length within the descriptor that defines the string descriptor index.
        /// </summary>
        public const int STG_IDX_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the configuration attributes.
        /// </summary>
        public const int ATTRIBUTES_OFST = 7;

        /// <summary>
        /// Length within the descriptor that specifies attributes.
        /// </summary>
        public const int ATTRIBUTES_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the maximum power used by the device.
        /// </summary>
        public const int MAX_POWER_OFST = 8;

        /// <summary>
        /// Length within the descriptor that specifies the maximum device power.
        /// </summary>
        public const int MAX_POWER_LEN = 1;
        #endregion

        /// <summary>
        /// Construct the USB configuration descriptor.
        /// </summary>
        /// <param name="descData">Descriptor data read from the device.</param>
        /// <param name="descLen">Length of the descriptor.</param>
        public UsbConfigDescriptor(byte[] descData, int descLen) :
            base(UsbDescriptorType.USB_DESC_CONFIGURATION, descData, descLen)
        {
        }

        /// <summary>
        /// Retrieve the specified interface defined by this configuration.
        /// </summary>
        /// <param name="index">The index of the interface to retrieve. If the index
        /// is invalid then a null interface is returned.</param>
        /// <returns></returns>
        public UsbInterfaceDescriptor GetInterface(int index)
        {
            // Returns an interface built from an empty buffer instead of null when nothing is
            // found, so callers can read its fields and get zeros.
            UsbInterfaceDescriptor intfDesc = null;
            UsbEndpointDescriptor endpDesc = null;
            byte[] descData = null;
            // Starts at -1 so the first interface section found becomes index 0.
            int curIntf = -1;
            int nextSect = 0;
            // Parsing starts at the configuration header, whose length is byte 0; each later
            // section's length is its own byte 0.
            int sectLen = Length;
            int sectType = 0;

            int endpIx = 0;

            // An index at or beyond the interface count skips parsing and falls through to the
            // empty result.
            if (index < NumberOfInterfaces)
            {
                // Stops at the interface section whose count matches the requested index. A zero
                // section length also ends the walk, so a bad length
                // byte cannot loop forever.
                while ((sectType != (byte)UsbDescriptorType.USB_DESC_INTERFACE ||         // Find the next interface
                       curIntf != index) &&
                       sectLen != 0 &&
                       (nextSect + sectLen) < descLength &&
                       (nextSect + sectLen) < TotalLength)
                {
                    // The walk is bounded by both the bytes held and the declared total length,
                    // whichever is smaller.
                    nextSect += sectLen; // Jump to the next section in the configuration
                    sectLen = ExtractByte(nextSect);
                    sectType = ExtractByte(nextSect + 1);
                    if (sectType == (byte)UsbDescriptorType.USB_DESC_INTERFACE)
                    {
                        curIntf++;
                    }
                }

                // The whole interface section must lie inside the buffer before it is copied.
                if (curIntf == index && sectType == (byte)UsbDescriptorType.USB_DESC_INTERFACE &&
                    (nextSect + sectLen) <= descLength) // If the current section is interface...
                {
                    descData = new byte[sectLen]; // Extract the interface data
                    Array.Copy(descriptor, nextSect, descData, 0, sectLen);

                    intfDesc = new UsbInterfaceDescriptor(descData, sectLen);

                    // Seeded with the endpoint type so the loop runs at least once.
                    sectType = (byte)UsbDescriptorType.USB_DESC_ENDPOINT;
                    // Collects endpoint sections that follow the interface, up to its declared
                    // count. Other sections are skipped; the walk stops at the next interface.
                    while (sectType != (byte)UsbDescriptorType.USB_DESC_INTERFACE && 
                        endpIx < intfDesc.NumberOfEndpoints &&
                        sectLen != 0 &&
                        (nextSect + sectLen) < descLength &&
                        (nextSect + sectLen) < TotalLength) // For each endpoint of the interface...
                    {
                        nextSect += sectLen;
                        sectLen = ExtractByte(nextSect);
                        sectType = ExtractByte(nextSect + 1);
                        // An endpoint section that runs past the buffer is skipped without
                        // counting.
                        if (sectType == (byte)UsbDescriptorType.USB_DESC_ENDPOINT &&
                            (nextSect + sectLen) <= descLength)
                        {
                            descData = new byte[sectLen]; // Extract the endpoint data
                            Array.Copy(descriptor, nextSect, descData, 0, sectLen);

                            endpDesc = new UsbEndpointDescriptor(descData, sectLen);

                            intfDesc.AddEndpoint(endpDesc);

                            endpIx++;
                        }
                    }
                }
            }
            
            if (intfDesc == null)
            {
                // If sections were copied but none matched, descData holds the last section, and
                // the base constructor rejects it unless its type byte is interface.
                if (descData == null)
                {
                    descData = new byte[0];
                }

                intfDesc = new UsbInterfaceDescriptor(descData, descData.Length);
            }

            return intfDesc;
        }

        /// <summary>
        /// Retrieve the total length of the configuration and sub-descriptors.
        /// </summary>
        public ushort TotalLength
        {
            get
            {
                // A 16-bit total covering the configuration and all nested interface and endpoint
                // descriptors.
                return ExtractUInt16(2);
            }
        }

        /// <summary>
        /// Retrieve the number of interfaces available under this configuration.
        /// </summary>
        public byte NumberOfInterfaces
        {
            get
            {
                return ExtractByte(4);
            }
        }

        /// <summary>
        /// Retrieve the value to be passed to USB set configuration.
        /// </summary>
        public byte ConfigurationValue
        {
            get
            {
                return ExtractByte(5);
            }
        }

        /// <summary>
        /// Retrieve the string description index
        /// </summary>
        public byte StringIndex
        {
            get
            {
                return ExtractByte(6);
            }
        }

        /// <summary>
        /// Standard bmAttributes byte, returned as read without decoding.
        /// </summary>
        public byte Attributes
        {
            get
            {
                return ExtractByte(7);
            }
        }

        /// <summary>
        /// Standard bMaxPower byte, read raw; per the USB specification it is in 2 mA units.
        /// </summary>
        public byte MaxPower
        {
            get
            {
                return ExtractByte(8);
            }
        }
    }
    #endregion

    #region UsbInterfaceDescriptor

    /// <summary>
    /// USB interface descriptor class
    /// </summary>
    public class UsbInterfaceDescriptor : UsbBaseDescriptor
    {
        #region Class constants

        /// <summary>
        /// Offset within the descriptor to find the interface number.
        /// </summary>
        public const int INTF_NUM_OFST = 2;

        /// <summary>
        /// Length within the descriptor that defines the interface number.
        /// </summary>
        public const int INTF_NUM_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the alternate setting number.
        /// </summary>
        public const int ALT_SETTG_OFST = 3;

        /// <summary>
        /// Length within the descriptor that alternate setting interface number.
        /// </summary>
        public const int ALT_SETTG_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the number of endpoints
        /// provided by the interface.
        /// </summary>
        public const int NUM_ENDP_OFST = 4;

        /// <summary>
        /// Length within the descriptor that defines the number of endpoints.
        /// </summary>
        public const int NUM_ENDP_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the interface class.
        /// </summary>
        public const int CLASS_OFST = 5;

        /// <summary>
        /// Length within the descriptor that defines the interface class.
        /// </summary>
        public const int CLASS_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the interface subclass.
        /// </summary>
        public const int SUBCLASS_OFST = 6;

        /// <summary>
        /// Length within the descriptor that defines the interface subclass.
        /// </summary>
        public const int SUBCLASS_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the interface protocol.
        /// </summary>
        public const int PROTOCOL_OFST = 7;

        /// <summary>
        /// Length within the descriptor that defines the interface protocol.
        /// </summary>
        public const int PROTOCOL_LEN = 1;

        /// <summary>
        /// Offset with the descriptor to find the string index for the
        /// interface name.
        /// </summary>
        public const int STG_IDX_OFST = 8;

        /// <summary>
        /// Length within the descriptor that defines the index of the 
        /// interface string descriptor.
        /// </summary>
        public const int STG_IDX_LEN = 1;
        #endregion

        /// <summary>
        /// Endpoints associated with this interface.
        /// </summary>
        private UsbEndpointDescriptor[] endpoints;

        /// <summary>
        /// Create a USB interface descriptor.
        /// </summary>
        /// <param name="descData">Descriptor contents.</param>
        /// <param name="descLen">Length of the descriptor.</param>
        public UsbInterfaceDescriptor(byte[] descData, int descLen) :
            base(UsbDescriptorType.USB_DESC_INTERFACE, descData, descLen)
        {
        }

        /// <summary>
        /// Reads byte 2 of the interface section copied out of the configuration data.
        /// </summary>
        public byte InterfaceNumber
        {
            get
            {
                return ExtractByte(INTF_NUM_OFST);
            }
        }

        public byte AlternateSetting
        {
            get
            {
                return ExtractByte(ALT_SETTG_OFST);
            }
        }

        public byte NumberOfEndpoints
        {
            get
            {
                return ExtractByte(NUM_ENDP_OFST);
            }
        }

        /// <summary>
        /// Add an endpoint to the interface descriptor.
        /// This is normally called through configuration descriptor processing.
        /// </summary>
        /// <param name="endpoint">The endpoint to add.</param>
        public void AddEndpoint(UsbEndpointDescriptor endpoint)
        {
            // Storage grows one slot at a time and is capped at NumberOfEndpoints; extra endpoints
            // are ignored.
            int arrIx = 0;

            // Create or resize the endpoint storage array
            if (endpoints == null &&
                NumberOfEndpoints > 0)
            {
                endpoints = new UsbEndpointDescriptor[1];
                endpoints[arrIx] = endpoint;
            }
            else if (endpoints.Length < NumberOfEndpoints)
            {
                arrIx = endpoints.Length;
                Array.Resize(ref endpoints, arrIx + 1);
                endpoints[arrIx] = endpoint;
            }
        }

        /// <summary>
        /// Retrieve the endpoint at the specified index.
        /// </summary>
        /// <param name="index">The endpoint index.</param>
        /// <returns>The endpoint. If index is invalid then a null endpoint is
        /// returned.</returns>
        public UsbEndpointDescriptor GetEndpoint(int index)
        {
            // A negative index is not tested here.
            if (endpoints != null &&
                index < endpoints.Length)
            {
                return endpoints[index];
            }
            else
            {
                // An out-of-range index returns an endpoint whose fields all read as 0, not null.
                return new UsbEndpointDescriptor(new byte[0], 0);
            }
        }

        public byte Class
        {
            get
            {
                return ExtractByte(CLASS_OFST);
            }
        }

        public byte Subclass
        {
            get
            {
                return ExtractByte(SUBCLASS_OFST);
            }
        }

        public byte Protocol
        {
            get
            {
                return ExtractByte(PROTOCOL_OFST);
            }
        }

        public byte StringIndex
        {
            get
            {
                return ExtractByte(STG_IDX_OFST);
            }
        }
    }
    #endregion

    #region UsbEndpointDescriptor

    /// <summary>
    /// A standard endpoint descriptor; the high bit of Address (ADDR_IN_MSK) marks an IN endpoint.
    /// </summary>
    public class UsbEndpointDescriptor : UsbBaseDescriptor
    {
        #region Constants

        /// <summary>
        /// Offset within the descriptor to find the endpoint address.
        /// </summary>
        public const int ADDRESS_OFST = 2;

        /// <summary>
        /// Length within the descriptor that defines the endpoint address.
        /// </summary>
        public const int ADDRESS_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the endpoint attributes.
        /// (transfer type and other attributes)
        /// </summary>
        public const int ATTRIBUTES_OFST = 3;

        /// <summary>
        /// Length within the descriptor that defines the endpoint attributes.
        /// </summary>
        public const int ATTRIBUTES_LEN = 1;

        /// <summary>
        /// Offset within the descriptor to find the endpoint maximum packet size.
        /// </summary>
        public const int MAX_PACKET_SIZE_OFST = 4;

        /// <summary>
        /// Length within the descriptor that defines the maximum packet size.
        /// </summary>
        public const int MAX_PACKET_SIZE_LEN = 2;

        /// <summary>
        /// Offset within the descriptor to find the endpoint interval.
        /// </summary>
        public const int INTERVAL_OFST = 6;

        /// <summary>
        /// Length within the descriptor that defines the interval.
        /// </summary>
        public const int INTERVAL_LEN = 1;

        /// <summary>
        /// The bit mask for the In endpoint bit.
        /// </summary>
        public const int ADDR_IN_MSK = 0x80;
        #endregion 


        /// <summary>
        /// Create a USB endpoint descriptor.
        /// </summary>
        /// <param name="descData">Descriptor contents.</param>
        /// <param name="descLen">Length of the descriptor.</param>
        public UsbEndpointDescriptor(byte[] descData, int descLen) :
            base(UsbDescriptorType.USB_DESC_ENDPOINT, descData, descLen)
        {
        }

        /// <summary>
        /// Bit 7 set means device to host; the low bits give the endpoint number.
        /// </summary>
        public byte Address
        {
            get
            {
                return ExtractByte(ADDRESS_OFST);
            }
        }

        public byte Attributes
        {
            get
            {
                return ExtractByte(ATTRIBUTES_OFST);
            }
        }

        /// <summary>
        /// Little-endian: bytes 0x40, 0x00 give 64.
        /// </summary>
        public ushort MaxPacketSize
        {
            get
            {
                return ExtractUInt16(MAX_PACKET_SIZE_OFST);
            }
        }

        public byte Interval
        {
            get
            {
                return ExtractByte(INTERVAL_OFST);
            }
        }
    }
    #endregion

    #region UsbStringDescriptor

    /// <summary>
    /// String descriptor class.
    /// </summary>
    public class UsbStringDescriptor : UsbBaseDescriptor
    {
        /// <summary>
        /// The language ID passed when requesting string descriptors.
        /// </summary>
        public const int LANGUAGE_ENGLISH = 0x0409;

        /// <summary>
        /// Offset within the descriptor to find the beginning of the string.
        /// </summary>
        public const int STRING_OFST = 2;

        /// <summary>
        /// Create a USB string descriptor.
        /// </summary>
        /// <param name="descData">Descriptor contents.</param>
        /// <param name="descLen">Length of the descriptor.</param>
        public UsbStringDescriptor(byte[] descData, int descLen) :
            base(UsbDescriptorType.USB_DESC_STRING, descData, descLen)
        {
        }

        public override string ToString()
        {
            // The declared length must fit inside the usable bytes; otherwise an empty string is
            // returned. Rejected descriptors have a Length of 0, so they also return empty.
            if (Length < STRING_OFST ||
                Length > descLength)
            {
                return "";
            }
            else
            {
                // Text is UTF-16LE after the 2-byte header: Length 10 gives 8 bytes, which is 4
                // characters.
                return System.Text.Encoding.Unicode.GetString(descriptor, STRING_OFST, Length - STRING_OFST);
            }
        }
    }
    #endregion
}
