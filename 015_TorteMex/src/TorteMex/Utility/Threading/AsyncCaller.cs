using System;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

namespace TorteMex.Utility.Threading
{
    /// <summary>
    /// This class can take in a list of delegates, and calls them in the order
    /// received in serialized fashion utilizing one parallel thread of execution in a publicly
    /// exposed maner.  Each type of event must have a delegate with the following syntax:
    /// public void Whatever(AsyncInput a)
    /// 
    /// Optional inputs can be of any type.  use AsyncInput a to package up your optional input
    /// parameters in the order you would like them unpacked by the delegate function.  For example:
    /// 
    /// Fill out AsyncInput a in your virtual function prior to calling
    /// queueMutex.WaitOne();
    /// a[0] = 1;
    /// a[1] = someObj;
    /// a[2] = "would be perfectly alright";*
    /// queueMutex.ReleaseMutex();
    /// Receive inputs from AsyncInput a in the delegate function that is in the queue.
    /// 
    /// 
    /// public void DelegateFunc(AsyncInput a)
    /// {
    ///	    if(a.NumParams == 3)
    /// {
    /// mMessage = (SnmpMessage)a[0];
    /// mCount = (int)a[1];
    /// mCommunity = (String)a[2];
    /// }
    /// 
    /// 
    /// Dependancies:
    /// 
    /// In order to pack and unpack inputs as needed, the delegate functions will expect
    /// def FuncName(AsyncInput a) for the virtual function footprint.
    /// 
    /// </summary>
    public class AsyncCaller : IDisposable
    {
        public delegate void AsyncDel(AsyncInput a);
        public delegate void FatalityDel(String msg, String stack);

        protected Thread executeThread = null;
        protected ThreadStart executeThreadStart = null;
        protected Mutex queueMutex = null;
        protected AutoResetEvent newInputQueued = null;
        protected String name;
        protected FatalityDel fatalityDelegate = null;


        public FatalityDel FatalityDelegate
        {
            get { return fatalityDelegate; }
            set { fatalityDelegate = value; }
        }

        private bool Run
        {
            get { lock (m_locker) return m_run; }
            set { lock (m_locker) m_run = value; }
        }
        private bool m_run = true;
        private Object m_locker = new Object();
        
        protected LinkedList<AsyncDel> delegateQueue = new LinkedList<AsyncDel>();
        protected LinkedList<AsyncInput> inputQueue = new LinkedList<AsyncInput>();
        

        public AsyncCaller(String hostName, FatalityDel fatal)
        {
            fatalityDelegate = fatal;
            name = hostName;
            queueMutex = new Mutex(false);
            newInputQueued = new AutoResetEvent(false);
        
            executeThreadStart = new ThreadStart(Executioner);
            executeThread = new Thread(executeThreadStart);
            // A background thread does not keep the process alive when the owner never calls
            // Close.
            executeThread.IsBackground = true;
            // A fixed culture keeps number and date formatting in queued work independent of the
            // host machine's settings.
            executeThread.CurrentCulture = new CultureInfo("en-US", false);
            executeThread.Start();
        }

        public void Close()
        {
            // Cleared before the event is set so the woken worker sees Run false and leaves its
            // outer loop.
            Run = false;

            if (newInputQueued != null)
            {
                newInputQueued.Set();
                // Closing the event right after setting it can make the worker's wait throw
                // ObjectDisposedException; Executioner catches that as a normal exit.
                newInputQueued.Close();
            }
            if (queueMutex != null)
            {
                queueMutex.Close();
            }

            if (executeThread != null)
            {
                // Waits up to one second for the current delegate to finish before forcing the
                // thread down.
                if (!executeThread.Join(1000))
                {
                    executeThread.Abort();
                }
                executeThread = null;
            }
            if (delegateQueue != null)
            {
                delegateQueue.Clear();
                delegateQueue = null;
            }
            if (inputQueue != null)
            {
                inputQueue.Clear();
                inputQueue = null;
            }

            newInputQueued = null;
            queueMutex = null;
            fatalityDelegate = null;
        }

        public void AddInvocation(AsyncDel newDelegate, AsyncInput newInput)
        {
            try
            {
                // The two lists must grow together under the mutex; the worker pairs them by
                // position, so adding to one list without the other would mismatch every later
                // call.
                queueMutex.WaitOne();
                inputQueue.AddLast(newInput);
                delegateQueue.AddLast(newDelegate);
                queueMutex.ReleaseMutex();
                // Signalled after releasing the mutex. The event is auto-reset, so several adds
                // before the worker wakes merge into one wake-up, and the inner loop must drain
                // the whole queue.
                newInputQueued.Set();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.ObjectDisposedException)
            {
                //nobody cares, this can be ignored as spurious
            }
            catch (Exception e)
            {
                // Other failures go to the fatality delegate instead of the caller; with no
                // delegate they are swallowed.
                if (fatalityDelegate != null)
                {
                    fatalityDelegate(e.Message, e.StackTrace);
                }
            }
        }

        public void Abort()
        {
            Close();
        }

        /// <summary>
        /// Parallel thread of execution to serialize the invocation of delegates.  Executioner waits on an event handle
        /// that is normally reset, to signal new incoming work has been queued into the system.  It then empties the queue
        /// by 'retiring' or calling the next delegate, and remove the 'next input' AsyncInput object from the head of the
        /// input queue, respectively from their delegateQueue and inputQueue object lists.
        /// </summary>
        public void Executioner()
        {
            AsyncInput curInput;
            AsyncDel curDel;

            try
            {
                while (Run == true)
                {
                    newInputQueued.WaitOne();
                    queueMutex.WaitOne();
                    int queueCount = inputQueue.Count;
                    queueMutex.ReleaseMutex();
                    while(queueCount > 0)
                    {
                        queueMutex.WaitOne();
                            // Both heads are read and removed under one lock so the delegate and
                            // its input stay paired.
                            curInput = inputQueue.First.Value;
                            curDel = delegateQueue.First.Value;

                            inputQueue.RemoveFirst();
                            delegateQueue.RemoveFirst();

                            // The count is refreshed from the list, so items added while a
                            // delegate runs are handled in the same pass.
                            queueCount = inputQueue.Count;

                        queueMutex.ReleaseMutex();
                        // Invoked outside the mutex so a delegate may call AddInvocation without
                        // deadlocking; an exception from it is reported and the worker moves on
                        // to the next invocation.
                        try
                        {
                            curDel(curInput);
                        }
                        catch (System.Threading.ThreadAbortException)
                        {
                            throw;
                        }
                        catch (Exception delEx)
                        {
                            FatalityDel fatal = fatalityDelegate;
                            if (fatal != null)
                            {
                                fatal(delEx.Message, delEx.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // This is how we normally close the thread - do nothing.
            }
            catch (System.ObjectDisposedException)
            {
                //nobody cares, this can be ignored as spurious
            }
            catch (Exception e)
            {
                if (fatalityDelegate != null)
                {
                    fatalityDelegate(e.Message, e.StackTrace);
                }
            }
        }

        #region IDisposable Members
        private bool disposed = false;
        /// <summary>
        /// Implement IDisposable.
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
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    // Close already clears and nulls the queues and the delegate; the assignments
                    // after it only repeat that.
                    Close();
                    delegateQueue = null;
                    inputQueue = null;
                    fatalityDelegate = null;
                }
            }
        }
        #endregion
   }
}
