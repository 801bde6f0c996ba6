// Stand-in for the USBIO COM driver object USBIOCOMLib.USBIOInterface3Class (outside code: a
// Windows kernel driver with its COM wrapper, not to be had here). It keeps the members that
// 013 XgDriverIf, 015 USBTransport and 026 call. USB devices are not real hardware either: a
// device stand-in (IUsbioDevice, e.g. the fill engine's radio stand-in) is plugged in with
// UsbioDevices.Attach; the driver lists it, serves its descriptors, hands it the bytes written
// to its OUT pipe and hands the host the bytes it sends on its IN pipe. With nothing attached,
// EnumerateDevices finds no device and OpenDevice answers USBIO_ERR_DEVICE_NOT_FOUND.
namespace USBIOCOMLib
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	public delegate void _IUSBIOInterfaceEvents3_ReadCompleteEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);
	[ComVisible(false)]
	public delegate void _IUSBIOInterfaceEvents3_WriteCompleteEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);
	[ComVisible(false)]
	public delegate void _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);
	[ComVisible(false)]
	public delegate void _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);

	/// <summary>
	/// One open handle of the driver: a device opened by index, one bound pipe, its read queue.
	/// </summary>
	public class USBIOInterface3Class
	{
		private const int OK = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_SUCCESS;

		private UsbioDevices.Slot slot;
		private int endpoint = -1;
		private bool reading;
		private int readSize;
		private int readBuffers;
		private Queue<byte[]> filled = new Queue<byte[]>();
		private int lastWriteId;
		private int lastWriteStatus;
		private List<string> pnpGuids = new List<string>();

		public event _IUSBIOInterfaceEvents3_ReadCompleteEventHandler ReadComplete;
		// Signals a write buffer freed after WriteData found none (USBIO_ERR_NO_BUFFER); the
		// stand-in never runs out of write buffers, so it is not raised.
		public event _IUSBIOInterfaceEvents3_WriteCompleteEventHandler WriteComplete;
		public event _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler WriteStatusAvailable;
		public event _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler PnPAddNotification;
		public event _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler PnPRemoveNotification;

		/// <summary>Path of the open device, empty while none is open.</summary>
		public string DevicePathName
		{
			get { return (slot != null) ? slot.Device.DevicePathName : string.Empty; }
		}

		/// <summary>Number of handles that have this handle's device open.</summary>
		public int OpenCount
		{
			get
			{
				lock (UsbioDevices.Sync)
				{
					return (slot != null) ? slot.Openers.Count : 0;
				}
			}
		}

		public string ErrorText(int status)
		{
			return ((_USBIOCOM_ERR_CODES)status).ToString() + " (0x" + status.ToString("X8") + ")";
		}

		/// <summary>Lists the attached devices of an interface GUID; OpenDevice takes indexes of this list.</summary>
		public void EnumerateDevices(string guid, out int numberOfDevices)
		{
			numberOfDevices = UsbioDevices.Enumerate(guid);
		}

		public void OpenDevice(int deviceNumber, out int status)
		{
			lock (UsbioDevices.Sync)
			{
				UsbioDevices.Slot s = UsbioDevices.Enumerated(deviceNumber);
				if (slot != null)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_ALREADY_OPENED;
				}
				else if (s == null)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_FOUND;
				}
				else
				{
					slot = s;
					slot.Openers.Add(this);
					status = OK;
				}
			}
		}

		public void CloseDevice()
		{
			lock (UsbioDevices.Sync)
			{
				StopReadingLocked();
				endpoint = -1;
				if (slot != null)
				{
					slot.Openers.Remove(this);
					slot = null;
				}
			}
		}

		public void GetDeviceDescriptor(ref Array buffer, ref int byteCount, out int status)
		{
			GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE.USB_DeviceDescriptorType, 0, 0, ref buffer, ref byteCount, out status);
		}

		public void GetConfigurationDescriptor(ref Array buffer, ref int byteCount, byte index, out int status)
		{
			GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE.USB_ConfigurationDescriptorType, index, 0, ref buffer, ref byteCount, out status);
		}

		public void GetStringDescriptor(ref Array buffer, ref int byteCount, byte index, int languageId, out int status)
		{
			GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE.USB_StringDescriptorType, index, languageId, ref buffer, ref byteCount, out status);
		}

		/// <summary>Configuration value set on the device, 0 while unconfigured.</summary>
		public void GetConfiguration(out byte configurationValue, out int status)
		{
			configurationValue = 0;
			status = CheckOpen();
			if (status == OK)
			{
				configurationValue = slot.Configuration;
			}
		}

		/// <summary>Configures the device with the configuration descriptor of the given index.</summary>
		public void SetConfiguration(short configIndex, out int status)
		{
			status = CheckOpen();
			if (status == OK)
			{
				byte[] cfg = slot.Device.GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE.USB_ConfigurationDescriptorType, (byte)configIndex, 0);
				if (cfg == null || cfg.Length < 6)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_CONFIGURATION_DESCRIPTOR;
				}
				else
				{
					slot.Configuration = cfg[5];
				}
			}
		}

		public void UnconfigureDevice(out int status)
		{
			status = CheckOpen();
			if (status == OK)
			{
				slot.Configuration = 0;
			}
		}

		/// <summary>Binds this handle to one endpoint (bit 7 set: IN).</summary>
		public void Bind(byte endpointAddress, out int status)
		{
			status = CheckOpen();
			if (status == OK)
			{
				if (slot.Configuration == 0)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_CONFIGURED;
				}
				else if (endpoint >= 0)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_ALREADY_BOUND;
				}
				else
				{
					endpoint = endpointAddress;
				}
			}
		}

		public void Unbind(out int status)
		{
			status = CheckOpen();
			if (status == OK)
			{
				if (endpoint < 0)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_BOUND;
				}
				lock (UsbioDevices.Sync)
				{
					StopReadingLocked();
				}
				endpoint = -1;
			}
		}

		/// <summary>
		/// Starts the read queue of a bound IN pipe: up to numberOfBuffers buffers of sizeOfBuffer
		/// bytes are filled from what the device sends, each signalled by ReadComplete.
		/// </summary>
		public void StartReading(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, out int status)
		{
			status = CheckPipe(true);
			if (status == OK)
			{
				if (reading)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_THREAD_IS_RUNNING;
					return;
				}
				lock (UsbioDevices.Sync)
				{
					readSize = sizeOfBuffer;
					readBuffers = numberOfBuffers;
					reading = true;
				}
				Fill();
			}
		}

		/// <summary>Takes the oldest filled read buffer; USBIO_ERR_NO_DATA when none is filled.</summary>
		public void ReadData(ref Array buffer, out int byteCount, out int status)
		{
			byte[] data = null;
			byteCount = 0;
			lock (UsbioDevices.Sync)
			{
				if (!reading)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_READ_NOT_STARTED;
					return;
				}
				if (filled.Count == 0)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NO_DATA;
					return;
				}
				data = filled.Dequeue();
			}
			// As through COM, the caller gets a new array each time.
			buffer = new byte[Math.Max(data.Length, (buffer != null) ? buffer.Length : 0)];
			Array.Copy(data, buffer, data.Length);
			byteCount = data.Length;
			status = OK;
			Fill();
		}

		public void StopReading()
		{
			lock (UsbioDevices.Sync)
			{
				StopReadingLocked();
			}
		}

		/// <summary>
		/// Writes one transfer to a bound OUT pipe: the device takes the bytes at once, the
		/// transfer's id and status become the write status, and WriteStatusAvailable is raised.
		/// The stand-in never runs out of write buffers.
		/// </summary>
		public void WriteData(ref Array buffer, int userId, out int status)
		{
			status = CheckPipe(false);
			if (status != OK)
			{
				return;
			}
			byte[] data = new byte[(buffer != null) ? buffer.Length : 0];
			if (data.Length > 0)
			{
				Array.Copy(buffer, data, data.Length);
			}
			UsbioDevices.Slot s = slot;
			s.Device.HostWrite(data);
			lock (UsbioDevices.Sync)
			{
				lastWriteId = userId;
				lastWriteStatus = OK;
			}
			_IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler handler = WriteStatusAvailable;
			if (handler != null)
			{
				handler(this);
			}
		}

		public void StopWriting()
		{
		}

		public void GetWriteStatus(out int userId, out int status)
		{
			lock (UsbioDevices.Sync)
			{
				userId = lastWriteId;
				status = lastWriteStatus;
			}
		}

		/// <summary>Drops the buffers filled and not yet read.</summary>
		public void AbortPipe(out int status)
		{
			status = CheckOpen();
			lock (UsbioDevices.Sync)
			{
				filled.Clear();
			}
		}

		public void ResetPipe(out int status)
		{
			status = CheckOpen();
		}

		public void CyclePort(out int status)
		{
			status = CheckOpen();
		}

		/// <summary>Raises PnPAddNotification / PnPRemoveNotification when a device of the GUID comes or goes.</summary>
		public void EnablePnPNotification(string guid, out int status)
		{
			lock (UsbioDevices.Sync)
			{
				if (!pnpGuids.Contains(guid.ToUpperInvariant()))
				{
					pnpGuids.Add(guid.ToUpperInvariant());
				}
				UsbioDevices.Watch(this, true);
			}
			status = OK;
		}

		public void DisablePnPNotification(string guid, out int status)
		{
			lock (UsbioDevices.Sync)
			{
				pnpGuids.Remove(guid.ToUpperInvariant());
				UsbioDevices.Watch(this, pnpGuids.Count > 0);
			}
			status = OK;
		}

		internal void NotifyPnP(string guid, bool added)
		{
			if (!pnpGuids.Contains(guid))
			{
				return;
			}
			if (added)
			{
				_IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler handler = PnPAddNotification;
				if (handler != null)
				{
					handler(this);
				}
			}
			else
			{
				_IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler handler = PnPRemoveNotification;
				if (handler != null)
				{
					handler(this);
				}
			}
		}

		/// <summary>
		/// Moves what the device sent into free read buffers and raises ReadComplete once for each
		/// buffer filled.
		/// </summary>
		internal void Fill()
		{
			int count = 0;
			lock (UsbioDevices.Sync)
			{
				while (reading && slot != null && filled.Count < readBuffers && slot.ToHostList.Count > 0)
				{
					byte[] data = slot.ToHostList.First.Value;
					slot.ToHostList.RemoveFirst();
					if (data.Length > readSize)
					{
						byte[] rest = new byte[data.Length - readSize];
						Array.Copy(data, readSize, rest, 0, rest.Length);
						Array.Resize(ref data, readSize);
						slot.ToHostList.AddFirst(rest);
					}
					filled.Enqueue(data);
					count++;
				}
			}
			_IUSBIOInterfaceEvents3_ReadCompleteEventHandler handler = ReadComplete;
			for (; count > 0 && handler != null; count--)
			{
				handler(this);
			}
		}

		internal bool IsReader
		{
			get { return reading; }
		}

		private void StopReadingLocked()
		{
			reading = false;
			filled.Clear();
		}

		private int CheckOpen()
		{
			return (slot != null) ? OK : (int)_USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_OPEN;
		}

		private int CheckPipe(bool inPipe)
		{
			int status = CheckOpen();
			if (status == OK)
			{
				if (endpoint < 0)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_NOT_BOUND;
				}
				else if (((endpoint & 0x80) != 0) != inPipe)
				{
					status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_INVALID_DIRECTION;
				}
			}
			return status;
		}

		private void GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE type, byte index, int languageId,
			ref Array buffer, ref int byteCount, out int status)
		{
			status = CheckOpen();
			if (status != OK)
			{
				return;
			}
			byte[] desc = slot.Device.GetDescriptor(type, index, languageId);
			if (desc == null)
			{
				status = (int)_USBIOCOM_ERR_CODES.USBIO_ERR_STALL_PID;
				return;
			}
			// As through COM, the caller gets a new array each time.
			int n = Math.Min(Math.Min(desc.Length, byteCount), buffer.Length);
			buffer = new byte[buffer.Length];
			Array.Copy(desc, buffer, n);
			byteCount = n;
		}
	}
}
