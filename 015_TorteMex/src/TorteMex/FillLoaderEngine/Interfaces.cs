using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Timers;
using System.Net.Sockets;
using System.Collections.Generic;

namespace TorteMex.FillLoaderEngine
{
    #region Interfaces
    /// <summary>
    /// Interface exported by the ProgrammingSession object, exposing the appropriate
    /// methods to govern its lifetime and operations.
    /// </summary>
    public interface IProgrammingSession : IDisposable
    {
        void Start();
        void Start_A();
        void StartMultiSession(FillScript script);
        void StartMultiSession_A(FillScript script);
        void Initialize(IStatusDisplay statusSink);
        void Initialize_A(IStatusDisplay statusSink);
        void Abort();
        void Abort_A();
        void Shutdown();
        void Shutdown_A();
    }

    /// <summary>
    /// Interface exported by the FillEngine object, exposing the methods used by the
    /// owning session to drive requests through the engine.
    /// </summary>
    public interface IFillEngine : IDisposable
    {
        IEngineStatus StatusClient { get; set; }
        string Name { get; set; }

        void PerformRequest(Request reqToDo);
        void PerformRequest_A(Request reqToDo);
        void Initialize(IStatusDisplay statusSink);
        void Initialize_A(IStatusDisplay statusSink);
        void GoActive();
        void GoActive_A();
        void GoInactive();
        void GoInactive_A();
        void Shutdown();
        void Shutdown_A();
    }

    /// <summary>
    /// The SPR Save menu entry puts out an ASCII string with this flavor, identifying at a 
    /// high level the datasets in this file.
    /// <MultiSessionScript>
    ///     <ScriptFile Property=All Path=some_filename/>
    ///     <ScriptFile Property=Fill Filler=KE1525FCSOL Path=some_filename/>
    /// </MultiSessionScript>
    /// The target conditionally sends this XML back as a request/response with request type 10, so 
    /// this structure can be configured from an SPR if necessary.
    /// </summary>
#if !SILVERLIGHT
    [Serializable]
#endif
    public enum PropertyIdentifier
    {
        All,
        Fill,
        Keys,
        SMS,
        CAM,
        TOD
    }

    /// <summary>
    /// Callback interface from FillEngine back to owner Session
    /// </summary>
    public interface IProgSessionStatus
    {
        /// <summary>
        /// callback fired when all elements of the session provided for
        /// in the constructor are done
        /// </summary>
        void ProgSessionReady();
        void ProgSessionReady_A();

        void ProgSessionComplete(ProgSessionCompleteResult result, string info);
        void ProgSessionComplete_A(ProgSessionCompleteResult result, string info);

        /// <summary>
        /// Callback fired when the Engine session is shutting down after encoutering
        /// an invalid request, or after having completed its work
        /// </summary>
        void ShutdownComplete();
        void ShutdownComplete_A();

        /// <summary>
        /// callback if session initialize fails
        /// </summary>
        void SessionInitializeFailure(EngineInitFailure reason);
        void SessionInitializeFailure_A(EngineInitFailure reason);

        /// <summary>
        /// callback for fatal error propagation
        /// </summary>
        void FatalError(string infoText);
        void FatalError_A(string infoText);
    }

    /// <summary>
    /// Callback interface from protocol class back to owner FillEngine
    /// </summary>
    public interface IProtocolStatus
    {
        /// <summary>
        /// callback fired when the protocol finishes initialization
        /// </summary>
        void ProtocolReady();
        void ProtocolReady_A();

        /// <summary>
        /// callback fired when the protocol fails initialization
        /// </summary>
        void ProtocolNotReady(EngineInitFailure reason, string infoText);
        void ProtocolNotReady_A(EngineInitFailure reason, string infoText);

        /// <summary>
        /// callback from protocol client with received data
        /// </summary>
        void ReceivedData(byte[] bufferData, int dataLength);
        void ReceivedData_A(byte[] bufferData, int dataLength);

        /// <summary>
        /// Callback fired when protocol client concludes request/response when an
        /// expected response has not been received.  The driving Request defines
        /// the timeout, typically begun when the send is completed
        /// </summary>
        void SendComplete(ProtocolSendResult result, string infoText);
        void SendComplete_A(ProtocolSendResult result, string infoText);

