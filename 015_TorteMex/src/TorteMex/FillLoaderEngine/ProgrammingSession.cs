using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Resources;
using TorteMex.Utility;
using TorteMex.Utility.StateMachine;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
#if false // second copy of ProgSessionCompleteResult; the one in Interfaces.cs is built
    /// <summary>
    /// The resulting state of the session once it has been completed
    /// </summary>
    public enum ProgSessionCompleteResult
    {
        AllReqsProcessed,               // Success
        AllReqsProcessedSomeWarnings,   // The Script processed successfully without fatal errors, but some responses generated warnings
        SendFailed,                     // error state, Could not send the request to the engine
        CommsLost,                      // error state, lost communication with radio
        Timeout,                        // error state, Request timed out
        Aborted,                        // error state, user aborted the session
        Disabled,                       // error state, Request responses are defined as being DISABLED in the script
        GeneralError,                   // error state, A general response result from a Request's handling
    };

#endif

    /// <summary>
    /// ProgrammingSession handles the execution of a FillScript
    /// for a IProgrammableRadio. It uses a StateMachine to
    /// progress through a Session that consists of procedure steps
    /// which are called "Actions".
    /// </summary>
    public class ProgrammingSession : IProgrammingSession, IEngineStatus, IDisposable
    {
        #region Protected Variables

        protected IProgSessionStatus statusClient;
        protected bool engineIsActive;
        protected IFillEngine currentFillEngine;    // the currently active fill engine
        protected IFillEngine defaultFillEngine;    // the default fill engine
        protected Dictionary<IFillEngine, bool> allFillEngines;
        protected ProgSessionStateMachine stateMachine;
        protected IStatusDisplay statusDisplay;
        protected IFillScript fillScript;
        protected Request currentRequest;
        protected IEnumerator<RequestPrecondition> currentReqPrecondEnumerator;
        protected AsyncCaller asyncCaller;
        protected ProgSessionCompleteResult sessionState;
        protected EngineInitFailure engineInitFailure;
        protected bool isInitialized;
        protected bool areStartingAbort;
        protected int numberUserNotifications;
        protected ResourceManager resourceMgr;
        protected bool isMultiSession;
        protected bool mostRecentSendSuccessful;

        protected string mostRecentInfo = string.Empty;

        #endregion

        /// <summary>
        /// Constructor for a single-engine system
        /// </summary>
        /// <param name="client"></param>
        /// <param name="engine"></param>
        /// <param name="fill"></param>
        public ProgrammingSession(IProgSessionStatus client, IFillEngine engine, IFillScript fill)
        {
            if (null == engine)
            {
                throw new ArgumentNullException("Must provide a fill engine on programming session creation.");
            }

            // Every public entry point with an _A suffix queues its work on this caller, so
            // session methods run one at a time on its thread rather than on the caller's thread.
            asyncCaller = new AsyncCaller("ProgrammingSession", new AsyncCaller.FatalityDel(ReportFatality));
            // The state machine is handed this session as its host, so its transitions call back
            // into the IEngineStatus members below.
            stateMachine = new ProgSessionStateMachine(this);
            allFillEngines = new Dictionary<IFillEngine, bool>();
            // The bool tracks whether the engine has been initialized; every engine starts out
            // uninitialized and ReportInitProgress sets it to true.
            allFillEngines.Add(engine, false);
            defaultFillEngine = engine;
            defaultFillEngine.StatusClient = this;
            currentFillEngine = engine;

            // this flag will be updated by the engine when it's ready to talk to a radio
            engineIsActive = false;

            // clients are specified and do not change over life time
            statusClient = client;

            // the FIll file cannot change over the life of this object
            fillScript = fill;

            // init the string table. This class uses the FillLoaderEngine StringTable resource table.
            String tableName = "FillLoaderEngine.StringTable";
            // ReportInitProgress falls back to a built-in English string if this table is missing
            // from the assembly.
            resourceMgr = new ResourceManager(tableName, Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Constructor for multi engine systems with a default engine
        /// </summary>
        /// <param name="client"></param>
        /// <param name="defaultEngine"></param>
        /// <param name="engines"></param>
        /// <param name="fill"></param>
        public ProgrammingSession(IProgSessionStatus client, IFillEngine defaultEngine, IEnumerable<IFillEngine> engines, IFillScript fill)
        {
            if (null == defaultEngine)
            {
                throw new ArgumentNullException("Must provide a default fill engine on programming session creation.");
            }

            asyncCaller = new AsyncCaller("ProgrammingSession", new AsyncCaller.FatalityDel(ReportFatality));
            stateMachine = new ProgSessionStateMachine(this);
            allFillEngines = new Dictionary<IFillEngine, bool>();
            // Adding the same engine twice throws ArgumentException from the dictionary, so the
            // engine list must not contain duplicates.
            foreach (IFillEngine fe in engines)
            {
                allFillEngines.Add(fe, false);
                fe.StatusClient = this;
            }
            defaultFillEngine = defaultEngine;

            // make sure that the default is contained in the list
            bool isDefaultInList = false;
            // Membership is tested by reference, so a different object with the same name still
            // counts as a separate engine.
            foreach (IFillEngine fe in allFillEngines.Keys)
            {
                if(object.ReferenceEquals(fe, defaultFillEngine))
                {
                    isDefaultInList = true;
                }
            }

            if (!isDefaultInList)
            {
                // In this path the default engine's StatusClient is not set by the loop above, so it is set here.
                allFillEngines.Add(defaultFillEngine, false);
                defaultFillEngine.StatusClient = this;
            }

            currentFillEngine = defaultFillEngine;

            // this flag will be updated by the engine when it's ready to talk to a radio
            engineIsActive = false;

            // clients are specified and do not change over life time
            statusClient = client;

            // the FIll file cannot change over the life of this object
            fillScript = fill;

            // init the string table. This class uses the FillLoaderEngine StringTable resource table.
            resourceMgr = new ResourceManager("FillLoaderEngine.StringTable", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// The resource manager
        /// </summary>
        public ResourceManager ResourceMgr
        {
            get
            {
                return this.resourceMgr;
            }
            set
            {
                resourceMgr = value;
            }
        }

        #region IEngineStatus Members

        /// <summary>
        /// Property getters and setters
        /// </summary>
        public IStatusDisplay StatusDisplay
        {
            get
            {
                return this.statusDisplay;
            }
            set
            {
                statusDisplay = value;
            }
        }

        /// <summary>
        /// The Full Script used.
        /// </summary>
        public IFillScript Script
        {
            get
            {
                return this.fillScript;
            }
            set
            {
                fillScript = value;
            }
        }

        /// <summary>
        /// Advance to the next precondition because one exists that did not jump (failure)
        /// </summary>
        /// <returns></returns>
        public bool GetNextPreCondition()
        {
            // A false result means the current request has no more preconditions; an exception
            // from the enumerator is treated the same way.
            bool hasNext = false;
            try
            {
                if (currentReqPrecondEnumerator.MoveNext())
                {
                    hasNext = true;
                }
            }
            catch (Exception)
            {
                // something bizarre happened in the enumerator
                hasNext = false;
            }
            return hasNext;
        }

        /// <summary>
        /// checks if the response to the Request meets the precondition file specification
        /// </summary>
        /// <returns></returns>
        public bool CheckPrecondition()
        {
            // A precondition whose request has no response text counts as not met, which sends the
            // machine down the failure path.
            bool returnVal = false;
            if (null != this.currentReqPrecondEnumerator.Current)
            {
                // get the request the precondition was applied to
                int reqID = currentReqPrecondEnumerator.Current.RequestID;
                // The precondition refers to an earlier request by ID, and that request's recorded
                // response is what gets tested.
                Request req = fillScript.GetRequestByID(reqID);

                // get the response that the request received
                if (!String.IsNullOrEmpty(req.RXdResponse.ResponseText))
                {
                    // see if the precondition is met.
                    returnVal = currentReqPrecondEnumerator.Current.MeetsPrecondition(req.RXdResponse.ResponseText);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Determines if the portion of the state machine has reached the conclusion of the Request chain
        /// </summary>
        /// <returns></returns>
        public bool IsReqEndMarker()
        {
            // Request.EndID marks the end of the request chain; the state machine stops stepping
            // once it reaches it.
            if (this.currentRequest.ID == Request.EndID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True if the programming session has multiple scripts it needs to process (e.g. Bootload). 
        /// </summary>
        /// <returns></returns>
        public bool IsMultiSession()
        {
            return isMultiSession;
        }

        /// <summary>
        /// Returns true if the programming session state represents an error occurred where the Session was unable to successfully
        /// finish the Requests in the fill script
        /// </summary>
        /// <returns></returns>
        public bool IsSessionStateFatal()
        {
            // Every result other than the two success values counts as fatal, including Aborted
            // and Disabled.
            bool isFatal = true;
            switch (this.sessionState)
            {
                case ProgSessionCompleteResult.AllReqsProcessed:
                case ProgSessionCompleteResult.AllReqsProcessedSomeWarnings:
                    isFatal = false;
                    break;
            }

            return isFatal;
        }

        /// <summary>
        /// Checks if every engine is initialized.
        /// </summary>
        /// <returns></returns>
        public bool AreAllEnginesInitialized()
        {
            // This returns true when the dictionary is empty, so with no engines the machine would
            // treat initialization as complete.
            bool initialized = true;

            foreach (bool i in allFillEngines.Values)
            {
                if (false == i)
                {
                    initialized = false;
                }
            }

            return initialized;
        }

        /// <summary>
        /// Checks if every engine is shut down.
        /// </summary>
        /// <returns></returns>
        public bool AreAllEnginesShutdown()
        {
            // Like the check above, this is true for an empty collection; the variable name aside,
            // it reports that no engine is still marked initialized.
            bool initialized = true;

            foreach (bool i in allFillEngines.Values)
            {
                if (true == i)
                {
                    initialized = false;
                }
            }

            return initialized;
        }

        /// <summary>
        /// Check if an engine is active AND matches the current request override, if it happens to be supplied.
        /// </summary>
        /// <returns>Activity status</returns>
        public bool IsReqEngineActive()
        {
            // The engine counts as active for this request only if it is active and is the engine
            // the request needs. With an override that is the engine whose Name matches; without
            // one it is the default engine, compared by reference.
            bool returnStatus = engineIsActive;

            if (!String.IsNullOrEmpty(currentRequest.EngineOverride))
            {
                returnStatus &= (currentRequest.EngineOverride == currentFillEngine.Name);
            }
            else
            {
                // if the default engine happens to be the current engine, return active when the engine is active
                returnStatus &= ReferenceEquals(currentFillEngine, defaultFillEngine);
            }
            return returnStatus;
        }

        /// <summary>
        /// Check if an engine is active
        /// </summary>
        /// <returns></returns>
        public bool IsAnEngineActive()
        {
            return engineIsActive;
        }

        /// <summary>
        /// Evaluation upon completion of a request sent
        /// </summary>
        /// <returns></returns>
        public bool WasSendSuccessful()
        {
            return mostRecentSendSuccessful;
        }

        /// <summary>
        ///  Reports the progress of the initialization to client
        /// </summary>
        public void ReportInitProgress()
        {
            // When resourceMgr is null the message stays empty and progress is still shown with no
            // text.
            string connectMessage = "";
            
            // maintain outside content string table dependency
            if (resourceMgr != null)
            {
                try
                {
                    connectMessage = resourceMgr.GetString("ConnectingToRadio");
                }
                catch (MissingManifestResourceException)
                {
                    // Missing string table
                    connectMessage = "Connecting to Radio...";
                }
            }
            if (isInitialized)
            {
                // Only the engine named by currentFillEngine is marked initialized, so
                // InitNextEngine must have already chosen it.
                // set the initialized flag
                this.allFillEngines[this.currentFillEngine] = true;
            }
            if ((statusDisplay != null))
            {
                if (isInitialized)
                {
                    statusDisplay.AtomicProgress(connectMessage, 100, 100);
                }
                else
                {
                    statusDisplay.AtomicProgress(connectMessage, 0, 100);
                }
            }
        }

        /// <summary>
        /// Sends the Initialize_A call to the next uninitialized engine in the collections
        /// </summary>
        public void InitNextEngine()
        {
            // Only the first uninitialized engine found here gets Initialize_A and becomes
            // currentFillEngine.
            Dictionary<IFillEngine, bool>.KeyCollection.Enumerator iter = allFillEngines.Keys.GetEnumerator();

            bool initialized = false;
            while (iter.MoveNext() && (false == initialized))
            {
                if (false == allFillEngines[iter.Current])
                {
                    currentFillEngine = iter.Current;
                    currentFillEngine.Initialize_A(this.statusDisplay);
                    initialized = true;
                }
            }

        }

        /// <summary>
        /// Reports the progress of the uninitialization to client
        /// </summary>
        public void UninitProgress()
        {
            // mark the current engine as no longer initialized
            allFillEngines[currentFillEngine] = false;
        }

        public void UninitNextEngine()
        {
            // Only the first engine still marked initialized gets Shutdown_A and becomes
            // currentFillEngine.
            Dictionary<IFillEngine, bool>.KeyCollection.Enumerator iter = allFillEngines.Keys.GetEnumerator();

            bool shuttedDown = false;
            while (iter.MoveNext() && (false == shuttedDown))
            {
                if (allFillEngines[iter.Current])
                {
                    currentFillEngine = iter.Current;
                    currentFillEngine.Shutdown_A();
                    shuttedDown = true;
                }
            }
        }

        /// <summary>
        /// Initialize the current Fill Engine
        /// </summary>
        public void InitializeEngine()
        {
            currentFillEngine.Initialize_A(statusDisplay);
        }

        /// <summary>
        /// Report back to their owner client that the state machine has finished,
        /// Overloaded this method because this version reports progress to be
        /// complete. This is intended to be used only when a fill file has
        /// completed succesfully.
        /// </summary>
        public void ReportCompletion()
        {
            // ensure that warnings are flagged when they happened
            if ((ProgSessionCompleteResult.AllReqsProcessed == this.sessionState) && (numberUserNotifications > 0))
            {
                // A run that ended with Success but had shown notifications, such as failed
                // precondition messages, is reported as having warnings.
                sessionState = ProgSessionCompleteResult.AllReqsProcessedSomeWarnings;
            }
            statusClient.ProgSessionComplete_A(sessionState, this.mostRecentInfo);
        }

        /// <summary>
        /// Report back to the client that the engine has shutdown.
        /// </summary>
        public void ReportShutdown()
        {
            statusClient.ShutdownComplete_A();
        }

        /// <summary>
        /// Tells client that he's ready for another session.
        /// </summary>
        public void ReportReadyStatus()
        {
            statusClient.ProgSessionReady_A();

        }

        /// <summary>
        /// Shutdown the engine.
        /// </summary>
        public void ShutdownEngine()
        {
            currentFillEngine.Shutdown_A();
        }

        /// <summary>
        /// Create the next request to send to our engine
        /// </summary>
        public void GetNextRequest()
        {
            // are we starting an abort?
            if (this.areStartingAbort == true)
            {
                // if we are starting an abort, then go on to the abort entry point
                currentRequest = fillScript.GetRequestByID(fillScript.AbortEntryPoint);
                // The flag is one-shot: it sends the script to its abort entry point once, and
                // after that the script follows NextRequestID again.
                areStartingAbort = false;
            }
            else if (null == currentRequest)
            {
                // if is the first request?
                currentRequest = fillScript.GetRequestByID(fillScript.StartRequestID);
            }
            else
            {
                currentRequest = fillScript.GetRequestByID(currentRequest.NextRequestID);
            }

            // The enumerator is reset so the precondition checks for this request begin before its
            // first element.
            currentReqPrecondEnumerator = currentRequest.Preconditions;
            currentReqPrecondEnumerator.Reset();
        }

        /// <summary>
        /// Send the requested request to the fill engine.
        /// </summary>
        public void SubmitCurrentRequest()
        {
            // send the arbitrary request 
            currentFillEngine.PerformRequest_A(currentRequest);
        }

        /// <summary>
        /// Jump to the failure request of the current precondition
        /// </summary>
        public void GetConditionalNextRequest()
        {
            // get the id of the failure case & go to that request and set the precondition enumerator
            int failReqID = currentReqPrecondEnumerator.Current.FailureRequestID;
            // Taking the failure branch replaces the current request and starts its preconditions
            // from the beginning.
            currentRequest = fillScript.GetRequestByID(failReqID);
            currentReqPrecondEnumerator = currentRequest.Preconditions;
            currentReqPrecondEnumerator.Reset();
        }

        /// <summary>
        /// Advance status display
        /// </summary>
        public void ReportAdvance()
        {
            if (statusDisplay != null)
            {
                statusDisplay.AdvanceOverall();
            }
        }

        /// <summary>
        /// Report session init failure
        /// </summary>
        public void ReportSessionInitFailure()
        {
            statusClient.SessionInitializeFailure_A(this.engineInitFailure);
        }

        /// <summary>
        /// Report that all engines implicated in the session have lost network comms
        /// </summary>
        public void ReportSessionCommsLost()
        {
            sessionState = ProgSessionCompleteResult.CommsLost;
            statusClient.ProgSessionComplete_A(sessionState, this.mostRecentInfo);
        }

        /// <summary>
        /// Set the state to abort into, then go.
        /// </summary>
        public void SettingAbortState()
        {
            this.areStartingAbort = true;
        }

        /// <summary>
        /// Request the engine to activate its control
        /// </summary>
        public void ActivateEngine()
        {
            // activate whatever engine we need to use based on override or default
            if (String.IsNullOrEmpty(currentRequest.EngineOverride))
            {
                // no override, call the default engine
                currentFillEngine = defaultFillEngine;
                currentFillEngine.GoActive_A();
            }
            else
            {
                // engine override has been specified, now go find the proper engine
                // Search our list of collections for the override 
                Dictionary<IFillEngine, bool>.KeyCollection.Enumerator iter = allFillEngines.Keys.GetEnumerator();
                bool foundActive = false;

                // If no engine's Name matches the override, nothing is activated and
                // currentFillEngine keeps its old value.
                while (iter.MoveNext() && (false == foundActive))
                {
                    if (iter.Current.Name == currentRequest.EngineOverride)
                    {
                        currentFillEngine = iter.Current;
                        currentFillEngine.GoActive_A();
                        foundActive = true;
                    }
                }
            }
        }

        /// <summary>
        /// Request that the engine gives up control
        /// </summary>
        public void DeactivateEngine()
        {
            // request to give up control
            currentFillEngine.GoInactive_A();
        }

        /// <summary>
        /// Report the user notification precondition failure
        /// </summary>
        public void ReportPreconditionFailure()
        {
            // display the failure string to the user
            RequestPrecondition pc = currentReqPrecondEnumerator.Current;
            // Only preconditions with failure text add a notification, and each notification
            // raises the warning count used by ReportCompletion.
            if (!String.IsNullOrEmpty(pc.FailureString))
            {
                AddUserNotification(pc.FailureString);
            }
        }
        #endregion

        #region IProgrammingSession Members

        // ---
        // --------------------------------------------
        //  External Interface
        // --------------------------------------------
        // ---

        /// <summary>
        /// Starts the fill process. When finished, calls a clients completion event.
        /// </summary>
        public void Start()
        {
            this.isMultiSession = false;
            // The warning count is reset for each run so earlier runs cannot turn a clean run into
            // one with warnings.
            numberUserNotifications = 0;
            // Starting only queues an input; the outcome arrives later through the client's
            // ProgSessionComplete_A.
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SS_StartFill, null);
        }

        /// <summary>
        /// Start the session asynchronously
        /// </summary>
        public void Start_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Start);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// Method prototype for an asynchronous start.
        /// </summary>
        /// <param name="ai"></param>
        private void Start(AsyncInput ai)
        {
            this.Start();
        }

        /// <summary>
        /// Start a multi session script
        /// </summary>
        public void StartMultiSession(FillScript script)
        {
            this.isMultiSession = true;

            // The new script replaces the one given to the constructor and stays in place for
            // later calls.
            this.Script = script;
            currentRequest = null;

            numberUserNotifications = 0;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SS_StartFill, null);
        }

        /// <summary>
        /// Perform a multi session fill process
        /// </summary>
        public void StartMultiSession_A(FillScript script)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.StartMultiSession);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(script));
        }

        private void StartMultiSession(AsyncInput ai)
        {
            this.StartMultiSession((FillScript)ai[0]);
        }

        /// <summary>
        /// Initializes the session and its engines.
        /// </summary>
        public void Initialize(IStatusDisplay statusSink)
        {
            // EngineReady later sets this to true; until then ReportInitProgress shows 0 percent.
            this.isInitialized = false;

            this.statusDisplay = statusSink;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SS_Initialize, null);
        }

        /// <summary>
        /// Initialize the session asynchronously
        /// </summary>
        public void Initialize_A(IStatusDisplay statusSink)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Initialize);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(statusSink));
        }

        private void Initialize(AsyncInput ai)
        {
            this.statusDisplay = (IStatusDisplay)ai[0];
            this.Initialize((IStatusDisplay)ai[0]);
        }

        /// <summary>
        /// Stops the fill process. Calls a clients completion event notifying completion.
        /// </summary>
        public void Abort()
        {
            // The state is set before the input is queued, so a completion report that happens
            // before a later engine response already carries Aborted.
            this.sessionState = ProgSessionCompleteResult.Aborted;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SS_Abort, null);
        }

        /// <summary>
        /// Abort asynchronously
        /// </summary>
        public void Abort_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Abort);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// Abort
        /// </summary>
        private void Abort(AsyncInput ai)
        {
            this.Abort();
        }

        /// <summary>
        /// Stops the fill process. This method assumes that no other actions are already occurring and the
        /// engine is fully initialized. this will not work if engine is running.
        /// </summary>
        public void Shutdown()
        {
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SS_Shutdown, null);
        }

        /// <summary>
        /// Shutdown the session asynchronously
        /// </summary>
        public void Shutdown_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Shutdown);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// Shutdown
        /// </summary>
        private void Shutdown(AsyncInput ai)
        {
            this.Shutdown();
        }

        #endregion

        #region IFillEngineStatus Members
        // -- 
        // ---
        // --------------------------------------------
        //  IFillEngineStatus interface functions
        // --------------------------------------------
        // ---
        // --

        /// <summary>
        /// Records the result of a request and reports it to the state machine
        /// </summary>
        public void RequestResult(RequestResponse response, string responseInfoText)
        {
            // Each response overwrites the session state, so the final result comes from the last
            // response. A Success after a Warning clears the warning unless notifications were
            // counted.
            switch (response.Type)
            {
                case ResponseType.Warning:
                    sessionState = ProgSessionCompleteResult.AllReqsProcessedSomeWarnings;
                    break;
                case ResponseType.Success:
                    sessionState = ProgSessionCompleteResult.AllReqsProcessed;
                    break;
                case ResponseType.SendFailed:
                    sessionState = ProgSessionCompleteResult.SendFailed;
                    break;
                case ResponseType.Timeout:
                    sessionState = ProgSessionCompleteResult.Timeout;
                    break;
                case ResponseType.CommsLost:
                    sessionState = ProgSessionCompleteResult.CommsLost;
                    break;
                case ResponseType.Abort:
                    sessionState = ProgSessionCompleteResult.Aborted;
                    break;
                case ResponseType.Disabled:
                    sessionState = ProgSessionCompleteResult.Disabled;
                    break;

                default:
                    sessionState = ProgSessionCompleteResult.GeneralError;
                    break;
            }

            mostRecentInfo = responseInfoText;

            if (statusDisplay != null)
            {
                // Progress uses the request ID as the position and NumberOfRequests as the total.
                // For example, ID 3 of 10 shows 30 percent, which holds only if IDs run in order.
                statusDisplay.OverallProgress(responseInfoText, this.currentRequest.ID, this.fillScript.NumberOfRequests);
            }

            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_RequestResponded, null);
        }

        /// <summary>
        /// Report back to the state machine that the RESPONSE is in
        /// </summary>
        public void RequestResult_A(RequestResponse response, string responseInfoText)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.RequestResult);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(response, responseInfoText));
        }

        /// <summary>
        /// RequestResult
        /// </summary>
        private void RequestResult(AsyncInput ai)
        {
            this.RequestResult((RequestResponse)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// The radio is prepared to go. Setup the fill, and let it roll.
        /// </summary>
        public void EngineReady()
        {
            // This must be set before the input is queued, because the machine's init step reads
            // it in ReportInitProgress.
            this.isInitialized = true;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_EngineInitReady, null);
        }

        /// <summary>
        /// Reports that the engine is ready asynchronously
        /// </summary>
        public void EngineReady_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.EngineReady);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// EngineReady
        /// </summary>
        private void EngineReady(AsyncInput ai)
        {
            this.EngineReady();
        }

        /// <summary>
        /// engine has become inactive, conditional jump controls
        /// </summary>
        public void EngineInactive()
        {
            // The flag changes on the session thread before the machine sees the input, so
            // IsReqEngineActive reads the new value.
            this.engineIsActive = false;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_EngineInactive, null);
        }

        /// <summary>
        /// Reports that the engine has become inactive asynchronously
        /// </summary>
        public void EngineInactive_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.EngineInactive);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// EngineInactive
        /// </summary>
        private void EngineInactive(AsyncInput ai)
        {
            this.EngineInactive();
        }

        /// <summary>
        /// engine has become active, conditional jump controls
        /// </summary>
        public void EngineActive()
        {
            this.engineIsActive = true;
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_EngineActive, null);

        }

        /// <summary>
        /// Reports that the engine has become active asynchronously
        /// </summary>
        public void EngineActive_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.EngineActive);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// EngineActive
        /// </summary>
        private void EngineActive(AsyncInput ai)
        {
            this.EngineActive();
        }


        /// <summary>
        /// Done sending a request to the engine.
        /// </summary>
        public void RequestSentComplete(bool success, string info)
        {
            // These values are stored before the input is queued, since WasSendSuccessful and the
            // completion report read them.
            mostRecentSendSuccessful = success;
            mostRecentInfo = info;

            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_RequestSent, null);
        }

        /// <summary>
        /// Done sending a request to the engine, asynchronously
        /// </summary>
        public void RequestSentComplete_A(bool success, string info)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.RequestSentComplete);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(success, info));
        }

        private void RequestSentComplete(AsyncInput ai)
        {
            this.RequestSentComplete((bool)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// session runs away to abort
        /// </summary>
        public void EngineNotReady(EngineInitFailure reason, string info)
        {
            this.engineInitFailure = reason;
            this.mostRecentInfo = info;

            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_EngineInitAbort, null);
        }

        /// <summary>
        /// EngineNotReady
        /// </summary>
        public void EngineNotReady_A(EngineInitFailure reason, string info)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.EngineNotReady);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(reason, info));
        }

        /// <summary>
        /// EngineNotReady
        /// </summary>
        private void EngineNotReady(AsyncInput ai)
        {
            this.EngineNotReady((EngineInitFailure)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// The engine has lost communication with the radio
        /// </summary>
        public void EngineCommsLost()
        {
            this.stateMachine.AsyncStateInput((int)ProgSessionEvent.SE_EngineCommsLost, null);
        }

        /// <summary>
        /// Reports lost communication asynchronously
        /// </summary>
        public void EngineCommsLost_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.EngineCommsLost);
            this.asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        /// <summary>
        /// EngineCommsLost
        /// </summary>
        private void EngineCommsLost(AsyncInput ai)
        {
            this.EngineCommsLost();
        }

        #endregion

        // -------
        // ===========================================================================
        //   Reporting and error handling go here
        // ===========================================================================
        // -------

        public void FatalError(string info)
        {
            // report the error condition to the client
            if (statusClient != null)
            {
                statusClient.FatalError_A(info);
            }

            // shutdown our engine completely
            if (currentFillEngine != null)
            {
                // This uses the synchronous Shutdown on the engine, not the queued Shutdown_A used
                // elsewhere.
                currentFillEngine.Shutdown();
            }
        }

        public void FatalError_A(string strInfo)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.FatalError);
            // check these objects because we might be disposed
            if (this.asyncCaller != null)
            {
                this.asyncCaller.AddInvocation(asyncDel, new AsyncInput(strInfo));
            }
        }

        /// <summary>
        /// FatalError
        /// </summary>
        private void FatalError(AsyncInput ai)
        {
            this.FatalError((string)ai[0]);
        }

        /// <summary>
        /// This request is used when the user needs to be notified in the status view (not MessageBox)
        /// </summary>
        /// <param name="note"></param>
        public void AddUserNotification(string note)
        {
            numberUserNotifications++;
            // Notifications are numbered from 1 in the order they are added, for example "2.
            // text". statusDisplay must be set by this point, because there is no null check here.
            statusDisplay.AddNotification(string.Format("{0}. {1}", numberUserNotifications, note));
        }

        /// <summary>
        /// This is the AsyncCaller's fatality callback; the stack is not passed on and only the
        /// message reaches the client.
        /// </summary>
        public void ReportFatality(string msg, string stack)
        {
            if (this.statusClient != null)
            {
                statusClient.FatalError_A(msg);
            }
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

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                this.disposed = true;

                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (this.stateMachine != null)
                    {
                        // The state machine and caller are disposed first, so no queued input can
                        // call into engines that are being disposed.
                        this.stateMachine.Dispose();
                        this.stateMachine = null;
                    }

                    if (this.asyncCaller != null)
                    {
                        this.asyncCaller.Dispose();
                        this.asyncCaller = null;
                    }

                    statusClient = null;
                    statusDisplay = null;

                    if (this.currentFillEngine != null)
                    {
                        // The current and default engines are also keys in allFillEngines, so each
                        // of them is disposed more than once. IFillEngine.Dispose must tolerate
                        // repeated calls.
                        this.currentFillEngine.Dispose();
                        this.currentFillEngine = null;
                    }

                    if (this.defaultFillEngine != null)
                    {
                        this.defaultFillEngine.Dispose();
                        this.defaultFillEngine = null;
                    }

                    if (this.allFillEngines != null)
                    {
                        // dispose of the engines
                        foreach (IFillEngine engine in allFillEngines.Keys)
                        {
                            engine.Dispose();
                        }

                        allFillEngines.Clear();
                        allFillEngines = null;
                    }

                    if (stateMachine != null)
                    {
                        stateMachine.Dispose();
                        stateMachine = null;
                    }

                    fillScript = null;
                    currentRequest = null;
                }
				
				// there are no unmanaged resources to release, but
				// if we add them, they need to be released here.
			}
        }

        #endregion

        private bool disposed = false;

    }

}
