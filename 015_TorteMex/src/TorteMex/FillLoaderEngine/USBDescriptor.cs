/*
 * Wraps raw USB descriptor bytes and reads their fields at fixed offsets. A field reads as 0 when
 * it lies outside the bytes held or when the type byte did not match. The base class checks the
 * type and bounds every read, and each subclass adds the offsets for one kind of descriptor. A
 * configuration descriptor holds the whole configuration buffer. GetInterface walks that buffer by
 * its length bytes to cut out one interface descriptor and attach the endpoint descriptors that
 * follow it. Items that are missing come back as objects built from an empty array rather than
 * null.
 */
using System;
using System.Text;

namespace TorteMex.FillLoaderEngine
{
    /// <summary> "abstract" class for all USB descriptors </summary>
    public abstract class USBBaseDescriptor
    {
        /// <summary>
        /// Offset and size of the two header bytes that every descriptor starts with: its own total
        /// length, then its type code.
        /// </summary>
        public const int LENGTH_OFST = 0x00;
        public const int LENGTH_LEN = 1;

        public const int DESC_TYPE_OFST = 0x01;
        public const int DESC_TYPE_LEN = 1;

        /// <summary>
        /// The array passed to the constructor, kept by reference; it stays null when the
        /// constructor rejects the data.
        /// </summary>
        protected byte[] descriptor;
        /// <summary>
        /// How many bytes the getters may read: the smaller of the array size and descLen, or 0
        /// when the data was rejected. Every read is checked against it, so a short or rejected
        /// descriptor gives 0 for missing fields instead of throwing.
        /// </summary>
        protected int descLength;

        /// <summary>
        /// The data is accepted only if it has more than two bytes and byte 1 equals descType. For
        /// example, a 9-byte array with descLen 18 keeps descLength 9, and with descLen 7 keeps 7.
        /// An empty array, as the placeholders below use, leaves descLength 0, so every property
        /// reads 0.
        /// </summary>
        public USBBaseDescriptor(USBDescriptorType descType, byte[] descData, int descLen)
        {
            if (descData.Length > 2 && 
                descData[DESC_TYPE_OFST] == (byte)descType)
            {
                descriptor = descData;
                if (descData.Length < descLen)
                    descLength = descData.Length;
                else
                    descLength = descLen;
            }
            else
                descLength = 0;
        }

        /// <summary>
        /// Reads the length byte stored in the data itself, which can differ from descLength.
        /// </summary>
        public byte Length
        { get { return ExtractByte(LENGTH_OFST); } }

        public USBDescriptorType DescriptorType
        { get { return (USBDescriptorType)ExtractByte(DESC_TYPE_OFST); } }

        /// <summary>
        /// Any offset at or beyond descLength gives 0.
        /// </summary>
        protected byte ExtractByte(int offset)
        {
            byte retVal = 0;
            if (descLength > offset)
                retVal = descriptor[offset];
            return retVal;
        }

        /// <summary>
        /// Reads little-endian, as USB stores multi-byte fields: bytes 0x34 then 0x12 give 0x1234.
        /// Both bytes must lie below descLength, otherwise the result is 0.
        /// </summary>
        protected UInt16 ExtractUInt16(int offset)
        {
            UInt16 retVal = 0;
            if (descLength > offset + 1)
                retVal = (UInt16)((descriptor[offset + 1] << 8) + descriptor[offset]);
            return retVal;
        }
    }
    
    /// <summary> Representation of a USB device descriptor </summary>
    public class USBDeviceDescriptor : USBBaseDescriptor
    {
        /// <summary>
        /// The offsets follow the standard 18-byte USB device descriptor layout; the two-byte
        /// fields are read through ExtractUInt16.
        /// </summary>
        public const int BCD_USB_OFST = 0x02;
        public const int BCD_USB_LEN = 2;
        public const int CLASS_OFST = 0x04;
        public const int CLASS_LEN = 1;
        public const int SUBCLASS_OFST = 0x05;
        public const int SUBCLASS_LEN = 1;
        public const int PROTOCOL_OFST = 0x06;
        public const int PROTOCOL_LEN = 1;
        public const int MAX_PACKET_SIZE_OFST = 0x07;
        public const int MAX_PACKET_SIZE_LEN = 1;
        public const int VENDOR_OFST = 0x08;
        public const int VENDOR_LEN = 2;
        public const int PRODUCT_OFST = 0x0A;
        public const int PRODUCT_LEN = 2;
        public const int BCD_DEVICE_OFST = 0x0C;
        public const int BCD_DEVICE_LEN = 2;
        public const int MANUF_STG_IDX_OFST = 0x0E;
        public const int MANUF_STG_IDX_LEN = 1;
        public const int PRODUCT_STG_IDX_OFST = 0x0F;
        public const int PRODUCT_STG_IDX_LEN = 1;
        public const int SERIAL_STG_IDX_OFST = 0x10;
        public const int SERIAL_STG_IDX_LEN = 1;
        public const int NUM_CONFIG_OFST = 0x11;
        public const int NUM_CONFIG_LEN = 1;