        /// <summary>
        /// Callback fired when the protocol layer is shutting down after encoutering
        /// an invalid request, or after having completed its work
        /// </summary>
        void ShutdownComplete();
        void ShutdownComplete_A();

        /// <summary>
        /// callback for fatal error propagation
        /// </summary>
        void FatalError(string infoText);
        void FatalError_A(string infoText);
    }

    /// <summary>
    /// Callback interface from Transport layer back to owner Protocol
    /// </summary>
    public interface ITransportStatus
    {
        /// <summary>
        /// callback fired when the transport initialize fails
        /// </summary>
        void TransportNotReady(EngineInitFailure reason, string infoText);
        void TransportNotReady_A(EngineInitFailure reason, string infoText);

        /// <summary>
        /// callback when more data are rx'ed
        /// </summary>
        void ReceivedData(byte[] dataIn, int dataLength);
        void ReceivedData_A(byte[] dataIn, int dataLength);

        /// <summary>
        /// callback fired when the transport initialize complete
        /// </summary>
        void TransportReady(string remoteAddr);
        void TransportReady_A(string remoteAddr);

        /// <summary>
        /// Callback fired when the transport layer is shutting down after encoutering
        /// an invalid request, or after having completed its work
        /// </summary>
        void ShutdownComplete();
        void ShutdownComplete_A();

        /// <summary>
        /// callback for fatal error propagation
        /// </summary>
        void FatalError(string infoText);
        void FatalError_A(string infoText);
    }

    /// <summary>
    /// Callback interface from FillEngine back to user interface (FWProg)
    /// </summary>
    public interface IEngineStatus
    {
        /// <summary>
        /// callback when a packet is received that matches an expected response
        /// </summary>
        void RequestResult(RequestResponse response, string responseInfoText);
        void RequestResult_A(RequestResponse response, string responseInfoText);
        
        /// <summary>
        /// callback fired when the protocol/transport assembly is declared up
        /// </summary>
        void EngineReady();
        void EngineReady_A();
        
        /// <summary>
        /// callback fired when the engine reaches an inactive state 
        /// </summary>
        void EngineInactive();
        void EngineInactive_A();

        /// <summary>
        /// callback fired when the engine requests an inactive state 
        /// </summary>
        void EngineActive();
        void EngineActive_A();

        /// <summary>
        /// callback fired when the request send has been completed.  Note that this callback
        /// was explicitly separated from RequestResult as Artisan had no apparent
        /// handling that broke these same calls apart.  Artisan never deals with
        /// failed large block transmit situations
        /// </summary>
        void RequestSentComplete(bool success, string info);
        void RequestSentComplete_A(bool success, string info);
        
        /// <summary>
        /// callback fired when ther protocol/transport assembly is unable to be 
        /// declared up
        /// </summary>
        void EngineNotReady(EngineInitFailure reason, string info);
        void EngineNotReady_A(EngineInitFailure reason, string info);

        /// <summary>
        /// callback fired when the NMC request struct signals communications lost syndrome
        /// </summary>
        void EngineCommsLost();
        void EngineCommsLost_A();

        /// <summary>
        /// callback fired when something goes terribly wrong.  Represents Artisan's abort()
        /// </summary>
        void FatalError(string info);
        void FatalError_A(string info);

        /// <summary>
        /// used to report status in the control interface
        /// </summary>
        void AddUserNotification(string note);
    }

    /// <summary>
    /// Callback interface for UI window feedback.  Functions, corresponding
    /// to Artisan's EngineStatus interface, are typically called in context
    /// of the session calling object (typcally the session thread).  That would
    /// let FWProg choose to start a thread.Invoke if it need to touch a control.
    /// </summary>
    public interface IStatusDisplay
    {
        void StartWaitCursor();
        void KillWaitCursor();
        void EnableAbortButton(bool enable);
        void OverallProgress(string status, long overallValue, long overallMax);
        void AtomicProgress(string status, long value, long max);
        void AdvanceOverall();
        void AdvanceAtomic();
        void AppFatalError(string error);
        
