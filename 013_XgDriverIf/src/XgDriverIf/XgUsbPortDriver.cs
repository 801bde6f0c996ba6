using System;
using System.Threading;
using USBIOCOMLib;
using UsbDescriptors;

namespace XgDriverIf
{
    /// <summary>
    /// Port driver for the Unity-XG device.
    /// </summary>
    public partial class XgUsbPortDriver : XgPortDriver
    {
        #region Class constants

        /// <summary>
        /// USB default transfer size.
        /// </summary>
        public const int DEFAULT_TRANSFER_SIZE = 65536;

        /// <summary>
        /// USB device class.
        /// </summary>
        public const int XG_USB_CLASS = 0xff;

        /// <summary>
        /// USB device subclass.
        /// </summary>
        public const int XG_USB_SUBCLASS = 0xff;

        /// <summary>
        /// USB device protocol.
        /// </summary>
        public const int XG_USB_PROTOCOL = 0xff;

        /// <summary>
        /// Size of the transfer buffers in bytes.
        /// </summary>
        public const int XFER_BUFFER_SIZE = 4096;

        /// <summary>
        /// Number of buffers in the driver transfer buffer queues.
        /// </summary>
        public const int XFER_BUFFER_NUM = 8;

        /// <summary>
        /// Consecutive error threshold that will bring transfers down in a read queue.
        /// </summary>
        public const int XFER_MAX_ERRORS = 3;

        /// <summary>
        /// Transfer opcode used for write status query.
        /// </summary>
        public const int XFER_WRITE_STATUS = 1;

        /// <summary>
        /// The size of the driver read and write transfer queues.
        /// </summary>
        public const int SEM_MAX_COUNT = 10;
        #endregion 

        #region Class variables

        /// <summary>
        /// USB driver for control and input endpoints.
        /// </summary>
        protected USBIOInterface3Class usbPipeIn;

        /// <summary>
        /// USB driver for output endpoint.
        /// </summary>
        protected USBIOInterface3Class usbPipeOut;

        /// <summary>
        /// Thread for reading from the USB device pipes.
        /// </summary>
        protected Thread readThread;

        /// <summary>
        /// Thread worker method for this driver.
        /// </summary>
        protected ParameterizedThreadStart threadExec;

        /// <summary>
        /// Command the thread to stop processing reads.
        /// </summary>
        protected bool stopReading;

        /// <summary>
        /// Semaphore for transfer buffers available to the driver for reads.
        /// </summary>
        protected Semaphore readRsrc;

        /// <summary>
        /// Persistent error status for the block of write transfers.
        /// </summary>
        protected int writeErr;

        /// <summary>
        /// Running ID number of the most recent write operation.
        /// </summary>
        protected int xferId;

        /// <summary>
        /// Semaphor for write transfer buffers available to the driver.
        /// </summary>
        protected Semaphore writeRsrc;

        /// <summary>
        /// A packet cancel has been received during an active send operation.
        /// </summary>
        protected bool cancelInProgress;
        #endregion 

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fact">The factory responsible for opening this driver port.</param>
        public XgUsbPortDriver(XgPortFactory fact) : base(XgPortType.USB, fact)
        {
            // Both pipes stay null until Open; SendData tests usbPipeOut for null.
            usbPipeIn = null;
            usbPipeOut = null;

            // Both semaphores start at 0 and are released by the driver's completion callbacks,
            // capped at SEM_MAX_COUNT.
            writeRsrc = new Semaphore(0, SEM_MAX_COUNT);
            cancelInProgress = false;

            readThread = null;
            threadExec = new ParameterizedThreadStart(ReadThread);
            // True means not reading; SendData treats it as a closed device.
            stopReading = true;
            readRsrc = new Semaphore(0, SEM_MAX_COUNT);
        }

