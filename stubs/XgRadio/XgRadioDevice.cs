// Stand-in for the XG100P radio (or a control head with its radio) on the USB cable: a device,
// outside this product, that is not to be had here. It is plugged into the USBIO driver
// stand-in (stubs/USBIOCOMLib) with Attach, answers the XG remote packets the host writes to
// its OUT pipe (ACQUIRE, RELEASE, GETINFO, ASCII, SENDFILE, GETFILE) through 014's framing, and
// runs the text commands of 016's scripts on the files it keeps in a folder: files sent to it
// lie in the folder, installed mission plans in its "missions" subfolder, the active plan's
// name in "active.txt" and the last firmware installed in "firmware.txt".
namespace XgRadio
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;
	using USBIOCOMLib;
	using XgRemoteIf;

	/// <summary>
	/// A radio behind the USBIO driver stand-in.
	/// </summary>
	public partial class XgRadioDevice : IUsbioDevice
	{
		/// <summary>Interface GUID the XG radios enumerate under (013 XgUsbPort, 026).</summary>
		public const string InterfaceGuid = "{693BEEDD-9767-47d8-8288-6B5FBA744B2B}";

		/// <summary>Largest data chunk of one file packet (014 XgSendFileCmd, XgGetFileCmd).</summary>
		private const int MaxChunk = 65520;
		private const int ShaLength = 20;

		private static int instances;

		private readonly string folder;
		private readonly string missions;
		private readonly string path;
		private readonly bool controlHead;
		private XgResponse packet = new XgResponse();
		private bool acquired;

		// file being received (SENDFILE) and file being served (GETFILE)
		private string rxName;
		private MemoryStream rxData;
		private byte[] txData;
		private int txOffset;

		/// <summary>
		/// A radio keeping its files in folder; controlHead makes it a mobile control head
		/// (MRU) instead of a portable radio.
		/// </summary>
		public XgRadioDevice(string folder, bool controlHead)
		{
			this.folder = Path.GetFullPath(folder);
			this.missions = Path.Combine(this.folder, "missions");
			this.controlHead = controlHead;
			Directory.CreateDirectory(missions);
			path = @"\\?\usb#vid_0000&pid_0000#xgradio" + (++instances) + "#" + InterfaceGuid.ToLowerInvariant();
		}

		/// <summary>Plugs a radio keeping its files in folder into the USBIO driver stand-in.</summary>
		public static XgRadioDevice Attach(string folder, bool controlHead)
		{
			XgRadioDevice radio = new XgRadioDevice(folder, controlHead);
			UsbioDevices.Attach(InterfaceGuid, radio);
			return radio;
		}

		/// <summary>Unplugs the radio; from then on nothing it says reaches the host.</summary>
		public void Detach()
		{
			UsbioDevices.Detach(this);
		}

		/// <summary>Whether a host holds the remote channel (ACQUIRE without RELEASE).</summary>
		public bool Acquired
		{
			get { return acquired; }
		}

		public string DevicePathName
		{
			get { return path; }
		}

		#region USB descriptors

		public byte[] GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE type, byte index, int languageId)
		{
			switch (type)
			{
				case _USBIOCOM_DESCRIPTOR_TYPE.USB_DeviceDescriptorType:
					// USB 2.0, vendor class, 64-byte EP0, strings 1-3, one configuration
					return new byte[] { 18, 1, 0x00, 0x02, 0xFF, 0xFF, 0xFF, 64, 0, 0, 0, 0, 0x00, 0x01, 1, 2, 3, 1 };

				case _USBIOCOM_DESCRIPTOR_TYPE.USB_ConfigurationDescriptorType:
					if (index != 0)
					{
						return null;
					}
					// configuration 1 with one vendor interface: bulk IN 0x81 and bulk OUT 0x02
					return new byte[] {
						9, 2, 32, 0, 1, 1, 0, 0x80, 50,
						9, 4, 0, 0, 2, 0xFF, 0xFF, 0xFF, 0,
						7, 5, 0x81, 2, 0x00, 0x02, 0,
						7, 5, 0x02, 2, 0x00, 0x02, 0 };

				case _USBIOCOM_DESCRIPTOR_TYPE.USB_StringDescriptorType:
					switch (index)
					{
						case 0: return new byte[] { 4, 3, 0x09, 0x04 };
						case 1: return StringDescriptor("XG RADIO STAND-IN");
						case 2: return StringDescriptor(controlHead ? "XG CONTROL HEAD" : "XG100P");
						case 3: return StringDescriptor(Path.GetFileName(folder).ToUpperInvariant());
					}
					return null;
			}
			return null;
		}

		private static byte[] StringDescriptor(string text)
		{
			byte[] chars = Encoding.Unicode.GetBytes(text);
			byte[] desc = new byte[2 + chars.Length];
			desc[0] = (byte)desc.Length;
			desc[1] = 3;
			Array.Copy(chars, 0, desc, 2, chars.Length);
			return desc;
		}

		#endregion

		#region XG remote packets

		/// <summary>
		/// Bytes from the host; the header and payload of a packet may come in separate transfers.
		/// </summary>
		public void HostWrite(byte[] data)
		{
			int used = 0;
			while (used < data.Length)
			{
				byte[] rest = new byte[data.Length - used];
				Array.Copy(data, used, rest, 0, rest.Length);
				used += packet.AppendData(rest, rest.Length);
				if (packet.Valid != XgRemoteError.INCOMPLETE)
				{
					XgResponse request = packet;
					packet = new XgResponse();
					if (request.Valid == XgRemoteError.XGREM_ERR_SUCCESS)
					{
						Handle(request);
					}
					else if (request.Valid != XgRemoteError.XGREM_ERR_HDR_MAGIC)
					{
						Nak(request, request.Valid);
					}
				}
			}
		}

		private void Handle(XgResponse request)
		{
			byte[] payload = request.GetPayload() ?? new byte[0];
			switch (request.MsgType)
			{
				case XgRemoteMsgType.XGREM_MSGTYPE_ACQUIRE:
					acquired = true;
					Reply(request, null);
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_RELEASE:
					acquired = false;
					Reply(request, null);
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_GETINFO:
					Reply(request, XgLoopbackCmd.BuildFieldList(Info()));
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_ASCII:
					Reply(request, null);
					Run(Encoding.ASCII.GetString(payload).Trim());
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_SENDFILE:
					ReceiveFile(request, payload);
					break;

				case XgRemoteMsgType.XGREM_MSGTYPE_GETFILE:
					ServeFile(request, payload);
					break;

				default:
					Nak(request, XgRemoteError.XGREM_ERR_HDR_MSGTYPE);
					break;
			}
		}

		/// <summary>The reply to a request: its type inverted, its sequence id.</summary>
		private void Reply(XgResponse request, byte[] payload)
		{
			Send(XgLoopbackCmd.BuildPacket((XgRemoteMsgType)(ushort)~(ushort)request.MsgType, request.SequenceId, payload));
		}

		private void Nak(XgResponse request, XgRemoteError error)
		{
			byte[] code = new byte[] { (byte)(ushort)error, (byte)((ushort)error >> 8) };
			Send(XgLoopbackCmd.BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_NAK, request.SequenceId, code));
		}

		/// <summary>Lines of console output, sent unsolicited as one ASC_OUTPUT packet.</summary>
		private void Output(params string[] lines)
		{
			Send(XgLoopbackCmd.BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, 0, XgLoopbackCmd.BuildFieldList(lines)));
		}

		private void Send(byte[] packetBytes)
		{
			UsbioDevices.SendToHost(this, packetBytes);
		}

		/// <summary>
		/// GETINFO fields: a radio gives part number, name, firmware (SW_VERSION), build, FPGA,
		/// date, DSP, AES, DES, digital part number and GPS; a control head gives its own six
		/// fields and then the twelve of the radio it drives.
		/// </summary>
		private string[] Info()
		{
			string firmware = ReadState("firmware.txt", "R01.00.00");
			if (controlHead)
			{
				return new string[] {
					"SERIAL=" + Path.GetFileName(folder).ToUpperInvariant(), "SW_VERSION=12099-8200", "SW_BUILD=1",
					"BUILD_DATE=2026-01-01", "FPGA=CH01", "CAN=C1",
					"NAME=XG100M", "SW_VERSION=" + firmware, "BUILD=1", "DATE=2026-01-01", "FPGA=F01", "DSP=D01",
					"AES=A01", "DES=NONE", "GPS=G01", "CAN=C1", "PN=XG100M-1", "DPN=DP-1" };
			}
			return new string[] {
				"PN=XG100P-1", "NAME=" + Path.GetFileName(folder).ToUpperInvariant(), "SW_VERSION=" + firmware,
				"BUILD=1", "FPGA=F01", "DATE=2026-01-01", "DSP=D01", "AES=A01", "DES=D01", "DPN=DP-1", "GPS=G01" };
		}

		/// <summary>
		/// SENDFILE: sequence 1 names the file and its size, later sequences carry the data and
		/// sequence 0 the last of it, after which the file is stored.
		/// </summary>
		private void ReceiveFile(XgResponse request, byte[] payload)
		{
			if (request.SequenceId == 1)
			{
				// [2][name length][name][4][size]
				if (payload.Length < 2 || payload[0] < 2 || payload.Length < 2 + payload[1] + 5)
				{
					Nak(request, XgRemoteError.XGREM_ERR_INV_ARGUMENT);
					return;
				}
				rxName = Encoding.ASCII.GetString(payload, 2, payload[1]);
				rxData = new MemoryStream();
				Reply(request, null);
				return;
			}
			if (rxData == null)
			{
				Nak(request, XgRemoteError.XGREM_ERR_HDR_SEQID);
				return;
			}
			rxData.Write(payload, 0, payload.Length);
			if (request.SequenceId == 0)
			{
				File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(rxName)), rxData.ToArray());
				string name = rxName;
				rxName = null;
				rxData = null;
				Reply(request, null);
				Output("FILE RECEIVED: " + name);
			}
			else
			{
				Reply(request, null);
			}
		}

		/// <summary>
		/// GETFILE: sequence 1 asks for a file by name and is answered with the name and size;
		/// each later request gets the next chunk, sequence 0 the last.
		/// </summary>
		private void ServeFile(XgResponse request, byte[] payload)
		{
			if (request.SequenceId == 1)
			{
				// [1][name length][name]
				string name = (payload.Length >= 2 && payload.Length >= 2 + payload[1]) ? Encoding.ASCII.GetString(payload, 2, payload[1]) : "";
				string file = Find(folder, name);
				if (file == null || name.Length == 0)
				{
					txData = null;
					Nak(request, XgRemoteError.XGREM_ERR_NOT_FOUND);
					return;
				}
				txData = File.ReadAllBytes(file);
				txOffset = 0;
				List<byte> answer = new List<byte>();
				byte[] nameBytes = Encoding.ASCII.GetBytes(name);
				answer.Add(2);
				answer.Add((byte)nameBytes.Length);
				answer.AddRange(nameBytes);
				answer.Add(4);
				answer.AddRange(BitConverter.GetBytes((uint)txData.Length));
				Reply(request, answer.ToArray());
				return;
			}
			if (txData == null)
			{
				Nak(request, XgRemoteError.XGREM_ERR_HDR_SEQID);
				return;
			}
			int n = Math.Min(MaxChunk, txData.Length - txOffset);
			byte[] chunk = new byte[n];
			Array.Copy(txData, txOffset, chunk, 0, n);
			txOffset += n;
			Reply(request, chunk);
			if (request.SequenceId == 0)
			{
				txData = null;
				Output("FILE SENT");
			}
		}

		#endregion

		#region Console commands

		/// <summary>
		/// Runs one console command of the scripts and prints its outcome.
		/// </summary>
		private void Run(string command)
		{
			string[] words = command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string verb = (words.Length > 0) ? words[0].ToUpperInvariant() : "";
			string second = (words.Length > 1) ? words[1].ToUpperInvariant() : "";
			string third = (words.Length > 2) ? words[2].ToUpperInvariant() : "";
			string last = (words.Length > 0) ? words[words.Length - 1] : "";

			if (RunVoice(words))
			{
				return;
			}
			if (verb == "INSTALL" && second == "MISSION_FILL" && third == "LIST")
			{
				List<string> lines = new List<string>();
				foreach (string plan in Directory.GetFiles(missions))
				{
					lines.Add("INSTALL MISSION_FILL LIST " + Path.GetFileName(plan));
				}
				lines.Add("INSTALL MISSION_FILL LIST COMPLETE");
				Output(lines.ToArray());
			}
			else if (verb == "INSTALL" && second == "MISSION_FILL" && third == "EXTRACT" && words.Length == 4)
			{
				Output(Extract(last));
			}
			else if (verb == "INSTALL" && second == "MISSION_FILL" && third == "REMOVE" && words.Length == 4)
			{
				Output(Remove(last));
			}
			else if (verb == "INSTALL" && second == "CLEANUP")
			{
				Output("INSTALL CLEANUP COMPLETE");
			}
			else if (verb == "INSTALL" && second == "MRU" && words.Length == 3)
			{
				Output(InstallMru(last));
			}
			else if (verb == "INSTALL" && words.Length == 2)
			{
				Output(Install(last));
			}
			else if (verb == "MISSION" && second == "ACTIVE" && words.Length == 2)
			{
				string active = ReadState("active.txt", "DEFAULT");
				Output("ACTIVE MISSION FILL " + active);
			}
			else if (verb == "MISSION" && second == "DEFAULT" && words.Length == 2)
			{
				WriteState("active.txt", "DEFAULT");
				Output("* MISSIONFILLSTATUS: FILL COMPLETE");
			}
			else if ((verb == "MISSION" && second == "ACTIVATE" && words.Length == 3)
				|| (verb == "MISSION_FILL" && second == "ACTIVATE" && words.Length == 3))
			{
				Activate(last);
			}
			else
			{
				Output("UNKNOWN COMMAND: " + command);
			}
		}

		/// <summary>
		/// Installs a file sent before: a mission plan ("p.xmz.sha1" portable, "p.xml.sha1"
		/// mobile) once its SHA-1 prefix checks, firmware or an encryption module ("f.ess").
		/// </summary>
		private string Install(string name)
		{
			string file = Find(folder, name);
			string upper = name.ToUpperInvariant();
			if (upper.EndsWith(".XMZ.SHA1") || upper.EndsWith(".XML.SHA1"))
			{
				string planFile = name.Substring(0, name.Length - ".sha1".Length);
				string plan = Path.GetFileNameWithoutExtension(planFile);
				byte[] data = (file != null) ? Unsign(File.ReadAllBytes(file)) : null;
				if (data == null)
				{
					return "* INSTALLSTATUS: INSTALL FAILED: " + plan;
				}
				foreach (string old in Directory.GetFiles(missions, plan + ".*"))
				{
					File.Delete(old);
				}
				File.WriteAllBytes(Path.Combine(missions, planFile), data);
				File.Delete(file);
				return upper.EndsWith(".XMZ.SHA1") ? "INSTALL COMPLETE: " + plan : "* INSTALLSTATUS: FILL INSTALL COMPLETE: " + plan;
			}
			if (file == null)
			{
				return "INSTALLSTATUS: INVALID FILE";
			}
			if (upper.EndsWith(".ESS"))
			{
				return "INSTALLSTATUS: INSTALL COMPLETE: " + upper;
			}
			WriteState("firmware.txt", Path.GetFileNameWithoutExtension(name).ToUpperInvariant());
			return controlHead ? "* INSTALLSTATUS: FIRMWARE PROGRAM STARTED:  " + upper : "INSTALLSTATUS: PROGRAM STARTED";
		}

		/// <summary>Firmware (".cmp") or an encryption module for the mobile radio behind a control head.</summary>
		private string[] InstallMru(string name)
		{
			string upper = name.ToUpperInvariant();
			if (Find(folder, name) == null)
			{
				return new string[] { "* INSTALLSTATUS: MRU FIRMWARE INSTALL FAILED: " + upper };
			}
			if (!upper.EndsWith(".ESS"))
			{
				WriteState("firmware.txt", Path.GetFileNameWithoutExtension(name).ToUpperInvariant());
			}
			return new string[] {
				"* INSTALLSTATUS: MRU FIRMWARE INSTALL STARTED: " + upper,
				"* INSTALLSTATUS: MRU FIRMWARE INSTALL COMPLETE: " + upper,
				"* MISSIONFILLSTATUS: FILL COMPLETE" };
		}

		/// <summary>Stages an installed plan as "p.xmz.sha1" / "p.xml.sha1" for GETFILE.</summary>
		private string Extract(string planFile)
		{
			string plan = Path.GetFileNameWithoutExtension(planFile);
			string file = Find(missions, planFile);
			if (file == null)
			{
				return "EXTRACT FAILED: " + plan;
			}
			byte[] data = File.ReadAllBytes(file);
			byte[] signed;
			using (SHA1 sha = SHA1.Create())
			{
				signed = new byte[ShaLength + data.Length];
				Array.Copy(sha.ComputeHash(data), signed, ShaLength);
				Array.Copy(data, 0, signed, ShaLength, data.Length);
			}
			File.WriteAllBytes(Path.Combine(folder, planFile + ".sha1"), signed);
			return "EXTRACT COMPLETE: " + plan;
		}

		private string Remove(string planFile)
		{
			string plan = Path.GetFileNameWithoutExtension(planFile);
			string file = Find(missions, planFile);
			if (file == null)
			{
				return "REMOVE FAILED: " + plan;
			}
			File.Delete(file);
			if (string.Equals(ReadState("active.txt", "DEFAULT"), Path.GetFileName(file), StringComparison.OrdinalIgnoreCase))
			{
				WriteState("active.txt", "DEFAULT");
			}
			return "REMOVE COMPLETE: " + plan;
		}

		/// <summary>Makes an installed plan the active fill, reporting progress first.</summary>
		private void Activate(string plan)
		{
			string[] found = Directory.GetFiles(missions, plan + ".*");
			if (found.Length == 0)
			{
				Output("* MISSIONFILLSTATUS: ACTIVATION FAILED");
				return;
			}
			Output("* MISSIONFILLSTATUS: IN PROGRESS");
			WriteState("active.txt", Path.GetFileName(found[0]));
			Output("* MISSIONFILLSTATUS: FILL COMPLETE");
		}

		#endregion

		#region Files

		/// <summary>The data of a file with a SHA-1 prefix, or null if the prefix does not match.</summary>
		private static byte[] Unsign(byte[] signed)
		{
			if (signed.Length < ShaLength)
			{
				return null;
			}
			byte[] data = new byte[signed.Length - ShaLength];
			Array.Copy(signed, ShaLength, data, 0, data.Length);
			using (SHA1 sha = SHA1.Create())
			{
				byte[] hash = sha.ComputeHash(data);
				for (int i = 0; i < ShaLength; i++)
				{
					if (hash[i] != signed[i])
					{
						return null;
					}
				}
			}
			return data;
		}

		/// <summary>The file of that name in dir, the case of the name ignored, or null.</summary>
		private static string Find(string dir, string name)
		{
			foreach (string file in Directory.GetFiles(dir))
			{
				if (string.Equals(Path.GetFileName(file), name, StringComparison.OrdinalIgnoreCase))
				{
					return file;
				}
			}
			return null;
		}

		private string ReadState(string name, string unset)
		{
			string file = Path.Combine(folder, name);
			return File.Exists(file) ? File.ReadAllText(file).Trim() : unset;
		}

		private void WriteState(string name, string value)
		{
			File.WriteAllText(Path.Combine(folder, name), value);
		}

		#endregion
	}
}
