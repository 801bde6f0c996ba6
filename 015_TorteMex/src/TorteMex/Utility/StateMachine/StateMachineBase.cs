using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.Remoting;
using System.Reflection;
using TorteMex.Utility.Threading;

namespace TorteMex.Utility.StateMachine
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)] 
    public abstract class StateMachineBase<HostType> : IDisposable
    {
        //The state machine class must be intiated with an inherited state to start the machine as well as type of runnable -- the host.
        public StateMachineBase(HostType host, string shortName)
        {
            // The action lists are built before the states, because the states are defined in
            // terms of the actions.
            m_shortName = shortName;
            m_stateMachineHost = host;
            InitializeActionLists();
            InitializeStates();

            m_queueMutex = new Mutex();
            m_stateExecuteMutex = new Mutex();
            m_newInputQueued = new AutoResetEvent(false);

            // A single background thread runs every queued input, so state actions never run at
            // the same time as each other. The thread does not keep the process alive.
            m_executeThread = new Thread(SMExecute);
            m_executeThread.IsBackground = true;
            // The thread uses a fixed en-US culture, so formatting inside state actions does not
            // depend on the machine's locale.
            m_executeThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);
            m_executeThread.Start();
        }


        protected abstract void InitializeStates();     //state initialization must be defined in terms of the actions our state machine takes

        //These are protected membvers that allow the state machine to function and should not be tampered with outside the state machine.
        protected HostType m_stateMachineHost;
        protected string m_shortName;
        protected Thread m_executeThread;
        protected Mutex m_queueMutex;               //Used to ensure two threads do not attempt to access the input queue at once.
        protected Mutex m_stateExecuteMutex;        //A thrown event that occurs within this mutex will be immediately queued.
        protected AutoResetEvent m_newInputQueued;  //Triggered when a new input is queued. Reset once queue is empty.

        //This thread gets the client thread-safe logic and overall access.
        public virtual void AsyncStateInput(int inputID, object dataObject)
        {
            StateBase.SM_StateInputDelegate d = QueueStateInput;
            // BeginInvoke on a delegate needs the .NET Framework; the input is queued on a
            // thread-pool thread, so calls made close together may be queued in a different order.
            d.BeginInvoke(inputID, dataObject, InputCleanupCallback, d);
        }

        //An input that carries no data object.
        public void AsyncStateInput(int inputID)
        {
            AsyncStateInput(inputID, null);
        }

        //This allows the client to pass the state machine a transition.
        public void SyncStateInput(int inputID, object dataObject)
        {
            StateBase.SM_StateInputDelegate d = ExecuteStateInput;
            d.Invoke(inputID, dataObject);
        }

        //This method is invoked asynchronously, and does no good locking other than the client.
        //To avoid threading issues, we queue the input here.
        protected void QueueStateInput(int inputID, object dataObject)
        {
            m_queueMutex.WaitOne();
            // The queue is first-in, first-out; inputs are processed in the order they are queued.
            m_inputQueue.AddLast(new StateInputBase(inputID, dataObject));
            m_queueMutex.ReleaseMutex();
            // The event is set after the mutex is released, so the worker can take the queue lock
            // right away when it wakes.
            m_newInputQueued.Set();
        }

        //The state input execute lies within the SM thread that uses a wait queue to determine when it should run.
        //It should only be called by queue state input or the sync state input above.
        protected void ExecuteStateInput(int inputID, object dataObject)
        {
            // This mutex serialises the thread-driven path and SyncStateInput. Because the mutex
            // is re-entrant, an action on the same thread that calls SyncStateInput runs nested
            // inside this call.
            m_stateExecuteMutex.WaitOne();
            try
            {

            Transition tNext = null;
            int id = inputID;
            m_currentInputID = inputID;
            m_currentInputObject = dataObject;
            StateBase lastState = m_currentState;

            do
            {
                lastState = m_currentState;
                if (m_currentState.GetTransition(id, out tNext))
                {
                    //state machine knows it hasReceivedInput and has a transition.
                    bool result = true;
                    if (tNext.DecisionFunction != null)
                    {
                        result = tNext.DecisionFunction(); //make the decision
                    }
                    if (result == true)
                    {
                        if (tNext.TrueActionFunction != null)
                        {
                            tNext.TrueActionFunction(); //execute the actions, if it is a function pointer that'll do the trick.
                        }
                        if (tNext.TrueTransitionState != null)
                        {
                            m_currentState = tNext.TrueTransitionState;
                        }
                    }
                    else
                    {
                        if (tNext.FalseActionFunction != null)
                        {
                            tNext.FalseActionFunction(); //execute the actions, if it is a function pointer that'll do the trick.
                        }
                        if (tNext.FalseTransitionState != null)
                        {
                            m_currentState = tNext.FalseTransitionState;
                        }
                    }
                }
                // After the first pass, id -1 is used as the automatic transition, which lets a
                // new state's entry transition fire without any external input.
                id = -1;
            } while (m_currentState != lastState); //as long as we continue to transition between states, we remain processing input -- i.e. new events are added to the queue, this prevents looping because of invalid transitions.

            }
            finally
            {
                m_stateExecuteMutex.ReleaseMutex();
            }
        }

        private bool Run
        {
            get { lock (m_locker) { return m_run; } }
            set { lock (m_locker) { m_run = value; } }
        }

        //Ensures dispatch functions have no chance of deadlock by doing the cleanup on a different thread. This just prevents the thrown exception.
        private static void InputCleanupCallback(IAsyncResult ar)
        {
            StateBase.SM_StateInputDelegate d = (StateBase.SM_StateInputDelegate)ar.AsyncState;
            // EndInvoke finishes the asynchronous call and releases its resources; an exception
            // thrown by QueueStateInput would be raised again here.
            try
            {
                d.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("StateMachine: queueing input failed: {0}", ex));
            }
        }

        //The actual state machine thread that drives the events only if new inputs are ready.
        public void SMExecute()
        {
            try
            {
                //send the start event, enter your entry actions
                try
                {
                    ExecuteStateInput(-1, null);
                }
                catch (ThreadAbortException) { throw; }
                catch (ObjectDisposedException) { throw; }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("{0}: entry input failed: {1}", m_shortName, ex));
                }

                while (Run)
                {
                    //Wait for an input to go into 
                    m_newInputQueued.WaitOne();

                    //Runtime of the below loop will determine when the input queue is empty. Then the loop is exited, and the 
                    //wait takes control of the thread as the state machine is waiting on new input.

                    //Furthermore, an input during the status of this loop will get the thread back working again.

                    //grab a the first input from the queue.
                    m_queueMutex.WaitOne();
                    // The count is only a snapshot; inputs added later are handled either in this
                    // loop, which updates count each time round, or after the event fires again.
                    int count = m_inputQueue.Count;
                    m_queueMutex.ReleaseMutex();

                    while (count > 0)
                    {
                        m_queueMutex.WaitOne();
                        StateInputBase step = m_inputQueue.First.Value;
                        m_inputQueue.RemoveFirst();
                        count = m_inputQueue.Count;
                        // The transition runs while the queue mutex is held, so threads trying to
                        // queue input wait until the action has finished.
                        try
                        {
                            ExecuteStateInput(step.ID, step.DataObject);
                        }
                        catch (ThreadAbortException) { throw; }
                        catch (ObjectDisposedException) { throw; }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLine(string.Format("{0}: input {1} failed: {2}", m_shortName, step.ID, ex));
                        }
                        finally
                        {
                            m_queueMutex.ReleaseMutex();
                        }
                    }
                }
            }
            catch (ThreadAbortException) { }
            catch (ObjectDisposedException) { }
            catch (Exception)
            {
            }
        }

        public int CurrentInputID
        {
            get { return m_currentInputID; }
        }

        public Object CurrentInputObject
        {
            get { return m_currentInputObject; }
        }

        #region IDisposable Members

        public void Dispose()
        {           
            Dispose(true);
            
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        protected bool Disposed
        {
            get { return disposed; }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                this.disposed = true;
                // Clearing Run and then setting the event lets the worker wake up, see the flag
                // and leave its loop, so that Join can succeed.
                this.Run = false;

                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (m_newInputQueued != null)
                    {
                        m_newInputQueued.Set();	// returns with a false error code if we couldn't set the event it doesn't matter
                        m_newInputQueued.Close();	// returns with a false error code if we couldn't close the event it doesn't matter
                    }

                    if (m_queueMutex != null)
                    {
                        m_queueMutex.Close();	// returns with a false error code if we couldn't release the mutex...it doesn't matter
                    }

                    if (null != m_executeThread)
                    {
                        // The worker gets one second to exit, after which it is aborted.
                        if (!m_executeThread.Join(1000))
                        {
                            m_executeThread.Abort();
                        }
                        m_executeThread = null;
                    }

                    if (null != m_stateExecuteMutex)
                    {
                        m_stateExecuteMutex.Close();
                        m_stateExecuteMutex = null;
                    }

                    if (null != m_inputQueue)
                    {
                        m_inputQueue.Clear();
                        m_inputQueue = null;
                    }

                    m_newInputQueued = null;
                    m_queueMutex = null;

                    DisposeActionLists();

                }
				
				// there are no unmanaged resources to release, but
				// if we add them, they need to be released here.
			}
        }

        protected abstract void DisposeActionLists();

        protected abstract void InitializeActionLists();

        #endregion

        protected LinkedList<StateInputBase> m_inputQueue = new LinkedList<StateInputBase>();

        //Guards the run flag across threads.
        private bool m_run = true;
        private object m_locker = new object();

        //State members.
        protected StateBase m_currentState;
        protected int m_currentInputID;
        protected Object m_currentInputObject;
        private bool disposed = false;

    }

    public abstract class PPC_StateMachine<HostType> : StateMachineBase<HostType>
    {
        public PPC_StateMachine(HostType host, string shortName)
            : base(host, shortName)
        {
            // The derived machine sends inputs through its own AsyncCaller rather than through
            // BeginInvoke, so inputs are applied one at a time in the order they arrive.
            this.asyncCaller = new AsyncCaller(string.Format("{0}|PPC_StateMachine", shortName), null);
        }

        public AsyncCaller.FatalityDel FatalityCallback
        {
            get
            {
                return this.asyncCaller.FatalityDelegate;
            }
            set
            {
                this.asyncCaller.FatalityDelegate = value;
            }
        }

        public override void AsyncStateInput(int inputID, object dataObject)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.AsyncStateInput);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(inputID, dataObject));
        }

        protected void AsyncStateInput(AsyncInput ai)
        {
            // The queued call runs the input straight away on the caller's thread, not on the base
            // class's worker thread.
            this.SyncStateInput((int)ai[0], ai[1]);
        }

        protected AsyncCaller asyncCaller;

        protected override void  Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    // The caller is disposed before the base class stops its thread, so no new
                    // input can arrive while the machine shuts down.
                    if (this.asyncCaller != null)
                    {
                        this.asyncCaller.Dispose();
                        this.asyncCaller = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

    }


}
