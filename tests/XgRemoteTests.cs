/*
 * Checks the XG remote protocol end to end: commands become packets, go out through a port driver,
 * and replies are parsed into XgResponse objects that each command judges. Link is the host side.
 * It splits the driver's received bytes into whole packets on a queue and drives one command to
 * its end. On the device side, XgLoopbackCmd answers requests through the loopback port, a
 * pseudo-terminal serial port, or a USB device registered with UsbioDevices. The later tests skip
 * transports and build, corrupt and parse packets directly, including the multi-step file send and
 * get sequences.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using USBIOCOMLib;
using XgDriverIf;
using XgRemoteIf;
using Xunit;

public class XgRemoteTests
{
    const XgRemoteError OK = XgRemoteError.XGREM_ERR_SUCCESS;

    // ---- host side: collects the packets a driver reports and runs one command to its end ----

    class Link
    {
        /// <summary>
        /// Whole packets, valid or rejected, waiting for Next. The driver's event adds to the queue
        /// and Next waits on it with a timeout.
        /// </summary>
        readonly BlockingCollection<XgResponse> packets = new BlockingCollection<XgResponse>();
        /// <summary>
        /// The packet being assembled. It is replaced once it stops being INCOMPLETE, so bytes of
        /// the next packet never land in a finished one.
        /// </summary>
        XgResponse rsp = new XgResponse();
        readonly XgPortDriver driver;

        public Link(XgPortDriver d)
        {
            driver = d;
            d.NewRxDataEvent += (data, n) =>
            {
                // Only the first n bytes of the buffer are received data.
                byte[] rest = data.Take(n).ToArray();
                while (rest.Length > 0)
                {
                    // AppendData returns how many bytes it took. That can be fewer than offered
                    // when one chunk holds the end of one packet and the start of the next; the
                    // rest then goes to a fresh response. A packet split across chunks stays
                    // INCOMPLETE until later events finish it.
                    int used = rsp.AppendData(rest, rest.Length);
                    rest = rest.Skip(used).ToArray();
                    if (rsp.Valid != XgRemoteError.INCOMPLETE)
                    {
                        packets.Add(rsp);
                        rsp = new XgResponse();
                    }
                }
            };
        }

        public XgResponse Next()
        {
            XgResponse r;
            // Waits up to 10 seconds, so a missing reply fails the test instead of hanging it.
            Assert.True(packets.TryTake(out r, 10000), "no reply");
            return r;
        }

        /// <summary>Sends the command and feeds it replies until it is done (as 015 XGProtocol does).</summary>
        public XgRemoteError Run(XgTransfer cmd)
        {
            Assert.Equal(XgDriverError.XGDEV_SUCCESS, driver.SendData(cmd.ToArray()));
            while (true)
            {
                // NEXT_CMD means the command has built its next packet, as in file transfers, so
                // that packet is sent. MORE_DATA means the reply was not the last, so another is
                // awaited without sending. Any other result ends the command.
                XgRemoteError e = cmd.ProcessResponse(Next());
                if (e == XgRemoteError.XGREM_ERR_NEXT_CMD)
                    Assert.Equal(XgDriverError.XGDEV_SUCCESS, driver.SendData(cmd.ToArray()));
                else if (e != XgRemoteError.XGREM_ERR_MORE_DATA)
                    return e;
            }
        }
    }

    /// <summary>Acquire, getinfo, ascii (with its echoed output), release.</summary>
    static void StandardExchange(Link link)
    {
        // Acquire comes first, because the loopback device denies other commands before it.
        Assert.Equal(OK, link.Run(new XgAcquireCmd(1)));
        var info = new XgGetInfoCmd();
        Assert.Equal(OK, link.Run(info));
        // The loopback device's info list holds the single entry LOOPBACK.
        Assert.Equal(new[] { "LOOPBACK" }, info.Info);
        Assert.Equal(OK, link.Run(new XgAsciiCmd("ver\r\n")));
        // The echoed output arrives as a separate packet after the ASCII command has completed, so
        // it is taken straight from the queue.
        XgResponse output = link.Next();
        Assert.Equal(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, output.MsgType);
        Assert.Equal("ver\r\n", new XgAsciiOutput(output).Text);
        Assert.Equal(OK, link.Run(new XgReleaseCmd()));
    }

    // ---- loopback port ----

    [Fact]
    public void LoopbackPortAnswersTheExchange()
    {
        var factory = new XgLoopbackPortFactory();
        // The loopback factory lists exactly one port, named LOOPBACK.
        XgPort port = factory.Ports.Cast<XgPort>().Single();
        Assert.Equal("LOOPBACK", port.ToString());
        XgPortDriver driver = null;
        // Open hands back the driver through the ref argument.
        Assert.Equal(XgDriverError.XGDEV_SUCCESS, factory.Open(port, ref driver));
        try
        {
            StandardExchange(new Link(driver));
        }
        finally
        {
            driver.Close();
        }
        // Closing the driver leaves the port marked as not open.
        Assert.False(port.Open);
    }

    [Fact]
    public void LoopbackPortReopensAfterClose()
    {
        var factory = new XgLoopbackPortFactory();
        XgPort port = factory.Ports.Cast<XgPort>().Single();
        XgPortDriver driver = null;
        Assert.Equal(XgDriverError.XGDEV_SUCCESS, factory.Open(port, ref driver));
        driver.Close();
        // The same driver opens the port again.
        Assert.Equal(XgDriverError.XGDEV_SUCCESS, driver.Open(port));
        try
        {
            StandardExchange(new Link(driver));
        }
        finally
        {
            driver.Close();
        }
    }

    [Fact]
    public void LoopbackRefusesCommandsBeforeAcquireAndASecondAcquire()
    {
        var factory = new XgLoopbackPortFactory();
        XgPortDriver driver = null;
        Assert.Equal(XgDriverError.XGDEV_SUCCESS, factory.Open(factory.Ports.Cast<XgPort>().Single(), ref driver));
        try
        {
            var link = new Link(driver);
            var early = new XgGetInfoCmd();
            // Before acquire, the command as a whole ends with ERR_RECEIVED, and the device's own
            // refusal code is kept in ResponseResult.
            Assert.Equal(XgRemoteError.XGREM_ERR_ERR_RECEIVED, link.Run(early));
            Assert.Equal(XgRemoteError.XGREM_ERR_DENIED, early.ResponseResult);

            Assert.Equal(OK, link.Run(new XgAcquireCmd()));
            // The first acquire was never released, so a second one is refused as in use.
            var again = new XgAcquireCmd();
            Assert.Equal(XgRemoteError.XGREM_ERR_ERR_RECEIVED, link.Run(again));
            Assert.Equal(XgRemoteError.XGREM_ERR_ACQ_IN_USE, again.ResponseResult);
        }
        finally
        {
            driver.Close();
        }
    }

    // ---- serial port over a pseudo-terminal pair ----

    [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
    [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);
    [DllImport("libc", SetLastError = true)] static extern int read(int fd, byte[] buf, IntPtr count);
    [DllImport("libc", SetLastError = true)] static extern int write(int fd, byte[] buf, IntPtr count);
    [DllImport("libc", SetLastError = true)] static extern int close(int fd);
    [DllImport("libc", SetLastError = true)] static extern int poll(long[] fds, uint nfds, int timeout);
    [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string path);
    [DllImport("libc", SetLastError = true)] static extern int unlink(string path);

    [Fact]
    public void SerialPortAnswersTheExchangeOverAPty()
    {
        // The pty's master side plays the device with the loopback logic; the slave is reached
        // through a /dev/ttyACM* link, a name SerialPort.GetPortNames lists on Linux.
        int master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
        Assert.True(master >= 0);
        Assert.Equal(0, grantpt(master));
        Assert.Equal(0, unlockpt(master));
        // ptsname gives the slave's device path, which the symlink below exposes under a ttyACM
        // name.
        string slave = Marshal.PtrToStringAnsi(ptsname(master));
        // TickCount varies the link name from run to run.
        string name = "/dev/ttyACM_XG" + Environment.TickCount % 100000;
        Assert.Equal(0, symlink(slave, name));
        bool running = true;
        var device = new Thread(() =>
        {
            var lb = new XgLoopbackCmd();
            var rx = new XgResponse();
            var packet = new List<byte>();
            var buf = new byte[4096];
            long[] pfd = { (uint)master | (1L << 32) }; // struct pollfd { fd, events = POLLIN }
            while (running)
            {
                // The 50 ms poll timeout lets the loop notice that running has gone false within
                // one timeout after the test ends.
                if (poll(pfd, 1, 50) <= 0) continue;
                int n = read(master, buf, (IntPtr)buf.Length);
                // A failed or empty read pauses briefly instead of spinning.
                if (n <= 0) { Thread.Sleep(20); continue; }
                byte[] rest = buf.Take(n).ToArray();
                while (rest.Length > 0)
                {
                    // As in Link, one read may hold part of a packet or more than one. packet
                    // collects exactly the bytes AppendData took, so the whole request can be
                    // handed to SetRequest.
                    int used = rx.AppendData(rest, rest.Length);
                    packet.AddRange(rest.Take(used));
                    rest = rest.Skip(used).ToArray();
                    if (rx.Valid == XgRemoteError.INCOMPLETE) continue;
                    byte[] req = packet.ToArray();
                    XgRemoteError err = lb.SetRequest(req, req.Length);
                    // A request that SetRequest accepts gets the normal reply; otherwise the error
                    // reply is built from its code.
                    byte[] reply = (err == OK) ? lb.GetResponse() : lb.GetErrorResponse(err);
                    write(master, reply, (IntPtr)reply.Length);
                    packet.Clear();
                    rx = new XgResponse();
                }
            }
        });
        // As a background thread it can't keep the test process alive if Join is never reached.
        device.IsBackground = true;
        device.Start();
        XgPortDriver driver = null;
        try
        {
            var factory = new XgSerialPortFactory();
            // The serial factory lists ports by device name, and the link created above must be
            // among them.
            XgPort port = factory.Ports.Cast<XgPort>().FirstOrDefault(p => p.ToString() == name);
            Assert.NotNull(port);
            XgDriverError err = factory.Open(port, ref driver);
            Assert.True(err == XgDriverError.XGDEV_SUCCESS,
                "opening a pty needs the LD_PRELOAD shim that tests/Tests.runsettings sets (Mono 6.8 sets modem lines): " + err);
            StandardExchange(new Link(driver));
        }
        finally
        {
            // Teardown order: close the driver, stop and join the device thread, then remove the
            // link and close the master. This way the thread is no longer polling the master when
            // it is closed.
            if (driver != null) driver.Close();
            running = false;
            device.Join();
            unlink(name);
            close(master);
        }
    }

    // ---- USB port through the USBIO driver stand-in ----

    /// <summary>A USB device with one vendor interface (IN 0x81, OUT 0x02) that answers with the loopback logic.</summary>
    class LoopbackUsbDevice : IUsbioDevice
    {
        /// <summary>
        /// Serial number, used both in the device path and as string descriptor 2.
        /// </summary>
        readonly string serial;
        readonly XgLoopbackCmd lb = new XgLoopbackCmd();
        /// <summary>
        /// Request assembly state, reset after each whole packet as in the serial device thread.
        /// </summary>
        XgResponse rx = new XgResponse();
        readonly List<byte> packet = new List<byte>();

        readonly byte[] config;

        public LoopbackUsbDevice(string serial, byte[] config = null) { this.serial = serial; this.config = config; }

        /// <summary>
        /// Built from the serial, so each attached device gets a distinct path; the fill transport
        /// test compares its DeviceId with this.
        /// </summary>
        public string DevicePathName { get { return @"\\?\usb#vid_1234&pid_5678#" + serial; } }

        public byte[] GetDescriptor(_USBIOCOM_DESCRIPTOR_TYPE type, byte index, int languageId)
        {
            switch (type)
            {
                case _USBIOCOM_DESCRIPTOR_TYPE.USB_DeviceDescriptorType:
                    return new byte[] { 18, 1, 0, 2, 0, 0, 0, 64, 0x34, 0x12, 0x78, 0x56, 0, 1, 0, 1, 2, 1 };
                case _USBIOCOM_DESCRIPTOR_TYPE.USB_ConfigurationDescriptorType:
                    // Only configuration index 0 exists, and a config passed to the constructor
                    // replaces the default one.
                    return index != 0 ? null : config ?? new byte[] {
                        9, 2, 32, 0, 1, 1, 0, 0x80, 50,
                        9, 4, 0, 0, 2, 0xff, 0xff, 0xff, 0,
                        7, 5, 0x81, 2, 0, 2, 0,
                        7, 5, 0x02, 2, 0, 2, 0 };
                case _USBIOCOM_DESCRIPTOR_TYPE.USB_StringDescriptorType:
                    // Index 1 is the product name and index 2 the serial; the port's ToString
                    // joins them, as the first USB test expects.
                    string s = index == 1 ? "XG LOOPBACK" : index == 2 ? serial : null;
                    if (s == null) return null;
                    byte[] text = Encoding.Unicode.GetBytes(s);
                    // The first byte counts the two header bytes plus the UTF-16 text. A serial of
                    // six characters gives 12 text bytes and a length of 14.
                    return new byte[] { (byte)(2 + text.Length), 3 }.Concat(text).ToArray();
            }
            return null;
        }

        public void HostWrite(byte[] data)
        {
            // The driver sends the header as a transfer of its own; the packet is answered once whole.
            byte[] rest = data;
            while (rest.Length > 0)
            {
                int used = rx.AppendData(rest, rest.Length);
                packet.AddRange(rest.Take(used));
                rest = rest.Skip(used).ToArray();
                if (rx.Valid == XgRemoteError.INCOMPLETE) continue;
                byte[] req = packet.ToArray();
                XgRemoteError err = lb.SetRequest(req, req.Length);
                // Each whole request is answered at once through UsbioDevices, which passes the
                // reply to the host side.
                UsbioDevices.SendToHost(this, err == OK ? lb.GetResponse() : lb.GetErrorResponse(err));
                packet.Clear();
                rx = new XgResponse();
            }
        }
    }

    [Fact]
    public void UsbFactoryListsAttachedDeviceAndItsDriverAnswers()
    {
        var factory = new XgUsbPortFactory();
        string serial = "XGT" + Environment.TickCount % 100000;
        var dev = new LoopbackUsbDevice(serial);
        // Attaching under the XG GUID is what lets the USB factory list the device.
        UsbioDevices.Attach(XgUsbPort.XG_USB_GUID, dev);
        XgPortDriver driver = null;
        try
        {
            // Arrival is reported to the factory, which lists the device by its descriptors.
            XgUsbPort port = factory.Ports.Cast<XgUsbPort>().Single(p => p.Serial == serial);
            Assert.Equal("XG LOOPBACK(S/N " + serial + ")", port.ToString());
            Assert.Equal(0x1234, port.VendorId);
            // An attached device that has not been opened is not in use.
            Assert.False(port.InUse);

            Assert.Equal(XgDriverError.XGDEV_SUCCESS, factory.Open(port, ref driver));
            Assert.True(port.Open);
            var link = new Link(driver);
            Assert.Equal(OK, link.Run(new XgAcquireCmd(1)));
            var info = new XgGetInfoCmd();
            Assert.Equal(OK, link.Run(info));
            Assert.Equal(new[] { "LOOPBACK" }, info.Info);
        }
        finally
        {
            if (driver != null) driver.Close();
            UsbioDevices.Detach(dev);
        }
        // After Detach the factory no longer lists the device.
        Assert.DoesNotContain(factory.Ports.Cast<XgUsbPort>(), p => p.Serial == serial);
    }

    [Fact]
    public void UsbDeviceWhoseVendorInterfaceIsTheSecondOpens()
    {
        // Interface 0 is not the XG one; interface 1 is, with a class-specific descriptor before
        // its endpoints. Both the driver (013) and the fill transport (015) find it.
        byte[] config = {
            9, 2, 53, 0, 2, 1, 0, 0x80, 50,
            9, 4, 0, 0, 1, 3, 0, 0, 0,
            7, 5, 0x83, 3, 8, 0, 10,
            9, 4, 1, 0, 2, 0xff, 0xff, 0xff, 0,
            5, 0x24, 0, 1, 0,
            7, 5, 0x81, 2, 0, 2, 0,
            7, 5, 0x02, 2, 0, 2, 0 };
        var factory = new XgUsbPortFactory();
        string serial = "XGT" + Environment.TickCount % 100000;
        var dev = new LoopbackUsbDevice(serial, config);
        UsbioDevices.Attach(XgUsbPort.XG_USB_GUID, dev);
        XgPortDriver driver = null;
        try
        {
            XgUsbPort port = factory.Ports.Cast<XgUsbPort>().Single(p => p.Serial == serial);
            Assert.Equal(XgDriverError.XGDEV_SUCCESS, factory.Open(port, ref driver));
            Assert.Equal(OK, new Link(driver).Run(new XgAcquireCmd(1)));
            // The driver is closed before the fill transport opens the same device. Clearing it
            // keeps the finally block from closing it twice.
            driver.Close();
            driver = null;

            // The fill transport is addressed by the port's index and must resolve to the same
            // device path.
            var transport = new TorteMex.FillLoaderEngine.USBTransport(port.Index);
            Assert.Equal(dev.DevicePathName, transport.DeviceId);
            // Configure must succeed on this two-interface layout; the transport is then
            // unconfigured and disposed, in that order.
            Assert.True(transport.Configure());
            transport.Unconfigure();
            transport.Dispose();
        }
        finally
        {
            if (driver != null) driver.Close();
            UsbioDevices.Detach(dev);
        }
    }

    // ---- message building and parsing ----

    static XgResponse Parse(byte[] bytes)
    {
        var r = new XgResponse();
        // The bytes must be exactly one packet: AppendData has to take all of them.
        Assert.Equal(bytes.Length, r.AppendData(bytes, bytes.Length));
        return r;
    }

    static XgResponse Reply(XgRemoteMsgType sent, ushort seq, byte[] payload)
    {
        // A reply's type is the bitwise complement of the request's 16-bit type, so Reply builds
        // that packet around the given sequence and payload.
        return Parse(XgLoopbackCmd.BuildPacket((XgRemoteMsgType)(ushort)~(ushort)sent, seq, payload));
    }

    public static IEnumerable<object[]> Commands()
    {
        // The acquire value 0xA9C8 appears low byte first, as C8 A9, padded to four bytes.
        yield return new object[] { new XgAcquireCmd(0xA9C8), XgRemoteMsgType.XGREM_MSGTYPE_ACQUIRE, new byte[] { 0xC8, 0xA9, 0, 0 } };
        yield return new object[] { new XgReleaseCmd(), XgRemoteMsgType.XGREM_MSGTYPE_RELEASE, new byte[0] };
        yield return new object[] { new XgAsciiCmd("ab"), XgRemoteMsgType.XGREM_MSGTYPE_ASCII, new byte[] { 0x61, 0x62 } };
        yield return new object[] { new XgKeypressCmd(XgRemoteKeypress.XGREM_KEY_0, true), XgRemoteMsgType.XGREM_MSGTYPE_KEYPRESS, new byte[] { 10, 0, 1, 0 } };
        yield return new object[] { new XgGetInfoCmd(), XgRemoteMsgType.XGREM_MSGTYPE_GETINFO, new byte[0] };
        yield return new object[] { new XgFileListCmd(), XgRemoteMsgType.XGREM_MSGTYPE_FILELIST, new byte[0] };
        // The 161 given to the constructor leads the payload as four bytes, and the data bytes 7
        // and 8 end it.
        yield return new object[] { new XgDirectBinaryTransferCmd(new byte[] { 7, 8 }, 161), XgRemoteMsgType.XGREM_MSGTYPE_DIRECTED_BINARY, new byte[] { 161, 0, 0, 0, 2, 7, 8 } };
    }

    [Theory]
    [MemberData(nameof(Commands))]
    public void CommandBytesParseBackAndAcceptTheirReply(XgTransfer cmd, XgRemoteMsgType type, byte[] payload)
    {
        byte[] bytes = cmd.ToArray();
        // Every packet opens with the same two magic bytes.
        Assert.Equal(new byte[] { 0x58, 0x47 }, bytes.Take(2));
        // The length is a 12-byte header, plus the payload, plus 2 more bytes when there is a
        // payload. The ASCII "ab" command is 16 bytes and the release command 12.
        Assert.Equal(12 + payload.Length + (payload.Length > 0 ? 2 : 0), bytes.Length);
        XgResponse r = Parse(bytes);
        Assert.Equal(OK, r.Valid);
        Assert.Equal(type, r.MsgType);
        Assert.Equal(payload, r.GetPayload());

        // The loopback device's reply (the first packet of it) completes the command.
        var lb = new XgLoopbackCmd();
        // The command's own bytes go to the loopback device, and its first reply packet goes back
        // into the command, so both directions must agree.
        Assert.Equal(OK, lb.SetRequest(bytes, bytes.Length));
        byte[] reply = lb.GetResponse();
        var rsp = new XgResponse();
        rsp.AppendData(reply, reply.Length);
        Assert.Equal((XgRemoteMsgType)(ushort)~(ushort)type, rsp.MsgType);
        Assert.Equal(OK, cmd.ProcessResponse(rsp));
    }

    [Fact]
    public void ListRepliesAreDecodedAndABadLengthIsReported()
    {
        var info = new XgGetInfoCmd();
        // BuildFieldList encodes the strings in the list form that GETINFO replies carry.
        byte[] fields = XgLoopbackCmd.BuildFieldList(new[] { "SW_VERSION=1", "NAME=X" });
        Assert.Equal(OK, info.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_GETINFO, 0, fields)));
        Assert.Equal(new[] { "SW_VERSION=1", "NAME=X" }, info.Info);

        var list = new XgFileListCmd();
        byte[] files = { 2, 8, (byte)'a', (byte)'.', (byte)'x', 0, 5, 0, 0, 0, 1, (byte)'b' };
        Assert.Equal(OK, list.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_FILELIST, 0, files)));
        Assert.Equal(new[] { "a.x", "b" }, list.FileList);
        // The size list runs parallel to the file list, and a.x has size 5.
        Assert.Equal(5u, list.SizeList[0]);

        // A field running past the end of the payload.
        byte[] shortList = { 1, 5, (byte)'a' };
        Assert.Equal(XgRemoteError.XGREM_ERR_PLD_BAD_LEN,
            new XgGetInfoCmd().ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_GETINFO, 0, shortList)));
        // The same malformed list inside an ASCII output packet makes that output invalid with the
        // same code.
        XgResponse output = Parse(XgLoopbackCmd.BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, 0, shortList));
        Assert.Equal(XgRemoteError.XGREM_ERR_PLD_BAD_LEN, new XgAsciiOutput(output).Valid);
    }

    public static IEnumerable<object[]> Corruptions()
    {
        // offset to flip in a GETINFO reply with a 3-byte payload, and the fault expected
        yield return new object[] { 0, XgRemoteError.XGREM_ERR_HDR_MAGIC };
        yield return new object[] { 4, XgRemoteError.XGREM_ERR_HDR_CHKSUM };
        yield return new object[] { 13, XgRemoteError.XGREM_ERR_PLD_CHKSUM };
    }

    [Theory]
    [MemberData(nameof(Corruptions))]
    public void CorruptReplyIsRejected(int offset, XgRemoteError fault)
    {
        // A 3-byte payload makes a 17-byte packet (12 + 3 + 2). Offset 13 therefore falls inside
        // the payload, while offsets 0 and 4 fall in the header.
        byte[] bytes = XgLoopbackCmd.BuildPacket((XgRemoteMsgType)0xFFFE, 0, new byte[] { 1, 1, 65 });
        // XOR with 0x20 flips a single bit, which is enough for the matching check to fail.
        bytes[offset] ^= 0x20;
        var r = new XgResponse();
        int used = r.AppendData(bytes, bytes.Length);
        // A corrupt packet still takes bytes, which the Link loop needs in order to move on.
        Assert.True(used > 0);
        Assert.Equal(fault, r.Valid);
        var info = new XgGetInfoCmd();
        // Every reader of the response reports the same error code, and the GETINFO command leaves
        // its list empty.
        Assert.Equal(fault, info.ProcessResponse(r));
        Assert.Empty(info.Info);
        Assert.Equal(fault, new XgDirectBinaryResponse(r).Valid);
        Assert.Equal(fault, new XgAsciiOutput(r).Valid);
    }

    [Fact]
    public void ReplyArrivingInPiecesIsWholeOnlyAtItsLastByte()
    {
        byte[] bytes = XgLoopbackCmd.BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, 0, XgLoopbackCmd.BuildFieldList(new[] { "A", "B" }));
        var r = new XgResponse();
        for (int i = 0; i < bytes.Length; i++)
        {
            // Each call takes its one byte, so a sender that delivers bytes one at a time never
            // stalls mid-packet.
            Assert.Equal(1, r.AppendData(new[] { bytes[i] }, 1));
            Assert.Equal(i < bytes.Length - 1 ? XgRemoteError.INCOMPLETE : OK, r.Valid);
        }
        // ASCII output text ends every field with CR LF, so A and B give "A\r\nB\r\n".
        Assert.Equal("A\r\nB\r\n", new XgAsciiOutput(r).Text);
    }

    [Fact]
    public void ReplyTypesDecideWhetherTheCommandEnds()
    {
        // NAK: ends with the device's code; unsolicited output: keeps waiting; another type: refused.
        var ascii = new XgAsciiCmd("x");
        byte[] nak = new XgLoopbackCmd().GetErrorResponse(XgRemoteError.XGREM_ERR_NOT_SUPPORTED);
        Assert.Equal(XgRemoteError.XGREM_ERR_ERR_RECEIVED, ascii.ProcessResponse(Parse(nak)));
        Assert.Equal(XgRemoteError.XGREM_ERR_NOT_SUPPORTED, ascii.ResponseResult);
        Assert.Equal(XgRemoteError.XGREM_ERR_MORE_DATA,
            ascii.ProcessResponse(Parse(XgLoopbackCmd.BuildPacket(XgRemoteMsgType.XGREM_MSGTYPE_ASC_OUTPUT, 0, new byte[] { 0 }))));
        Assert.Equal(XgRemoteError.XGREM_ERR_HDR_MSGTYPE,
            ascii.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_GETINFO, 0, null)));
    }

    [Fact]
    public void SendFileGoesOutAsNameAndSizeThenData()
    {
        string path = Path.Combine(Path.GetTempPath(), "xgsend" + Environment.TickCount % 100000 + ".bin");
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        try
        {
            using (var cmd = new XgSendFileCmd(new FileStream(path, FileMode.Open, FileAccess.Read)))
            {
                // The first packet, on sequence 1, carries the file name after its length byte and
                // then the size 3 as four bytes.
                XgResponse first = Parse(cmd.ToArray());
                Assert.Equal(1, first.SequenceId);
                byte[] name = Encoding.ASCII.GetBytes(Path.GetFileName(path));
                Assert.Equal(new byte[] { 2, (byte)name.Length }.Concat(name).Concat(new byte[] { 4, 3, 0, 0, 0 }), first.GetPayload());

                // A reply on sequence 1 moves the command on to the data packet.
                Assert.Equal(XgRemoteError.XGREM_ERR_NEXT_CMD, cmd.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_SENDFILE, 1, null)));
                XgResponse data = Parse(cmd.ToArray());
                // The data packet uses sequence 0 and carries the file's three bytes.
                Assert.Equal(0, data.SequenceId);
                Assert.Equal(new byte[] { 1, 2, 3 }, data.GetPayload());
                // A reply for another sequence does not advance the transfer.
                Assert.Equal(XgRemoteError.XGREM_ERR_HDR_SEQID, cmd.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_SENDFILE, 1, null)));
                Assert.Equal(OK, cmd.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_SENDFILE, 0, null)));
                // BytesSent counts file data only, not the name packet.
                Assert.Equal(3, cmd.BytesSent);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void GetFileAsksByNameAndWritesTheData()
    {
        string path = Path.Combine(Path.GetTempPath(), "xgget" + Environment.TickCount % 100000 + ".bin");
        try
        {
            using (var cmd = new XgGetFileCmd("p.xml", new FileStream(path, FileMode.Create, FileAccess.Write)))
            {
                XgResponse req = Parse(cmd.ToArray());
                Assert.Equal(XgRemoteMsgType.XGREM_MSGTYPE_GETFILE, req.MsgType);
                // The request payload carries the name after a length byte of 5, the length of
                // "p.xml".
                Assert.Equal(new byte[] { 1, 5, (byte)'p', (byte)'.', (byte)'x', (byte)'m', (byte)'l' }, req.GetPayload());

                byte[] first = { 2, 5, (byte)'p', (byte)'.', (byte)'x', (byte)'m', (byte)'l', 4, 2, 0, 0, 0 };
                // The first reply, on sequence 1, echoes the name and gives the size 2; the
                // command then asks for the data on sequence 0.
                Assert.Equal(XgRemoteError.XGREM_ERR_NEXT_CMD, cmd.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_GETFILE, 1, first)));
                Assert.Equal(2, cmd.Size);
                Assert.Equal(0, Parse(cmd.ToArray()).SequenceId);
                // The data reply's bytes 9 and 8 go to the stream, and the command ends OK.
                Assert.Equal(OK, cmd.ProcessResponse(Reply(XgRemoteMsgType.XGREM_MSGTYPE_GETFILE, 0, new byte[] { 9, 8 })));
            }
            // The file is read after the using block has disposed the command.
            Assert.Equal(new byte[] { 9, 8 }, File.ReadAllBytes(path));

            // The loopback device has no files: NOT_FOUND.
            using (var cmd = new XgGetFileCmd("none", new FileStream(path, FileMode.Create, FileAccess.Write)))
            {
                var lb = new XgLoopbackCmd();
                byte[] req = cmd.ToArray();
                Assert.Equal(OK, lb.SetRequest(req, req.Length));
                // The loopback device accepts the request, but its reply is a refusal, so the
                // command ends with ERR_RECEIVED.
                Assert.Equal(XgRemoteError.XGREM_ERR_ERR_RECEIVED, cmd.ProcessResponse(Parse(lb.GetResponse())));
                Assert.Equal(XgRemoteError.XGREM_ERR_NOT_FOUND, cmd.ResponseResult);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }
}
