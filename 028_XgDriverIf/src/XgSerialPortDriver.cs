/*
 * Serial implementation of XgPortDriver, created by XgSerialPortFactory. Open builds a SerialPort
 * from the stored settings, records the port as ActivePort with its Open flag set, and starts a
 * background thread that polls for received bytes. That thread hands each chunk to NewRxData
 * through ReadHandler, so received data is processed on the reader thread. SendData writes in
 * WriteBufferSize blocks only while IsOpen holds, and CancelSend can stop it between blocks. Close
 * shuts the pipe, which ends the reader, then reports to the factory and clears ActivePort.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace XgDriverIf
{
    /// <summary>
    /// Serial port driver. Interface through port drivers by calling XgPortDriver explicitly.
    /// </summary>
    public class XgSerialPortDriver : XgPortDriver
    {
        #region Constants
        /// <summary>
        /// Starting baud rate. The BaudRate setter changes only what the next Open uses.
        /// </summary>
        public const Int32 DEFAULT_BAUD_RATE = 115200;
        public const Parity DEFAULT_PARITY = Parity.None;
        public const StopBits DEFAULT_STOP_BITS = StopBits.One;
        public const Int32 DEFAULT_DATA_BITS = 8;
        #endregion

        #region Member data
        /// <summary>
        /// Null before Open and after Close. The reader thread keeps running only while this field
        /// still refers to the pipe it was given.
        /// </summary>
        protected SerialPort serialPipe;
        protected Int32 baud;
        protected Parity parity;
        protected StopBits stopBits;
        protected Int32 dataBits;
        /// <summary>
        /// CancelSend raises this flag, each SendData clears it at the start, and SendData reads it
        /// between blocks.
        /// </summary>
        protected bool cancelInProgress;
        #endregion

        #region Constructors
        public XgSerialPortDriver(XgPortFactory fact)
            : base(XgPortType.SERIAL_PORT, fact)
        {
            serialPipe = null;
            cancelInProgress = false;
            // Set the basic parameters to the defaults
            baud = DEFAULT_BAUD_RATE;
            parity = DEFAULT_PARITY;
            stopBits = DEFAULT_STOP_BITS;
            dataBits = DEFAULT_DATA_BITS;
        }
        #endregion

        #region Parameters
        /// <summary>
        /// The getter reads the open port, so it needs a successful Open. The setter stores the
        /// value for the next Open. Parity, StopBits and DataBits follow the same rule.
        /// </summary>
        public Int32 BaudRate
        {
            get
            {
                return serialPipe.BaudRate;
            }
            set
            {
                baud = value;
            }
        }

        public Parity Parity
        {
            get
            {
                return serialPipe.Parity;
            }
            set
            {
                parity = value;
            }
        }

        public StopBits StopBits
        {
            get
            {
                return serialPipe.StopBits;
            }
            set
            {
                stopBits = value;
            }
        }

        public Int32 DataBits
        {
            get
            {
                return serialPipe.DataBits;
            }
            set
            {
                dataBits = value;
            }
        }
        #endregion

        #region Resource Management
        /// <summary>
        /// Closes any earlier port first, and that close also notifies the factory. Results are
        /// DRIVER_PORT_NOT_SUPPORTED for a non-serial port, DRIVER_INCOMPLETE for an empty name or
        /// an exception while opening, and DRIVER_NO_ERRORS on success.
        /// </summary>
        public override XgDriverError Open(XgPort port)
        {
            XgDriverError error = XgDriverError.DRIVER_INCOMPLETE;
            if (IsOpen || (serialPipe != null))
            {
                // A port is already open - close it
                Close();
            }
            if (port.PortType != XgPortType.SERIAL_PORT)
            {
                error = XgDriverError.DRIVER_PORT_NOT_SUPPORTED;
            }
            else
            {
                // The PortType test above is what permits this cast.
                XgSerialPort SerialPort = (XgSerialPort)port;
                if (SerialPort.PortName.Length > 0)
                {
                    try
                    {
                        serialPipe = new SerialPort(SerialPort.PortName,
                                                    baud, parity, dataBits, stopBits);
                        // Reads time out after 250 ms, while writes wait with no limit.
                        serialPipe.ReadTimeout = 250;
                        serialPipe.WriteTimeout = -1;       // Infinate write timeout
                        serialPipe.WriteBufferSize = 3036;  // Maximum Packet size
                        serialPipe.Handshake = Handshake.None;
                        serialPipe.Encoding = Encoding.UTF8;

                        // Open the serial port
                        serialPipe.Open();

                        // Save information on the open port
                        ActivePort = port;
                        // Set before the reader starts. XgSerialPortFactory tests port.Open to
                        // refuse a second open with DRIVER_PORT_INUSE.
                        ActivePort.Open = true;
                        // Setup the read handler: a thread that reads whenever bytes wait, as
                        // Mono never raises DataReceived
                        Thread reader = new Thread(new ParameterizedThreadStart(this.ReadThread));
                        reader.IsBackground = true;
                        // The thread receives this pipe so it can notice when serialPipe later
                        // changes.
                        reader.Start(serialPipe);

                        error = XgDriverError.DRIVER_NO_ERRORS;
                    }
                    catch (Exception expt)
                    {
                        Console.WriteLine("XgSerialPortDriver::Open(" + SerialPort.PortName + ") failed");
                        Console.WriteLine("ERR: " + expt.Message);
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Close() is responsible for closing an open peripheral
        /// link (USB, serial port, Ethernet, etc.)
        /// </summary>
        public override void Close()
        {

            // With no pipe, the serial close is skipped, but the factory is still notified and
            // ActivePort is still cleared.
            if (serialPipe != null)
            {
                try
                {
                    serialPipe.Close();
                    serialPipe = null;
                }
                catch (Exception expt)
                {
                    Console.WriteLine("XgSerialPortDriver::Close - Close Serial Pipe failed");
                    Console.WriteLine("ERR: " + expt.Message);
                }
            }
            // Runs while ActivePort is still set, because XgSerialPortFactory's SubclassPortClosed
            // reads ActivePort to find which list entry to mark closed.
            PortFactory.PortClosed(this);
            ActivePort = null;
        }
        #endregion

        #region Data Transmittion
        /// <summary>
        /// Writes in WriteBufferSize blocks and checks for a cancel after each one. For example,
        /// 5000 bytes with 3036-byte blocks go out as 3036 then 1964. Returns DRIVER_SEND_ERROR if
        /// the port is not open, DRIVER_SEND_CANCELED if cancelled or if a write throws, and
        /// DRIVER_NO_ERRORS otherwise.
        /// </summary>
        public override XgDriverError SendData(byte[] data)
        {
            XgDriverError error = XgDriverError.DRIVER_SEND_ERROR;
            Int32 sentBytes = 0;
            Int32 blockSize = (serialPipe != null) ? serialPipe.WriteBufferSize : 0;
            cancelInProgress = false;
            if ( IsOpen && (serialPipe != null) )
            {
                try
                {
                    while ( (sentBytes < data.Length) && (!cancelInProgress))
                    {
                        if (blockSize > (data.Length - sentBytes))
                        {
                            blockSize = (data.Length - sentBytes);
                        }
                        serialPipe.Write(data, sentBytes, blockSize);
                        sentBytes += blockSize;
                    }
                    if (cancelInProgress)
                    {
                        error = XgDriverError.DRIVER_SEND_CANCELED;
                    }
                    else
                    {
                        error = XgDriverError.DRIVER_NO_ERRORS;
                    }
                }
                catch (Exception expt)
                {
                    Console.WriteLine("XgSerialPortDriver::SendData failed");
                    Console.WriteLine("ERR: " + expt.Message);
                    error = XgDriverError.DRIVER_SEND_CANCELED;
                }
            }

            return error;
        }

        /// <summary>
        /// Stops SendData only between blocks, so a block that has already started is written out
        /// in full.
        /// </summary>
        public override void CancelSend()
        {
            cancelInProgress = true;
        }
        #endregion

        #region Read Handlers
        /// <summary>
        /// Runs until Close drops the pipe, calling ReadHandler whenever bytes are waiting.
        /// </summary>
        private void ReadThread(Object pipe)
        {
            SerialPort auxPipe = (SerialPort)pipe;
            try
            {
                // Ends when Close nulls serialPipe, a later Open swaps it, or the port is no
                // longer open.
                while ((serialPipe == auxPipe) && auxPipe.IsOpen)
                {
                    if (auxPipe.BytesToRead > 0)
                    {
                        ReadHandler(auxPipe);
                    }
                    else
                    {
                        // Sleeps 10 ms between polls while no bytes are waiting.
                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception expt)
            {
                // The pipe was closed under the thread.
                Console.WriteLine("XgSerialPortDriver::ReadThread ended");
                Console.WriteLine("ERR: " + expt.Message);
            }
        }

        /// <summary>
        /// Runs on the read thread, so NewRxData is called there.
        /// </summary>
        protected void ReadHandler(SerialPort auxPipe)
        {
            if (auxPipe != null)
            {
                // Reads repeatedly until BytesToRead reaches zero and passes each chunk to
                // NewRxData with its length.
                Int32 dataAvail = auxPipe.BytesToRead;
                Byte[] newData = null;
                // Make sure the auxPipe hasn't been closed as a result of its message.
                while ((dataAvail > 0) && (auxPipe.IsOpen))
                {
                    newData = new Byte[auxPipe.BytesToRead];
                    auxPipe.Read(newData, 0, dataAvail);
                    NewRxData(newData, dataAvail);
                    // Make sure the auxPipe hasn't been closed as a result of its message.
                    if ((auxPipe.IsOpen))
                    {
                        // Sampled again only while the port is open. If NewRxData closed the port,
                        // the IsOpen test ends the loop.
                        dataAvail = auxPipe.BytesToRead;
                    }
                }
            }
        }
        #endregion
    }
}
