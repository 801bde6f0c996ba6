/*
 * Drives a device over a serial line by writing commands as strings or bytes and reading replies
 * into a shared text buffer. The buffer is filled asynchronously and guarded by receivedDataLock.
 * Callers open the port, then ClearPortVars empties the buffer and resets the flag, so a following
 * poll loop sees only the new reply. The wait-for-string methods consume the buffer up to the
 * match and leave later text for the next wait. ClosePort clears m_waiting, which ends any poll
 * loop running on another thread.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Resources;

namespace CodeLoaderDll
{
    /// <summary>
    /// Collects incoming data through the DataReceived event (off Windows, a polling thread) into
    /// receivedData, and the wait methods poll that buffer. Most methods swallow exceptions and
    /// report them as false or an empty string.
    /// </summary>
    public class EvtSerialPortHandler
    {
        //Common constants
        private const int NumQuietWaitsForFullData = 3;

        const int TimeToWaitForResponseInSec = 15;      //Based on "Master" timing of 15 seconds to respond to a command
        /// <summary>
        /// Upper bound used by SendCommandWaitForSpecificResponse when waiting for its expected
        /// text.
        /// </summary>
        const int MaxTimeToWaitForAllDataInSec = 75;     //Max time to wait for all data after Hello

		/// <summary>
		/// FastBaudRate below is six times this, 115200 baud.
		/// </summary>
		const int DefaultBaudRate = 19200;

        // To be used over the Maintenance Cable.
        const int FastBaudRate = DefaultBaudRate * 6;

        //Private Vars
        private SerialPort m_serPort;
        /// <summary>
        /// Shared stop signal for the poll loops: ClearPortVars and the wait methods set it,
        /// ClosePort clears it so loops on other threads exit.
        /// </summary>
        private bool m_waiting = true;
        /// <summary>
        /// Accumulates decoded text from the reader; it is replaced, never trimmed, by
        /// ClearPortVars, and trimmed up to a match by the wait methods.
        /// </summary>
        private StringBuilder receivedData;
        private readonly object receivedDataLock = new object();
        /// <summary>
        /// Set by the reader whenever text arrives and cleared by ClearPortVars; once set it stays
        /// set, so the send loops count passes after the first data rather than quiet passes.
        /// </summary>
        private bool dataReceivedFlag;

        /// <summary>
        /// The port is created but not opened here, so nothing can be read before receivedData
        /// exists.
        /// </summary>
        public EvtSerialPortHandler(string portName)
        {
            InitSerialPort(portName);
            receivedData = new StringBuilder();
        }

        /// <summary>
        /// Any failure on close is ignored, including a null port left by a failed InitSerialPort.
        /// </summary>
        ~EvtSerialPortHandler()
        {
            try
            {
                m_serPort.Close();
            }
            catch (Exception)
            {
            }
        }

        #region SERIAL PORT HANDLER SEND COMMANDS
        /// <summary>
        /// A second call with a port already present returns true without changes, so only one
        /// handler and at most one poll thread are attached per instance; any exception from
        /// creating the port becomes false.
        /// </summary>
        public bool InitSerialPort(string portName)
        {
            try
            {
                //Already exists, skip
                if (m_serPort != null) { return true; }
                //Port name not selected
                if (portName == string.Empty) { return false; }

                m_serPort = new SerialPort(portName,
                                           DefaultBaudRate,
                                           Parity.None,
                                           8,
                                           StopBits.One);

                // Sets the output buffer size to 131070 bytes; large writes such as WriteBuffer
                // payloads go through this buffer.
                m_serPort.WriteBufferSize = 131070;
                m_serPort.DataReceived += new SerialDataReceivedEventHandler(HandleDataReceived);
                // Mono never raises DataReceived, so off Windows a background thread polls the port.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // Background thread, so it does not keep the process alive; it loops for the
                    // life of the process.
                    Thread poll = new Thread(PollDataReceived);
                    poll.IsBackground = true;
                    poll.Start();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Input still buffered at the old rate is dropped before switching; only IOException is
        /// turned into false, and other exceptions propagate.
        /// </summary>
        public bool SetSerialPortBaudRate(bool fast)
        {
            try
            {
                if (m_serPort.IsOpen)
                    m_serPort.DiscardInBuffer();
                m_serPort.BaudRate = fast ? FastBaudRate : DefaultBaudRate;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            return true;
        }

        public bool SetSerialPortBaudRate(int baudRate)
        {
            try
            {
                if (m_serPort.IsOpen)
                    m_serPort.DiscardInBuffer();
                m_serPort.BaudRate = baudRate;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            return true;
        }

        public void SendCommand(string cmd)
        {
            SendCommand(cmd, false);
        }
        /// <summary>
        /// Opens the port on first use and appends a CR unless the caller supplies its own line
        /// ending; all exceptions are swallowed, so a failed send is silent.
        /// </summary>
        public void SendCommand(string cmd, bool haveOwnCrLf)
        {
            try
            {
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                if (haveOwnCrLf)
                {
                    m_serPort.Write(cmd);		// send command
                }
                else
                {
                    m_serPort.Write(cmd + "\r");		// send command with CR
                }
                System.Threading.Thread.Sleep(TimeToWaitForResponseInSec);	//wait for response
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// When haveOwnCrLf is true, only the first 11 bytes are sent. Otherwise cmd[12] is set to
        /// CR and bytes 0 to 12 are written. cmd must hold at least 13 bytes, or the
        /// IndexOutOfRangeException is swallowed and nothing is sent.
        /// </summary>
        public void SendCommand(byte[] cmd, bool haveOwnCrLf)
        {
            try
            {
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                if (haveOwnCrLf)
                {
                    m_serPort.Write(cmd, 0, 11);		// send command
                }
                else
                {
                    cmd[12] = 0x0D;
                    m_serPort.Write(cmd, 0, 13);		// send command with CR
                }
                System.Threading.Thread.Sleep(TimeToWaitForResponseInSec);	//wait for response
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes each character separately with a short pause between them, then a CR; unlike the
        /// other senders, failures are passed on to the caller.
        /// </summary>
        public void SendCommandOneChar(string cmd)
        {
            try
            {
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                CharEnumerator tmpCharEnum = cmd.GetEnumerator();
                tmpCharEnum.Reset();

                while (tmpCharEnum.MoveNext())
                {
                    char MyChar = tmpCharEnum.Current;
                    m_serPort.Write(MyChar.ToString());
                    System.Threading.Thread.Sleep(TimeToWaitForResponseInSec);	//wait for response
                }
                m_serPort.Write("\r");			// send CR
            }
            catch (Exception e)
            {
                throw e;
            }

            return;
        }

        /// <summary>
        /// Returns true only when the reply's second character is 0x06; the wait is capped at about
        /// 2 seconds.
        /// </summary>
        public bool SendCommandToExitProg(byte[] cmd, bool awaitFullResponse, bool haveOwnCrLf)
        {
            bool retVal = false;

            try
            {
                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                // The port is opened first because ClearPortVars skips clearing the buffer while
                // the port is closed.
                ClearPortVars();

                DateTime startTime = System.DateTime.Now;
                SendCommand(cmd, haveOwnCrLf);
                bool timeoutOccured = false;
                int numTimesEntered = 0;

                // Polls every 110 ms; with awaitFullResponse the post-increment test breaks on the
                // fourth pass after data appears (0, 1, 2, then 3 > 2), about 440 ms later.
                while (!timeoutOccured && m_waiting)
                {
                    System.Threading.Thread.Sleep(110);
                    TimeSpan dtOffset = (System.DateTime.Now - startTime);
                    if (dtOffset.TotalSeconds > 2)
                    {
                        timeoutOccured = true;
                    }

                    //Data has been received
                    if (this.dataReceivedFlag)
                    {
                        //Just wait one more loop to see if more data comes
                        if (!awaitFullResponse)
                            break;

                        //Wait for more data
                        if (numTimesEntered++ > 2)
                            break;
                    }
                }

                string received;
                lock (receivedDataLock) { received = receivedData.ToString(); }
                // A reply shorter than two characters makes Substring throw, and the catch leaves
                // retVal false.
                byte[] tmpByteData = ASCIIEncoding.ASCII.GetBytes(received.Substring(0, 2));
                retVal = (tmpByteData[1] == 0x06);
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        public string SendCommandRtnResponse(string cmd)
        {
            return this.SendCommandRtnResponse(cmd, false);
        }
        public string SendCommandRtnResponse(string cmd, bool awaitFullResponse)
        {
            return this.SendCommandRtnResponse(cmd, awaitFullResponse, false);
        }
        /// <summary>
        /// Same scheme as SendCommandToExitProg but with a 15-second limit and a break on the fifth
        /// pass after data; on timeout or error it returns whatever text arrived, possibly empty.
        /// </summary>
        public string SendCommandRtnResponse(string cmd, bool awaitFullResponse, bool haveOwnCrLf)
        {
            string tmpData = string.Empty;

            try
            {
                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                ClearPortVars();

                DateTime startTime = System.DateTime.Now;
                SendCommand(cmd, haveOwnCrLf);
                bool timeoutOccured = false;
                int numTimesEntered = 0;

                while (!timeoutOccured && m_waiting)
                {
                    System.Threading.Thread.Sleep(110);
                    TimeSpan dtOffset = (System.DateTime.Now - startTime);
                    if (dtOffset.TotalSeconds > TimeToWaitForResponseInSec)
                    {
                        timeoutOccured = true;
                    }

                    //Data has been received
                    if (this.dataReceivedFlag)
                    {
                        //Just wait one more loop to see if more data comes
                        if (!awaitFullResponse)
                            break;

                        //Wait for more data
                        if (numTimesEntered++ > 3)
                            break;
                    }
                }
                lock (receivedDataLock) { tmpData = receivedData.ToString(); }
            }
            catch (Exception)
            {
            }

            return tmpData;
        }

        /// <summary>
        /// Waits up to 75 seconds for expectedResp; the result comes from WaitForKnownReturnString.
        /// </summary>
        public bool SendCommandWaitForSpecificResponse(string cmd, string expectedResp)
        {
            ClearPortVars();
            SendCommand(cmd);
            bool gotResp = WaitForKnownReturnString(expectedResp, MaxTimeToWaitForAllDataInSec);
            return gotResp;
        }

        /// <summary>
        /// When the port is closed only the flag is reset; otherwise the text buffer, the stop
        /// signal and the driver's input buffer are all cleared.
        /// </summary>
        private void ClearPortVars()
        {
            try
            {
                if (m_serPort.IsOpen == false)
                    return;

                receivedData = new StringBuilder();
                m_waiting = true;
                m_serPort.DiscardInBuffer();
            }
            catch
            {
            }
            dataReceivedFlag = false;
        }
        #endregion

        #region SERIAL PORT HANDLER CHECK LOAD EVENT
        /// <summary>
        /// Polls the shared buffer every 100 ms and returns true only on a match; a timeout or
        /// ClosePort from another thread ends the loop with false.
        /// </summary>
        public bool WaitForKnownReturnString(string expectedResp, int maxWaitTime, StatusForm statusFrm = null)
        {
            bool retVal = false;

            m_waiting = true;

            //Record current time
            DateTime dtStart = System.DateTime.Now;

            int progressBarStatus = 4;

            while (retVal == false && m_waiting)
            {
                System.Threading.Thread.Sleep(100);
                string tmpData;
                lock (receivedDataLock) { tmpData = receivedData.ToString(); }

                if (tmpData.Contains(expectedResp))
                {
                    // Removes everything up to and including the first occurrence; e.g. buffer
                    // "xxOKyy" and "OK" gives index 2, removes 4 characters and leaves "yy" for
                    // the next wait.
                    lock (receivedDataLock)
                    {
                        //Move data pointer to after FeedbackString
                        int respIndex = receivedData.ToString().IndexOf(expectedResp);
                        //Delete the string
                        receivedData.Remove(0, respIndex + expectedResp.Length);
                    }
                    return true;
                }

                //  Progress bar updating
                TimeSpan tS = System.DateTime.Now - dtStart;
                int counter = ((int)tS.TotalSeconds);
				// Setting retVal only ends the loop; the method then returns false.
				if (tS.TotalSeconds > maxWaitTime )
				{
					retVal = true;
				}

                if (statusFrm != null)
                {
                    // counter is recomputed from elapsed seconds on every pass, so its decrement
                    // does not carry over; the bar value starts at 4 and rises by one on each pass
                    // where the test holds.
                    if (((maxWaitTime - ((int)tS.TotalSeconds)) % 10) == counter)
                    {
                        statusFrm.UpdateProgressBar(progressBarStatus++);
                        counter--;
                    }
                }
			}
			return false;
		}

        /// <summary>
        /// Same polling as WaitForKnownReturnString with two targets; expectedResp1 is checked
        /// first, so if both are present only it is consumed.
        /// </summary>
        public bool WaitForAnyOfKnownReturnString(string expectedResp1, string expectedResp2, int maxWaitTime)
        {
            bool retVal = false;

            m_waiting = true;

            //Record current time
            DateTime dtStart = System.DateTime.Now;

            while (retVal == false && m_waiting)
            {
                System.Threading.Thread.Sleep(100);
                string tmpData;
                lock (receivedDataLock) { tmpData = receivedData.ToString(); }

                if (tmpData.Contains(expectedResp1))
                {
                    lock (receivedDataLock)
                    {
                        //Move data pointer to after FeedbackString
                        int respIndex = receivedData.ToString().IndexOf(expectedResp1);
                        //Delete the string
                        receivedData.Remove(0, respIndex + expectedResp1.Length);
                    }
                    return true;
                }

                if (tmpData.Contains(expectedResp2))
                {
                    lock (receivedDataLock)
                    {
                        //Move data pointer to after FeedbackString
                        int respIndex = receivedData.ToString().IndexOf(expectedResp2);
                        //Delete the string
                        receivedData.Remove(0, respIndex + expectedResp2.Length);
                    }
                    return true;
                }

                if ((System.DateTime.Now - dtStart).TotalSeconds > maxWaitTime)
                    retVal = true;
            }
            return false;
		}
		#endregion

		#region OTHER SERIAL PORT COMMANDS
		public void WriteByte(byte b)
        {
            this.WriteByte(b, true);
        }
        public void WriteByte(byte b, bool closePort)
        {
            byte[] tmpBuffer = { b };
            WriteBuffer(tmpBuffer, closePort);
		}

		public void WriteBuffer(byte[] buffer)
        {
            this.WriteBuffer(buffer, true);
        }
        /// <summary>
        /// Opens the port if needed and by default closes it after the write; exceptions are
        /// swallowed.
        /// </summary>
        public void WriteBuffer(byte[] buffer, bool closePort)
        {
            try
            {
                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                m_serPort.Write(buffer, 0, buffer.Length);

                if (closePort)
                {
                    m_serPort.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so the buffer update below takes the
        /// lock.
        /// </summary>
        public void HandleDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            ReadReceivedData();
        }

        /// <summary>
        /// ReadExisting returns whatever is available, decoded with the port's encoding; appending
        /// and setting the flag happen together under the lock so pollers never see the flag
        /// without the text.
        /// </summary>
        private void ReadReceivedData()
        {
            if (m_serPort.IsOpen)
            {
                string tmpData = m_serPort.ReadExisting();
                lock (receivedDataLock)
                {
                    receivedData.Append(tmpData);
                    this.dataReceivedFlag = true;
                }
            }
        }

        /// <summary>
        /// Checks every 20 ms and ignores errors, such as a port closed between the checks, so the
        /// loop keeps running.
        /// </summary>
        private void PollDataReceived()
        {
            while (true)
            {
                Thread.Sleep(20);
                try
                {
                    if (m_serPort.IsOpen && m_serPort.BytesToRead > 0)
                    {
                        ReadReceivedData();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads directly from the port, bypassing receivedData, so it returns only what the event
        /// reader or poll thread has not already taken.
        /// </summary>
        public string GetReceivedResponse()
        {
            return m_serPort.ReadExisting();
        }

        /// <summary>
        /// m_waiting is cleared after closing, which ends any running wait loop with false.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (m_serPort.IsOpen)
                {
                    m_serPort.Close();
                }

                m_waiting = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opening the port is the test: a port in use or absent throws, which shows a warning
        /// dialog and returns false; an already open port passes immediately.
        /// </summary>
        public bool CheckRadioStatus()
        {
            try
            {//This will test for port being in use by another application or being physically disconnected
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
            }
            catch (Exception) // port in use or not there
            {
                System.Windows.Forms.MessageBox.Show("Serial port in use by another application.", "Connection Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
        #endregion
    }
}
