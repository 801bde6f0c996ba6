using System;
using System.Text;
using System.Timers;
using System.Resources;
using System.Reflection;
using TorteMex.FillLoaderEngine;
using TorteMex.Utility.Interop;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
    #region Enums
    /// <summary>
    /// Returned by IStatusDisplay.EngineNotReady on failure to Initialize()
    /// </summary>
    public enum EngineInitFailure
    {
        GeneralFailure,
        ComPortOpenFailure,
        TelnetSocketFailure,
        PPPConnectionFailure,
        SNMPTrafficSocketFailure,
        SNMPTrapSocketFailure,
        WasShutdown,
        TimedOut
    }
    #endregion Enums


    /// <summary>
    /// The FillEngine class.  It pairs an underlying programming protocol (eg.XModem500, TelnetToTop, etc.)
    /// with a Script object defining the programming Requests sent to TOP.  When the Initialize() method is
    /// invoked, the programming protocol is initialized.  When that is complete, the Request list is iterated
    /// within a consolidated state machine by sending the Request.text through the underlying protocol,
    /// then monitoring for data returned from the protocol.  Simple ASCII processing of the received data
    /// looks for the desired response of for any of the possible Request responses.
    /// </summary>
    /// <remarks>
    /// The Artisan source, Engine.cpp, handles all cases of all protocols all within this single state machine.
    /// The source is not reqally an excellent example of an object oriented approach, but the C# code does attempt
    /// to improve on that with specialization of this code for the underlying programming protocol, including 
    /// the current use of the XG100P USB device.
    /// </remarks>
    public partial class FillEngine : IFillEngine, IProtocolStatus
    #region Internal Members
    {
        #region Protected Class Identification Constants
        /// <summary>
        /// Ultimately used as the DialogCaption
        /// </summary>
        protected const string DEFAULT_NAME = "Fill_Engine";
        #endregion Protected Class Identification Constants

        #region Protected Class Data Type Declarations
        #endregion Protected Class Data Type Declarations

        #region Protected Class Constants
        /// <summary>
        /// Atomic progress is reported as a value out of this maximum, so 100 means the current
        /// request is complete.
        /// </summary>
        protected const long maxAtomicSteps = 100;

        /// <summary>
        /// the state trigger is keyed on multiples of the atomic constant 50, so all 
        /// fill progress calculations should be integer multiples of 50
        /// </summary>
        protected const long valAtomicStart = 0;
        /// <summary>
        /// Set when the send completes, so the bar sits at half way while the engine waits for the
        /// reply; the life timer then advances from here toward valAtomicDone.
        /// </summary>
        protected const long valAtomicSent = 50;
        protected const long valAtomicDone = 100;

        /// <summary>
        /// Milliseconds allowed for the protocol to report ready after Initialize before a Timeout
        /// transition is raised.
        /// </summary>
        protected const int initializeTimeout = 20000;
        /// <summary>
        /// Milliseconds used as the receive timeout instead of the request's own value when DHCP
        /// has been enabled and the request tolerates a comms loss, giving the target time to reset
        /// and obtain a new address.
        /// </summary>
        protected const int ridiculouslyLongResetTimeout = 100000;
        /// <summary>
        /// Period in milliseconds of the display-only timer that pushes the atomic progress bar
        /// forward while waiting.
        /// </summary>
        protected const int lifetimeProgressInterval = 3000;             // three secs

        /// <summary>
        /// used by IsTimeoutValidResponse()
        /// </summary>
        protected const string timeoutResponseTest = "";
        #endregion Protected Class Constants

        #region Protected Class Data Members
        /// <summary>
        /// Ultimately used as the DialogCaption
        /// </summary>
        protected string m_name;
        
        /// <summary>
        /// used in X of 100 advance display
        /// </summary>
        protected long numStatusDisplaySteps;

        /// <summary>
        /// used if extra info needed in X of 100 display
        /// </summary>
        protected string statusDisplayText;
        
        /// <summary>
        /// Singleton object used to run delegates within a single thread (i.e. the thrad
        /// that created this object)
        /// </summary>
        protected AsyncCaller asyncCaller;

        /// <summary>
        /// callback interface for updating the calling GUI as to the state of transactions
        /// (eg. new requests, failures, overall progress, etc.).
        /// </summary>
        /// <remarks>
        /// Remains null once this object is passed up to Engine.
        /// This interface is advisory, Engine does not block waiting for a response
        /// </remarks>
        protected IStatusDisplay statusDisplay;

        /// <summary>
        /// callback interface for alerting Engine as to the state of transactions (eg. responses
        /// for the given ProgrammingSession, failures, etc.)
        /// </summary>
        /// <remarks>
        /// This interface is advisory, ProgrammingSession does not block waiting for a response.
        /// Exists for the entire lifetime of this Engine.
        /// </remarks>
        protected IEngineStatus statusClient;

        /// <summary>
        /// object defining the properties of the Request being processed
        /// </summary>
        protected Request currentRequest;

        /// <summary>
        /// object encapsulating the programming protocol being used.  Remains non-null
        /// after its creation is the constructor (i.e. there is no Initialize() funtion
        /// </summary>
        protected IFillProtocol fillProtocol;

        /// <summary>
        /// response from protocol after conversion to a simple string.
        /// </summary>
        protected string receivedDataString;

        /// <summary>
        /// holds partial responses from the protocol
        /// </summary>
        protected StringBuilder accumulatedInputBuilder;

        /// <summary>
        /// reason for Initialize() failure (method not currently used)
        /// </summary>
        protected EngineInitFailure failureReason;

        /// <summary>
        /// base value for timer
        /// </summary>
        protected int timeoutStartTime;

        /// <summary>
        /// initial value of timer for display progress
        /// </summary>
        protected long timeoutPeriod;

        /// <summary>
        /// enabled for DHCP in effect
        /// </summary>
        protected bool useExtraLongResetTimeout;

        protected ResourceManager resources;
        #endregion Protected Class Data Members

        #region Private Class Data Members
        private bool disposed = false;
        #endregion Private Class Data Members

        #region Public Class Event Declarations
        /// <summary>
        /// Raised with a copy of the current Request whenever a response is reported.
        /// </summary>
        public event ResponseReceivedDelegate ResponseReceived;
        #endregion Public Class Event Declarations
        
        #region Public Class Resource Manager
        public ResourceManager ResourceMgr
        {
            get { return resources; }
            set { resources = value; }
        }
        #endregion Public Class Resource Manager

        #region Protected Class Internal Variable Declarations
        /// <summary>
        /// object used to communicate request send status
        /// </summary>
        protected ProtocolSendResult sendResult = ProtocolSendResult.SUCCESS;

        /// <summary>
        /// object used to communicate send status message
        /// </summary>
        protected string sendResultString = String.Empty;
   
        /// <summary>
        /// the currently executing Timer, allowing Engine to govern the receive timeout.
        /// </summary>
        /// <remarks>
        /// Field has no method-level synchronization protection
        /// </remarks>
        protected System.Threading.Timer timer;

        /// <summary>
        /// initial value of timer for display progress
        /// </summary>
        protected System.Threading.Timer timeLeftTimer;

        /// <summary>
        /// state machine instance for this session
        /// </summary>
        protected FillEngineStateMachine stateMachine;

        /// <summary>
        /// used to track retries for this Request
        /// </summary>
        protected int currentRequestRetryCount;
        #endregion Protected Class Internal Variable Declarations
        
        #region Public Constructor
        public FillEngine(IFillProtocol protocol)
        {
            m_name = DEFAULT_NAME;
            asyncCaller = new AsyncCaller("FillEngine", new AsyncCaller.FatalityDel(ReportFatality));
            fillProtocol = protocol;
            fillProtocol.StatusClient = this;
            accumulatedInputBuilder = new StringBuilder();
            stateMachine = new FillEngineStateMachine(this);
            stateMachine.FatalityCallback = new AsyncCaller.FatalityDel(ReportFatality);
            
            resources = new ResourceManager("FillLoaderEngine.StringTable",
                                            Assembly.GetExecutingAssembly());
        }
        #endregion Public Constructor

        #region Public State Machine Support Methods
        /// <summary>
        /// Used to detect whether the received response corresponds to the 
        /// desired response in the present Request
        /// </summary>
        public bool IsResponseRXd()
        {
            // Every response is tested in order. A match of type Information is recorded but the
            // loop keeps going, so a later non-Information match replaces it. The result reflects
            // only the last response tested, so an Information (progress) match followed by a
            // non-matching entry returns false and the request keeps waiting for its final reply.
            bool rxdResponse = false;

            foreach (RequestResponse possibleResponse in currentRequest.Responses)
            {
                rxdResponse = possibleResponse.ResponseMatch(receivedDataString);

                if(rxdResponse)
                {
                    currentRequest.RXdResponse = possibleResponse;
                    currentRequest.RXdResponse.ResponseText = receivedDataString;
                    // A match fills the progress bar and shows the matched response's log text.
                    numStatusDisplaySteps = maxAtomicSteps;
                    statusDisplayText = possibleResponse.LogText;
                    if(possibleResponse.Type != ResponseType.Information)
                        break;
                }
            }
            
            return rxdResponse;
        }

        /// <summary>
        /// Used to detect whether the receive timeout in the present Request should
        /// be converted into target hardware's version of a valid response
        /// </summary>
        public bool IsTimeoutValidResponse()
        {
            bool isValidResponse = false;
            
            // While retries remain, a timeout is not turned into a response; the caller is
            // expected to retry instead. Once the count reaches Retries, the timeout counts as the
            // reply.
            if(currentRequest.Retries > currentRequestRetryCount)
            {
                isValidResponse = false;
            }
            else
            {
                bool containsTimeoutResponse = false;
                numStatusDisplaySteps = maxAtomicSteps;

                foreach(RequestResponse possibleResponse in currentRequest.Responses)
                {
                    // A response that matches the empty test string is the script's own definition
                    // of "no reply", and it is used in preference to a generic Timeout.
                    containsTimeoutResponse = possibleResponse.ResponseMatch(timeoutResponseTest);

                    if(containsTimeoutResponse)
                    {
                        currentRequest.RXdResponse = possibleResponse;
                        break;
                    }
                }

                if(!containsTimeoutResponse)
                {
                    // Without such an entry a Timeout response with id -1 is created, so
                    // RXdResponse is never left null after a timeout.
                    RequestResponse timeoutResponse = new RequestResponse(-1, 
                                                        timeoutResponseTest, ResponseType.Timeout, "");
                    currentRequest.RXdResponse = timeoutResponse;
                }

                isValidResponse = true;
            }

            return isValidResponse;
        }

        /// <summary>
        /// Currently unreferenced
        /// </summary>
        public void RetryCurrentRequest()
        {
            currentRequestRetryCount++;
            stateMachine.AsyncStateInput(Transition.PerformRequest, null);
        }

        /// <summary>
        /// Used to report the send result within the state machine
        /// </summary>
        public bool WasSendSuccessful()
        {
            bool sendSucceeded = false;

            if(sendResult == ProtocolSendResult.SUCCESS)
                sendSucceeded = true;

            //
            // if the send failed, we will have nothing to monitor
            //
            if(!sendSucceeded)
            {
                // A failed send is recorded as a SendFailed response with id -1, so ReportResponse
                // has something to report even though no reply will arrive.
                RequestResponse sendFailedResponse = new RequestResponse(-1, 
                                                    String.Empty, ResponseType.SendFailed, "");
                
                currentRequest.RXdResponse = sendFailedResponse;
            }

            return sendSucceeded;
        }

        /// <summary>
        /// Used to check status when a RequestResponse returns a communications lost condition
        /// </summary>
        public bool CommsLossOKForCurrentRequest()
        {
            return currentRequest.CommsLossIsOKForThisRequest; 
        }

        /// <summary>
        /// Used to define the real Initiallize within the state machine
        /// </summary>
        public void InitializeProtocol()
        {
            fillProtocol.Initialize_A();              // initialize lower layers
        }

        /// <summary>
        /// The following six methods are used in the state machine to start and stop the
        /// free standing timer as desired.
        /// </summary>
        public void StartTimerForInitialize()
        {
            // Each Start* method disposes the previous timer first, so only one timeout is ever
            // pending and a stale callback cannot fire a second Timeout transition.
            KillTimer();
            // One-shot timer: the period is Infinite, so LocalTimeout fires at most once per
            // start.
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.LocalTimeout), null, initializeTimeout, System.Threading.Timeout.Infinite);
            // timeoutStartTime and timeoutPeriod are read by LifeTimerTimeout to scale the
            // progress bar.
            timeoutStartTime = Environment.TickCount;
            timeoutPeriod    = initializeTimeout;
        }

        public void StartTimerForSend()
        {
            KillTimer();
            timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.LocalTimeout), null, currentRequest.SendTimeout, System.Threading.Timeout.Infinite);
            timeoutStartTime = Environment.TickCount;
            timeoutPeriod    = currentRequest.SendTimeout;
        }

        public void StartTimerForReceive()
        {
            long timeout = initializeTimeout;
            KillTimer();
            // ScaleTimeout lets the protocol stretch the script's receive timeout, for example for
            // a slower link.
            if(currentRequest.ScaleTimeout)
                timeout = fillProtocol.GetAdjustedTimeout(currentRequest.ReceiveTimeout);
            else
                timeout = currentRequest.ReceiveTimeout;

            // This override is checked last, so it wins over both the scaled and the unscaled
            // value.
            if(useExtraLongResetTimeout && currentRequest.CommsLossIsOKForThisRequest)
                timeout = ridiculouslyLongResetTimeout;

            timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.LocalTimeout), null, timeout, System.Threading.Timeout.Infinite);
            timeoutStartTime = Environment.TickCount;
            timeoutPeriod = timeout;
        }

        public void StartLifeTimer()
        {
            KillLifeTimer();

            // Repeating timer with a 3 s period; it only drives the display and never changes the
            // state machine.
            timeLeftTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.LifeTimerTimeout), null, lifetimeProgressInterval, lifetimeProgressInterval);
        }

        public void ReportNotReadyStatus()
        {
            statusClient.EngineNotReady_A(failureReason, String.Empty);
        }

        public void ReportReadyStatus()
        {
            statusClient.EngineReady_A();
        }

        public void KillTimer()
        {
            if(timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        public void KillLifeTimer()
        {
            if(timeLeftTimer != null)
            {
                timeLeftTimer.Dispose();
                timeLeftTimer = null;
            }
        }

        public void ShutdownEngine()
        {
            fillProtocol.Shutdown_A();
        }

        public void ReportNewRequest()
        {
            numStatusDisplaySteps = valAtomicStart;

            statusDisplayText = currentRequest.DisplayName;

            statusDisplay.AtomicProgress(statusDisplayText, numStatusDisplaySteps, maxAtomicSteps);
        }

        /// <summary>
        /// seed routine for all requests - based on command type
        /// </summary>
        public void SendCurrent()
        {
            byte[] asciiToSend;
            int  dataLength;
            byte[] newRequestBytes = null;
            char[] asciiArray;
            
            if(currentRequest.CommandType == (int)RequestCommandTypes.ASCII)
            {
                // ASCII commands go through the basic Send path with an optional CR LF added.
                // Every other command type carries a Base64 payload, which only IFillProtocol2
                // implementations can send.
                dataLength = ConvertToASCII(currentRequest.Command, out asciiToSend);
                fillProtocol.Send(asciiToSend, dataLength);
            }
            else
            {
                // An empty Command sends a null payload.
                if(!string.IsNullOrEmpty(currentRequest.Command))
                {
                    asciiArray = currentRequest.Command.ToCharArray();
                    newRequestBytes = System.Convert.FromBase64CharArray(asciiArray, 0, asciiArray.Length);
                }
                IFillProtocol2 ifp2 = fillProtocol as IFillProtocol2;
                // If the protocol does not implement IFillProtocol2, nothing is sent and no
                // SendComplete will follow, so only the send timer ends the request.
                if(ifp2 != null)
                {
                    ifp2.ProtocolSend(currentRequest.CommandType, newRequestBytes);
                }
            }
        }
        #endregion Public State Machine Support Methods

        #region Public Engine Client State Machine Methods
        public void ReportCommsLost()
        {
            // With no current request (the link drops before the first one) there is no result
            // to report.
            if(currentRequest != null)
            {
                RequestResponse responseToUse = new RequestResponse(-1, 
                    string.Empty, ResponseType.CommsLost, "");

                currentRequest.RXdResponse = responseToUse;
                statusClient.RequestResult_A(currentRequest.RXdResponse, string.Empty);
            }
        }

        public void ReportAdvance()
        {
            statusDisplay.AtomicProgress(statusDisplayText, numStatusDisplaySteps, maxAtomicSteps);
        }

        public void ReportSendComplete()
        {
            statusClient.RequestSentComplete_A(sendResult == ProtocolSendResult.SUCCESS, sendResultString);
        }

        public void ClearProtocol()
        {
            // Called between requests so that data accumulated for one request is not matched
            // against the next.
            accumulatedInputBuilder.Length = 0;
        }
        
        public void ReportResponse()
        {
            if(currentRequest.RXdResponse != null)
            {
                string responseTypeName;
                bool isSuccessFailOrAbort = false;
                bool hasResponseInfoText = false;
                string logString;

                if(!string.IsNullOrEmpty(currentRequest.RXdResponse.LogText))
                    hasResponseInfoText = true;

                switch(currentRequest.RXdResponse.Type)
                {
                    case ResponseType.Success:
                        responseTypeName = resources.GetString("EnmResponseType_Success");
                        // Link parameters change only after the target has accepted the request
                        // (Success or Warning), so the new setting applies to the traffic that
                        // follows. Enabling DHCP also switches on the extra-long receive timeout
                        // for comms-loss requests.
                        if(currentRequest.CommParamChange)
                        {
                            fillProtocol.XPort.ChangeCommParam(currentRequest.CommParamID, currentRequest.CommParamVal);
                            if(currentRequest.CommParamID == TransportParams.DHCPEnable)
                                useExtraLongResetTimeout = (bool)currentRequest.CommParamVal;
                        }
                        isSuccessFailOrAbort = true;
                        break;

                    case ResponseType.Warning:
                        responseTypeName = resources.GetString("EnmResponseType_Warning");
                        if(currentRequest.CommParamChange)
                        {
                            fillProtocol.XPort.ChangeCommParam(currentRequest.CommParamID, currentRequest.CommParamVal);
                            if(currentRequest.CommParamID == TransportParams.DHCPEnable)
                                useExtraLongResetTimeout = (bool)currentRequest.CommParamVal;
                        }
                        break;

                    case ResponseType.Error:
                        responseTypeName = resources.GetString("EnmResponseType_Error");
                        break;

                    case ResponseType.Timeout:
                        responseTypeName = resources.GetString("EnmResponseType_Timeout");
                        break;

                    case ResponseType.SendFailed:
                        responseTypeName = resources.GetString("EnmResponseType_SendFailed");
                        break;

                    case ResponseType.CommsLost:
                        responseTypeName = resources.GetString("EnmResponseType_CommsLost");
                        break;

                    case ResponseType.Abort:
                        responseTypeName = resources.GetString("EnmResponseType_Abort");
                        isSuccessFailOrAbort = true;
                        break;
                    case ResponseType.Disabled:
                        responseTypeName = resources.GetString("EnmResponseType_Disabled");
                        break;

                    default:
                        string tmp1 = resources.GetString("EnmResponseType_Unknown");
                        responseTypeName = String.Format(tmp1, currentRequest.RXdResponse.Type);
                        break;
                }

                string tmp2 = resources.GetString("LogResultFormat");
                logString = String.Format(tmp2, responseTypeName);

                // Success and Abort produce no user notification. Other types add one, with the
                // response's log text when it has any.
                if(!isSuccessFailOrAbort)
                {
                    if(hasResponseInfoText && currentRequest.RXdResponse.Type != ResponseType.Success)
                    {
                        string tmp3 = resources.GetString("NotificationFormatAddedInfo");
                        statusClient.AddUserNotification(String.Format(tmp3, currentRequest.DisplayName,
                                            logString, currentRequest.RXdResponse.LogText));
                    }
                    else
                    {
                        string tmp4 = resources.GetString("NotificationFormat");
                        statusClient.AddUserNotification(String.Format(tmp4, currentRequest.DisplayName, logString));
                    }

                }

                if(ResponseReceived != null)
                {
                    // Subscribers get a copy of the request, so they can keep it after
                    // currentRequest moves on.
                    ResponseReceived(new Request(currentRequest));
                }
            }
            
            //
            // send FWProg level feedback...
            //
            statusClient.RequestResult_A(currentRequest.RXdResponse, string.Empty);
        }

        /// <summary>
        /// Change Indicator for engine, no idea where this used
        /// </summary>
        public void ReportInactive()
        {
            statusClient.EngineInactive_A();            
        }

        /// <summary>
        /// Change Indicator for engine, no idea where this used
        /// </summary>
        public void ReportActive()
        {
            statusClient.EngineActive_A();            
        }

        #endregion Public Engine Client State Machine Methods
        
        #region Public Methods Initiated from FWProg Client
        /// <summary>
        /// callback interface for alerting Engine as to the state of transactions (eg. responses
        /// for the given ProgrammingSession, failures, etc.)
        /// </summary>
        /// <remarks>
        /// This interface is advisory, ProgrammingSession does not block waiting for a response.
        /// Exists for the entire lifetime of this Engine.
        /// </remarks>
        public IEngineStatus StatusClient
        {
            get { return statusClient; }
            set { statusClient = value; }
        }

        /// <summary>
        /// Ultimately used as the DialogCaption
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public void PerformRequest(Request reqToDo)
        {
            // Each new request starts with a fresh retry count; RetryCurrentRequest increments it
            // without resetting.
            currentRequestRetryCount = 0;
            currentRequest = reqToDo;
            stateMachine.AsyncStateInput(Transition.PerformRequest, reqToDo);
        }

        public void PerformRequest_A(Request reqToDo)
        {
            // Each *_A method queues the call on the AsyncCaller, so the matching synchronous
            // method runs on the engine's own thread and not on the caller's.
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.PerformRequest);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(reqToDo));
        }

        private void PerformRequest(AsyncInput ai)
        {
            PerformRequest((Request)ai[0]);
        }

        public void Initialize(IStatusDisplay statusSink)
        {
            statusDisplay = statusSink;
            stateMachine.AsyncStateInput(Transition.Initialize, null);
        }   

        public void Initialize_A(IStatusDisplay statusSink)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Initialize);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(statusSink));
        }

        private void Initialize(AsyncInput ai)
        {
            statusDisplay = (IStatusDisplay)ai[0];
            Initialize((IStatusDisplay)ai[0]);
        }

        public void GoActive()
        {
            stateMachine.AsyncStateInput(Transition.Activate, null);
        }

        public void GoActive_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(GoActive);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        private void GoActive(AsyncInput ai)
        {
            GoActive();
        }

        public void GoInactive()
        {
            stateMachine.AsyncStateInput(Transition.Deactivate, null);
        }

        public void GoInactive_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(GoInactive);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        private void GoInactive(AsyncInput ai)
        {
            GoInactive();
        }

        public void Shutdown()
        {
            // Recorded before the transition, so a not-ready report produced during shutdown gives
            // WasShutdown as the reason.
            failureReason = EngineInitFailure.WasShutdown;
            stateMachine.AsyncStateInput(Transition.Shutdown, null);
        }

        public void Shutdown_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.Shutdown);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        private void Shutdown(AsyncInput ai)
        {
            Shutdown();
        }
        #endregion Public Methods Initiated from FWProg Client

        #region Public Methods Initiated from Protocol Object
        /// <summary>
        /// callback interface for alerting Engine as to the state of agreement (ie. zero bytes in flight).
        /// </summary>
        /// <remarks>
        /// This interface is advisory, Protocol does not block waiting for a response
        /// </remarks>
        public void ProtocolReady()
        {
            stateMachine.AsyncStateInput(Transition.LayerReady, null);
        }

        public void ProtocolReady_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.ProtocolReady);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        private void ProtocolReady(AsyncInput ai)
        {
            ProtocolReady();
        }

        /// <summary>
        /// callback interface for alerting Engine as to the state of agreement (ie. zero bytes in flight).
        /// </summary>
        /// <remarks>
        /// This interface is advisory, Protocol does not block waiting for a response
        /// </remarks>
        public void ProtocolNotReady(EngineInitFailure reason, string infoText)
        {
            failureReason = reason;
            stateMachine.AsyncStateInput(Transition.Failure, reason);
        }

        public void ProtocolNotReady_A(EngineInitFailure reason, string infoText)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(ProtocolNotReady);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(reason, infoText));
        }

        private void ProtocolNotReady(AsyncInput ai)
        {
            ProtocolNotReady((EngineInitFailure)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// callback interface for Protocol to give data back to the Engine
        /// </summary>
        /// <remarks>
        /// This interface is advisory, Protocol does not block waiting for a response
        /// </remarks>
        public void ReceivedData(byte[] bufferData, int dataLength)
        {
            // The received string is always the whole accumulated input since the last
            // ClearProtocol, not just this packet, so replies split across packets can still
            // match.
            receivedDataString = null;

            this.ConvertASCIIToString(bufferData, dataLength, out receivedDataString);

            bufferData = null;
            stateMachine.AsyncStateInput(Transition.DataReceived, null);
        }

        public void ReceivedData_A(byte[] bufferData, int dataLength)
        {
            // The data is copied before queuing because the caller may reuse its buffer before the
            // queued call runs.
            byte[] localCopy = new byte[dataLength];
            Array.Copy(bufferData, localCopy, dataLength);
            
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.ReceivedData);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(localCopy, dataLength));
        }

        private void ReceivedData(AsyncInput ai)
        {
            this.ReceivedData((byte[])ai[0], (int)ai[1]);
        }

        /// <summary>
        /// callback interface for Protocol to signal agreement goes to zero bytes in flight
        /// </summary>
        /// <remarks>
        /// This interface is advisory, Protocol does not block waiting for a response
        /// </remarks>
        public void SendComplete(ProtocolSendResult result, string infoText)
        {
            sendResult = result;
            sendResultString = infoText;
            // Send completion moves the progress bar to its half-way point.
            numStatusDisplaySteps = valAtomicSent;
            stateMachine.AsyncStateInput(Transition.SendComplete, null);
        }

        public void SendComplete_A(ProtocolSendResult result, string infoText)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(SendComplete);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(result, infoText));
        }

        private void SendComplete(AsyncInput ai)
        {
            SendComplete((ProtocolSendResult)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// callback interface for protocol shutdown complete
        /// </summary>
        public void ShutdownComplete()
        {
            stateMachine.AsyncStateInput(Transition.ShutdownDone, null);
        }

        public void ShutdownComplete_A()
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.ShutdownComplete);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput());
        }

        private void ShutdownComplete(AsyncInput ai)
        {
            ShutdownComplete();
        }

        /// <summary>
        /// callback interface for fatal error propagation
        /// </summary>
        public void FatalError(string strInfo)
        {
            failureReason = EngineInitFailure.GeneralFailure;

            if(statusClient != null)
                statusClient.FatalError_A(strInfo);

            //
            // always call shutdown first, before trashing the object
            //
            if(fillProtocol != null)
                fillProtocol.Shutdown();
        }

        public void FatalError_A(string strInfo)
        {
            AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(FatalError);
            asyncCaller.AddInvocation(asyncDel, new AsyncInput(strInfo));        	
        }

        private void FatalError(AsyncInput ai)
        {
            FatalError((string)ai[0]);
        }
        #endregion Public Methods Initiated from Protocol Object
        #endregion Internal Members

        #region Protected Class Internal Support Methods
        /// <summary>
        /// Converts the incoming request into a conventional byte array
        /// </summary>
        protected int ConvertToASCII(string rawCommand, out byte[] asciiBytes)
        {
            Encoding ascii = Encoding.ASCII;

            // CR LF is appended only when the request asks for it.
            if(currentRequest.UseNewline)
                rawCommand += "\r\n";
            
            asciiBytes = ascii.GetBytes(rawCommand.ToCharArray());
            
            // This is the character count, which equals the byte count because ASCII encoding uses
            // one byte per character.
            int dataLength = rawCommand.Length;
            
            return dataLength;
        }

        /// <summary>
        /// Converts the received byte sfrom the protocol, into a stream of ASCII characters.
        /// Partial responses are accumulated from subsequent protocol packets until the receive
        /// timer expires.  Regardless, the string response is returned to the state machine
        /// </summary>
        protected int ConvertASCIIToString(byte[] asciiBytes, int numBytes, out string command)
        {
            StringBuilder newBuilder = new StringBuilder();
            char newChar;

            for(int c = 0; c < numBytes; c++)
            {
                // Each byte is widened straight to a char with no decoding, so bytes above 0x7F
                // become Latin-1 code points.
                newChar = (char)asciiBytes[c];
                newBuilder.Append(newChar);
            }

            string tmp1 = newBuilder.ToString();
            accumulatedInputBuilder.Append(tmp1);

            command = accumulatedInputBuilder.ToString();

            return command.Length;
        }


        /// <summary>
        /// this method is used as a place holder to deal with timeouts; the failure just
        /// propagates back to the calling application
        /// </summary>
        protected void LocalTimeout(object state)
        {
            // Runs on a thread-pool thread and records the failure as both a timeout and a failed
            // send before raising the Timeout transition.
            failureReason = EngineInitFailure.TimedOut;
            sendResult = ProtocolSendResult.FAILURE;
            stateMachine.AsyncStateInput(Transition.Timeout, null);
        }

        /// <summary>
        /// this is nominally used for display purposes, one fine thing.  The UI can decrement elapsed
        /// seconds and hold off until a packet is reported returned, preempting this timeout mechanism.
        /// For example, the timeout for a random bit flip in SNMP is 7 seconds, where a reset packet
        /// would be delivered in 30 seconds or so.
        /// </summary>
        protected void LifeTimerTimeout(object state)
        {
            int nowTime = Environment.TickCount;
            // TickCount is used as a wrapping int, so the difference stays right across its wrap.
            int elapsedTime = nowTime - timeoutStartTime;
            // Progress runs from valAtomicSent upward as time elapses. For example, a 10000 ms
            // period with 3000 ms elapsed gives 50 + (50 * 3000) / 10000 = 65. Past the period the
            // value goes beyond 100.
            numStatusDisplaySteps = valAtomicSent
                            + (valAtomicSent * elapsedTime) / timeoutPeriod;

            ReportAdvance();
        }
        #endregion Protected Class Internal Support Methods

        #region IDisposable Support
        public void ReportFatality(string msg, string stack)
        {
            if(statusClient != null)
                statusClient.FatalError_A(msg);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    // The state machine and the async caller are disposed before the timers and
                    // the protocol, so queued work stops before the objects it uses are released.
                    if(stateMachine != null)
                    {
                        stateMachine.Dispose();
                        stateMachine = null;
                    }

                    if(asyncCaller != null)
                    {
                        asyncCaller.Dispose();
                        asyncCaller = null;
                    }

                    if(timeLeftTimer != null)
                    {
                        timeLeftTimer.Dispose();
                        timeLeftTimer = null;
                    }

                    if(timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                    }

                    if(fillProtocol != null)
                    {
                        fillProtocol.Dispose();
                        fillProtocol = null;
                    }

                    currentRequest = null;
                    statusClient = null;
                    statusDisplay = null;
                }
            }
        }
        #endregion IDisposable Support
    }
}
