/*
 * Runs a command-and-reply protocol over an IFillTransport and reports results to an
 * IProtocolStatus client. Each outgoing command is an XgTransfer that is queued in m_transfer and
 * then written. Incoming bytes are assembled into XgResponse objects, and each complete reply goes
 * to the transfer at the head of the queue. That transfer decides whether to send another bulk
 * block, wait for more data or finish. A session opens with Initialize and sends an acquire
 * command when TransportReady is called; Shutdown sends a release and arms a timer that closes the
 * transport if shutdown hasn't completed. Each public operation has an _A twin that hands the call
 * to m_asyncCaller with its arguments packed in AsyncInput.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using XgRemoteIf;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Also acts as the transport's status client: SetTransport registers this instance, and the
    /// transport's callbacks arrive through the ITransportStatus methods below.
    /// </summary>
    public class XGProtocol : IFillProtocol2, IFillProtocol, IDisposable, ITransportStatus
    {
        /// <summary>
        /// The numeric codes ProtocolSend accepts are 1 for GETINFO, 2 for SENDFILE and 3 for
        /// GETFILE, because the enum starts at 1.
        /// </summary>
        private enum CommandType { GETINFO = 1, SENDFILE, GETFILE };

        /// <summary>
        /// Commands written but not yet finished, oldest first. Replies are matched to the head, so
        /// commands must be enqueued in the order they are written; access goes through a lock on
        /// the queue itself.
        /// </summary>
        protected  Queue<XgTransfer> m_transfer = new Queue<XgTransfer>();

        /// <summary>
        /// Milliseconds to wait after sending the release before the transport is forced closed.
        /// </summary>
        protected const long    SHUTDOWN_TIMEOUT    = 3000;

        protected AsyncCaller   m_asyncCaller;
        protected IFillTransport   m_fillTransport;
        protected IProtocolStatus m_statusClient;

        /// <summary>
        /// The reply being assembled, which may span several ReceivedData calls; it is replaced
        /// after each complete reply.
        /// </summary>
        protected XgResponse    m_response;
        /// <summary>
        /// Set only when the acquire command succeeds, and decides whether Shutdown sends a release
        /// first.
        /// </summary>
        protected bool m_acquireSucceeded;

        protected Timer     m_timer;


        /// <summary>
        /// Created once in the constructor and reused for every shutdown timer.
        /// </summary>
        protected TimerCallback m_localTimerDelegate;

        private bool disposed;

        public XGProtocol()
        {
            // Errors raised inside queued calls are reported through ReportFatality.
            m_asyncCaller = new AsyncCaller("XGProtocol", ReportFatality);
            m_localTimerDelegate = new TimerCallback(LocalTimeout);
        }

        public void TransportNotReady(EngineInitFailure reason, string infoText)
        {
            m_statusClient.ProtocolNotReady_A(reason, infoText);
        }

        /// <summary>
        /// Each _A method packs its arguments into AsyncInput and queues the private overload,
        /// which unpacks them in the same order and calls the synchronous version.
        /// </summary>
        public void TransportNotReady_A(EngineInitFailure reason, string infoText)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(TransportNotReady);

            m_asyncCaller.AddInvocation(del, new AsyncInput(reason, infoText));
        }

        private void TransportNotReady(AsyncInput ai)
        {
            TransportNotReady((EngineInitFailure)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// Feeds incoming bytes into m_response and, after each complete reply, lets the head
        /// transfer decide what happens next. A null buffer, or zero bytes while transfers are
        /// pending, marks the end of data.
        /// </summary>
        public void ReceivedData(byte[] dataIn, int dataLength)
        {
            if (m_response == null)
                m_response = new XgResponse();



            XgTransfer transaction = null;

            // handle the EOF condition
        
            // okay, during an upload, when the transfer is all done, we'll be
            // accepting a null dataIn... which translates into an endless loop
            // i.e. we're never decoding that last CMD_DONE message telling us
            // the transfer is all done...

            if (dataIn == null || (dataLength == 0 && m_transfer.Count > 0))
            {
                // At end of data, a pending BULK_END transfer is finished by removing it and
                // asking the transport to close. Peek on an empty queue throws
                // InvalidOperationException, which is caught below.
                try
                {
                    lock (m_transfer)
                    {
                        transaction = m_transfer.Peek();
                        if (transaction.MsgType == XgRemoteMsgType.BULK_END)
                            m_transfer.Dequeue();
                        else
                            transaction = null;
                    }

                    if (transaction != null)
                        // we'll surely get a Close callback, where we'll really take it down
                        m_fillTransport.Close_A();
                }
                catch (InvalidOperationException)
                {   // nothing there!
                }
            }

            // ILLEGAL only holds until the first byte is processed; each pass of the loop resets
            // err.
            XgRemoteError err = XgRemoteError.ILLEGAL;
            byte[] dataBuf = dataIn;
            int bytesRcvd = 0;
            // One pass per reply contained in the data. For example, 100 bytes holding a 60-byte
            // reply and the first 40 bytes of the next: if AppendData takes 60, the reply is
            // handled, and the last 40 bytes start a new reply on the next pass.
            while (bytesRcvd < dataLength)
            {
                err = XgRemoteError.BULK_IN | XgRemoteError.DATA_PENDING;
                // AppendData returns how many of the offered bytes it took, and that count
                // advances bytesRcvd.
                bytesRcvd += m_response.AppendData(dataBuf, dataLength - bytesRcvd);
                if (m_response.Valid != XgRemoteError.INCOMPLETE)
                {
                    // peek at the request
                    if (m_transfer.Count > 0)
                    {
                        try
                        {
                            lock (m_transfer)
                            {
                                transaction = m_transfer.Peek();
                                err = transaction.ProcessResponse(m_response);
                                // Only the two continuing results leave the transfer at the head;
                                // any other result removes it under the same lock.
                                switch (err)
                                {
                                    case XgRemoteError.BULK_OUT:
                                    case XgRemoteError.BULK_IN | XgRemoteError.DATA_PENDING:
                                        break;          // doesn't end the transaction yet

                                    default:            // kill remote request
                                        m_transfer.Dequeue();
                                        break;
                                }
                            }

                            // The result is acted on outside the lock, so writes and status
                            // callbacks run without holding the queue.
                            switch (err)
                            {
                                // BULK_OUT means the transfer has its next block ready; ToArray
                                // gives that block, and it is written at once.
                                case XgRemoteError.BULK_OUT:
                                    {
                                        // send the next bulk block
                                        byte[] output = transaction.ToArray();
                                        m_fillTransport.Write(output, output.Length);
                                    }
                                    break;

                                case XgRemoteError.BULK_IN | XgRemoteError.DATA_PENDING:
                                    break;          // nop, keep at it

                                default:
                                    {
                                        // return status for request
                                        if (m_statusClient != null)
                                        {
                                            // A successful acquire marks the channel as owned, so
                                            // Shutdown later sends a release instead of closing
                                            // outright.
                                            if (transaction.MsgType == XgRemoteMsgType.ACQUIRE_CH && err == XgRemoteError.SUCCESS)
                                            {
                                                m_acquireSucceeded = true;
                                                m_statusClient.ProtocolReady_A();
                                            }
                                            else if (transaction.MsgType == XgRemoteMsgType.BULK_END)
                                            {
                                                // we expect the transport to Close the connection...
                                                m_fillTransport.Close_A();
                                            }
                                            else if (transaction.MsgType == XgRemoteMsgType.GETINFO_CMD && err == XgRemoteError.SUCCESS)
                                            {
                                                // Reports success first, then sends the info strings
                                                // joined with ';' as ASCII, so {"A","B"} becomes
                                                // "A;B".
                                                m_statusClient.SendComplete_A(ProtocolSendResult.SUCCESS, string.Empty);
                                                string[] info = ((XgGetInfoCmd)transaction).Info;
                                                byte[] dataOut = System.Text.Encoding.ASCII.GetBytes(string.Join(";", info));
                                                m_statusClient.ReceivedData_A(dataOut, dataOut.Length);
                                            }
                                            else if (err == XgRemoteError.SUCCESS)
                                                m_statusClient.SendComplete_A(ProtocolSendResult.SUCCESS, string.Empty);
                                            else
                                                m_statusClient.SendComplete_A(ProtocolSendResult.FAILURE, string.Empty);
                                        }

                                        // The transfer was already removed from the queue above,
                                        // so it is disposed here.
                                        transaction.Dispose();
                                        transaction = null;
                                    }
                                    break;
                            }
                        }
                        catch (InvalidOperationException)
                        {   // nothing there!
                        }
                    }

                    // An ASCII message is passed on as received data only when err still holds the
                    // pending value. That happens when no transfer was queued, or when the head
                    // transfer kept the reply pending.
                    if (err == (XgRemoteError.BULK_IN | XgRemoteError.DATA_PENDING) && m_response.MsgType == XgRemoteMsgType.ASCII_MSG && m_statusClient != null)
                    {
                        string sAscii = string.Empty;
                        using (XgAsciiOutput rsp = new XgAsciiOutput(m_response))
                        {
                            sAscii = rsp.Text;
                        }

                        byte[] dataOut = System.Text.Encoding.ASCII.GetBytes(sAscii.ToCharArray());
                        m_statusClient.ReceivedData_A(dataOut, dataOut.Length);
                    }
                }

                // collect any remaining data...
                if (bytesRcvd < dataLength)
                {
                    // Leftover bytes move to the start of a new buffer because AppendData always
                    // reads dataBuf from its start.
                    dataBuf = new byte[dataLength - bytesRcvd];
                    Array.Copy(dataIn, bytesRcvd, dataBuf, 0, dataLength - bytesRcvd);
                }

                // A complete reply is replaced so the next bytes start a new one; an incomplete
                // reply carries over to the next call.
                if (m_response.Valid != XgRemoteError.INCOMPLETE)
                {
                    m_response.Dispose();
                    m_response = new XgResponse();
                }
            }
        }

        public void ReceivedData_A(byte[] dataIn, int dataLength)
        {
            byte[] incomingData = null;
            // Copies the bytes before queuing, so the deferred call reads its own copy. A zero
            // length passes null, which ReceivedData treats as end of data.
            if (dataLength > 0)
            {
                incomingData = new byte[dataLength];
                Array.Copy(dataIn, incomingData, dataLength);
            }

            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(ReceivedData);

            m_asyncCaller.AddInvocation(del, new AsyncInput(incomingData, dataLength));
        }

        private void ReceivedData(AsyncInput ai)
        {
            ReceivedData((byte[])ai[0], (int)ai[1]);
        }

        /// <summary>
        /// The acquire command is queued before it is written, so its reply finds it at the head of
        /// the queue.
        /// </summary>
        public void TransportReady(string strRemoteAddr)
        {
            XgTransfer xfr = new XgAcquireCmd();
            byte[] request = xfr.ToArray();
            lock (m_transfer)
            { m_transfer.Enqueue(xfr); }
            m_fillTransport.Write(request, request.Length);
        }

        public void TransportReady_A(string strRemoteAddr)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(TransportReady);

            m_asyncCaller.AddInvocation(del, new AsyncInput(strRemoteAddr));
        }

        private void TransportReady(AsyncInput ai)
        {
            TransportReady((string)ai[0]);
        }

        /// <summary>
        /// Cancels the shutdown timer so it can't close the transport after shutdown has completed.
        /// </summary>
        public void ShutdownComplete()
        {
            KillTimer();
            m_statusClient.ShutdownComplete_A();
        }

        public void ShutdownComplete_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(ShutdownComplete);

            // adding the invocation will take care of launching the call
            m_asyncCaller.AddInvocation(del, new AsyncInput());
        }

        private void ShutdownComplete(AsyncInput ai)
        {
            ShutdownComplete();
        }

        /// <summary>
        /// Notifies the client through the async path, but closes the transport directly rather
        /// than through Close_A.
        /// </summary>
        public void FatalError(string infoText)
        {
            if (m_statusClient != null)
                m_statusClient.FatalError_A(infoText);

            // slam the transport closed...
            if (m_fillTransport != null)
                m_fillTransport.Close();
        }

        public void FatalError_A(string infoText)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(FatalError);

            m_asyncCaller.AddInvocation(del, new AsyncInput(infoText));
        }

        private void FatalError(AsyncInput ai)
        {
            FatalError((string)ai[0]);
        }

        public IProtocolStatus StatusClient
        {
            get { return m_statusClient; }
            set { m_statusClient = value; }
        }

        public ProtocolType Protocol
        {
            get { return ProtocolType.Raw; }
        }

        public IFillTransport XPort
        {
            get { return m_fillTransport; }
        }

        public long GetAdjustedTimeout(int initialTimeout)
        {
            return m_fillTransport.GetAdjustedTimeout(initialTimeout);
        }

        /// <summary>
        /// Clears the old transport's status client so that transport stops calling back into this
        /// instance.
        /// </summary>
        public void SetTransport(IFillTransport transportToUse)
        {
            if (m_fillTransport != null)
                m_fillTransport.StatusClient = null;

            m_fillTransport = transportToUse;
            m_fillTransport.StatusClient = this;
        }

        /// <summary>
        /// Decodes the bytes as ASCII and sends them as an ASCII command; its reply comes back
        /// through ReceivedData. A write failure is reported at once through the synchronous
        /// SendComplete.
        /// </summary>
        public void Send(byte[] dataToSend, int dataLength)
        {
            string s = System.Text.Encoding.ASCII.GetString(dataToSend, 0, dataLength);

            XgTransfer xfr = new XgAsciiCmd(s);
            byte[] request = xfr.ToArray();
            lock (m_transfer)
            { m_transfer.Enqueue(xfr); }
            
            try
            {
                m_fillTransport.Write(request, request.Length);
            }
            catch (Exception e)
            {
                m_statusClient.SendComplete(ProtocolSendResult.FAILURE, e.Message);
            }
            
        }

        public void Send_A(byte[] dataToSend, int dataLength)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(Send);

            m_asyncCaller.AddInvocation(del, new AsyncInput(dataToSend, dataLength));
        }

        private void Send(AsyncInput ai)
        {
            Send((byte[])ai[0], (int)ai[1]);
        }

        /// <summary>
        /// The payload is an ASCII file path for SENDFILE and GETFILE and is not read for GETINFO.
        /// SENDFILE opens an existing file for reading. GETFILE creates or truncates the local file
        /// and gives the command only the file name part of the path. Each opened stream goes to
        /// its transfer object.
        /// </summary>
        public void ProtocolSend(int commandType, byte[] payload)
        {
            byte[] request = null;
            XgTransfer xfr = null;

            switch ((CommandType)commandType)
            {
                case CommandType.GETINFO:
                    xfr = new XgGetInfoCmd();
                    request = xfr.ToArray();
                    break;

                case CommandType.SENDFILE:
                    // Forces a garbage collection and waits for pending finalizers before the file
                    // is opened.
                    FlushGC();
                    string sendPath = System.Text.Encoding.ASCII.GetString(payload, 0, payload.Length);
                    FileStream s = File.Open(sendPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                    xfr = new XgSendFileCmd(s);
                    request = xfr.ToArray();
                    break;

                case CommandType.GETFILE:
                    FlushGC();
                    string receivePath = System.Text.Encoding.ASCII.GetString(payload, 0, payload.Length);
                    FileStream r = File.Open(receivePath, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                    xfr = new XgGetFileCmd(Path.GetFileName(receivePath), r);
                    request = xfr.ToArray();
                    break;

            }

            // Queued before the write, as in TransportReady.
            lock (m_transfer)
                m_transfer.Enqueue(xfr);

            try
            {
                m_fillTransport.Write(request, request.Length);
            }
            catch (Exception e)
            {
                m_statusClient.SendComplete(ProtocolSendResult.FAILURE, e.Message);
            }
        }

        public void ProtocolSend_A(int commandType, byte[] payload)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(ProtocolSend);

            m_asyncCaller.AddInvocation(del, new AsyncInput(commandType, payload));
        }

        private void ProtocolSend(AsyncInput ai)
        {
            ProtocolSend((int)ai[0], (byte[])ai[1]);
        }

        /// <summary>
        /// Empties the queue and clears the acquire flag so a new session starts fresh, then opens
        /// the transport.
        /// </summary>
        public void Initialize()
        {
            lock (m_transfer)
            {
                m_transfer.Clear();
            }
            m_acquireSucceeded = false;
            m_fillTransport.Open();
        }

        public void Initialize_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(Initialize);

            m_asyncCaller.AddInvocation(del, new AsyncInput());
        }

        private void Initialize(AsyncInput ai)
        {
            Initialize();
        }

        /// <summary>
        /// With an acquired channel, waits 250 ms, queues and writes a release, then arms the
        /// timer. Without one, it closes the transport at once.
        /// </summary>
        public void Shutdown()
        {
            if (m_acquireSucceeded)
            {
                // release the connection...
                Thread.Sleep(250);

                // The release reply is matched through the queue like any other; if shutdown
                // doesn't complete first, the timer closes the transport after SHUTDOWN_TIMEOUT.
                XgReleaseCmd rel = new XgReleaseCmd();
                byte[] request = rel.ToArray();
                lock (m_transfer)
                { m_transfer.Enqueue(rel); }
                m_fillTransport.Write(request, request.Length);

                StartTimerForShutdown();
            }
            else
            	m_fillTransport.Close();
        }

        public void Shutdown_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(Shutdown);

            m_asyncCaller.AddInvocation(del, new AsyncInput());
        }

        private void Shutdown(AsyncInput ai)
        {
            Shutdown();
        }

        public void StartTimerForShutdown()
        {
            // Cancels any earlier timer first, so only one shutdown timer exists at a time.
            KillTimer();
            // A due time of 3000 ms with an Infinite period makes this a one-shot timer, so
            // LocalTimeout runs once.
            m_timer = new Timer(m_localTimerDelegate, null, SHUTDOWN_TIMEOUT, Timeout.Infinite);
        }

        public void KillTimer()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        /// <summary>
        /// Runs from the timer rather than through m_asyncCaller, and closes the transport
        /// synchronously.
        /// </summary>
        protected void LocalTimeout(object state)
        {
            KillTimer();

            // slam that sucker closed...
            m_fillTransport.Close();
        }

        //
        // fatality callback (for all, really)
        //

        public void ReportFatality(string msg, string stack)
        {
            // Forwards only the message; the stack text is not passed on.
            if (m_statusClient != null)
                m_statusClient.FatalError_A(msg);
        }

        private static void FlushGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposed is set first, so later calls do nothing. Queued transfers, the partial reply,
        /// the async caller, the timer and the transport are disposed, while the status client
        /// reference is only dropped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    if (m_asyncCaller != null)
                    {
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }

                    if (m_timer != null)
                    {
                        m_timer.Dispose();
                        m_timer = null;
                    }

                    if (m_transfer != null)
                    {
                        lock (m_transfer)
                        {
                            foreach (XgTransfer transfer in m_transfer)
                                transfer.Dispose();
                            m_transfer.Clear();
                        }
                    }


                    if (m_response != null)
                    {
                        m_response.Dispose();
                        m_response = null;
                    }

                    if (m_fillTransport != null)
                    {
                        m_fillTransport.Dispose();
                        m_fillTransport = null;
                    }

                    m_statusClient = null;
                }
            }
        }

        #endregion
    }
}
