/*
 * Declares the managed interop types for a USB I/O COM library: one event-handler delegate and a
 * set of enums whose integers match USB protocol fields and the library's status codes. The
 * delegate is hidden from COM by ComVisible(false). It receives its single argument marshalled as
 * an IDispatch interface pointer, so a handler gets a late-bound COM object. The enums carry no
 * behaviour. Some hold single choices, and others are bit masks meant to be combined with OR and
 * tested with AND. The numbers should stay as written, because these integers are exchanged across
 * the interop boundary.
 */
namespace USBIOCOMLib
{
	using System.Runtime.InteropServices;

	#region Delegateereignisbehandlungsroutinen
	//******************************************************************************
	//*** Typedef Delegatedefinitionen für stark typisierte Ereignisbehandlungsroutinen ***
	[ComVisible(false)]
	public delegate void _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);

	#endregion // Delegateereignisbehandlungsroutinen

	#region Typendefinitionen

	/// <summary>
	/// Values match the bDescriptorType codes of the USB specification, so the second byte of a raw
	/// descriptor can be cast straight to this enum.
	/// </summary>
	public enum _USBIOCOM_DESCRIPTOR_TYPE
	{
	    USB_DeviceDescriptorType = 0x01,
	    USB_ConfigurationDescriptorType = 0x02,
	    USB_StringDescriptorType = 0x03,
	    USB_InterfaceDescriptorType = 0x04,
	    USB_EndpointDescriptorType = 0x05,
	    /// <summary>
	    /// 0x21 is the HID class descriptor code, outside the standard 0x01–0x05 range used by the
	    /// members above.
	    /// </summary>
	    USB_HID_DescriptorType = 0x21,
	}

	/// <summary>
	/// Each member uses its own bit (1, 2, 4), so options combine by OR: reset plus remote wakeup
	/// gives 0x1 | 0x4 = 0x5. The enum has no [Flags] attribute, so ToString on such a combined
	/// value prints "5" rather than member names.
	/// </summary>
	public enum _USBIOCOM_DEVICE_OPTION_FLAGS
	{
	    USBIOCOM_RESET_DEVICE_ON_CLOSE = 0x00000001,
	    USBIOCOM_UNCONFIGURE_ON_CLOSE = 0x00000002,
	    USBIOCOM_ENABLE_REMOTE_WAKEUP = 0x00000004,
	}

	/// <summary>
	/// Values 0 to 3 follow the D0–D3 device power states, with D0 fully on and D3 the lowest. They
	/// are ordinal choices, not bits, so ORing them gives meaningless results.
	/// </summary>
	public enum _USBIOCOM_DEVICE_POWER_STATE
	{
	    USBIOCOM_DevicePowerStateD0 = 0x0,
	    USBIOCOM_DevicePowerStateD1 = 0x1,
	    USBIOCOM_DevicePowerStateD2 = 0x2,
	    USBIOCOM_DevicePowerStateD3 = 0x3,
	}

	/// <summary>
	/// The enum's underlying type is int, so literals above int.MaxValue need unchecked casts. For
	/// example, 0xE0000001 becomes -536870911, which makes every failure code here negative.
	/// </summary>
	public enum _USBIOCOM_ERR_CODES
	{
	    /// <summary>
	    /// Zero is the only non-negative member, so a result can be tested with == 0, or with &gt;=
	    /// 0 for success.
	    /// </summary>
	    USBIO_ERR_SUCCESS = 0x00000000,
	    USBIO_ERR_CRC = unchecked((int)0xE0000001),
	    USBIO_ERR_BTSTUFF = unchecked((int)0xE0000002),
	    USBIO_ERR_DATA_TOGGLE_MISMATCH = unchecked((int)0xE0000003),
	    USBIO_ERR_STALL_PID = unchecked((int)0xE0000004),
	    USBIO_ERR_DEV_NOT_RESPONDING = unchecked((int)0xE0000005),
	    USBIO_ERR_PID_CHECK_FAILURE = unchecked((int)0xE0000006),
	    USBIO_ERR_UNEXPECTED_PID = unchecked((int)0xE0000007),
	    USBIO_ERR_DATA_OVERRUN = unchecked((int)0xE0000008),
	    USBIO_ERR_DATA_UNDERRUN = unchecked((int)0xE0000009),
	    USBIO_ERR_RESERVED1 = unchecked((int)0xE000000A),
	    USBIO_ERR_RESERVED2 = unchecked((int)0xE000000B),
	    USBIO_ERR_BUFFER_OVERRUN = unchecked((int)0xE000000C),
	    USBIO_ERR_BUFFER_UNDERRUN = unchecked((int)0xE000000D),
	    USBIO_ERR_NOT_ACCESSED = unchecked((int)0xE000000F),
	    USBIO_ERR_FIFO = unchecked((int)0xE0000010),
	    USBIO_ERR_XACT_ERROR = unchecked((int)0xE0000011),
	    USBIO_ERR_BABBLE_DETECTED = unchecked((int)0xE0000012),
	    USBIO_ERR_DATA_BUFFER_ERROR = unchecked((int)0xE0000013),
	    USBIO_ERR_ENDPOINT_HALTED = unchecked((int)0xE0000030),
	    USBIO_ERR_NO_MEMORY = unchecked((int)0xE0000100),
	    USBIO_ERR_INVALID_URB_FUNCTION = unchecked((int)0xE0000200),
	    USBIO_ERR_INVALID_PARAMETER = unchecked((int)0xE0000300),
	    USBIO_ERR_ERROR_BUSY = unchecked((int)0xE0000400),
	    USBIO_ERR_REQUEST_FAILED = unchecked((int)0xE0000500),
	    USBIO_ERR_INVALID_PIPE_HANDLE = unchecked((int)0xE0000600),
	    USBIO_ERR_NO_BANDWIDTH = unchecked((int)0xE0000700),
	    USBIO_ERR_INTERNAL_HC_ERROR = unchecked((int)0xE0000800),
	    USBIO_ERR_ERROR_SHORT_TRANSFER = unchecked((int)0xE0000900),
	    USBIO_ERR_BAD_START_FRAME = unchecked((int)0xE0000A00),
	    USBIO_ERR_ISOCH_REQUEST_FAILED = unchecked((int)0xE0000B00),
	    USBIO_ERR_FRAME_CONTROL_OWNED = unchecked((int)0xE0000C00),
	    USBIO_ERR_FRAME_CONTROL_NOT_OWNED = unchecked((int)0xE0000D00),
	    USBIO_ERR_NOT_SUPPORTED = unchecked((int)0xE0000E00),
	    USBIO_ERR_INVALID_CONFIGURATION_DESCRIPTOR = unchecked((int)0xE0000F00),
	    USBIO_ERR_INSUFFICIENT_RESOURCES = unchecked((int)0xE8001000),
	    USBIO_ERR_SET_CONFIG_FAILED = unchecked((int)0xE0002000),
	    USBIO_ERR_USBD_BUFFER_TOO_SMALL = unchecked((int)0xE0003000),
	    USBIO_ERR_USBD_INTERFACE_NOT_FOUND = unchecked((int)0xE0004000),
	    USBIO_ERR_INVALID_PIPE_FLAGS = unchecked((int)0xE0005000),
	    USBIO_ERR_USBD_TIMEOUT = unchecked((int)0xE0006000),
	    USBIO_ERR_DEVICE_GONE = unchecked((int)0xE0007000),
	    USBIO_ERR_STATUS_NOT_MAPPED = unchecked((int)0xE0008000),
	    USBIO_ERR_CANCELED = unchecked((int)0xE0010000),
	    USBIO_ERR_ISO_NOT_ACCESSED_BY_HW = unchecked((int)0xE0020000),
	    USBIO_ERR_ISO_TD_ERROR = unchecked((int)0xE0030000),
	    USBIO_ERR_ISO_NA_LATE_USBPORT = unchecked((int)0xE0040000),
	    USBIO_ERR_ISO_NOT_ACCESSED_LATE = unchecked((int)0xE0050000),
	    USBIO_ERR_FAILED = unchecked((int)0xE0001000),
	    USBIO_ERR_INVALID_INBUFFER = unchecked((int)0xE0001001),
	    USBIO_ERR_INVALID_OUTBUFFER = unchecked((int)0xE0001002),
	    USBIO_ERR_OUT_OF_MEMORY = unchecked((int)0xE0001003),
	    USBIO_ERR_PENDING_REQUESTS = unchecked((int)0xE0001004),
	    USBIO_ERR_ALREADY_CONFIGURED = unchecked((int)0xE0001005),
	    USBIO_ERR_NOT_CONFIGURED = unchecked((int)0xE0001006),
	    USBIO_ERR_OPEN_PIPES = unchecked((int)0xE0001007),
	    USBIO_ERR_ALREADY_BOUND = unchecked((int)0xE0001008),
	    USBIO_ERR_NOT_BOUND = unchecked((int)0xE0001009),
	    USBIO_ERR_DEVICE_NOT_PRESENT = unchecked((int)0xE000100A),
	    USBIO_ERR_CONTROL_NOT_SUPPORTED = unchecked((int)0xE000100B),
	    USBIO_ERR_TIMEOUT = unchecked((int)0xE000100C),
	    USBIO_ERR_INVALID_RECIPIENT = unchecked((int)0xE000100D),
	    USBIO_ERR_INVALID_TYPE = unchecked((int)0xE000100E),
	    USBIO_ERR_INVALID_IOCTL = unchecked((int)0xE000100F),
	    USBIO_ERR_INVALID_DIRECTION = unchecked((int)0xE0001010),
	    USBIO_ERR_TOO_MUCH_ISO_PACKETS = unchecked((int)0xE0001011),
	    USBIO_ERR_POOL_EMPTY = unchecked((int)0xE0001012),
	    USBIO_ERR_PIPE_NOT_FOUND = unchecked((int)0xE0001013),
	    USBIO_ERR_INVALID_ISO_PACKET = unchecked((int)0xE0001014),
	    USBIO_ERR_OUT_OF_ADDRESS_SPACE = unchecked((int)0xE0001015),
	    USBIO_ERR_INTERFACE_NOT_FOUND = unchecked((int)0xE0001016),
	    USBIO_ERR_INVALID_DEVICE_STATE = unchecked((int)0xE0001017),
	    USBIO_ERR_INVALID_PARAM = unchecked((int)0xE0001018),
	    USBIO_ERR_DEMO_EXPIRED = unchecked((int)0xE0001019),
	    USBIO_ERR_INVALID_POWER_STATE = unchecked((int)0xE000101A),
	    USBIO_ERR_POWER_DOWN = unchecked((int)0xE000101B),
	    USBIO_ERR_VERSION_MISMATCH = unchecked((int)0xE000101C),
	    USBIO_ERR_SET_CONFIGURATION_FAILED = unchecked((int)0xE000101D),
	    USBIO_ERR_ADDITIONAL_EVENT_SIGNALLED = unchecked((int)0xE000101E),
	    USBIO_ERR_INVALID_PROCESS = unchecked((int)0xE000101F),
	    USBIO_ERR_DEVICE_ACQUIRED = unchecked((int)0xE0001020),
	    USBIO_ERR_DEVICE_OPENED = unchecked((int)0xE0001021),
	    USBIO_ERR_VID_RESTRICTION = unchecked((int)0xE0001080),
	    USBIO_ERR_ISO_RESTRICTION = unchecked((int)0xE0001081),
	    USBIO_ERR_BULK_RESTRICTION = unchecked((int)0xE0001082),
	    USBIO_ERR_EP0_RESTRICTION = unchecked((int)0xE0001083),
	    USBIO_ERR_PIPE_RESTRICTION = unchecked((int)0xE0001084),
	    USBIO_ERR_PIPE_SIZE_RESTRICTION = unchecked((int)0xE0001085),
	    USBIO_ERR_CONTROL_RESTRICTION = unchecked((int)0xE0001086),
	    USBIO_ERR_INTERRUPT_RESTRICTION = unchecked((int)0xE0001087),
	    /// <summary>
	    /// C# accepts two members with the same value, so a new code must be checked against this
	    /// list by hand. A switch naming both as case labels would fail to compile.
	    /// </summary>
	    USBIO_ERR_DEVICE_NOT_FOUND = unchecked((int)0xE0001100),
	    USBIO_ERR_DEVICE_NOT_OPEN = unchecked((int)0xE0001102),
	    USBIO_ERR_NO_SUCH_DEVICE_INSTANCE = unchecked((int)0xE0001104),
	    USBIO_ERR_INVALID_FUNCTION_PARAM = unchecked((int)0xE0001105),
	    USBIO_ERR_LOAD_SETUP_API_FAILED = unchecked((int)0xE0001106),
	    USBIO_ERR_DEVICE_ALREADY_OPENED = unchecked((int)0xE0001107),
	    /// <summary>
	    /// This block numbers its codes sequentially from 0xE000A001 to 0xE000A011, seventeen in
	    /// all.
	    /// </summary>
	    USBIO_ERR_NOT_ENUMERATED = unchecked((int)0xE000A001),
	    USBIO_ERR_TOO_MANY_INTERFACES = unchecked((int)0xE000A002),
	    USBIO_ERR_NO_INTERFACE = unchecked((int)0xE000A003),
	    USBIO_ERR_START_THREAD_FAILED = unchecked((int)0xE000A004),
	    USBIO_ERR_NO_DATA = unchecked((int)0xE000A005),
	    USBIO_ERR_BUFFER_TOO_SMALL = unchecked((int)0xE000A006),
	    USBIO_ERR_THREAD_IS_RUNNING = unchecked((int)0xE000A007),
	    USBIO_ERR_INVALID_PIPE_TYPE = unchecked((int)0xE000A008),
	    USBIO_ERR_NO_BUFFER = unchecked((int)0xE000A009),
	    USBIO_ERR_BUFFER_TOO_LARGE = unchecked((int)0xE000A00A),
	    USBIO_ERR_WRITE_NOT_STARTED = unchecked((int)0xE000A00B),
	    USBIO_ERR_READ_NOT_STARTED = unchecked((int)0xE000A00C),
	    USBIO_ERR_INVALID_ISO_BUFFER = unchecked((int)0xE000A00D),
	    USBIO_ERR_STATUS_ARRAY_TOO_SMALL = unchecked((int)0xE000A00E),
	    USBIO_ERR_INVALID_ARRAY = unchecked((int)0xE000A00F),
	    USBIO_ERR_DEVICE_ALREADY_OPEN = unchecked((int)0xE000A010),
	    USBIO_ERR_ALREADY_CALLED = unchecked((int)0xE000A011),
	}

	/// <summary>
	/// Bits 0x10, 0x20 and 0x100 are independent, so an info value is tested per flag, e.g. (info
	/// &amp; 0x20) != 0. The default value 0 names no member.
	/// </summary>
	public enum _USBIOCOM_INFO_FLAGS
	{
	    USBIOCOM_INFOFLAG_CHECKED_BUILD = 0x00000010,
	    USBIOCOM_INFOFLAG_DEMO_VERSION = 0x00000020,
	    USBIOCOM_INFOFLAG_LIGHT_VERSION = 0x00000100,
	}

	public enum _USBIOCOM_PIPE_OPTION_FLAGS
	{
	    /// <summary>
	    /// The only member is bit 16 (0x00010000 = 65536). A value of zero means no pipe option is
	    /// set.
	    /// </summary>
	    USBIOCOM_SHORT_TRANSFER_OK = 0x00010000,
	}

	/// <summary>
	/// Values 0–3 equal the transfer type in bits 0–1 of an endpoint descriptor's bmAttributes, so
	/// (bmAttributes &amp; 0x3) casts directly to this enum.
	/// </summary>
	public enum _USBIOCOM_PIPE_TYPE
	{
	    USBIOCOM_PipeTypeControl = 0x0,
	    USBIOCOM_PipeTypeIsochronous = 0x1,
	    USBIOCOM_PipeTypeBulk = 0x2,
	    USBIOCOM_PipeTypeInterrupt = 0x3,
	}

	/// <summary>
	/// Each single bit names one counter. RESET_ALL_COUNTERS is 0x1 | 0x2 | 0x4 = 0x7, so passing
	/// it is the same as ORing the three single flags.
	/// </summary>
	public enum _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS
	{
	    USBIOCOM_QPS_FLAG_RESET_BYTES_TRANSFERRED = 0x0001,
	    USBIOCOM_QPS_FLAG_RESET_REQUESTS_SUCCEEDED = 0x0002,
	    USBIOCOM_QPS_FLAG_RESET_REQUESTS_FAILED = 0x0004,
	    USBIOCOM_QPS_FLAG_RESET_ALL_COUNTERS = 0x0007,
	}

	/// <summary>
	/// Values 0–3 match the recipient field in the low bits of a setup packet's bmRequestType:
	/// device, interface, endpoint and other.
	/// </summary>
	public enum _USBIOCOM_REQUEST_RECIPIENT
	{
	    USBIOCOM_RecipientDevice = 0x0,
	    USBIOCOM_RecipientInterface = 0x1,
	    USBIOCOM_RecipientEndpoint = 0x2,
	    USBIOCOM_RecipientOther = 0x3,
	}

	/// <summary>
	/// Class (1) and vendor (2) match the two-bit type field of bmRequestType. Because no member
	/// has the value 0, default(_USBIOCOM_REQUEST_TYPE) names no member.
	/// </summary>
	public enum _USBIOCOM_REQUEST_TYPE
	{
	    USBIOCOM_RequestTypeClass = 0x1,
	    USBIOCOM_RequestTypeVendor = 0x2,
	}

	#endregion // Typendefinitionen
}