        public USBDeviceDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_DEVICE, descData, descLen)
        { }

        /// <summary>
        /// Binary-coded decimal, so 0x0200 reads as USB 2.00.
        /// </summary>
        public UInt16 BcdUSBVersion
        { get { return ExtractUInt16(BCD_USB_OFST); } }

        public byte Class
        { get { return ExtractByte(CLASS_OFST); } }

        public byte Subclass
        { get { return ExtractByte(SUBCLASS_OFST); } }

        public byte Protocol
        { get { return ExtractByte(PROTOCOL_OFST); } }

        public byte MaxPacketSize
        { get { return ExtractByte(MAX_PACKET_SIZE_OFST); } }

        public UInt16 VendorId
        { get { return ExtractUInt16(VENDOR_OFST); } }

        public UInt16 ProductId
        { get { return ExtractUInt16(PRODUCT_OFST); } }

        public UInt16 BcdDevice
        { get { return ExtractUInt16(BCD_DEVICE_OFST); } }

        /// <summary>
        /// The string indexes select string descriptors that are fetched separately; 0 means the
        /// device offers no such string.
        /// </summary>
        public byte ManufacturerStringIndex
        { get { return ExtractByte(MANUF_STG_IDX_OFST); } }

        public byte ProductStringIndex
        { get { return ExtractByte(PRODUCT_STG_IDX_OFST); } }

        public byte SerialStringIndex
        { get { return ExtractByte(SERIAL_STG_IDX_OFST); } }