        void AddNotification(string note);
        void ClearNotifications();
        void RemoveNotification(string toRemove);
    }

    /// <summary>
    /// The protocol type exported by each concrete protocol object,
    /// 
    /// Currently being considered for addition, but not currently
    /// supported: FTP, TFTP
    /// </summary>
    public enum ProtocolType
    {
        Raw,
        Telnet,
        SNMP,
        FTP,
        XModem,
        SPR,
        XG,
    }

    /// <summary>
    /// Types of interface supported by current FWProg design, and assume
    /// a single (ie. all Radio) interface type.  Each have context-specific
    /// port properties which may need to be dereferenced in this manner.
    /// </summary>
    public enum InterfaceType
    {
        ComPort,
        PPP,
        Ethernet,
        USB,
    }

    /// <summary>
    /// The IFillProtocol interface defines the methods which must be 
    /// supported by all protocol encapsulation objects, allowing them 
    /// to exist in a polymorphic context for run-time object creation.
    /// 
    /// Code dealing with both the protocols and the low level transports are
    /// essentially identical with the most significant exception being that 
    /// dealing with the graphic side effects of loading TopCard Fill table
    /// data.
    /// 
    /// All methods here are synchronous as this object resides on and 
    /// calls into Transport layer objects (ie. USBIOCOM, SNMP object, 
    /// etc.) through Engine, all running in a single thread context
    /// selected by the ProgrammingSession object.
    /// </summary>
    public interface IFillProtocol : IDisposable
    {
        /// <summary>
        /// type of protocol encapsulation being used.  Clients of this protocol
        /// may need to know this as the communications capabilities for Engine and
        /// the hardware being programmed.
        /// </summary>
        ProtocolType Protocol { get; }

        /// <summary>
        /// Low-level asynchronous interface client which drives protocol class operations.
        /// Instantiated before the protoocl class, created in the protocol constructor.
        /// </summary>
        IFillTransport XPort { get; }

        /// <summary>
        /// callback interface for alerting Engine as to the state of protocol responses
        /// and failures.
        /// </summary>
        /// <remarks>
        /// This interface is advisory, FillProtocol does not block waiting for a response
        /// </remarks>
        IProtocolStatus StatusClient { get; set; }
        
        /// <summary>
        /// Scales the Request.ReceiveTimeout for use in the Engine timer.  For example, 
        /// an explicit overthe- wire reset to the given hardware might take 30 seconds with 
        /// traditional Fill, while handing an error the transport layer (eg. SNMP, where the
        /// packet didn't make it over the-air link successfully) may have a much quicker response.
        /// Typically, this value is left unscaled for code using the Transport directly.
        /// 
        /// This method is queried before bringing up the protocol in case the Transport layer must
        /// be initialized to determine that information, for example.
        /// </summary>
        long GetAdjustedTimeout(int initialTimeout);

        /// <summary>
        /// Used to send a request to the given target.  Normally, it's assumed that a 
        /// separate command drives a protocol/transport synchronization, to ensure
        /// that all data are out of the box before another request is given to this 
        /// layer.  Artisan
        /// 
        /// </summary>
        void Send(byte[] dataToSend, int dataLength);
        void Send_A(byte[] dataToSend, int dataLength);

        /// <summary>
        /// Used to bring up the Protocol and Transport layers as needed to
        /// accept programming requests
        /// </summary>
        void Initialize();
        void Initialize_A();

        /// <summary>
        /// Used to shutdown the Protocol and Transport layers as needed to
        /// accept programming requests
        /// </summary>
        void Shutdown();
        void Shutdown_A();
    }

    public interface IFillProtocol2 : IFillProtocol
    {
        void ProtocolSend(int commandType, byte[] payload);
        void ProtocolSend_A(int commandType, byte[] payload);

        void SetTransport(IFillTransport transportToUse);
    }

    /// <summary>
    /// The data constructed in an XML document defining the fill/key programming process.
    /// This class is built by Request and ResponseDefinition.LoaderScript XML parsing, and
    /// provides the data nedeed by the ProgrammingSession engine to iterate through those
    /// events in sequence.
    /// </summary>
    public interface IFillScript
    {
        Request GetRequestByID(int reqID);
        Request GetRequestByCommandText(string command);
        IEnumerator<KeyValuePair<int, Request>> GetEnumerator();