        /// <summary>
        /// Set the configuration within the device.
        /// This also determines if the device is supported by looking at IN and OUT
        /// endpoints of the configuration and making sure they are supported by
        /// this driver.
        /// </summary>
        /// <param name="ifcDesc"></param>
        /// <returns>The configuration index, or 0xff if no supported configuration was found.</returns>
        public byte ExtractConfig(ref UsbInterfaceDescriptor ifcDesc)
        {
            // Returns 0xff when nothing supported is found or any descriptor request fails;
            // ifcDesc is then null or unsupported.
            int err = 0;
            Array descArray = null;
            UsbDeviceDescriptor deviceDesc = null;
            UsbConfigDescriptor configDesc = null;
            int numRead = 1024;
            byte cfgIx = 0;

            ifcDesc = null;

            // Get descriptors from the USB driver interface
            descArray = new byte[1024];
            numRead = descArray.Length;
            // numRead is in/out: it passes the buffer size in and returns the bytes actually read.
            usbPipeOut.GetDeviceDescriptor(ref descArray, ref numRead, out err);
            if (err == 0)
            {
                deviceDesc = new UsbDeviceDescriptor((byte[])descArray, numRead);

                // Stops at the first configuration holding an accepted interface, or at the first
                // error.
                while (cfgIx < deviceDesc.NumConfigurations &&
                       configDesc == null &&
                       err == 0)
                {
                    ifcDesc = null;

                    // Resets to the full buffer size, since the previous call left numRead set to
                    // that call's byte count.
                    numRead = descArray.Length;
                    usbPipeOut.GetConfigurationDescriptor(ref descArray, ref numRead, cfgIx, out err);
                    if (err == 0)
                    {
                        configDesc = new UsbConfigDescriptor((byte[])descArray, numRead);

                        byte intfIx = 0;
                        do
                        {
                            // GetInterface never returns null, so the null test here always
                            // passes.
                            ifcDesc = configDesc.GetInterface(intfIx++);
                            // An interface is rejected only when class, subclass and protocol all
                            // differ from 0xff; matching any one of them accepts it.
                            if (ifcDesc != null &&
                                ifcDesc.Class != XG_USB_CLASS &&
                                ifcDesc.Subclass != XG_USB_SUBCLASS &&
                                ifcDesc.Protocol != XG_USB_PROTOCOL)
                            {
                                ifcDesc = null;
                            }
                        } while (ifcDesc == null && intfIx < configDesc.NumberOfInterfaces);
                    }

                    // No interface accepted, so this configuration is dropped and the next index
                    // is tried.
                    if (ifcDesc == null)
                    {
                        configDesc = null;
                        cfgIx++;
                    }
                }
            }

            if (configDesc == null ||
                ifcDesc == null ||
                err != 0)
            {
                cfgIx = 0xff;
            }

            return cfgIx;
        }

        /// <summary>
        /// Close the port driver
        /// </summary>
        public override void Close()
        {
            int err;

            // Close the read thread
            if (readThread != null)
            {
                // Set before waking the semaphores, so the read thread and any blocked SendData
                // see it and exit their loops.
                stopReading = true;

                usbPipeIn.StopReading();

                // Releasing the full count wakes every waiter. It is skipped when a count was
                // already free, but the WaitOne(0) probe itself takes one count.
                if (!readRsrc.WaitOne(0))
                {
                    readRsrc.Release(SEM_MAX_COUNT);
                }

                if (!writeRsrc.WaitOne(0))
                {
                    writeRsrc.Release(SEM_MAX_COUNT);
                }

                try
                {
                    // Blocks until ReadThread returns. It exits because stopReading is set and
                    // readRsrc has been released.
                    readThread.Join();
                    readThread = null;
                }
                catch (Exception e)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Terminate Thread failed");
                    Console.WriteLine("ERR: " + e.Message);
                }
            }

            // Close the I/O access ...
            if (usbPipeIn != null &&
                usbPipeIn.OpenCount > 1)
            {
                usbPipeIn.AbortPipe(out err);
                if (err != 0)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Abort IN Endpoint failed: " +
                        usbPipeOut.ErrorText(err));
                }