        public byte NumConfigurations
        { get { return ExtractByte(NUM_CONFIG_OFST); } }
    }

    /// <summary> Representation of a USB configuration descriptor </summary>
    public class USBConfigDescriptor : USBBaseDescriptor
    {
        /// <summary>
        /// Offsets in the configuration header. TotalLength covers this header plus every
        /// interface, endpoint and other descriptor that follows it in the same buffer.
        /// </summary>
        public const int TOTAL_LEN_OFST = 0x02;
        public const int TOTAL_LEN_LEN = 2;
        public const int TOTAL_LEN_MAX = 1024;
        public const int NUM_INTF_OFST = 0x04;
        public const int NUM_INTF_LEN = 1;
        public const int CONFIG_VAL_OFST = 0x05;
        public const int CONFIG_VAL_LEN = 1;
        public const int STG_IDX_OFST = 0x06;
        public const int STG_IDX_LEN = 1;
        public const int ATTRIBUTES_OFST = 0x07;
        public const int ATTRIBUTES_LEN = 1;
        public const int MAX_POWER_OFST = 0x08;
        public const int MAX_POWER_LEN = 1;

        public USBConfigDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_CONFIGURATION, descData, descLen)
        { }

        /// <summary>
        /// Finds the index-th interface descriptor in the configuration buffer and attaches the
        /// endpoint descriptors that follow it. For example, with the header at 0 (length 9), an
        /// interface at 9 (length 9) and endpoints at 18 and 25 (length 7 each), index 0 stops at
        /// offset 9, copies bytes 9 to 17, then adds both endpoints if the interface declares two.
        /// </summary>
        public USBInterfaceDescriptor GetInterface(int index)
        {
            USBInterfaceDescriptor ifd = null;
            USBEndpointDescriptor epd = null;
            byte[] newDesc = null;
            // Counts the interface descriptors seen so far. It starts at -1 so that the first one
            // found becomes index 0; alternate settings count as well.
            int interfaceIdx = -1;
            int tmpOfst = 0;
            // Starts at the header's own length, so the first step lands on the descriptor right
            // after the header.
            int tmpDescLen = Length;
            int tmpDescType = 0;
            int epIdx = 0;
            // An index at or above the header's interface count skips the walk and gives the empty
            // placeholder.
            if (index < NumberOfInterfaces)
            {
                // Each step jumps ahead by the current length byte. The walk stops at the wanted
                // interface, at a zero length that would otherwise repeat the same offset forever,
                // or when the next step would reach the end of the bytes held or TotalLength.
                while (!((tmpDescType == (byte)USBDescriptorType.USB_DESC_INTERFACE) &&
                        (interfaceIdx == index)) &&
                        (tmpDescLen != 0) &&
                        ((tmpOfst + tmpDescLen) < descLength) &&
                        ((tmpOfst + tmpDescLen) < TotalLength)) // try to keep it in a safe zone...
                {
                    tmpOfst += tmpDescLen;
                    tmpDescLen = ExtractByte(tmpOfst);
                    tmpDescType = ExtractByte(tmpOfst + 1);
                    if (tmpDescType == (byte)USBDescriptorType.USB_DESC_INTERFACE)
                        interfaceIdx += 1;
                }
                // The loop can also end on a bound, so the count and the type are checked again,
                // and the copy must fit within descLength.
                if ((interfaceIdx == index) && (tmpDescType == (byte)USBDescriptorType.USB_DESC_INTERFACE) &&
                    ((tmpOfst + tmpDescLen) <= descLength))
                {
                    newDesc = new byte[tmpDescLen];
                    Array.Copy(descriptor, tmpOfst, newDesc, 0x00, tmpDescLen);
                    ifd = new USBInterfaceDescriptor(newDesc, tmpDescLen);
                    // Seeded so the endpoint loop runs at least once. Other descriptors are
                    // skipped; it stops at the next interface descriptor.
                    tmpDescType = (byte)USBDescriptorType.USB_DESC_ENDPOINT;
                    // Collects at most NumberOfEndpoints endpoint descriptors, in buffer order,
                    // under the same zero-length and bound checks as the first walk.
                    while ((tmpDescType != (byte)USBDescriptorType.USB_DESC_INTERFACE) && 
                        (epIdx < ifd.NumberOfEndpoints) &&
                            (tmpDescLen != 0) &&
                            ((tmpOfst + tmpDescLen) < descLength) &&
                            ((tmpOfst + tmpDescLen) < TotalLength))
                    {
                        tmpOfst += tmpDescLen;
                        tmpDescLen = ExtractByte(tmpOfst);
                        tmpDescType = ExtractByte(tmpOfst + 1);
                        if ((tmpDescType == (byte)USBDescriptorType.USB_DESC_ENDPOINT) &&
                            ((tmpOfst + tmpDescLen) <= descLength))
                        {
                            newDesc = new byte[tmpDescLen];
                            Array.Copy(descriptor, tmpOfst, newDesc, 0x00, tmpDescLen);
                            epd = new USBEndpointDescriptor(newDesc, tmpDescLen);
                            ifd.AddEndpoint(epd);
                            epIdx += 1;
                        }
                    }
                }
            }
            // When the interface is not found or is out of range, the caller gets a zero-valued
            // interface rather than null.
            if (ifd == null)
                ifd = new USBInterfaceDescriptor(new byte[0], 0);
            return ifd;
        }

        public UInt16 TotalLength
        { get { return ExtractUInt16(TOTAL_LEN_OFST); } }

        public byte NumberOfInterfaces
        { get { return ExtractByte(NUM_INTF_OFST); } }

        public byte ConfigurationValue
        { get { return ExtractByte(CONFIG_VAL_OFST); } }

        public byte StringIndex
        { get { return ExtractByte(STG_IDX_OFST); } }

        public byte Attributes
        { get { return ExtractByte(ATTRIBUTES_OFST); } }

        /// <summary>
        /// In USB 2.0 this counts units of 2 mA, so a value of 50 means 100 mA.
        /// </summary>
        public byte MaxPower
        { get { return ExtractByte(MAX_POWER_OFST); } }
    }

    /// <summary> Representation of a USB interface descriptor </summary>
    public class USBInterfaceDescriptor : USBBaseDescriptor
    {
        public const int INTF_NUM_OFST = 0x02;
        public const int INTF_NUM_LEN = 1;
        public const int ALT_SETTG_OFST = 0x03;
        public const int ALT_SETTG_LEN = 1;
        public const int NUM_ENDP_OFST = 0x04;
        public const int NUM_ENDP_LEN = 1;
        public const int CLASS_OFST = 0x05;
        public const int CLASS_LEN = 1;
        public const int SUBCLASS_OFST = 0x06;
        public const int SUBCLASS_LEN = 1;
        public const int PROTOCOL_OFST = 0x07;
        public const int PROTOCOL_LEN = 1;
        public const int STG_IDX_OFST = 0x08;
        public const int STG_IDX_LEN = 1;

        /// <summary>
        /// Filled only through AddEndpoint; it stays null until the first endpoint is added.
        /// </summary>
        private USBEndpointDescriptor[] endpoints;

        public USBInterfaceDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_INTERFACE, descData, descLen)
        { }

        public byte InterfaceNumber
        { get { return ExtractByte(INTF_NUM_OFST); } }

        public byte AlternateSetting
        { get { return ExtractByte(ALT_SETTG_OFST); } }

        public byte NumberOfEndpoints
        { get { return ExtractByte(NUM_ENDP_OFST); } }

        /// <summary>
        /// Grows the array by one per call until it holds NumberOfEndpoints entries; calls after
        /// that are ignored. Call order sets each endpoint's index, and GetInterface adds them in
        /// buffer order.
        /// </summary>
        public void AddEndpoint(USBEndpointDescriptor endpoint)
        {
            int newIdx = 0;
            if ((endpoints == null) &&
                (NumberOfEndpoints > 0))
            {
                endpoints = new USBEndpointDescriptor[1];
                endpoints[newIdx] = endpoint;
            }
            else if (endpoints.Length < NumberOfEndpoints)
            {
                newIdx = endpoints.Length;
                Array.Resize(ref endpoints, newIdx + 1);
                endpoints[newIdx] = endpoint;
            }
        }

        /// <summary>
        /// Returns a descriptor built from an empty array when no endpoint was added at that index,
        /// so all of its properties read 0.
        /// </summary>
        public USBEndpointDescriptor GetEndpoint(int index)
        {
            USBEndpointDescriptor retVal;
            if (endpoints != null && index < endpoints.Length)
                retVal = endpoints[index];
            else
                retVal = new USBEndpointDescriptor(new byte[0], 0);
            return retVal;
        }

        public byte Class
        { get { return ExtractByte(CLASS_OFST); } }

        public byte Subclass
        { get { return ExtractByte(SUBCLASS_OFST); } }

        public byte Protocol
        { get { return ExtractByte(PROTOCOL_OFST); } }

        public byte StringIndex
        { get { return ExtractByte(STG_IDX_OFST); } }
    }

    /// <summary> Representation of a USB endpoint descriptor </summary>
    public class USBEndpointDescriptor : USBBaseDescriptor
    {
        public const int ADDRESS_OFST = 0x02;
        public const int ADDRESS_LEN = 1;
        public const int ATTRIBUTES_OFST = 0x03;
        public const int ATTRIBUTES_LEN = 1;
        public const int MAX_PACKET_SIZE_OFST = 0x04;
        public const int MAX_PACKET_SIZE_LEN = 2;
        public const int INTERVAL_OFST = 0x06;
        public const int INTERVAL_LEN = 1;

        /// <summary>
        /// Bit 7 of Address: when set, the endpoint is IN (device to host), and the low bits hold
        /// the endpoint number.
        /// </summary>
        public const int ADDR_IN_MSK = 0x80;

        public USBEndpointDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_ENDPOINT, descData, descLen)
        { }

        public byte Address
        { get { return ExtractByte(ADDRESS_OFST); } }

        public byte Attributes
        { get { return ExtractByte(ATTRIBUTES_OFST); } }

        public UInt16 MaxPacketSize
        { get { return ExtractUInt16(MAX_PACKET_SIZE_OFST); } }

        public byte Interval
        { get { return ExtractByte(INTERVAL_OFST); } }
    }

    /// <summary> Representation of a USB string descriptor </summary>
    public class USBStringDescriptor : USBBaseDescriptor
    {
        public const int LANGUAGE_ENGLISH = 0x0409;

        public const int STRING_OFST = 0x02;

        public USBStringDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_STRING, descData, descLen)
        { }

        public override string ToString()
        {
            string retVal = "";

            // Length counts the two header bytes, and the rest is UTF-16LE text; for example,
            // Length 10 gives 8 bytes, or 4 characters. A Length greater than the bytes held gives
            // an empty string.
            if ((Length > 0x00) &&
                (Length <= descLength))
            {
                retVal = System.Text.Encoding.Unicode.GetString(descriptor, STRING_OFST, Length - STRING_OFST);
            }

            return retVal;
        }
    }
}