        int NumberOfRequests { get; }
        int StartRequestID
        {
            get;
            set;
        }
        int AbortEntryPoint
        {
            get;
            set;
        }
    }

    public enum TransportParams
    {
        BitRate,
        Parity,
        StopBits,
        DataBits,
        Handshake,
        DHCPEnable,
    }

    /// <summary>
    /// Overall result reported when a programming session completes
    /// </summary>
    public enum ProgSessionCompleteResult
    {
        AllReqsProcessed,
        Timeout,
        CommsLost,
        SendFailed,
        GeneralError,
        AllReqsProcessedSomeWarnings,
        Aborted,
        Disabled,
        // Results named by 026 that no session of this engine gives.
        UpgradeNeeded,
        RestartNeeded,
        EngineInitializeFail,
        Success = AllReqsProcessed,
        // The names 026 uses for the results above.
        UserAborted = Aborted,
        RadioDisconnected = CommsLost,
        Failed = GeneralError,
    }

    /// <summary>
    /// Result of a protocol send operation
    /// </summary>
    public enum ProtocolSendResult
    {
        INVALID,
        SUCCESS,
        FAILURE,
    }

    /// <summary>
    /// Command type of a Request; anything other than ASCII is sent as a Base64 payload
    /// </summary>
    public enum RequestCommandTypes
    {
        ASCII,
        READ,
        WRITE,
    }

    /// <summary>
    /// Type of a response to a Request
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public enum ResponseType
    {
        Success,
        Warning,
        Error,
        Abort,
        Timeout,
        SendFailed,
        CommsLost,
        Disabled,
        Information,
        Progress = Information,
        Failure = Error,
        // 026's name for a response that ends its request successfully.
        StartsWith = Success,
    }

    public delegate void ResponseReceivedDelegate(Request request);

    /// <summary>
    /// A connection oriented transport looks something like this.  The Datagram object must
    /// wrap some of these methods and present them polymorphically to the protocol client
    /// like Engine.
    /// </summary>
    public interface IFillTransport : IDisposable
    {
        /// <summary>
        /// callback interface for alerting Transport as to the state of transport operations (eg. responses
        /// for the given ProgrammingSession, failures, etc.)
        /// </summary>
        /// <remarks>
        /// This interface is advisory, ProgrammingSession does not block waiting for a response.
        /// Exists for the entire lifetime of this Transport.
        /// </remarks>
        ITransportStatus StatusClient { get; set; }


        /// <summary>
        /// Should be a method to send bytes out to the other box...something like...
        /// Write over a connection oriented transport 
        /// Read from a connectionless transport
        /// </summary>
        void Write(byte[] dataOut, int dataLength);

        /// <summary>
        /// Create/Open the connection oriented transport (eg. TCP/IP)
        /// </summary>
        void Open();
        void Open_A();

        /// <summary>
        /// Close the connection oriented transport (eg. TCP/IP)
        /// </summary>
        void Close();
        void Close_A();

        /// <summary>
        /// DCOM baud rate -> whatever...
        /// </summary>
        void ChangeCommParam(TransportParams paramEnum, object newValue);

        /// <summary>
        /// Artisan had this mechanism to allow DCOM to be given a larger timeout value...
        /// </summary>
        long GetAdjustedTimeout(int initialTimeout);
    }

#region USB device support
    public enum USBDescriptorType      // from USB 2.0 core specification
    {
        USB_DESC_NONE = 0,
        USB_DESC_DEVICE = 1,
        USB_DESC_CONFIGURATION = 2,
        USB_DESC_STRING = 3,
        USB_DESC_INTERFACE = 4,
        USB_DESC_ENDPOINT = 5,
        USB_DESC_DEVICE_QUALIFIER = 6,
        USB_DESC_OTHER_SPEED = 7,
        USB_DESC_INTERFACE_POWER = 8
    };
#endregion USB device support

#endregion Interfaces
}
