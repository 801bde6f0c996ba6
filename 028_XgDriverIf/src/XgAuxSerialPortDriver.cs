/*
 * Bridges a serial port to the command layer: bytes that arrive are wrapped as direct binary
 * transfer commands and raised through ReadyToSend, while SendData writes outgoing bytes to the
 * same port. Settings assigned before Open are only stored in fields, and Open uses them to build
 * the SerialPort. Open then starts a background thread that polls for received bytes and calls
 * ReadAuxHandler, which passes each chunk through DataPassthrough and SendDBTData, so subscribers
 * run on that reader thread. Close drops the pipe, and that also ends the reader thread. This
 * driver keeps no active port and tells no factory when it closes.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using XgRemoteIf;

namespace XgDriverIf
{
    /// <summary>
    /// Receives the transfer built from one chunk of received serial bytes, and is called on the
    /// driver's reader thread.
    /// </summary>
    public delegate void XgReadyToSendCommandHandler(XgTransfer transfer);

    /// <summary>
    /// XgAuxSerialPortDriver allow to receive Aux Data from Commander
    /// and transmit data through a serial port. 
    /// </summary>
    public class XgAuxSerialPortDriver
    {
        #region Constants
        public const Int32 DEFAULT_BAUD_RATE = 9600;
        public const Parity DEFAULT_PARITY = Parity.None;
        public const StopBits DEFAULT_STOP_BITS = StopBits.One;
        public const Int32 DEFAULT_DATA_BITS = 8;
        #endregion

        #region Member data
        /// <summary>
        /// Null before Open and after Close. ReadThread compares against this field to decide when
        /// to stop.
        /// </summary>
        protected SerialPort serialPipe;
        protected Int32 baud;
        protected Parity parity;
        protected StopBits stopBits;
        protected Int32 dataBits;
        /// <summary>
        /// CancelSend sets this and SendData checks it between blocks. SendData clears it on entry,
        /// so only a cancel that arrives during a send has any effect.
        /// </summary>
        protected bool cancelInProgress;
        #endregion

        #region Constructors
        public XgAuxSerialPortDriver()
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
        /// The setter only stores the value for the next Open. The getter reads the open
        /// SerialPort, so it needs a successful Open and reports the live setting rather than a
        /// pending one. Parity, StopBits and DataBits work the same way.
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
        /// Returns DRIVER_PORT_NOT_SUPPORTED for a non-serial port and DRIVER_INCOMPLETE for an
        /// empty name or when creating or opening the port throws. It returns DRIVER_NO_ERRORS once
        /// the port is open and the reader thread has started.
        /// </summary>
        public XgDriverError Open(XgPort port)
        {
            XgDriverError error = XgDriverError.DRIVER_INCOMPLETE;
            if (serialPipe != null)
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
                XgSerialPort SerialPort = (XgSerialPort)port;
                if (SerialPort.PortName.Length > 0)
                {
                    try
                    {
                        serialPipe = new SerialPort(SerialPort.PortName,
                                                    baud, parity, dataBits, stopBits);
                        // Reads wait at most 250 ms, and writes wait with no limit, so SendData
                        // returns only after each block has been written.
                        serialPipe.ReadTimeout = 250;
                        serialPipe.WriteTimeout = -1;       // Infinate write timeout
                        // SendData uses this size as its largest write block.
                        serialPipe.WriteBufferSize = 3036;  // Maximum Packet size
                        serialPipe.Handshake = Handshake.None;
                        serialPipe.Encoding = Encoding.UTF8;

                        // Open the serial port
                        serialPipe.Open();

                        // Setup the read handler: a thread that reads whenever bytes wait, as
                        // Mono never raises DataReceived
                        Thread reader = new Thread(new ParameterizedThreadStart(this.ReadThread));
                        // As a background thread, the reader does not keep the process alive at
                        // exit.
                        reader.IsBackground = true;
                        // The thread is handed this exact SerialPort so it can tell when
                        // serialPipe is later nulled or replaced.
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
        /// Close() is responsible for closing an open serial port.
        /// </summary>
        public void Close()
        {

            // With no pipe Close does nothing, so calling it twice or before Open has no effect.
            if (serialPipe != null)
            {
                try
                {
                    serialPipe.Close();
                    // Nulling the field is what makes ReadThread leave its loop.
                    serialPipe = null;
                }
                catch (Exception expt)
                {
                    Console.WriteLine("XgSerialPortDriver::Close - Close Serial Pipe failed");
                    Console.WriteLine("ERR: " + expt.Message);
                }
            }
        }
        #endregion

        #region Data Transmittion
        /// <summary>
        /// Writes the data in blocks of WriteBufferSize bytes and checks for CancelSend between
        /// blocks. For example, 7000 bytes with the 3036-byte buffer go out as 3036, 3036 and 928.
        /// Returns DRIVER_SEND_ERROR when no port is open, DRIVER_SEND_CANCELED on a cancel or a
        /// write exception, and DRIVER_NO_ERRORS otherwise.
        /// </summary>
        public XgDriverError SendData(byte[] data)
        {
            XgDriverError error = XgDriverError.DRIVER_SEND_ERROR;
            Int32 sentBytes = 0;
            Int32 blockSize = (serialPipe != null) ? serialPipe.WriteBufferSize : 0;
            cancelInProgress = false;
            if (serialPipe != null)
            {
                try
                {
                    while ((sentBytes < data.Length) && (!cancelInProgress))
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
        /// Takes effect only after the block being written has finished. Bytes already written stay
        /// sent.
        /// </summary>
        public void CancelSend()
        {
            cancelInProgress = true;
        }
        #endregion

        #region Read Handlers
        /// <summary>
        /// Runs until Close drops the pipe, calling ReadAuxHandler whenever bytes are waiting.
        /// </summary>
        private void ReadThread(Object pipe)
        {
            SerialPort auxPipe = (SerialPort)pipe;
            try
            {
                // Stops once Close nulls serialPipe, a later Open replaces it, or the port closes,
                // so the thread from each Open ends together with its own pipe.
                while ((serialPipe == auxPipe) && auxPipe.IsOpen)
                {
                    if (auxPipe.BytesToRead > 0)
                    {
                        ReadAuxHandler(auxPipe);
                    }
                    else
                    {
                        // While nothing is waiting, the thread polls every 10 ms instead of
                        // blocking in Read.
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
        /// Runs on the read thread, so ReadyToSend handlers run on that thread too.
        /// </summary>
        protected void ReadAuxHandler(SerialPort auxPipe)
        {
            if (auxPipe != null)
            {
                // Drains the port in chunks. After each chunk is passed on, BytesToRead is sampled
                // again, so bytes that arrived in the meantime are read in the same call.
                Int32 dataAvail = auxPipe.BytesToRead;
                Byte[] newData = null;
                // Make sure the auxPipe hasn't been closed as a result of its message.
                while ((dataAvail > 0) && (auxPipe.IsOpen))
                {
                    newData = new Byte[dataAvail];
                    auxPipe.Read(newData, 0, dataAvail);
                    DataPassthrough(newData, dataAvail);
                    // Make sure the auxPipe hasn't been closed as a result of its message.
                    if ((auxPipe.IsOpen))
                    {
                        // If a handler closed the port, dataAvail keeps its old value, but the
                        // IsOpen test ends the loop.
                        dataAvail = auxPipe.BytesToRead;
                    }
                }
            }
        }
        #endregion
        protected void DataPassthrough(Byte[] data, Int32 bufSize)
        {
            XgTransfer ToSend = null;
            ToSend = SendDBTData(data);
            // The event is copied to a local before the null test, so a subscriber that is removed
            // between the test and the call cannot leave a null delegate to invoke.
            XgReadyToSendCommandHandler handler = ReadyToSend;
            if (handler != null)
            {
                handler(ToSend);
            }
        }

        /// <summary>
        /// Wraps the bytes in an XgDirectBinaryTransferCmd with the fixed command id 161, and an
        /// empty array yields null. From the read path the array always holds at least one byte,
        /// because ReadAuxHandler reads only while dataAvail is above zero.
        /// </summary>
        public XgTransfer SendDBTData(byte[] DBTData)
        {
            XgDirectBinaryTransferCmd ToSend = null;
            UInt16 CmdId = 161;
            if (DBTData.Length > 0)
                ToSend = new XgDirectBinaryTransferCmd(DBTData, CmdId);

            return ToSend;
        }

        #region Event Handler
        /// <summary>
        /// Raised once per received chunk, on the reader thread. If nothing is subscribed, the
        /// chunk is dropped.
        /// </summary>
        public event XgReadyToSendCommandHandler ReadyToSend;
        #endregion //Event Handler
    }
}
