using System;
using System.IO.Ports;
using TorteMex.Utility.Threading;
using System.Xml.Serialization;

namespace TorteMex.FillLoaderEngine
{
    public class RawTransport : IFillTransport, IDisposable
    {
        protected AsyncCaller m_asyncCaller = null;
        protected double m_timeoutScaleFactor = 1.0;

        protected ITransportStatus m_statusClient = null;
        public ITransportStatus StatusClient
        {
            get { return this.m_statusClient; }
            set { this.m_statusClient = value; }
        }

        protected object m_fatalErrorLockObject = new object();
        protected bool m_fatalErrorReported = false;

        protected string m_remoteAddress = string.Empty;

        #region Constructors / Destructors
        public RawTransport()
        {
            // The queue's fatal errors are sent to ReportFatality, so failures on the worker
            // thread reach the status listener at most once.
            m_asyncCaller = new AsyncCaller("RawTransport", ReportFatality);
        }

        public RawTransport(string remoteAddress)
            : this()
        {
            this.m_remoteAddress = remoteAddress;
        }

        #endregion

        #region IFillTransport Interface Members

        public void Write(byte[] dataOut, int dataLength)
        {
        }

        public void Open()
        {
            //since we do not (yet) do anything when opening the device of transport mechanism, we can simulate a 'ready' status
            m_statusClient.TransportReady_A(m_remoteAddress);
        }

        public void Open_A()
        {
            AsyncCaller.AsyncDel diffDel = new AsyncCaller.AsyncDel(Open);
            // Runs Open on the queue's worker thread, so TransportReady_A reaches the listener
            // after this call returns and in order with other queued calls.
            m_asyncCaller.AddInvocation(diffDel, new AsyncInput());
        }

        void Open(AsyncInput ai)
        {
            Open();
        }

        public virtual void Close()
        {
            m_statusClient.ShutdownComplete_A();
        }
        public virtual void Close_A()
        {
            // After Dispose the caller is null and Close_A quietly does nothing, so no
            // ShutdownComplete_A is sent.
            if (m_asyncCaller != null)
            {
                AsyncCaller.AsyncDel diffDel = new AsyncCaller.AsyncDel(Close);
                m_asyncCaller.AddInvocation(diffDel, new AsyncInput());
            }
        }
        protected virtual void Close(AsyncInput ai)
        {
            Close();
        }

        public void ChangeCommParam(TransportParams paramEnum, object newValue)
        {
        }


        /// <summary>
        /// Timeouts below 30 seconds are scaled by the timeout scale factor; longer ones
        /// get the scaled equivalent of one more 3 second timeout added. This ensures that
        /// long timeouts don't get over-adjusted.
        /// </summary>
        public long GetAdjustedTimeout(int initialTimeout)
        {
            // Starts as the unscaled value; both branches overwrite it, so it only shows the
            // default before scaling.
            long timeout = initialTimeout;
            // With a factor of 2.0, 10000 becomes 20000, while 60000 becomes 60000 + 6000 = 66000;
            // only the fixed 3000 part is scaled for long timeouts.
            if (initialTimeout < 30000)
            {
                // Convert.ToInt64 rounds to the nearest whole number, with halves going to the
                // even value, so fractional factors never truncate.
                timeout = Convert.ToInt64(this.m_timeoutScaleFactor * initialTimeout);
            }
            else
            {
                timeout = initialTimeout + Convert.ToInt64(this.m_timeoutScaleFactor * 3000.0);
            }
            return timeout;
        }

        #endregion

        public void ReportFatality(string msg, string stack)
        {
            // Without a listener nothing is reported and the flag stays false, so a fault before
            // StatusClient is set does not use up the single report.
            if (m_statusClient != null)
            {
                // The flag is checked and set under one lock, so concurrent failures from several
                // threads produce a single FatalError_A call.
                lock(m_fatalErrorLockObject)
                {
                    if (!m_fatalErrorReported)
                    {
                        m_fatalErrorReported = true;
                        m_statusClient.FatalError_A(msg);
                    }
                }
            }
        }

        #region IDisposable Members

        bool disposed = false;

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed.
        /// If disposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources can be disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // Set before releasing resources so a second Dispose call does nothing.
                this.disposed = true;

                // If disposing equals true, dispose all managed and unmanaged resources.
                if (disposing)
                {
                    if(m_asyncCaller != null)
                    {
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }
                }
            }
        }
        #endregion
    }
}
