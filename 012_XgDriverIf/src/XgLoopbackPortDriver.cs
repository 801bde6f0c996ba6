/*
 * Emulates a remote device inside the process. SendData parses each outgoing message with a
 * loopback command object and chooses a reply from the acquisition state, then queues the reply
 * and signals a background thread. That thread hands each queued reply back through NewRxData.
 * rxQueue and threadRunning are shared between callers and the thread under rxSem, and rxEvent
 * wakes the thread. Open starts the thread and Close stops it.
 */
using System.Collections;
using System.Threading;
using XgRemoteIf;

namespace XgDriverIf
{
    /// <summary>
    /// A loopback port driver.
    /// </summary>
    public class XgLoopbackPortDriver : XgPortDriver
    {
        /// <summary>
        /// Parses each request and builds either the matching reply or an error reply.
        /// </summary>
        private XgLoopbackCmd lbCmd;
        /// <summary>
        /// Holds 0 while no client has acquired the port and 1 after an acquisition; a release
        /// request or Close sets it back to 0.
        /// </summary>
        private uint acquired;
        private AutoResetEvent rxEvent;
        private bool threadRunning;
        private ParameterizedThreadStart threadExec;
        private Thread rxThread;
        /// <summary>
        /// Binary semaphore (initial and maximum count 1) that guards rxQueue and threadRunning.
        /// </summary>
        private Semaphore rxSem;
        private Queue rxQueue;

        public XgLoopbackPortDriver(XgPortFactory fact)
            : base(XgPortType.LOOPBACK, fact)
        {
            lbCmd = new XgLoopbackCmd();
            acquired = 0;

            // Auto-reset, so several Sets made while the thread is busy wake it only once;
            // ProcessRxData covers this by draining the whole queue on each wake.
            rxEvent = new AutoResetEvent(false);
            threadRunning = false;
            threadExec = new ParameterizedThreadStart(RxDataThread);
            // A Thread can only be started once, so Open creates a fresh Thread object each time.
            rxThread = new Thread(threadExec);
            rxSem = new Semaphore(1, 1);
            rxQueue = new Queue();
        }

        public override XgDriverError Open(XgPort port)
        {
            // Stays NODRIVER only when port is null.
            XgDriverError retVal = XgDriverError.NODRIVER;
            
            // Reopening stops the old receive thread and clears any acquisition first.
            if (IsOpen)
            {
                Close();
            }

            if (port != null)
            {
                if (port.PortType != XgPortType.LOOPBACK)
                {
                    retVal = XgDriverError.INVALPORTTYPE;
                }
                else
                {
                    rxQueue.Clear();
                    // Set before Start so the thread's loop does not exit straight away.
                    threadRunning = true;
                    rxThread = new Thread(threadExec);
                    rxThread.Start(this);

                    ActivePort = port;
                    ActivePort.Open = true;
                    retVal = XgDriverError.NOERR;
                }
            }

            return retVal;
        }

        public override void Close()
        {
            // Called while ActivePort still refers to the port that was open.
            PortFactory.PortClosed(this);
            ActivePort = null;
            acquired = 0;

            // A driver that was never opened has an unstarted thread and a false flag, so it skips
            // the Join.
            if (threadRunning || rxThread.IsAlive)
            {
                rxSem.WaitOne();
                rxQueue.Clear();
                // Cleared under the semaphore so ProcessRxData stops after its current item.
                threadRunning = false;
                rxSem.Release();

                // Wakes a thread blocked in WaitOne so it sees the cleared flag and ends before
                // Join returns.
                rxEvent.Set();
                rxThread.Join();
            }
        }

        public override XgDriverError SendData(byte[] data)
        {
            byte[] response = null;
            XgDriverError retVal = XgDriverError.NOERR;

            XgRemoteError err = lbCmd.SetRequest(data, data.Length);

            if (err == XgRemoteError.NOERR)
            {
                if (lbCmd.MsgType == XgRemoteMsgType.RESPONSE)
                {
                    // If the request was a response, then we should send it on to our echo
                    response = lbCmd.GetResponse();
                }
                else if (lbCmd.MsgType == XgRemoteMsgType.ACQ_REQ)
                {
                    // Deal with Acquisition
                    if (acquired == 0)
                    {
                        // Only the first acquisition succeeds; a second one gets INVALIDSTATE
                        // until a release.
                        acquired = 1;
                        response = lbCmd.GetResponse();
                    }
                    else
                    {
                        // Loopback == Server, only one connection allowed
                        response = lbCmd.GetErrorResponse(XgRemoteError.INVALIDSTATE);
                    }
                }
                else if (acquired == 0)
                {
                    // Deal with trying to use it without acquiring first
                    response = lbCmd.GetErrorResponse(XgRemoteError.CONNREFUSED);
                }
                else
                {
                    // Process the command and store the resulting response
                    if (lbCmd.MsgType == XgRemoteMsgType.REL_REQ)
                    {
                        // Deal with Release
                        acquired = 0;
                    }

                    // Release and every other command get the normal reply once the port is
                    // acquired.
                    response = lbCmd.GetResponse();
                }
            }
            else
            {
                // A message that fails to parse is answered with an error reply that carries the
                // parse error.
                response = lbCmd.GetErrorResponse(err);
            }

            // Send the response to our virtual port
            if ((response != null) && (response.Length > 0))
            {
                rxSem.WaitOne();
                rxQueue.Enqueue(response);
                rxSem.Release();

                rxEvent.Set();
            }

            // Always NOERR; failures reach the caller only as error replies on the receive side.
            return retVal;
        }

        public override void CancelSend()
        {
            // Not implemented
        }

        protected void ProcessRxData()
        {
            rxSem.WaitOne();

            while ((rxQueue.Count > 0) && threadRunning)
            {
                byte[] data = (byte[])rxQueue.Dequeue();
                // Released during NewRxData so that SendData can queue more replies meanwhile,
                // including from inside the receive handler.
                rxSem.Release();

                if ((data != null) && (data.Length > 0))
                {
                    NewRxData(data, data.Length);
                }

                rxSem.WaitOne();
            }

            rxSem.Release();
        }

        private void RxDataThread(object obj)
        {
            if (obj != null)
            {
                XgLoopbackPortDriver me = (XgLoopbackPortDriver)obj;

                while (me.threadRunning)
                {
                    // Each wake drains the queue, and the loop ends once Close has cleared
                    // threadRunning.
                    me.rxEvent.WaitOne();

                    me.ProcessRxData();
                }
            }
        }
    }
}
