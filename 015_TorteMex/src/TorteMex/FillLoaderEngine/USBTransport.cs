using System;
using System.Threading;
using USBIOCOMLib;
using TorteMex.Utility.Threading;


namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Summary description for USBTransport.
    /// Dual pipes has been implemented
    /// </summary>
    public partial class USBTransport : IFillTransport, IDisposable, IEquatable<USBTransport>
    {
        // Transfer size if not customized
        public const int DEFAULT_TRANSFER_SIZE = 4096;

        // Digi USB descriptor constants
        public const int XG_USB_CLASS = 0xff;
        public const int XG_USB_SUBCLASS = 0xff;
        public const int XG_USB_PROTOCOL = 0xff;

        // buffer size, this is fixed at this moment for BMIUSB driver
        public const int XFER_BUFFER_SIZE = 4096;
        // buffer number, this is fixed at this moment for BMIUSB driver
        public const int XFER_BUFFER_NUM = 1;
        public const int XFER_MAX_ERRORS = 3;
        public const int XFER_WRITE_STATUS = 1;


        protected USBIOInterface3Class usbPipeIn;
        protected USBIOInterface3Class usbPipeOut;

        protected Thread readThread;
        protected ParameterizedThreadStart threadExec;
        protected bool  stopReading;
        protected Semaphore      readRsrc;

        protected int writeErr;

        /// <summary>
        /// sequencially identify the transfer order
        /// </summary>
        protected int xferId;
        protected Semaphore      writeRsrc;
        protected Semaphore      dataRsrc;
        protected bool cancelInProgress;
        protected bool lastTransfer;


        /// <summary>
        /// the actual transport client
        /// </summary>
        private ITransportStatus m_statusClient;
        /// <summary>
        /// async caller 
        /// </summary>
        private AsyncCaller m_asyncCaller;

        /// <summary>
        /// port id relative to the default configuration
        /// </summary>
        private int m_portIndex;
        /// <summary>
        /// USB interface descriptor
        /// </summary>
        private USBInterfaceDescriptor m_ifcDesc;
        /// <summary>
        /// USB interface configuration value.
        /// </summary>
        private byte m_configurationValue;
        /// <summary>
        /// flag to record the open and close state of the port. Not to be confused with the 
        /// openned and closed state of the endpoint.
        /// </summary>
        private bool m_portOpen;
        /// <summary>
        /// flag to record whether the resources were released
        /// </summary>
        private bool disposed;
        /// <summary>
        /// product name
        /// </summary>
        private string m_productName = string.Empty;
        /// <summary>
        /// serial number
        /// </summary>
        private string m_serialNumber = string.Empty;
        /// <summary>
        /// hardware id. Generally the DevicePathName from windows, but for Vista and
        /// XP SP2 it will be the complex painful windows path.
        /// </summary>
        private string m_hardwareId = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="USBPortIndex"></param>
        public USBTransport(int USBPortIndex)
        {
            // created the async caller for method invocation from the BMI calling
            // thread rather than our thread.
            m_asyncCaller = new AsyncCaller("USBTransport", new AsyncCaller.FatalityDel(ReportFatalError));

            // create the system resources in CTOR so that the transport can 
            // be set up when initialized.
            usbPipeIn = new USBIOInterface3Class();
            usbPipeOut = new USBIOInterface3Class();
            // writeRsrc starts at zero so a writer blocks until a completion callback, a status
            // callback or a cancel releases it; the 0xFF cap bounds how many releases can pile up
            // unconsumed.
            writeRsrc = new Semaphore(0,0xFF);
            // dataRsrc starts at one and acts as a lock that pairs a pipe write with the update of
            // lastTransfer, so the reader thread never sees the flag half way through a write.
            dataRsrc = new Semaphore(1,0xFF);
        
            cancelInProgress = false;

            // keep the port id
            m_portIndex = USBPortIndex;
            lastTransfer = false;

            // select default configuration
            int result = 0;
            // The out pipe is opened only when the in pipe opened, and descriptors are read only
            // when both opened; on any failure the names stay empty and the configuration value
            // stays 0.
            usbPipeIn.OpenDevice(USBPortIndex, out result);
            if (result == 0)
            {
                usbPipeOut.OpenDevice(USBPortIndex, out result);
                m_hardwareId = usbPipeIn.DevicePathName;

                if (result == 0)
                {
                    ExtractConfig();
                }
            }

            readThread = null;
            threadExec = new ParameterizedThreadStart(ReadThread);

            // stopReading stays true until Open, so a Close before Open does not leave a reader
            // thread waiting.
            stopReading = true;
            // readRsrc counts read completions from ReadComplete; the reader thread consumes one
            // per ReadData call, and the 0x400 cap bounds the backlog of completions.
            readRsrc = new Semaphore(0,0x400);//readRsrc是semaphore
        }
        /// <summary>
        /// Preform any needed steps to open the connection 
        /// </summary>
        public virtual void Open()
        {
            int wkUSBRetVal = 0;

            // everytime we reset the connection, we reset the connection status to normal
            lastTransfer = false;
            // stopReading must be cleared before the thread starts, otherwise ReadThread would see
            // it set and exit at once after StartReading.
            stopReading = false;

            //create thread: read thread
            readThread = new Thread(threadExec);
            readThread.Name = "USB Read Thread";
            readThread.Start(this);

            // writeErr holds the status of the last transfer; a nonzero value makes this open
            // fail and releases both pipes, while the reader thread started above keeps running.
            if (writeErr != 0)
            {
                if (m_statusClient != null)
                {
                    m_statusClient.TransportNotReady_A(
                        EngineInitFailure.ComPortOpenFailure,
                        "Open Failed");
                }
                usbPipeIn.Unbind(out wkUSBRetVal);
                usbPipeIn.CloseDevice();
                usbPipeOut.CyclePort(out wkUSBRetVal);
                usbPipeOut.Unbind( out wkUSBRetVal);
                usbPipeOut.CloseDevice();
            }
            else
            {
                m_portOpen = true;
                if (m_statusClient != null)
                {
                    m_statusClient.TransportReady_A(m_portIndex.ToString());
                }
            }
        }
        public void Open_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(Open);
            m_asyncCaller.AddInvocation(del, new AsyncInput());
        }
        private void Open(AsyncInput ai)
        {
            Open();
        }

        /// <summary>
        /// Preform any needed steps to close the connection 
        /// </summary>
        public virtual void Close()
        {
            if(readThread != null)
            {
                // The flag is set before the releases so the woken reader and writer loops see it
                // and leave instead of waiting again.
                stopReading = true;
                // One release wakes a reader blocked in readRsrc.WaitOne so it can test
                // stopReading and exit; without it Join could wait forever.
                readRsrc.Release();
                writeRsrc.Release(); // to free the write 
              
                // let the reader thread exit
                try
                {
                    // Join waits for ReadThread to call StopReading on the in pipe before the port
                    // is reported closed.
                    readThread.Join();
                    readThread = null;
                }
                catch (Exception)
                {
                }
            }

            m_portOpen = false;
            if (m_statusClient != null)
            {
                m_statusClient.ShutdownComplete_A();
            }
        }
        public void Close_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(Close);
            m_asyncCaller.AddInvocation(del, new AsyncInput());
        }
        private void Close(AsyncInput ai)
        {
            Close();
        }

        /// <summary>
        /// Write a data buffer to the transport
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        private void WriteToPort(byte[] buffer, int count)
        {
            int remaining = count;
            int consumed = 0;
            int id = 0;
            int length;

            // pipe info
            ushort endPointAddr;
            ushort msgTotalLength;

            int usbRetVal = 0;
            bool isLastTransfer = false;

            // Each queued write starts uncancelled; a CancelSend from an earlier write does not
            // carry over.
            this.cancelInProgress = false;
            this.writeErr = 0;
            this.xferId = 0;

            if (this.usbPipeOut != null)
            {
                while (remaining > 0 && !this.cancelInProgress && this.writeErr == 0 && usbRetVal == 0)
                {
                    id++;
                    length = remaining;

                    // check if this is the last transfer
                    if (consumed == 0)
                    {
                        // The first chunk of every message is a header: bytes 0-1 and 2-3 are
                        // little-endian 16 bit values, for example 0x58, 0x47 gives 0x4758.
                        msgTotalLength = (ushort)(buffer[2] | (buffer[3] << 8));
                        endPointAddr = (ushort)(buffer[0] | (buffer[1] << 8));

                        // last transfer
                        if (endPointAddr == 0x4758)
                        { 
                            // For this header only the first 12 bytes go out as the first chunk;
                            // the rest of the buffer follows in later chunks of up to
                            // XFER_BUFFER_SIZE.
                            length = 12; // first 12 bytes 
                            if (msgTotalLength == 240)
                            {
                                isLastTransfer = true;
                            }
                        }
                    }

                    // Chunks never exceed the driver buffer, so a 10000 byte buffer without the
                    // special header goes out as 4096, 4096 and 1808 bytes.
                    if (length > XFER_BUFFER_SIZE)
                    {
                        length = XFER_BUFFER_SIZE;
                    }

                    // write a portion of contents to pipe
                    Array newBytes = new byte[length];
                    Array.Copy(buffer, consumed, newBytes, 0, length);

                    //write
                    this.dataRsrc.WaitOne();
                    // The transfer id grows per chunk so WriteStatusAvailable's xferId can be
                    // compared against it below.
                    this.usbPipeOut.WriteData(ref newBytes, id, out usbRetVal);
                    if (usbRetVal == 0)
                    {
                        // lastTransfer is set only after a successful write, so the reader
                        // switches to end-of-transfer handling only once the final message has
                        // really been sent.
                        this.lastTransfer = isLastTransfer;
                    }
                    this.dataRsrc.Release();
                    
                    // This return code from WriteData makes the same chunk be retried each time
                    // writeRsrc is released, until it succeeds, fails differently, a cancel
                    // happens or the port closes.
                    while( (!this.stopReading) && (!this.cancelInProgress)
                            && (usbRetVal == -536829943))
                    {
                        writeRsrc.WaitOne();
                        if (!this.cancelInProgress)
                        {
                            this.dataRsrc.WaitOne();
                            this.usbPipeOut.WriteData(ref newBytes, id, out usbRetVal);
                            if (usbRetVal == 0)
                            {
                                this.lastTransfer = isLastTransfer;
                            }
                            this.dataRsrc.Release();
                        }
                    }

                    // The position advances only on success; after any failure the outer loop
                    // condition ends the write because writeErr or usbRetVal stays nonzero.
                    if (this.writeErr == 0 && usbRetVal == 0)
                    {
                        remaining -= length;
                        consumed += length;
                    }
                }

                // After the last chunk is submitted, wait until the device has reported status for
                // it (xferId catching up to id), so the next queued write does not start before
                // this one completes.
                while (!this.stopReading && id > this.xferId 
                        && !this.cancelInProgress && this.writeErr == 0 && usbRetVal == 0)
                {
                    writeRsrc.WaitOne(); // the write data did not complete yet
                }

            } // write
        }
        private void WriteToPort(AsyncInput ai)
        {
            WriteToPort((byte[])ai[0], (int)ai[1]);
        }

        /// <summary>
        /// (Asynchronous) Write data to connected transport
        /// </summary>
        public virtual void Write(byte[] buffer, int count)
        {
            // first copy out the buffer param
            byte[] temp = new byte[count];
            // The caller's buffer is copied now because the write runs later on the async caller's
            // thread, and the caller may reuse its array meanwhile; count must not exceed
            // buffer.Length.
            Array.Copy(buffer, temp, count);

            // then do the invokation
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(WriteToPort);
            m_asyncCaller.AddInvocation(del, new AsyncInput(new object[] { temp, count }));
        }

        /// <summary>
        /// the outside world's status client interface
        /// </summary>
        public ITransportStatus StatusClient
        {
            get
            {
                return m_statusClient;
            }
            set
            {
                m_statusClient = value;
            }
        }

        /// <summary>
        /// Parameter to Change while in Operation
        /// </summary>
        /// <param name="paramater"></param>
        /// <param name="value"></param>
        public virtual void ChangeCommParam(TransportParams paramater, Object value)
        {
            // The DHCPEnable parameter is used here to set lastTransfer directly, forcing or
            // clearing end-of-transfer handling in the reader; any other parameter is ignored.
            if(paramater == TransportParams.DHCPEnable)
                lastTransfer = (bool)value;
        }

        /// <summary>
        /// Get baud adjusted or other adjusted transport timeout
        /// </summary>
        public virtual long GetAdjustedTimeout(int initialTimeout)
        {
            return initialTimeout;
        }

        /// <summary>
        /// extract the first valid interface descriptor based on the Digi product
        /// </summary>
        private void ExtractConfig()
        {
            int retVal = 0;
            Array buffer = null;
            USBStringDescriptor strDesc;
            USBDeviceDescriptor devDesc = null;
            USBConfigDescriptor configDesc = null;

            m_ifcDesc = null;

            // get the device descriptor for product
            buffer = new byte[1024];
            int bufSize = buffer.Length;
            // One 1024 byte buffer is reused for every descriptor request, with bufSize reset
            // before each call because the call shrinks it to the returned length.
            usbPipeOut.GetDeviceDescriptor(ref buffer, ref bufSize, out retVal);
            if (retVal == 0)
            {
                devDesc = new USBDeviceDescriptor((byte[])buffer, bufSize);

                // get the product string if it's there
                if (devDesc != null && devDesc.ProductStringIndex > 0)
                {
                    if (retVal == 0)
                    {
                        // decode product 
                        bufSize = buffer.Length;
                        // 1033 is the language id passed for US English strings.
                        usbPipeOut.GetStringDescriptor(ref buffer, ref bufSize
                            , devDesc.ProductStringIndex, 1033, out retVal);
                        if (retVal == 0)
                        {
                            strDesc = new USBStringDescriptor((byte[])buffer, bufSize);
                            m_productName = strDesc.ToString();
                        }
                        else
                        {
                            m_productName = "<ERROR>";
                        }
                    }
                }

                // and the serial number
                if (devDesc != null && devDesc.SerialStringIndex > 0)
                {
                    if (retVal == 0)
                    {
                        // decode serial 
                        bufSize = buffer.Length;
                        usbPipeOut.GetStringDescriptor(ref buffer, ref bufSize
                            , devDesc.SerialStringIndex, 1033, out retVal);
                        if (retVal == 0)
                        {
                            strDesc = new USBStringDescriptor((byte[])buffer, bufSize);
                            m_serialNumber = strDesc.ToString();
                        }
                        else
                        {
                            m_serialNumber = "<ERROR>";
                        }
                    }
                }

                // iterate through to find the first valid configuration/interface
                while( m_configurationValue < devDesc.NumConfigurations 
                        && configDesc == null && retVal == 0)
                {
                    m_ifcDesc = null;

                    // get config descriptor
                    bufSize = buffer.Length;
                    usbPipeOut.GetConfigurationDescriptor(ref buffer, ref bufSize
                        , m_configurationValue, out retVal);
                    if (retVal == 0)
                    {
                        configDesc = new USBConfigDescriptor((byte[])buffer, bufSize);

                        // find valid interface
                        byte bIndex = 0;
                        do 
                        {
                            m_ifcDesc = configDesc.GetInterface(bIndex++);
                            // An interface is rejected only when class, subclass and protocol all
                            // differ from 0xff; matching any one of them keeps it.
                            if ( (m_ifcDesc != null) 
                                    && (m_ifcDesc.Class != XG_USB_CLASS && m_ifcDesc.Subclass != XG_USB_SUBCLASS
                                        && m_ifcDesc.Protocol != XG_USB_PROTOCOL) )
                            {
                                m_ifcDesc = null;
                            }
                        }
                        while (m_ifcDesc == null && bIndex < configDesc.NumberOfInterfaces);
                    }

                    // check if found config
                    if (m_ifcDesc == null)
                    {
                        // nulls the config to loop again
                        configDesc = null;
                        m_configurationValue++;
                    }
                }
            }

            if (configDesc == null || m_ifcDesc == null || retVal != 0)
            {
                // 0xFF marks that no usable configuration or interface was found or a descriptor
                // request failed.
                m_configurationValue = 0xFF;
            }
        }

        /// <summary>
        /// Cancel transmit method
        /// </summary>
        private void CancelSend()
        {
            this.cancelInProgress = true;
            // The release wakes a writer waiting on writeRsrc so it can see cancelInProgress and
            // stop.
            this.writeRsrc.Release();
        }

        /// <summary>
        /// USB pipe complete write data process
        /// call back function from USBIOCOMLib
        /// </summary>
        /// <param name="obj"></param>
        public void WriteComplete(object obj)
        {
            this.writeRsrc.Release();
        }

        /// <summary>
        /// USB pipe send writing status available
        /// call back function from USBIOCOMLib
        /// </summary>
        /// <param name="obj"></param>
        public void WriteStatusAvailable(object obj)
        {
           // Stores the id and error of the latest finished transfer; a nonzero writeErr stops
           // WriteToPort and fails a later Open.
           this.usbPipeOut.GetWriteStatus(out this.xferId, out this.writeErr);
        }

        /// <summary>
        /// USB pipe complete read data process
        /// call back function from USBIOCOMLib
        /// </summary>
        /// <param name="obj"></param>
        public void ReadComplete(object obj)
        {
            this.readRsrc.Release();
        }

        /// <summary>
        /// Read thread
        /// </summary>
        /// <param name="port"></param>
        protected void ReadThread(object port)
        {
            int readStatus = 0;
            Array buffer = new byte[XFER_BUFFER_SIZE];

            // Reading uses one buffer of XFER_BUFFER_SIZE and allows up to XFER_MAX_ERRORS errors
            // before the pipe reports failure.
            this.usbPipeIn.StartReading(XFER_BUFFER_SIZE, XFER_BUFFER_NUM, XFER_MAX_ERRORS, out readStatus);

            while (!this.stopReading && readStatus == 0)
            {
                this.readRsrc.WaitOne();

                // count is overwritten by ReadData with the number of bytes actually read.
                int count = XFER_BUFFER_SIZE;
                usbPipeIn.ReadData(ref buffer, out count, out readStatus);

                if (!this.stopReading)
                {
                    // dataRsrc is held while lastTransfer is read, and every branch below releases
                    // it exactly once.
                    dataRsrc.WaitOne();
                    if (!lastTransfer)
                    {
                        dataRsrc.Release();

                        // skip normal unknown error
                        if (readStatus == -536829947)
                        {
                            readStatus = 0;
                        }
                        else if (readStatus == 0 && m_statusClient != null)
                        {
                            this.m_statusClient.ReceivedData((byte[])buffer, count);
                        }
                    }
                    //if this is the last transfer, read pipe one more time
                    else
                    {
                        bool received = false;

                        while (true)
                        {
                            byte A, B;
                            ushort endPointAddr;
                            // After the last transfer, bytes 2-3 of the reply are read
                            // little-endian; the value 0xFF0F ends the session.
                            A = ((byte[])buffer)[2];
                            B = ((byte[])buffer)[3];
                            endPointAddr = (ushort)(A | (B << 8));

                            ushort packetSize = 0;
                            packetSize = 0xFF0F;

                            if (endPointAddr == packetSize)
                            {
                                dataRsrc.Release();
                                if (m_statusClient != null)
                                {
                                    this.m_statusClient.ReceivedData(null, 0);
                                }
                                this.stopReading = true;
                                break;
                            }
                            else 
                            {
                                // If the reply is not the end marker, the pipe is read once more
                                // after 200 ms; a second miss is treated as a normal abort. Either
                                // way the client gets ReceivedData(null, 0) and reading stops.
                                if (!received)
                                {
                                    received = true;
                                    Thread.Sleep(200);
                                    usbPipeIn.ReadData(ref buffer, out count, out readStatus);
                                }
                                else
                                {
                                    // Normal Abort
                                    dataRsrc.Release();
                                    if (m_statusClient != null)
                                    {
                                        this.m_statusClient.ReceivedData(null, 0);
                                    }
                                    this.stopReading = true;
                                    break;
                                }
                            }
                            
                        }
                    }
                }                
            }
            this.usbPipeIn.StopReading();
        }

        public bool Equals(USBTransport other)
        {
            if (object.ReferenceEquals(other, null)) return false;
            // Equality is by DeviceId, the device path read in the constructor; two transports
            // that failed to open both have an empty id and compare equal.
            return (this == other);
        }

        public int CompareTo(USBTransport other)
        {
            int result;
            if (this == other)
            {
                result = 0;
            }
            else
            {
                // Unequal transports always compare as 1, so this gives no ordering, only equal or
                // not.
                result = 1;
            }
            return result;
        }

        public static bool operator ==(USBTransport lhs, USBTransport rhs)
        {
            // Equality when idnetical, even if null
            if (object.ReferenceEquals(lhs, rhs)) return true;

            // Don't throw NullReferenceException, just return false
            if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Optimistically compare the DeviceIdentifier. We could also do more
            // checks that list attributes we expect to enumerate (like our custom
            // serial number), but it is unlikely that a change to one attribute
            // will required changes throughout the sack. We *know* that if the
            // PathName is the same for two of our instances, they are the same
            return lhs.DeviceId == rhs.DeviceId;
        }

		public override bool Equals (object obj)
		{
            USBTransport other = obj as USBTransport;
			return (other != null && this == other);
		}

		public override int GetHashCode ()
        {
            // Consistent with == because both use DeviceId only.
            return this.DeviceId.GetHashCode();
            
        }

        public static bool operator !=(USBTransport lhs, USBTransport rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// IDisposable interface release resource.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Actually do the resource release.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    // Dispose on the async caller must be called first. Just a rule
                    // to avoid atrocities.
                    if (m_asyncCaller != null)
                    {
                        // The async caller is disposed before the semaphores so no queued Open,
                        // Close or Write runs against closed handles.
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }

                    if (writeRsrc != null)
                    {
                        writeRsrc.Close();
                        writeRsrc = null;
                    }
                    if (dataRsrc != null)
                    {
                        dataRsrc.Close();
                        dataRsrc = null;
                    }
                    if (readRsrc != null)
                    {
                        readRsrc.Close();
                        readRsrc = null;
                    }

                    // release these refs
                    usbPipeIn = null;
                    usbPipeOut = null;
                    m_statusClient = null;
                }
            }
        }
        /// <summary>
        /// Unique device string
        /// </summary>
        public string DeviceId
        {
            get { return m_hardwareId; }
        }

        /// <summary>
        /// For Async Caller's fatality del.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="stack"></param>
        private void ReportFatalError(string message, string stack)
        {
            if (m_statusClient != null)
            {
                m_statusClient.FatalError_A(message);
            }
        }


    }
}
