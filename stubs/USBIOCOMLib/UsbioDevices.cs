// Part of the USBIO driver stand-in (see USBIOInterface3Class.cs): the device side. A device
// stand-in implements IUsbioDevice and is attached under the interface GUID it enumerates with.
namespace USBIOCOMLib
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A USB device behind the stand-in driver.
	/// </summary>
	public interface IUsbioDevice
	{
		/// <summary>Unique path of the device, as Windows gives it.</summary>
		string DevicePathName { get; }

		/// <summary>The descriptor asked for (whole, with its length byte first), or null if the device has none.</summary>
		byte[] GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE type, byte index, int languageId);

		/// <summary>One transfer the host wrote to the device's OUT pipe. Replies go through UsbioDevices.SendToHost.</summary>
		void HostWrite(byte[] data);
	}

	/// <summary>
	/// The devices attached to the stand-in driver.
	/// </summary>
	public static class UsbioDevices
	{
		internal static readonly object Sync = new object();

		private static List<Slot> attached = new List<Slot>();
		private static List<Slot> enumerated = new List<Slot>();
		private static List<USBIOInterface3Class> watchers = new List<USBIOInterface3Class>();

		internal class Slot
		{
			public IUsbioDevice Device;
			public string Guid;
			public byte Configuration;
			public List<USBIOInterface3Class> Openers = new List<USBIOInterface3Class>();
			public LinkedList<byte[]> ToHostList = new LinkedList<byte[]>();
		}

		/// <summary>Plugs a device in under an interface GUID.</summary>
		public static void Attach(string guid, IUsbioDevice device)
		{
			Slot s = new Slot();
			s.Device = device;
			s.Guid = guid.ToUpperInvariant();
			lock (Sync)
			{
				attached.Add(s);
			}
			Notify(s.Guid, true);
		}

		/// <summary>Unplugs a device; handles that have it open get no more data.</summary>
		public static void Detach(IUsbioDevice device)
		{
			Slot gone = null;
			lock (Sync)
			{
				foreach (Slot s in attached)
				{
					if (s.Device == device)
					{
						gone = s;
					}
				}
				if (gone == null)
				{
					return;
				}
				attached.Remove(gone);
				enumerated.Remove(gone);
				gone.ToHostList.Clear();
			}
			Notify(gone.Guid, false);
		}

		/// <summary>
		/// Bytes the device sends on its IN pipe; the handle reading the device gets them in read
		/// buffers of its size.
		/// </summary>
		public static void SendToHost(IUsbioDevice device, byte[] data)
		{
			List<USBIOInterface3Class> readers = new List<USBIOInterface3Class>();
			lock (Sync)
			{
				foreach (Slot s in attached)
				{
					if (s.Device == device && data != null && data.Length > 0)
					{
						s.ToHostList.AddLast((byte[])data.Clone());
						readers.AddRange(s.Openers);
					}
				}
			}
			foreach (USBIOInterface3Class r in readers)
			{
				if (r.IsReader)
				{
					r.Fill();
				}
			}
		}

		internal static int Enumerate(string guid)
		{
			lock (Sync)
			{
				enumerated = attached.FindAll(s => s.Guid == guid.ToUpperInvariant());
				return enumerated.Count;
			}
		}

		internal static Slot Enumerated(int index)
		{
			return (index >= 0 && index < enumerated.Count) ? enumerated[index] : null;
		}

		internal static void Watch(USBIOInterface3Class handle, bool on)
		{
			watchers.Remove(handle);
			if (on)
			{
				watchers.Add(handle);
			}
		}

		private static void Notify(string guid, bool added)
		{
			List<USBIOInterface3Class> list;
			lock (Sync)
			{
				list = new List<USBIOInterface3Class>(watchers);
			}
			foreach (USBIOInterface3Class w in list)
			{
				w.NotifyPnP(guid, added);
			}
		}
	}
}
