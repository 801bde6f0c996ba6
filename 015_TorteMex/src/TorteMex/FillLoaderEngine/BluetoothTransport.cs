using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// BluetoothTransport implements IFillTransport to provide commonly used
    /// transmission capabilities and management of those capabilities   
    /// </summary>
    public class BluetoothTransport : IFillTransport, IDisposable
    {
        #region Data Members
        /// <summary> Default baud rate for a given Bluetooth connection. </summary>
        public const int DEFAULT_BAUD_RATE = 115200;

        /// <summary> Default parity for the serial port. </summary>
        public const System.IO.Ports.Parity DEFAULT_PARITY = System.IO.Ports.Parity.None;

        /// <summary> Default stop bits for a given Bluetooth connection. </summary>
        public const System.IO.Ports.StopBits DEFAULT_STOP_BITS = System.IO.Ports.StopBits.One;

        /// <summary> Default number of data bits to expect from a given Bluetooth connection. </summary>
        public const int DEFAULT_DATA_BITS = 8;

        /// <summary> Default type of flow control to use on a given Bluetooth connection. </summary>
        public const System.IO.Ports.Handshake DEFAULT_HANDSHAKE = System.IO.Ports.Handshake.None;

        /// <summary> Default number of ms to allow for a write to be acknowledged. </summary>
        public const int DEFAULT_WRITETIMEOUT = 5000;

        private bool disposed;
        private SerialPort m_serialPort = null;
        private ITransportStatus m_statusClient = null;
        private AsyncCaller m_asyncCaller = null;
        /// <summary>
        /// Created in Open and disposed and nulled in Close, so it is null whenever the port was
        /// never opened or has been closed.
        /// </summary>
        private Timer m_incomingIdleTimer = null;
        /// <summary>
        /// Set by CalculateTimeoutFactors: by the constructor for DEFAULT_BAUD_RATE, and again when
        /// the bit rate is changed through ChangeCommParam.
        /// </summary>
        private int m_incomingTimerDuration = 0;
        private bool m_incomingTimerRunning = false;
        private Timer m_connectionTimer = null;
        /// <summary>
        /// Invoked last in InternalConnectionTimeout, after the port has been closed and the status
        /// client told.
        /// </summary>
        protected ConnectionTimeoutHandler connTimeoutHandler;

        public ConnectionTimeoutHandler ConnectionTimeout
        {
            get
            {
                return this.connTimeoutHandler;
            }
            set
            {
                this.connTimeoutHandler = value;
            }
        }

        /// <summary> Object to lock when accessing the serial port. </summary>
        private object m_serialPortLockObject = new object();

        /// <summary> Object to lock when accessing the recieve buffer's memory stream. </summary>
        private object m_receiveBufferLockObject = new object();

        /// <summary> Memory stream that's built as bytes are recieved. </summary>
        private MemoryStream m_receiveBuffer = new MemoryStream();

        /// <summary> Factor to adjust timeout durations by when the default baud is not used. </summary>
        private double m_timeoutScaleFactor = 1.0;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a BluetoothTransport object which represents a Transport object that
        /// communicates using the serial port. This object is used in Plugins that deal with
        /// Bluetooth serial port connections.
        /// </summary>
        /// <param name="portName"> Name of the COM port that the Bluetooth dongle is listening on. </param>		
        public BluetoothTransport(string portName)
        {
            // Failures on the asynchronous worker are forwarded through ReportFatalError to the
            // status client's FatalError_A.
            m_asyncCaller = new AsyncCaller("BluetoothTransport", new AsyncCaller.FatalityDel(ReportFatalError));

            m_serialPort = new SerialPort(portName, DEFAULT_BAUD_RATE, DEFAULT_PARITY, DEFAULT_DATA_BITS, DEFAULT_STOP_BITS);
            m_serialPort.Handshake = DEFAULT_HANDSHAKE;
            // Bounds a blocking Read; the receive loop asks only for BytesToRead bytes.
            m_serialPort.ReadTimeout = 250;
            m_serialPort.WriteTimeout = DEFAULT_WRITETIMEOUT;
            // SerialPort rejects a WriteBufferSize change while the port is open, so it is set
            // here. Write also uses this size as its chunk length.
            m_serialPort.WriteBufferSize = 4096;
            CalculateTimeoutFactors();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Open the serial port and start the connection timeout.
        /// Open_A queues this call on the transport's asynchronous worker.
        /// </summary>
        public virtual void Open()
        {    
            // Add an asynchronous connection timeout method that needs to be
            // cancelled to stop it from running.
            Timer previousConnectionTimer = Interlocked.Exchange(ref m_connectionTimer, new Timer(new TimerCallback(this.InternalConnectionTimeout), null, DEFAULT_WRITETIMEOUT, Timeout.Infinite));
            if (previousConnectionTimer != null)
            {
                previousConnectionTimer.Dispose();
            }

            // The connection timer starts before the open attempt, so a failed open still ends in
            // InternalConnectionTimeout after DEFAULT_WRITETIMEOUT ms unless data arrives first.
            lock (m_serialPortLockObject)
            {
                if (!m_serialPort.IsOpen)
                {
                    try
                    {
                        m_serialPort.Open();
                    }
                    catch (Exception e)
                    {
                        if (null != m_statusClient)
                        {
                            // A failed open is reported to the client, not thrown; the IsOpen
                            // check below then skips all setup.
                            m_statusClient.TransportNotReady_A(EngineInitFailure.ComPortOpenFailure, e.Message);
                        }
                    }
                }

                if (m_serialPort.IsOpen)
                {
                    // Stale bytes are dropped before the handler is attached, so the first
                    // assembled message belongs to this session.
                    m_serialPort.DiscardInBuffer();
                    m_serialPort.DiscardOutBuffer();

                    // create the timer that's used to determine when an idle period has ensued
                    // in the incoming bytes, then we know enough to decide if what's in the buffer
                    // is a message or not
                    m_incomingIdleTimer = new Timer(new TimerCallback(this.OnIncomingIdleTimerElapsed), null, Timeout.Infinite, m_incomingTimerDuration);
                    // The idle timer is created stopped (due time Infinite); only
                    // OnSerialPortDataReceived arms it.
                    m_incomingTimerRunning = false;

                    // The handler is attached after the idle timer exists, because
                    // OnSerialPortDataReceived calls Change on it.
                    m_serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);

                    if (null != m_statusClient)
                    {
                        m_statusClient.TransportReady_A(m_serialPort.PortName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once; the outcome reaches the caller only through TransportReady_A or
        /// TransportNotReady_A on the status client.
        /// </summary>
        public void Open_A()
        {            
            AsyncCaller.AsyncDel open = new AsyncCaller.AsyncDel(Open);
            m_asyncCaller.AddInvocation(open, new AsyncInput());            
        }

        private void Open(AsyncInput ai)
        {
            Open();
        }

        /// <summary>
        /// Close the serial port and inform the status client that shutdown is complete.
        /// Close_A queues this call on the transport's asynchronous worker.
        /// </summary>
        public virtual void Close()
        {
            lock (m_serialPortLockObject)
            {
                if (m_serialPort.IsOpen)
                {
                    m_incomingIdleTimer.Dispose();
                    m_incomingIdleTimer = null;
                    m_incomingTimerRunning = false;

                    // Removal works with a new delegate instance because delegates compare equal
                    // by target and method.
                    m_serialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);

                    try
                    {
                        m_serialPort.Close();
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        // happens on some errors from the driver - really nothing we can do about it.
                        // so eat it and continue - driver should free up available hMODEM
                    }
                    catch (IOException)
                    {
                        // This appears to happen as a reaction to the bluetooth dongle unplug event
                        // We ignore any problems with closing the Comm port as it may be false positive
                    }

                }
            }

            // Sent whether or not the port was open, so callers always get a shutdown notice from
            // Close.
            if (null != m_statusClient)
            {
                m_statusClient.ShutdownComplete_A();
            }            
        }

        public void Close_A()
        {          
            AsyncCaller.AsyncDel close = new AsyncCaller.AsyncDel(Close);
            m_asyncCaller.AddInvocation(close, new AsyncInput());            
        }

        private void Close(AsyncInput ai)
        {
            Close();
        }

        /// <summary>
        /// Write data to the serial port.
        /// </summary>
        /// <param name="buffer">command for the radio</param>
        /// <param name="count">number of bytes to send</param>
        public virtual void Write(byte[] buffer, int count)
        {
            // SerialPort.Write may only transmit an amount of data
            // less than the entire buffer, and leaves off without generating any error.
            // For this reason, we loop through the buffer and write each time the amount in the
            // output buffer would have space enough to to the next write.

            int offset = 0;
            // Data goes out in chunks of WriteBufferSize. For count 10000 and a 4096-byte buffer,
            // the writes are 4096, 4096 and 1808 bytes. count must not exceed buffer.Length; a
            // count of 0 writes nothing.
            int nextWriteLength = m_serialPort.WriteBufferSize;

            if (m_serialPort.IsOpen)
            {
                lock (m_serialPortLockObject)
                {
                    try
                    {
                        while (offset < count)
                        {
                            if (nextWriteLength > (count - offset))
                            {
                                nextWriteLength = count - offset;
                            }

                            m_serialPort.Write(buffer, offset, nextWriteLength);
                            offset += nextWriteLength;
                        }
                    }
                    catch (IOException)
                    {
                        //swallow the exeption as the timeoutt of the response will
                        //indicate failure routinely.
                    }
                    catch (System.TimeoutException)
                    {
                        //swallow the exeption as the timeoutt of the response will
                        //indicate failure routinely.
                    }
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get or set the Client that will be informed of status changes on the Serial Port
        /// </summary>
        public ITransportStatus StatusClient
        {
            set
            {
                m_statusClient = value;
            }

            get
            {
                return m_statusClient;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Changed a communication parameter for the serial port.
        /// </summary>
        public virtual void ChangeCommParam(TransportParams paramater, object value)
        {
            lock (m_serialPortLockObject)
            {
                switch (paramater)
                {
                    // The casts throw InvalidCastException for the wrong boxed type; a boxed long
                    // will not unbox to int. Only a bit rate change recomputes the timing values.
                    case TransportParams.BitRate: // value must be int
                        m_serialPort.BaudRate = (int)value;
                        // CalculateTimeoutFactors takes m_serialPortLockObject again; C# locks are
                        // reentrant on the same thread, so this nested call does not block.
                        this.CalculateTimeoutFactors();
                        break;

                    case TransportParams.Parity: // value must be SerialPort.Parity
                        m_serialPort.Parity = (Parity)value;
                        break;

                    case TransportParams.StopBits: // value must be SerialPort.StopBits
                        m_serialPort.StopBits = (StopBits)value;
                        break;

                    case TransportParams.DataBits: // value must be int
                        m_serialPort.DataBits = (int)value;
                        break;

                    case TransportParams.Handshake: // value must be SerialPort.Handshake
                        m_serialPort.Handshake = (Handshake)value;
                        break;
                }
            }
        }

        /// <summary>
        /// Adjust the initial timeout value based off of the Bluetooth connection
        /// timeout scaling factor.
        /// </summary>
        /// <param name="initialTimeout">
        /// Timeout value built into the PPS for Bluetooth dongle speeds
        /// </param>
        /// <returns>The adjusted timeout for this connection's communication speed</returns>
        public virtual long GetAdjustedTimeout(int initialTimeout)
        {
            // The scale factor is sqrt(115200 / baud). At 57600 it is about 1.414, so 10000
            // becomes 14142 and 60000 becomes 60000 + 4243 = 64243. Before any bit rate change the
            // factor is 1.0, so 60000 becomes 63000.
            long adjustedTimeout = initialTimeout;

            //Scale the timeout off of a curve
            if (initialTimeout < 30000)
            {
                // timeouts shorter than 30s are scaled directly by the scale factor
                adjustedTimeout = Convert.ToInt64(m_timeoutScaleFactor * initialTimeout);
            }
            else
            {
                // the scale factor isn't right for times of 30s or more, so only
                // a scaled 3s margin is added to the original timeout
                adjustedTimeout = initialTimeout + Convert.ToInt64(m_timeoutScaleFactor * 3000);
            }

            return adjustedTimeout;
        }

        /// <summary>
        /// Handler for new data coming in on the serial port. When this
        /// occurs, we start the incoming idle timer and wait for the idle
        /// timer to expire to know we're all done.
        /// </summary>       
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            OnSerialPortDataReceived();
        }

        /// <summary>
        /// Handler for new data coming in on the serial port. When this
        /// occurs, we start the incoming idle timer and wait for the idle
        /// timer to expire to know we're all done.
        /// </summary>
        protected virtual void OnSerialPortDataReceived()
        {
            // make sure to cancel the connection timeout as we've obviously got a connection!
            Timer connectionTimer = Interlocked.Exchange(ref m_connectionTimer, null);
            if (connectionTimer != null)
            {
                // The first received data cancels the pending connection timeout.
                connectionTimer.Dispose();
            }
            
            // cancel the idle timer, which doesn't run except when there is data ready
            lock (m_serialPortLockObject)
            {
                if (m_incomingIdleTimer == null)
                {
                    return;
                }
                m_incomingIdleTimer.Change(Timeout.Infinite, m_incomingTimerDuration);
            }
            // The idle timer stays stopped during the read and restarts after it, so the quiet gap
            // is measured from the last byte read.
            m_incomingTimerRunning = false;

            int bytesInBuffer;

            // Locks are taken port first, then buffer. OnIncomingIdleTimerElapsed takes only the
            // buffer lock; any new code that takes both must keep this order to avoid deadlock.
            lock (m_serialPortLockObject)
            {
                lock (m_receiveBufferLockObject)
                {
                    try
                    {
                        bytesInBuffer = 0;
                        // The loop keeps reading until the port reports no pending bytes; the 1 ms
                        // sleep lets further fragments arrive, so one event can collect a whole
                        // reply.
                        while ((bytesInBuffer = m_serialPort.BytesToRead) > 0)
                        {
                            // read in all the bytes that are available; add them to the
                            // memory stream receive buffer for testing and informing the client
                            // that we have a complete set of bytes when we've gotten an idle period

                            byte[] newBytesIn = new byte[bytesInBuffer];
                            // Read can return fewer bytes than requested, so only bytesRead bytes
                            // are appended.
                            int bytesRead = m_serialPort.Read(newBytesIn, 0, newBytesIn.Length);
                            m_receiveBuffer.Write(newBytesIn, 0, bytesRead);

                            // wait a moment between polls of the buffer, as the data
                            // may be received in small fragments
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                    catch
                    {
                        // swallow the error
                    }
                }
            }

            // restart the idle timer, as we're in the middle of receiving data.
            lock (m_serialPortLockObject)
            {
                if (m_incomingIdleTimer == null)
                {
                    return;
                }
                m_incomingIdleTimer.Change(m_incomingTimerDuration, m_incomingTimerDuration);
            }
            // If no further data arrives within m_incomingTimerDuration ms, the elapsed handler
            // delivers the buffer. Later periodic ticks find an empty buffer and do nothing.
            m_incomingTimerRunning = true;
        }

        /// <summary>
        /// Handler for the incoming idle timer - when we're actually
        /// here, we know that we've got an entire message in the data buffer.
        /// </summary>
        /// <param name="state">object passed to us by the Timer's construction</param>
        protected virtual void OnIncomingIdleTimerElapsed(object state)
        {            
            lock (m_receiveBufferLockObject)
            {
                // we've got an entire set of bytes in the buffer, so 
                // we need to create a new buffer for next time, then
                // build a byte array for easy transmission to the client
                if (m_receiveBuffer.Length > 0)
                {
                    // The stream is swapped under the buffer lock, so bytes of the next reply
                    // always start in a fresh buffer.
                    byte[] receivedBytes = m_receiveBuffer.ToArray();
                    m_receiveBuffer.Close();
                    
                    // set up a fresh buffer for use next time around
                    m_receiveBuffer = new System.IO.MemoryStream();
                    
                    // inform the client that we've got a response back from the
                    // radio - don't block, granted, but if there are any long-running
                    // messages that we have to process, we don't come back until they're
                    // done, so we have to treat this like an upcall
                    if (m_statusClient != null)
                    {
                        // Called while holding the buffer lock, so the receive path waits until
                        // the client returns.
                        m_statusClient.ReceivedData_A(receivedBytes, receivedBytes.Length);
                    }

                }
            }
        }

        /// <summary>
        /// Determine the parameters of the timer based off of the speed settings
        /// </summary>
        protected virtual void CalculateTimeoutFactors()
        {
            // You have to take the default timeout value for 
            // nominal baud rate and change depending on your own baud rate

            int curBaud = 0;
            lock (m_serialPortLockObject)
            {
                // Worked values: at 115200 baud the idle gap is 460800 / 115200 = 4 ms and the
                // scale factor is 1.0. At 9600 baud the gap is 48 ms and the factor is sqrt(12),
                // about 3.46.
                curBaud = m_serialPort.BaudRate;

                // idle time in milliseconds, scaled inversely with the current baud rate
                m_incomingTimerDuration = (int)(460800 / (double)curBaud);

                // update the timer  if it's running
                if (m_incomingIdleTimer != null && m_incomingTimerRunning)
                {
                    // A stopped timer is left stopped; the new duration takes effect at its next
                    // Change call.
                    m_incomingIdleTimer.Change(m_incomingTimerDuration, m_incomingTimerDuration);
                }

                // scale factor used to adjust timeouts for the current baud rate
                m_timeoutScaleFactor = Math.Sqrt(DEFAULT_BAUD_RATE / (double)curBaud);
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);

            // Take this object off the finalization queue and prevent finalization code
            // for this object from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // Set the flag so that we don't get called again.
                this.disposed = true;

                // Resources are released directly without calling Close, so the status client gets
                // no ShutdownComplete_A from Dispose.
                if (disposing)
                {
                    // Release all managed resources that are known.
                    if (m_asyncCaller != null)
                    {
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }

                    if (this.m_incomingIdleTimer != null)
                    {
                        this.m_incomingIdleTimer.Dispose();
                    }

                    if (this.m_serialPort != null)
                    {
                        this.m_serialPort.Dispose();
                    }

                    if (this.m_receiveBuffer != null)
                    {
                        this.m_receiveBuffer.Dispose();
                    }

                    if (this.m_connectionTimer != null)
                    {
                        this.m_connectionTimer.Dispose();
                    }
                }
            }
        }

        #endregion

        #region fault handlers

        /// <summary>
        /// Only the message is forwarded; the stack text is dropped.
        /// </summary>
        private void ReportFatalError(string message, string stack)
        {
            if (null != m_statusClient)
            {
                m_statusClient.FatalError_A(message);
            }
        }
        #endregion

        /// <summary>
        /// The handler receives the timer state, which Open sets to null.
        /// </summary>
        public delegate void ConnectionTimeoutHandler(object state);

        /// <summary>
        /// Timeout handler to stop waiting for the connection to complete. This is called
        /// automatically DEFAULT_WRITETIMEOUT milliseconds after Open when no data has
        /// been received in the meantime.
        /// </summary>
        /// <param name="state"></param>
        private void InternalConnectionTimeout(object state)
        {
            // Order on timeout: report the fatal error through the async path, abort the worker,
            // close the port on this timer thread, then report synchronously and run the custom
            // handler. The status client therefore receives both FatalError_A and FatalError.
            string errorMsg = "BluetoothTransport Connection Timeout occured -- unable to connect to device at " + m_serialPort.PortName;

            // shut down the connection timer
            Timer connectionTimer = Interlocked.Exchange(ref m_connectionTimer, null);
            if (connectionTimer != null)
            {
                connectionTimer.Dispose();
            }

            // call the fatality delegate
            if (m_asyncCaller.FatalityDelegate != null)
            {
                m_asyncCaller.FatalityDelegate.Invoke(errorMsg, null);
            }

            m_asyncCaller.Abort();

            this.Close();

            if (null != m_statusClient)
            {
                m_statusClient.FatalError(errorMsg);
            }

            if (this.connTimeoutHandler != null)
            {
                this.connTimeoutHandler(state);
            }
        }
    }
}
