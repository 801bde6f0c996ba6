using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace CodeLoaderDll
{
    /// <summary>
    /// Wraps one SerialPort for request/response commands. Every send method throws if
    /// InitSerialPort has not created the port, and by default closes the port when it returns.
    /// </summary>
    public class SerialPortHandler
    {
        // Private Vars
        private SerialPort m_serPort;

        //These defaults are to be used over the Maintenance Cable.
        const int DefaultNumQuietWaits = 3;
        const int DefaultTimeoutPeriod = 5;
        const int DefaultBaudRate = 19200;
        /// <summary>
        /// 19200 * 6 = 115200 baud.
        /// </summary>
        const int FastBaudRate = DefaultBaudRate * 6;

        public SerialPortHandler()
        {
            m_serPort = null;
        }

        public SerialPortHandler(string portName)
        {
            InitSerialPort(portName);
        }

        ~SerialPortHandler()
        {
        }

        /// <summary>
        /// Returns true without doing anything if a port already exists, so a second call with a
        /// different name keeps the first port. An empty name gives false, but a null name is not
        /// caught here.
        /// </summary>
        public bool InitSerialPort(string portName)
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

			// DTR and RTS are both held high while the port is open.
			m_serPort.DtrEnable = true;
			m_serPort.RtsEnable = true;

			return true;
		}
		

		/// <summary>
		/// Skips Close when the current thread has an abort requested. Any exception from Close is
		/// swallowed so that a finally block can call this safely.
		/// </summary>
		private void CloseSerialPort()
		{
			//Thread was closed. No need to close port
            if ((System.Threading.Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested)
            {
                return;
            }

			if (m_serPort != null)
			{
				try
				{
					m_serPort.Close();
				}
				catch (System.Exception)
				{
				}

			}
		}

        /// <summary>
        /// Only IOException is turned into false. Calling this before InitSerialPort throws
        /// NullReferenceException instead.
        /// </summary>
        public bool SetSerialPortBaudRate(bool fast)
        {
            try
            {
                m_serPort.BaudRate = fast ? FastBaudRate : DefaultBaudRate;
            }
            catch(System.IO.IOException)
            {
                return false;
            }

            return true;
        }		
        
        public string SendCommandString(string cmd)
        {
            return this.SendCommandString(cmd, true);
        }
        /// <summary>
        /// Sends cmd followed by CR and returns whatever has arrived by about half a second after
        /// the write, with CR and LF removed. The result may be empty and is never null.
        /// </summary>
        public string SendCommandString(string cmd, bool closePort)
        {
            if (m_serPort == null) { throw new Exception("Serial Port Uninitialized!"); }

            string retRespString = null;

            string tmpBuffer = String.Empty;

            try 
            {
                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    // The input buffer is only discarded when this call opens the port, so bytes
                    // left over on a port that was already open become part of this reply.
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }
                bool busy = true;
                //Send command
                m_serPort.Write(cmd + (char)0x0D);

                //Delay to allow FB completion
                System.Threading.Thread.Sleep(500);

                //Record time of sync
                System.DateTime dtStart = System.DateTime.Now;
                // This loop body always runs exactly once, so the timeout check can never fire.
                while (busy == true)
                {
                    //Check for timeout
                    System.DateTime dtEnd = System.DateTime.Now;
                    System.TimeSpan dtOffset = dtEnd - dtStart;
                    if (dtOffset.TotalSeconds >= DefaultTimeoutPeriod)
                    {
                        busy = false;
                        string tmpBuffer1 = String.Format("Timeout - {0,2:F} sec.", dtOffset.TotalSeconds);
                        throw new System.TimeoutException(tmpBuffer1);
                    }

                    //Data has been received
                    StringBuilder sb = new StringBuilder();
                    // Keeps reading while data is still arriving. A stream that keeps sending
                    // without a 100 ms gap keeps this inner loop running with no time limit.
                    while (m_serPort.BytesToRead != 0)
                    {
                        sb.Append(m_serPort.ReadExisting());
                        System.Threading.Thread.Sleep(100);
                    }

                    busy = false;
                    tmpBuffer = sb.ToString();
                }

                retRespString = Regex.Replace(tmpBuffer, "\\r|\\n", "");
            }
            finally
            {
                if (closePort)
                {
                    CloseSerialPort();
                }
            }
            return retRespString;
		}

        public string SendCommandAwaitFullResponse(string cmd)
        {
            return this.SendCommandAwaitFullResponse(cmd, DefaultNumQuietWaits, true);
        }
        public string SendCommandAwaitFullResponse(string cmd, bool closePort)
        {
            return this.SendCommandAwaitFullResponse(cmd, DefaultNumQuietWaits, closePort);
        }
        /// <summary>
        /// SendCommandAwaitFullResponse sends the command to the radio then attempts to wait long enough for the
        /// full response to be received.
        /// </summary>
        /// <param name="cmd">The command (i.e. "L")</param>
        /// <param name="numQuietWaits">After receiving the first response, how long to wait without
        /// receiving more data before returning. This number is added to an initial timeout which is 
        /// set to 10 seconds.</param>
        /// <param name="closePort">Whether or not to close the COM port after finishing the transaction.</param>
        /// <returns>The full response as a single string.</returns>
        public string SendCommandAwaitFullResponse(string cmd, int numQuietWaits, bool closePort)
        {
            if (m_serPort == null) { throw new Exception("Serial Port Uninitialized!"); }

            StringBuilder sbFullResp = new StringBuilder(); //Contains the accumulation of all data
            string retRespString = null;

            try
            {
                bool dataReceived = false; //Whether or not any response has been received from radio
                bool someTimeoutOccurred = false; //Timeout of first sync or time after data reception
                int numConsecutiveQuietWaits = 0; //Number of times checked for more data with nothing received

                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                //Discard any previous data
                m_serPort.DiscardInBuffer();

                //Record start time
                System.DateTime dtStart = System.DateTime.Now;

                //Transmit the command
                m_serPort.Write(cmd + (char)0x0D);

                //Delay to allow FB completion
                System.Threading.Thread.Sleep(500);

                while (someTimeoutOccurred == false)
                {
                    //Check for timeout
                    System.DateTime dtEnd = System.DateTime.Now;
                    System.TimeSpan dtOffset = dtEnd - dtStart;
                    // The timeout only applies before the first byte arrives. Once data is
                    // flowing, only the quiet-wait count can end the loop.
                    if (dataReceived == false && dtOffset.TotalSeconds >= (10 + numQuietWaits))
                    {
                        someTimeoutOccurred = true;
                        if (closePort == true)
                        {
                            // The finally block closes the port a second time. This is harmless,
                            // because CloseSerialPort ignores a port that is already closed.
                            CloseSerialPort();
                        }
                        throw new System.TimeoutException(String.Format("Timeout - {0,2:F} sec.", dtOffset.TotalSeconds));
                    }

                    //Check for more data
                    if (m_serPort.BytesToRead != 0)
                    {
                        dataReceived = true;
                        string tmpBuff = m_serPort.ReadExisting();

                        //Append data to full response buff
                        sbFullResp.Append(tmpBuff);

                        //Reset number of waits
                        numConsecutiveQuietWaits = 0;
                    }
                    else if (dataReceived == true)
                    {
                        //Check for number of quiet waits
                        if (numConsecutiveQuietWaits++ >= numQuietWaits)
                        {
                            someTimeoutOccurred = true;
                        }
                    }

                    //Sleep for the standard time, 850ms
                    System.Threading.Thread.Sleep(850);
                }
            }
            finally
            {
                if (closePort == true)
                {
                    CloseSerialPort();
                }
            }

            //Get full response
            retRespString = Regex.Replace(sbFullResp.ToString(), "\\r|\\n", "");
            return retRespString;
        }

        public string SendCommandOneChar(string cmd)
        {
            return this.SendCommandOneChar(cmd, true);
        }
        /// <summary>
        /// Sends each character separately with a 15 ms gap, then CR, then waits 1.5 s before it
        /// starts polling.
        /// </summary>
        public string SendCommandOneChar(string cmd, bool closePort)
        {
            if (m_serPort == null) { throw new Exception("Serial Port Uninitialized!"); }

            string retRespString = null;
            StringBuilder sb = new StringBuilder();

            try 
            {
                bool someTimeoutOccurred = false;
                bool dataReceived = false;

                //Make sure port is open
                if (m_serPort.IsOpen == false)
                {
                    m_serPort.Open();
                    m_serPort.DiscardInBuffer();
                }

                //Discard any previous data
                m_serPort.DiscardInBuffer();

                //Record time of sync
                System.DateTime dtStart = System.DateTime.Now;

                //Transmit the command
                System.CharEnumerator tmpCharEnum = cmd.GetEnumerator();
                tmpCharEnum.Reset();

                int i;
                for (i = 0; i < cmd.Length; i++)
                {
                    if (tmpCharEnum.MoveNext())
                    {
                        char tmpChr = tmpCharEnum.Current;
                        m_serPort.Write(tmpChr.ToString());
                        System.Threading.Thread.Sleep(15);
                    }
                }
                m_serPort.Write("\r"); //CR
                System.Threading.Thread.Sleep(1500);
				int numTimesEntered = 0;
                while (someTimeoutOccurred == false)
                {
                    //Check for timeout
                    System.DateTime dtEnd = System.DateTime.Now;
                    System.TimeSpan dtOffset = dtEnd - dtStart;
                    // The 5 s limit counts from before the characters are sent. It includes the
                    // per-character delays and the 1.5 s pause, so a long cmd leaves less time for
                    // the reply.
                    if (dataReceived == false && dtOffset.TotalSeconds >= 5)
                    {
                        someTimeoutOccurred = true;
                        // The port is closed on timeout even when closePort is false.
                        CloseSerialPort();
                        throw new System.TimeoutException(String.Format("Timeout - {0,2:F} sec.", dtOffset.TotalSeconds));
                    }

                    //Data has been received
                    if (m_serPort.BytesToRead != 0)
                    {
                        dataReceived = true;
                        string tmpBuff = m_serPort.ReadExisting();
                        sb.Append(tmpBuff);
                    }
                    else if (dataReceived == true)
                    {
                        // Unlike the quiet count in SendCommandAwaitFullResponse, this count is
                        // never reset when new data arrives. It ends the loop after five empty
                        // polls in total, counted from the first byte.
                        if (numTimesEntered++ > 3)
                        {
                            someTimeoutOccurred = true;
                        }
                    }

                    System.Threading.Thread.Sleep(850);
                }
            }
            finally
            {
                if (closePort)
                {
                    CloseSerialPort();
                }
            }

            retRespString = Regex.Replace(sb.ToString(), "\\r|\\n", "");
            return retRespString;
		}

		/// <summary>
		/// Returns true if rtnStr shows up within maxWaitTime seconds. All data read so far is
		/// checked together, so a match split across reads is still found. Any exception gives
		/// false, and the port is always closed, whatever the caller wanted.
		/// </summary>
		public bool WaitForReturnString(string rtnStr, int maxWaitTime)
		{
            if (m_serPort == null) { throw new Exception("Serial Port Uninitialized!"); }

			bool retVal = false;

			try
			{
				//Set to timeout after 'maxWaitTime' seconds
				bool waiting = true;

				//Make sure port is open
				if (m_serPort.IsOpen == false)
				{
					m_serPort.Open();
					m_serPort.DiscardInBuffer();	
				}

				System.DateTime dtStart = System.DateTime.Now;
				StringBuilder received = new StringBuilder();
				while (waiting)
				{
					//Check for timeout
					if ((System.DateTime.Now - dtStart).TotalSeconds >= maxWaitTime)
					{
						waiting = false;
					}

					//Data has been received
					if (m_serPort.BytesToRead != 0)
					{
						string tmpBuffer = m_serPort.ReadExisting();
						received.Append(tmpBuffer);
						if (received.ToString().Contains(rtnStr))
						{
							//Success - Stop waiting
							waiting = false;
							retVal = true;
						}
					}

					// One-second polling means the return can come up to about a second after the
					// match or the timeout.
					System.Threading.Thread.Sleep(1000);
				}					
			}
			catch (System.Exception)
			{
				//returns false, will catch exceptions when not being able to open port.
                retVal = false;
			}
			finally
			{
				//Close port if not null
                CloseSerialPort();
			}

			return retVal;
		}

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
        /// Unlike the send methods, this has no null check on the port, so it throws
        /// NullReferenceException before InitSerialPort has been called.
        /// </summary>
        public void WriteBuffer(byte[] buffer, bool closePort)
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
    }
}