                usbPipeIn.StopReading();

                usbPipeIn.Unbind(out err);
                if (err != 0)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Unbind IN Endpoint failed: " +
                        usbPipeOut.ErrorText(err));
                }

                usbPipeIn.CloseDevice();
            }

            if (usbPipeOut != null &&
                usbPipeOut.OpenCount > 0)
            {
                usbPipeOut.AbortPipe(out err);
                if (err != 0)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Abort OUT Endpoint failed: " +
                        usbPipeOut.ErrorText(err));
                }

                CancelSend();
                usbPipeOut.StopWriting();

                usbPipeOut.Unbind(out err);
                if (err != 0)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Unbind OUT Endpoint failed: " +
                        usbPipeOut.ErrorText(err));
                }

                usbPipeOut.UnconfigureDevice(out err);
                if (err != 0)
                {
                    Console.WriteLine("XgUsbPortDriver::Close - Reset Device failed: " +
                        usbPipeOut.ErrorText(err));
                }

                usbPipeOut.CloseDevice();
            }

            // Notifies the factory while ActivePort is still set; the factory uses it to clear the
            // Open flags.
            PortFactory.PortClosed(this);
            ActivePort = null;
        }

        /// <summary>
        /// Transmit data to the USB device.
        /// </summary>
        /// <param name="data">Data buffer containing the bytes to transfer.</param>
        /// <returns>Error code.</returns>
        public override XgDriverError SendData(byte[] data)
        {
            XgDriverError retCode = XgDriverError.PORT_NOT_OPENED;
            int bytesLeft = data.Length;
            int bytesTx = 0; // total number of bytes sent to device
            int curXferId = 0;
            int err = 0;
            // Cleared at the start of each send; CancelSend on another thread sets it to stop the
            // loops below.
            cancelInProgress = false;
            xferId = 0;

            if (IsOpen && usbPipeOut != null)
            {
                while (bytesLeft > 0 && !cancelInProgress && writeErr == 0 && err == 0)
                {
                    curXferId++;

                    // Copy data ...
                    int transferLen = bytesLeft;
                    ushort startWord;
                    if (bytesTx == 0) // starting packet special handling
                    {
                        // Reads data[0] and data[1], so the buffer must hold at least two bytes.
                        startWord = (ushort)((data[1] << 8) + data[0]);
                        // A message starting with bytes 0x58, 0x47 has its first 12 bytes sent as
                        // a separate transfer.
                        if (startWord == 0x4758) // 'XG' start word
                        {
                            transferLen = 12; // need to deliver begin packet in its own 12-byte fragment
                        }
                    }
                    // No transfer exceeds 4096 bytes: a 10000-byte message with no start word goes
                    // out as 4096, 4096 and 1808.
                    if (transferLen > XFER_BUFFER_SIZE)
                    {
                        transferLen = XFER_BUFFER_SIZE;
                    }

                    Array buffer = new byte[transferLen];
                    Array.Copy(data, bytesTx, buffer, 0, transferLen);

                    // Each fragment gets a sequence number; WriteStatusAvailable stores the
                    // completed number in xferId.
                    usbPipeOut.WriteData(ref buffer, curXferId, out err);
                    // While the driver reports this queue status, the loop waits for one
                    // completion and resubmits the same fragment.
                    while (!stopReading &&
                           !cancelInProgress &&
                           err == -536829943 && // transfer queued
                           writeErr == 0)
                    {
                        writeRsrc.WaitOne(); // wait for completion of a queued write packet

                        if (!cancelInProgress)
                        {
                            usbPipeOut.WriteData(ref buffer, curXferId, out err); // try to requeue the packet
                        }
                    }

                    // The offsets move only when the fragment is accepted, so a retried fragment
                    // is resent from the same position.
                    if (writeErr == 0 &&
                        err == 0)
                    {
                        bytesLeft -= transferLen;
                        bytesTx += transferLen;
                    }
                }

                if (bytesLeft <= 0)
                {
                    // After the last fragment, waits until the completed ID reaches the last one
                    // sent, so success means the data was delivered.
                    while (!stopReading && (xferId < curXferId) && !cancelInProgress && (writeErr == 0 && err == 0))
                    {
                        writeRsrc.WaitOne(); // wait for completion of a queued write packet
                    }
                }
            }

            // A closed device takes priority over any other error in the return code.
            if (stopReading)
            {
                Console.WriteLine("SendData failed: 'Device Closed' ( Bytes TX: " + bytesTx + ")");
                retCode = XgDriverError.PORT_NOT_OPENED;
            }
            else if (writeErr != 0 || err != 0)
            {
                Console.WriteLine("SendData failed: '" +
                    usbPipeOut.ErrorText(writeErr) +
                    "' (Bytes TX: " + bytesTx + ")");

                retCode = XgDriverError.COMMUNICATIONS_ERR;
            }
            else
            {
                retCode = XgDriverError.NO_ERROR;
            }

            return retCode;
        }

        /// <summary>
        /// Cancel any packet being sent on the driver.
        /// </summary>
        public override void CancelSend()
        {
            // Set before aborting so SendData's loops stop instead of requeuing.
            cancelInProgress = true;
            // Both calls write their result to writeErr, which SendData then reads as its error
            // status.
            usbPipeOut.AbortPipe(out writeErr);
            usbPipeOut.ResetPipe(out writeErr);
        }

        /// <summary>
        /// Called following completion of a write.
        /// </summary>
        /// <param name="obj">Not used</param>
        public void WriteComplete(object obj)
        {
            // Each completed write adds one count, up to the maximum, waking a SendData waiting to
            // requeue or finish.
            try
            {
                writeRsrc.Release();
            }
            catch (SemaphoreFullException)
            {
            }
        }

        /// <summary>
        /// Called when a write status is available.
        /// </summary>
        /// <param name="obj"></param>
        public void WriteStatusAvailable(object obj)
        {
            // Stores the completed transfer ID and its status from a callback thread; SendData
            // polls both fields.
            usbPipeOut.GetWriteStatus(out xferId, out writeErr);
        }

        /// <summary>
        /// Called after each read.
        /// </summary>
        /// <param name="obj">Not used.</param>
        public void ReadComplete(object obj)
        {
            readRsrc.Release();
        }

        /// <summary>
        /// Processes data reads.
        /// </summary>
        /// <param name="port"></param>
        protected void ReadThread(object port)
        {
            int err;

            Array buffer = new byte[XFER_BUFFER_SIZE];

            // Starts the driver's read queue of 8 buffers of 4096 bytes, allowing up to 3
            // consecutive errors.
            usbPipeIn.StartReading(XFER_BUFFER_SIZE,
                                     XFER_BUFFER_NUM,
                                     XFER_MAX_ERRORS,
                                     out err);

            while (!stopReading && err == 0)
            {
                // Each ReadComplete releases one count; Close releases the full count to wake this
                // wait.
                readRsrc.WaitOne(); // Wait for a transfer buffer to complete filling

                // Checked again after waking so a shutdown wake reads no data.
                if (!stopReading)
                {
                    int bytesRead = XFER_BUFFER_SIZE;

                    usbPipeIn.ReadData(ref buffer, out bytesRead, out err);

                    // This status is cleared to 0 so the loop keeps running; other non-zero errors
                    // end the thread.
                    if (err == -536829947)
                    {
                        err = 0;
                    }
                    else if (err == 0)
                    {
                        // Only bytesRead bytes are valid; the rest of the reused buffer holds
                        // stale data.
                        NewRxData((byte[])buffer, bytesRead);
                    }
                }
            }

            usbPipeIn.StopReading();
        }

        protected void PnpRemove(object usbConn)
        {
            // A removal is reported as a status change; the port is not closed here.
            ReportDeviceEvent(XgDeviceStatus.NOT_READY);
        }
    }
}
