/*
 * Runs one programming action at a time against a radio or its control head through a fill-loader
 * ProgrammingSession, FillEngine and XGProtocol. A public action method stores m_actionType and
 * its arguments in fields and then starts the session. When the session reports ready,
 * ProgSessionReady turns the action type into a state-machine input; the Prepare methods build
 * m_currentScript, and ExecuteScript runs it. When the session completes, the result is stored and
 * the session is shut down, and shutdown completion goes back to the state machine as another
 * input. Clients see results only through the internal events, which the Report methods,
 * AtomicProgress and AddNotification raise.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.IO.Compression;
using System.Security.Cryptography;

// Jalvelin StateMachine
using TorteMex.Utility.StateMachine;

// Jalvelin AsyncCaller
using TorteMex.Utility.Threading;

// Jalvelin FillEngine
using TorteMex.FillLoaderEngine;
using System.Text.RegularExpressions;


namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
	/// <summary>
	/// This object encapsulates a programming session with a Unity XG100P and
	/// offers a way to program the radio based on user actions.
	/// It wraps the Jalvelin FillEngine and ProgrammingSession classes to handle
	/// interacting with the Unity XG100P radio.
	/// This object exposes a single interface to clients which facilitates both
	/// synchronous and asynchronous usage. Asynchronous usage is intended to support
	/// multi-threaded use (though the object itself is/should be entirely single-threaded).
	/// </summary>
	public sealed class XGProgrammingEngine : IStatusDisplay,
                                              IProgSessionStatus,
                                              IDisposable
	{
        #region Constants

        /// <summary>
        /// AppSettings file extension delimiter.
        /// </summary>
        private const string DOT_SEPARATOR = ".";

        /// <summary>
        /// Suffix used to name all the resource files.
        /// </summary>
        private const string RESOURCE_SUFFIX = "Resource";

        /// <summary>
        /// ProgrammingLog.txt
        /// </summary>
        private const string LOG_FILE_NAME = "ProgrammingLog.txt";

        /// <summary>
        /// SYRELIN dir - used for Logging Directory
        /// </summary>
        private const string SYRELIN_DIR = "Jalvelin\\SYRELIN";

        #endregion

        #region Members

        /// <summary>
        /// Used to compose a path for temp directory
        /// </summary>
        private string tempPath;

        /// <summary>
        /// List of temporary file names used to store files before sending and files after receiving.
        /// Temporary files must be cleaned up after their use.
        /// </summary>
        private List<string> m_tempMissionFilePaths = new List<string>();


        /// <summary>
        /// Data which contains application configuration information.
        /// This data is mirrored in app resources, but more in-depth information is
        /// specificed in the configuration file.
        /// </summary>
        private Configulator m_configData = new Configulator();

        /// <summary>
        /// State engine for this object.
        /// </summary>
        private XGProgrammingEngineSM m_stateMachine;

        /// <summary>
        /// Mission plans to send to the radio.
        /// </summary>
        private IEnumerable<MissionPlanProgramInfo> m_missionPlans;

        /// <summary>
        /// Names of the mission plans to extract or remove.
        /// </summary>
        private string[] m_missionPlanNames;

        /// <summary>
        /// Name of the mission plan to activate.
        /// </summary>
        private string m_missionPlanToActivate;

        /// <summary>
        /// Radio to which this object will communicate.
        /// </summary>
        private string m_radioToActOn;

        /// <summary>
        /// FQ path to new fill code to be sent to radio
        /// </summary>
        private string m_pathToFirmware;

        /// <summary>
        /// Unique session object containing commands to program the control
        /// head and radios.
        /// </summary>
        private IProgrammingSession m_progSession;

        /// <summary>
        /// Used to invoke asynchronous behavior when necessary.
        /// </summary>
        private AsyncCaller m_asyncCaller;

        /// <summary>
        /// Current .FSC script, which contains programming commands to
        /// communicate with Unity XG100P radios.
        /// </summary>
        private FillScript m_currentScript;



        /// <summary>
        /// Fill engine for serving fill requests.
        /// </summary>
        private IFillEngine m_fillEngine;

        /// <summary>
        /// Fill protocol engine associated with fill engine.
        /// </summary>
        private IFillProtocol2 m_fillProtocol;

        /// <summary>
        /// The result of the last programming session.
        /// </summary>
        private ProgSessionCompleteResult m_lastSessionResult;

        /// <summary>
        /// Information retrieved from the last programming session, used when ProgSessionComplete is called
        /// </summary>
        private string m_lastSessionInfo;

        /// <summary>
        /// Type of action which this object is currently undertaking.
        /// </summary>
        private ActionType m_actionType;




        /// <summary>
        /// Resource manager used to get resources from the assembly.
        /// </summary>
        private ResourceManager m_resourceManager;

        /// <summary>
        /// Boolean used by dispose pattern to ensure dispose can
        /// only be called once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </summary>
        private bool m_isMobile;
        #endregion

        #region Callback Definitions

        /// <summary>
        /// Action type and result of that type
        /// </summary>
        public enum ActionResult { Success, Failure };
        /// <summary>
        /// Each public action method stores one of these values in m_actionType. ProgSessionReady
        /// picks a state-machine input from it, ReportAnyGatheredInfo picks which results to parse,
        /// and ReportFailure and ReportSuccess pass it to listeners. A value with no case in
        /// ProgSessionReady makes that method do nothing.
        /// </summary>
        public enum ActionType { GetInfo, SendFiles, RemoveFiles, ActivateFile, RevertToDefaultFill, ExtractFiles, SendFirmware, CleanCH };
        /// <summary>
        /// ReportFailure and ReportSuccess raise this with the current m_actionType, so handlers
        /// can tell which action finished.
        /// </summary>
        internal delegate void ActionCompletedHandler(object sender, ActionType action, ActionResult result);

        /// <summary>
        /// Struct containing common radio info.
        /// </summary>
        public struct RadioInformation
        {
            /// <summary>
            /// ReportAnyGatheredInfo fills every string field. A field the radio did not report
            /// keeps its default, "NONE" or "N/A" depending on the field.
            /// </summary>
            public string Name;
            public string ActiveMissionPlan;
            /// <summary>
            /// Plan names with their extension removed; only names from lines listing .xmz files,
            /// or .xml files when a control head answered, are kept.
            /// </summary>
            public string[] MissionPlanList;
            public string FirmwareVersion;
            public string PartNumber;
            public string FirmwareBuild;
            public string FpgaVersion;
            public string BuildDate;
            public string DspVersion;
            public string DesVersion;
            public string AesVersion;
            public string DigitalPn;
            public string GpsVersion;
            public string CanVersion;

            /// <summary>
            /// Set only when the version response identifies a control head; otherwise the struct
            /// keeps its default, with all strings null.
            /// </summary>
            public ControlHeadInformation ChInfo;
        };

        public struct ControlHeadInformation
        {
            /// <summary>
            /// These six values come from the first six ';'-separated fields of the control-head
            /// version response, each taken after its '='.
            /// </summary>
            public string ChSerialNumber;
            public string ChSWVersion;
            public string ChSWBuild;
            public string ChBuildDate;
            public string ChFpgaVersion;
            public string ChCanVersion;
        };

        internal delegate void RadioInfoRetrievedHandler(object sender, RadioInformation radioInfo);
        /// <summary>
        /// The list holds only the plans that passed the hash check and loaded as XML, so it can be
        /// shorter than the list of names requested, or empty.
        /// </summary>
        internal delegate void MissionPlansExtractedHandler(object sender, List<XmlDocument> plans);
        /// <summary>
        /// Receives the values passed to AtomicProgress unchanged.
        /// </summary>
        internal delegate void ProgressChangedHandler(object sender, string status, long value, long max);
        /// <summary>
        /// Receives either m_lastSessionInfo from the Report methods or a trimmed notification line
        /// from AddNotification.
        /// </summary>
        internal delegate void EventNotificationHandler(object sender, string notification);
        #endregion

        #region Events



        /// <summary>
        /// Every raise in this class checks for subscribers first and invokes the handlers
        /// directly, so handlers run on whatever thread made the reporting call.
        /// </summary>
        internal event RadioInfoRetrievedHandler RadioInfoRetrieved;
        internal event ActionCompletedHandler ActionCompleted;
        internal event MissionPlansExtractedHandler MissionPlansExtracted;
        internal event ProgressChangedHandler ProgressChanged;
        internal event EventNotificationHandler EventNotification;


        #endregion

        #region Constructor

        /// <summary>
        /// Reads the configuration and sets up the state machine and the fill loader engine.
        /// </summary>
        public XGProgrammingEngine()
        {
            // This runs first because every Prepare method reads its send and receive timeouts
            // from m_configData.
            m_configData.ReadConfig();
            // Invocations queued with this caller are the ones the _A methods add. A fatal error
            // in one of them goes to AsyncCallerFatalError, which reports a failure for the
            // current action.
            m_asyncCaller = new AsyncCaller("TransferEngine", new AsyncCaller.FatalityDel(AsyncCallerFatalError));
            // The state machine gets this instance. Every *_A, abort and shutdown path sends its
            // inputs through AsyncStateInput on it.
            m_stateMachine = new XGProgrammingEngineSM(this);
            m_resourceManager = CreateResourceManager();
            // Builds the protocol, engine and session last. The session gets this instance as a
            // constructor argument, so session callbacks come back here.
            InitializeFillLoaderEngine();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Radio to which this object will communicate.
        /// </summary>
        public string RadioOnWhichToOperate
        {
            set { m_radioToActOn = value; }
            get { return m_radioToActOn; }
        }
      
        #endregion

        #region Public Members

        /// <summary>
        /// gets the control head version information
        /// </summary>
        public void GetRadioInfo()
        {
            // Only the action type is needed; the script comes from a resource. Initialize_A gets
            // this instance, so the ready notification arrives at ProgSessionReady, which turns
            // GetInfo into the GetInfoSessionReady input.
            m_actionType = ActionType.GetInfo;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Send a mission plan file to the radio.
        /// </summary>
        /// <param name="missionPlanList">
        /// List of <see cref="MissionPlanProgramInfo"/>.
        /// </param>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void SendFiles(IEnumerable<MissionPlanProgramInfo> missionPlanList, bool isMobile)
        {
            m_actionType = ActionType.SendFiles;
            // Only the reference is kept. The sequence is enumerated later, when PrepareSendScript
            // runs, so its contents at that moment are what get sent.
            m_missionPlans = missionPlanList;
            // m_isMobile is read by every Prepare dispatcher except PrepareFirmwareScript's .cmp
            // branch, so each action method must set it before starting the session.
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Extract a set of mission plan files from the radio.
        /// </summary>
        /// <param name="missionPlanNameList">
        /// Array of mission plan name strings to extract from the radio.
        /// </param>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void ExtractFiles(string[] missionPlanNameList, bool isMobile)
        {
            m_actionType = ActionType.ExtractFiles;
            // The same field serves extraction and removal. Whichever of ExtractFiles or
            // RemoveFiles ran last owns the array the scripts loop over.
            m_missionPlanNames = missionPlanNameList;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Remove a mission plan file from the radio.
        /// </summary>
        /// <param name="missionPlanNameList">
        /// List of string missionPlan names to remove from the radio.
        /// </param>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void RemoveFiles(string[] missionPlanNameList, bool isMobile)
        {
            // Shares m_missionPlanNames with ExtractFiles; PrepareRemoveScript builds one remove
            // request per entry.
            m_actionType = ActionType.RemoveFiles;
            m_missionPlanNames = missionPlanNameList;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Activate a mission plan on the radio.
        /// </summary>
        /// <param name="misisonPlanToActivate">
        /// Name of mission plan to activate.
        /// </param>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void ActivateFile(string misisonPlanToActivate, bool isMobile){
            m_actionType = ActionType.ActivateFile;
            // The name goes into the activation command as given, with no extension added.
            m_missionPlanToActivate = misisonPlanToActivate;
            m_isMobile = isMobile;
                
            // Initiate the programming session
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Revert to the 'default' mission on the radio.
        /// </summary>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void RevertToDefaultFill(bool isMobile)
        {
            // Needs no plan name; the revert command is the same fixed text for both radio kinds.
            m_actionType = ActionType.RevertToDefaultFill;
            m_isMobile = isMobile;

            // Initiate the programming session
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Send a firmware or encryption module file to the radio.
        /// </summary>
        /// <param name="pathToFirmware">
        /// Full path of the file to send.
        /// </param>
        /// <param name="isMobile">
        /// Flag to indicate fill type. True for mobile (MRU), false for portable.
        /// </param>
        public void SendFirmware(string pathToFirmware, bool isMobile)
        {
            m_actionType = ActionType.SendFirmware;
            // The file extension of this path later decides which firmware or encryption-module
            // script PrepareFirmwareScript builds.
            m_pathToFirmware = pathToFirmware;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Abort the communication session. Used to gracefully stop message passing.
        /// </summary>
        public void Abort()
        {
            // send abort input to the state machine
            // is async, because this can be called from a different thread
            m_stateMachine.AsyncStateInput(
                (int)XGProgrammingEngineSM.Inputs.AbortCommunications);
        }

        /// <summary>
        /// Sets the transport used by the fill protocol.
        /// </summary>
        public void SetFillTransportToActOn(IFillTransport transport)
        {
            // Replaces the transport on the protocol that the fill engine was built with, so it
            // affects every later session.
            m_fillProtocol.SetTransport(transport);
        }//end SetFillTransportToActOn

        /// <summary>
        /// Facilitates retrieving the fill protocol that is in action
        /// </summary>
        public IFillTransport GetAssociatedTransport()
        {
            // Returns whatever transport the protocol now holds, including one set through
            // SetFillTransportToActOn.
            return m_fillProtocol.XPort;
        }//end GetAssociatedTransport

        /// <summary>
        /// Called by the async caller when an invocation failed fatally.
        /// </summary>
        public void AsyncCallerFatalError(string message, string stack)
        {
            // The message and stack are not passed on. Listeners only get ActionCompleted with
            // Failure for the current m_actionType, plus m_lastSessionInfo.
            ReportFailure();
        }//end AsyncCallerFatalError

        /// <summary>
        /// Whether the last programming session completed successfully.
        /// </summary>
        public bool WasCommunicationSuccessful()
        {
            // Compares against the result stored by the latest ProgSessionComplete. Before any
            // session completes, the field holds the enum's default value.
            return m_lastSessionResult == ProgSessionCompleteResult.Success;
        }//end WasCommunicationSuccessful

        /// <summary>
        /// Run the current script on the radio.
        /// </summary>
        public void ExecuteScript()
        {
            // Runs whichever script the most recent Prepare method built, so a Prepare call for
            // the current action must come first.
            m_progSession.StartMultiSession_A(m_currentScript);
        }//end ExecuteScript

        #endregion

        #region Script Preparation

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which sends the mission plans to the radio.
        /// </summary>
        public void PrepareSendScript()
        {
            // Request IDs start at 1 to match StartRequestID, which every script builder sets.
            int requestID = 1;
            if (m_isMobile)
            {
                // Mobile plans use a separate XSLT, skip compression, and get .xml.sha1 names and
                // mobile timeouts.
                PrepareSendScriptMobile(requestID);
                return;
            }
            PrepareSendScriptPortable(requestID);
        }//end PrepareSendScript

        //---------------------------------------------------------
        private void PrepareSendScriptPortable(int requestID)
        {
            // Every script builder starts a new FillScript, so nothing from an earlier action
            // carries over. Execution begins at request 1, and AbortEntryPoint is -1.
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;
            // Deletes the previous temporary directory, if any, and makes a new empty one; every
            // file below is built inside it.
            CreateTempPath();

            // Each plan adds exactly two requests, a file send and then an install. With three
            // plans the IDs run 1 to 6.
            foreach (MissionPlanProgramInfo missionPlan in m_missionPlans)
            {
                string planName = missionPlan.Name;

                // transform the plan into the radio fill format
                XmlDocument transformDoc = new XmlDocument();
                // The stylesheet is parsed and compiled again for every plan, from the same
                // embedded resource.
                transformDoc.LoadXml(Properties.Resources.MissionTransform);
                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(transformDoc);

                string transformedPlan = null;
                using (MemoryStream output = new MemoryStream())
                {
                    // The output goes into memory first. The stream is rewound to position 0 so
                    // the reader starts at the beginning rather than at the end of what was
                    // written.
                    transform.Transform(missionPlan.Plan, null, output);
                    output.Position = 0;
                    StreamReader outputReader = new StreamReader(output);
                    transformedPlan = outputReader.ReadToEnd();
                }

                // save as xml
                string xmlFile = null;
                try
                {
                    // tempPath already ends with a directory separator, so plain concatenation
                    // gives a file inside the directory; e.g. plan "alpha" becomes
                    // <tempdir>\alpha.xml.
                    xmlFile = tempPath + planName + ".xml";
                    // Encoding.ASCII writes any character outside ASCII as '?', so the file holds
                    // 7-bit text only.
                    using (StreamWriter writer = new StreamWriter(xmlFile, false, Encoding.ASCII))
                    {
                        writer.Write(transformedPlan);
                    }
                }
                catch
                {
                    // On a write error the partial file is removed and the client is told the
                    // action failed.
                    DeleteFile(xmlFile);
                    xmlFile = null;
                    ReportFailure();
                }

                // compress
                string compressedFile = null;
                try
                {
                    compressedFile = tempPath + planName + ".xmz";
                    // Gzip-compresses the .xml into a sibling .xmz file.
                    GZipController.GZipFile(CompressionMode.Compress, xmlFile, compressedFile);
                }
                catch (Exception)
                {
                    DeleteFile(compressedFile);
                    compressedFile = null;
                    ReportFailure();
                }
                finally
                {
                    // The uncompressed .xml is needed only as compression input, so it is deleted
                    // whether or not compression succeeded.
                    DeleteFile(xmlFile);
                }

                // prefix with the sha and add the send and install requests
                string shaFile = null;
                try
                {
                    byte[] fileData;
                    // Reads the whole compressed file into memory so it can be hashed and then
                    // written again with the hash in front.
                    using (FileStream inFile = new FileStream(compressedFile, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                    {
                        fileData = new byte[inFile.Length];
                        inFile.Read(fileData, 0, (int)inFile.Length);
                    }

                    SHA1 mySha = new SHA1CryptoServiceProvider();
                    // SHA-1 yields 20 bytes. The output file is those 20 bytes followed by the
                    // compressed data, so a 1,000-byte .xmz becomes a 1,020-byte .xmz.sha1.
                    // ReportAnyGatheredInfo undoes exactly this layout when extracting.
                    byte[] shaSum = mySha.ComputeHash(fileData);
                    List<byte> shaFileData = new List<byte>();
                    shaFileData.AddRange(shaSum);
                    shaFileData.AddRange(fileData);

                    shaFile = tempPath + planName + ".xmz.sha1";
                    FlushGC();
                    using (FileStream outFile = new FileStream(shaFile, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        byte[] outData = shaFileData.ToArray();
                        outFile.Write(outData, 0, outData.Length);
                    }

                    Request sendRequest = new Request();
                    sendRequest.DisplayName = "Sending " + planName;
                    // Post-increment: the first plan's send request gets ID 1 and requestID
                    // becomes 2, which is also the next-request ID stored in its response below.
                    sendRequest.ID = requestID++;
                    sendRequest.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
                    sendRequest.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;
                    // A send request's Command is the local file path, UTF-8 encoded and then
                    // Base64-encoded, not command text; CommandType 2 goes with every such path
                    // here.
                    sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(shaFile));
                    sendRequest.CommandType = 2;
                    // An empty expected text with the next ID (e.g. 2) chains this send to the
                    // install request that follows.
                    RequestResponse sendResponse = new RequestResponse(requestID, "", ResponseType.Success, "Send File Successful");
                    sendRequest.AddResponse(sendResponse);
                    m_currentScript.AddRequest(sendRequest);

                    Request installRequest = new Request();
                    installRequest.DisplayName = "Installing " + planName;
                    installRequest.ID = requestID++;
                    installRequest.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
                    installRequest.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;
                    // The install command names the file exactly as it was sent, hash suffix
                    // included, e.g. "Install alpha.xmz.sha1".
                    installRequest.Command = "Install " + planName + ".xmz.sha1";
                    installRequest.CommandType = 0;
                    // Only the plan name passes through Regex.Escape, so characters such as '.' in
                    // it match literally. The reference is kept so the final install response can
                    // be retargeted after the loop.
                    lastResponse = new RequestResponse(requestID, "INSTALL COMPLETE: " + Regex.Escape(planName), ResponseType.Success, "Install File Successful");
                    installRequest.AddResponse(lastResponse);
                    m_currentScript.AddRequest(installRequest);
                }
                catch (Exception)
                {
                    DeleteFile(shaFile);
                    shaFile = null;
                    ReportFailure();
                }
                finally
                {
                    // The .xmz is only an intermediate step. The .xmz.sha1 path goes into the
                    // temporary list, which PerformCleanup deletes from; after a failure the entry
                    // added is null, which DeleteFile skips.
                    DeleteFile(compressedFile);
                    m_tempMissionFilePaths.Add(shaFile);
                }
            }
            // After the loop the last install response points to -1 instead of the ID after it,
            // which no request has. The one-request scripts use -1 the same way for their final
            // responses.
            lastResponse.RequestID = -1;
        }//end PrepareSendScriptPortable

        //---------------------------------------------------------
        private void PrepareSendScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;
            CreateTempPath();

            foreach (MissionPlanProgramInfo missionPlan in m_missionPlans)
            {
                string planName = missionPlan.Name;

                // transform the plan into the radio fill format
                XmlDocument transformDoc = new XmlDocument();
                // Same steps as the portable builder, but with the mobile stylesheet resource.
                transformDoc.LoadXml(Properties.Resources.MobileMissionTransform);
                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(transformDoc);

                string transformedPlan = null;
                using (MemoryStream output = new MemoryStream())
                {
                    transform.Transform(missionPlan.Plan, null, output);
                    output.Position = 0;
                    // This reader is disposed with its using block; it also closes the
                    // MemoryStream, whose data has already been read.
                    using (StreamReader outputReader = new StreamReader(output))
                    {
                        transformedPlan = outputReader.ReadToEnd();
                    }
                }

                // save as xml
                string xmlFile = null;
                try
                {
                    xmlFile = tempPath + planName + ".xml";
                    using (StreamWriter writer = new StreamWriter(xmlFile, false, Encoding.ASCII))
                    {
                        writer.Write(transformedPlan);
                    }
                }
                catch (Exception)
                {
                    DeleteFile(xmlFile);
                    xmlFile = null;
                    ReportFailure();
                }

                // mobile fills are sent uncompressed
                string sendFile = xmlFile;

                // prefix with the sha and add the send and install requests
                string shaFile = null;
                try
                {
                    byte[] fileData;
                    // The uncompressed .xml itself is hashed and sent, because mobile fills skip
                    // the gzip step.
                    using (FileStream inFile = new FileStream(sendFile, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                    {
                        fileData = new byte[inFile.Length];
                        inFile.Read(fileData, 0, (int)inFile.Length);
                    }

                    SHA1 mySha = new SHA1CryptoServiceProvider();
                    byte[] shaSum = mySha.ComputeHash(fileData);
                    List<byte> shaFileData = new List<byte>();
                    shaFileData.AddRange(shaSum);
                    shaFileData.AddRange(fileData);

                    // The hash file sits next to the XML in the temporary directory, e.g.
                    // <tempdir>\alpha.xml.sha1.
                    shaFile = sendFile + ".sha1";
                    FlushGC();
                    using (FileStream outFile = new FileStream(shaFile, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        byte[] outData = shaFileData.ToArray();
                        outFile.Write(outData, 0, outData.Length);
                    }

                    Request sendRequest = new Request();
                    sendRequest.DisplayName = "Sending " + planName;
                    sendRequest.ID = requestID++;
                    sendRequest.SendTimeout = m_configData.MobileMissionFillSendSendTimout;
                    sendRequest.ReceiveTimeout = m_configData.MobileMissionFillSendReceiveTimeout;
                    // Same Base64-path form as the portable send, with the mobile timeouts set
                    // above it.
                    sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(shaFile));
                    sendRequest.CommandType = 2;
                    RequestResponse sendResponse = new RequestResponse(requestID, "", ResponseType.Success, "Send File Successful");
                    sendRequest.AddResponse(sendResponse);
                    m_currentScript.AddRequest(sendRequest);

                    Request installRequest = new Request();
                    installRequest.DisplayName = "Installing " + planName;
                    installRequest.ID = requestID++;
                    installRequest.SendTimeout = m_configData.MobileMissionFillInstallSendTimout;
                    installRequest.ReceiveTimeout = m_configData.MobileMissionFillInstallReceiveTimeout;
                    // The command names the .xml.sha1 file, matching the name the send request
                    // used.
                    installRequest.Command = "Install " + planName + ".xml.sha1";
                    installRequest.CommandType = 0;
                    // Here the whole expected line, including the leading "* ", goes through
                    // Regex.Escape, so the asterisk is matched literally as well as the plan name.
                    lastResponse = new RequestResponse(requestID, Regex.Escape("* INSTALLSTATUS: FILL INSTALL COMPLETE: " + planName), ResponseType.Success, "Install File Successful");
                    installRequest.AddResponse(lastResponse);
                    m_currentScript.AddRequest(installRequest);
                }
                catch (Exception)
                {
                    DeleteFile(shaFile);
                    shaFile = null;
                    ReportFailure();
                }
                finally
                {
                    // Deletes the source .xml. Only the .sha1 copy stays, tracked for later
                    // cleanup.
                    DeleteFile(sendFile);
                    m_tempMissionFilePaths.Add(shaFile);
                }
            }
            // Retargets the final install response to -1, as in the portable builder.
            lastResponse.RequestID = -1;
        }//end PrepareSendScriptMobile

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which extracts the mission plans from the radio.
        /// </summary>
        public void PrepareExtractionScript()
        {
            // Dispatches on m_isMobile. The two extraction builders differ only in timeouts and in
            // the .xmz versus .xml file names.
            int requestID = 1;
            if (m_isMobile)
            {
                PrepareExtractionScriptMobile(requestID);
                return;
            }
            PrepareExtractionScriptPortable(requestID);
        }//end PrepareExtractionScript

        //---------------------------------------------------------
        private void PrepareExtractionScriptPortable(int requestID)
        {
            // No temporary directory is made here. Extracted files go straight into the system
            // temp folder, as the path built below shows.
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;

            // Each name adds two requests: a command that has the radio prepare the plan, then a
            // file receive. Two names give IDs 1 to 4.
            foreach (string planName in m_missionPlanNames)
            {
                Request prepareRequest = new Request();
                prepareRequest.DisplayName = "Preparing " + planName + " for extraction";
                prepareRequest.ID = requestID++;
                prepareRequest.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
                prepareRequest.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;
                // Names the plan file on the radio with its .xmz extension, e.g. "Install
                // mission_fill extract alpha.xmz".
                prepareRequest.Command = "Install mission_fill extract " + planName + ".xmz";
                prepareRequest.CommandType = 0;
                // The radio must answer with "EXTRACT COMPLETE: " and the escaped name before the
                // receive request (the next ID) runs.
                RequestResponse prepareResponse = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(planName), ResponseType.Success, "Install File Successful");
                prepareRequest.AddResponse(prepareResponse);
                m_currentScript.AddRequest(prepareRequest);

                Request extractRequest = new Request();
                extractRequest.DisplayName = "Extracting " + planName;
                extractRequest.ID = requestID++;
                extractRequest.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
                extractRequest.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;
                // Path.GetTempPath ends with a separator, so "alpha" becomes
                // <temp>\alpha.xmz.sha1. That is the local file the receive request writes.
                string extractPath = Path.GetTempPath() + planName;
                extractPath += ".xmz.sha1";
                // The path is recorded so ReportAnyGatheredInfo can find, check and decompress
                // each received file, and so PerformCleanup can delete it.
                m_tempMissionFilePaths.Add(extractPath);
                extractRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(extractPath));
                // CommandType 3 is used only for these receive requests. Their Command carries the
                // Base64-encoded local destination path.
                extractRequest.CommandType = 3;
                lastResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
                extractRequest.AddResponse(lastResponse);
                m_currentScript.AddRequest(extractRequest);
            }
            // Ends the chain at the last receive request, as in the send builders.
            lastResponse.RequestID = -1;
        }//end PrepareExtractionScriptPortable

        //---------------------------------------------------------
        private void PrepareExtractionScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;

            foreach (string planName in m_missionPlanNames)
            {
                Request prepareRequest = new Request();
                prepareRequest.DisplayName = "Preparing " + planName + " for extraction";
                prepareRequest.ID = requestID++;
                prepareRequest.SendTimeout = m_configData.MobileExtractionRequestSendTimeout;
                prepareRequest.ReceiveTimeout = m_configData.MobileExtractionRequestReceiveTimeout;
                // Mobile plans are stored as .xml, so both the radio file name and the local name
                // below use .xml.
                prepareRequest.Command = "Install mission_fill extract " + planName + ".xml";
                prepareRequest.CommandType = 0;
                RequestResponse prepareResponse = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(planName), ResponseType.Success, "Install File Successful");
                prepareRequest.AddResponse(prepareResponse);
                m_currentScript.AddRequest(prepareRequest);

                Request extractRequest = new Request();
                extractRequest.DisplayName = "Extracting " + planName;
                extractRequest.ID = requestID++;
                extractRequest.SendTimeout = m_configData.MobileExtractionReceiveSendTimeout;
                extractRequest.ReceiveTimeout = m_configData.MobileExtractionReceiveReceiveTimeout;
                string extractPath = Path.GetTempPath() + planName;
                // The local file becomes <temp>\name.xml.sha1. ReportAnyGatheredInfo strips only
                // ".sha1" for mobile, leaving a ready-to-read .xml.
                extractPath += ".xml.sha1";
                m_tempMissionFilePaths.Add(extractPath);
                extractRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(extractPath));
                extractRequest.CommandType = 3;
                lastResponse = new RequestResponse(requestID, "", ResponseType.Success, "Get File Successful");
                extractRequest.AddResponse(lastResponse);
                m_currentScript.AddRequest(extractRequest);
            }
            // Ends the chain at the last receive request.
            lastResponse.RequestID = -1;
        }//end PrepareExtractionScriptMobile

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which removes mission plans from the radio.
        /// </summary>
        public void PrepareRemoveScript()
        {
            int requestID = 1;
            if (m_isMobile)
            {
                PrepareRemoveScriptMobile(requestID);
                return;
            }
            PrepareRemoveScriptPortable(requestID);
        }//end PrepareRemoveScript

        //---------------------------------------------------------
        private void PrepareRemoveScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;

            // One request per name, each with the next ID as its successor, so two names give IDs
            // 1 and 2.
            foreach (string planName in m_missionPlanNames)
            {
                Request removeRequest = new Request();
                removeRequest.DisplayName = "Removing " + planName;
                removeRequest.ID = requestID++;
                removeRequest.SendTimeout = m_configData.PortableRemoveSendTimout;
                removeRequest.ReceiveTimeout = m_configData.PortableRemoveReceiveTimeout;
                // Portable removal names the .xmz file on the radio.
                removeRequest.Command = "Install mission_fill remove " + planName + ".xmz";
                removeRequest.CommandType = 0;
                // Success needs "REMOVE COMPLETE: " followed by the plan name matched literally.
                lastResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(planName), ResponseType.Success, "Removal Successful");
                removeRequest.AddResponse(lastResponse);
                m_currentScript.AddRequest(removeRequest);
            }
            // The last removal response is retargeted to -1, like the final response of the other
            // builders.
            lastResponse.RequestID = -1;
        }//end PrepareRemoveScriptPortable

        //---------------------------------------------------------
        private void PrepareRemoveScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse lastResponse = null;

            foreach (string planName in m_missionPlanNames)
            {
                Request removeRequest = new Request();
                removeRequest.DisplayName = "Removing " + planName;
                removeRequest.ID = requestID++;
                removeRequest.SendTimeout = m_configData.MobileRemoveSendTimout;
                removeRequest.ReceiveTimeout = m_configData.MobileRemoveReceiveTimeout;
                // Mobile removal names the .xml file; otherwise the request matches the portable
                // version.
                removeRequest.Command = "Install mission_fill remove " + planName + ".xml";
                removeRequest.CommandType = 0;
                lastResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(planName), ResponseType.Success, "Removal Successful");
                removeRequest.AddResponse(lastResponse);
                m_currentScript.AddRequest(removeRequest);
            }
            lastResponse.RequestID = -1;
        }//end PrepareRemoveScriptMobile

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which activates a mission plan on the radio.
        /// </summary>
        public void PrepareActivationScript()
        {
            // Activation is a single request, so neither builder takes a starting request ID.
            if (m_isMobile)
            {
                PrepareMRUActivationScript();
                return;
            }
            PreparePortableActivationScript();
        }//end PrepareActivationScript

        //---------------------------------------------------------
        private void PreparePortableActivationScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            Request activateRequest = new Request();
            activateRequest.DisplayName = "Activating " + m_missionPlanToActivate;
            // The single request is fixed at ID 1, the script's start ID.
            activateRequest.ID = 1;
            activateRequest.SendTimeout = m_configData.PortableActivationSendTimeout;
            activateRequest.ReceiveTimeout = m_configData.PortableActivationReceiveTimeout;
            // The portable command is "Mission activate" followed by the plan name exactly as the
            // caller passed it.
            activateRequest.Command = "Mission activate " + m_missionPlanToActivate;
            activateRequest.CommandType = 0;
            // Both responses point to -1. Which one matches decides success or failure; neither
            // pattern is escaped.
            activateRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful"));
            activateRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Failure, "Activation Failed"));
            m_currentScript.AddRequest(activateRequest);
        }//end PreparePortableActivationScript

        //---------------------------------------------------------
        private void PrepareMRUActivationScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            Request activateRequest = new Request();
            activateRequest.DisplayName = "Activating " + m_missionPlanToActivate;
            activateRequest.ID = 1;
            activateRequest.SendTimeout = m_configData.MobileActivationSendTimeout;
            activateRequest.ReceiveTimeout = m_configData.MobileActivationReceiveTimeout;
            // The mobile command uses a different keyword form, with the same bare plan name.
            activateRequest.Command = "MISSION_FILL ACTIVATE " + m_missionPlanToActivate;
            activateRequest.CommandType = 0;
            // Progress responses keep the request waiting and report status. Only FILL COMPLETE
            // (success) and ACTIVATION FAILED (failure) end it; every pattern is escaped, so the
            // leading "*" is literal.
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: IN PROGRESS"), ResponseType.Progress, "Activation in Progress"));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: MRU SYNC"), ResponseType.Progress, "Activation complete for MRU, syncing data with control head."));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: MRU PERSONALITY SYNC"), ResponseType.Progress, "Syncing Personality Data."));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: CONFIGURING PLATFORM"), ResponseType.Progress, "Configuring Platform"));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: CONFIGURING ECP"), ResponseType.Progress, "Configuring ECP"));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: FILL COMPLETE"), ResponseType.Success, "Activation Completed Successful"));
            activateRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* MISSIONFILLSTATUS: ACTIVATION FAILED"), ResponseType.Failure, "Activation Failed"));
            m_currentScript.AddRequest(activateRequest);
        }//end PrepareMRUActivationScript

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which reverts the radio to the default fill.
        /// </summary>
        public void PrepareRevertToDefaultFillScript()
        {
            // Both revert builders send the same command and expect the same two responses; they
            // differ only in the configured timeouts.
            if (m_isMobile)
            {
                PrepareMobileRevertToDefaultFillScript();
                return;
            }
            PreparePortableRevertToDefaultFillScript();
        }//end PrepareRevertToDefaultFillScript

        //---------------------------------------------------------
        public void PreparePortableRevertToDefaultFillScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            Request revertRequest = new Request();
            revertRequest.DisplayName = "Reverting to Default Fill";
            revertRequest.ID = 1;
            revertRequest.SendTimeout = m_configData.PortableDefaultFillSendTimout;
            revertRequest.ReceiveTimeout = m_configData.PortableDefaultFillReceiveTimout;
            // The command carries no plan name.
            revertRequest.Command = "Mission default";
            revertRequest.CommandType = 0;
            revertRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful"));
            revertRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Failure, "Activation Failed"));
            m_currentScript.AddRequest(revertRequest);
        }//end PreparePortableRevertToDefaultFillScript

        //---------------------------------------------------------
        public void PrepareMobileRevertToDefaultFillScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            Request revertRequest = new Request();
            revertRequest.DisplayName = "Reverting to Default Fill";
            revertRequest.ID = 1;
            revertRequest.SendTimeout = m_configData.MobileDefaultFillSendTimout;
            revertRequest.ReceiveTimeout = m_configData.MobileDefaultFillReceiveTimout;
            // Same command as the portable revert; only the mobile timeouts differ.
            revertRequest.Command = "Mission default";
            revertRequest.CommandType = 0;
            revertRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful"));
            revertRequest.AddResponse(new RequestResponse(-1, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Failure, "Activation Failed"));
            m_currentScript.AddRequest(revertRequest);
        }//end PrepareMobileRevertToDefaultFillScript

        //---------------------------------------------------------
        /// <summary>
        /// Add a request cleaning the control head to the current script.
        /// </summary>
        /// <returns>ID of the next request.</returns>
        private int PrepareClearCH()
        {
            Request cleanRequest = new Request();
            cleanRequest.DisplayName = "Cleaning Control head";
            // The clean request is always ID 1, so callers must add it first, right after creating
            // a new script.
            cleanRequest.ID = 1;
            // Unlike every other request here, its timeouts are fixed at 5000 instead of coming
            // from configuration.
            cleanRequest.SendTimeout = 5000;
            cleanRequest.ReceiveTimeout = 5000;
            cleanRequest.Command = "INSTALL CLEANUP";
            cleanRequest.CommandType = 0;
            // An empty expected text with next ID 2 chains straight to the request the caller adds
            // next.
            cleanRequest.AddResponse(new RequestResponse(cleanRequest.ID + 1, "", ResponseType.Success, "Clean Complete"));
            m_currentScript.AddRequest(cleanRequest);
            // Returns 2, so the firmware request that follows gets ID 2 and its install request ID
            // 3.
            return cleanRequest.ID + 1;
        }//end PrepareClearCH

        //---------------------------------------------------------
        /// <summary>
        /// Build the script which sends firmware or an encryption module to the radio.
        /// </summary>
        public void PrepareFirmwareScript()
        {
            // The extension test ignores case, so ".CMP" and ".cmp" both count. A .cmp file takes
            // the first branch whatever m_isMobile says.
            bool isMruFirmware = string.Compare(Path.GetExtension(m_pathToFirmware), ".cmp", true) == 0;
            // Anything without a .ess extension counts as firmware, including files with no
            // extension. For example, "module.ess" with m_isMobile true reaches
            // PrepareEncryptionMobileModScript.
            bool isFirmware = !(string.Compare(Path.GetExtension(m_pathToFirmware), ".ess", true) == 0);
            int requestID = 1;

            // These two branches build the script here and insert the control-head clean request
            // first, because their builders only append requests.
            if (isMruFirmware)
            {
                m_currentScript = new FillScript();
                m_currentScript.StartRequestID = 1;
                m_currentScript.AbortEntryPoint = -1;
                requestID = PrepareClearCH();
                PrepareMRUFirmwareScript(requestID);
                return;
            }
            // Mobile non-.cmp firmware goes to the control-head install script, also preceded by
            // the clean request.
            if (m_isMobile && isFirmware)
            {
                m_currentScript = new FillScript();
                m_currentScript.StartRequestID = 1;
                m_currentScript.AbortEntryPoint = -1;
                requestID = PrepareClearCH();
                PrepareCHFirmwareScript(requestID);
                return;
            }
            // The remaining three builders each create their own script, starting at request 1
            // with no clean step.
            if (isFirmware)
            {
                PreparePortableFirmwareScript(requestID);
                return;
            }
            // Only .ess files get this far; they go to the mobile or portable encryption-module
            // builder.
            if (m_isMobile)
            {
                PrepareEncryptionMobileModScript(requestID);
                return;
            }
            PrepareEncryptionPortableModScript(requestID);
        }//end PrepareFirmwareScript

        //---------------------------------------------------------
        private void PreparePortableFirmwareScript(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            string fileName = Path.GetFileName(m_pathToFirmware);

            Request sendRequest = new Request();
            sendRequest.DisplayName = string.Format("Programming {0} {1}", fileName, "firmware file");
            sendRequest.ID = requestID++;
            sendRequest.SendTimeout = m_configData.PortableSendFirmwareSendTimeout;
            sendRequest.ReceiveTimeout = m_configData.PortableSendFirmwareReceiveTimeout;
            // Sends the file from its full path. The install command below uses only the file
            // name.
            sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            sendRequest.CommandType = 2;
            // Chains to the install request, ID 2 here.
            sendRequest.AddResponse(new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful"));
            m_currentScript.AddRequest(sendRequest);

            Request installRequest = new Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", fileName, "firmware file");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.PortableInstallFirmwareSendTimeout;
            installRequest.ReceiveTimeout = m_configData.PortableInstallFirmwareReceiveTimeout;
            installRequest.Command = "Install " + fileName;
            installRequest.CommandType = 0;
            // PROGRAM STARTED counts as success. The three failure texts are marked Error, and
            // every response ends the script with -1.
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: PROGRAM STARTED", ResponseType.Success, "Install File Successful"));
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: VERIFICATION FAILED", ResponseType.Error, "Install File Failed"));
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: INSTALL FAILED", ResponseType.Error, "Install File Failed"));
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: INVALID FILE", ResponseType.Error, "Install File Failed"));
            m_currentScript.AddRequest(installRequest);
        }//end PreparePortableFirmwareScript

        //---------------------------------------------------------
        private void PrepareEncryptionPortableModScript(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            string fileName = Path.GetFileName(m_pathToFirmware);

            Request sendRequest = new Request();
            sendRequest.DisplayName = string.Format("Programming {0} {1}", fileName, "encryption module");
            sendRequest.ID = requestID++;
            sendRequest.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
            sendRequest.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
            sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            sendRequest.CommandType = 2;
            sendRequest.AddResponse(new RequestResponse(requestID, "", ResponseType.Success, "Send Encryption Module Successful"));
            m_currentScript.AddRequest(sendRequest);

            Request installRequest = new Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", fileName, "encryption module");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
            installRequest.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
            installRequest.Command = "Install " + fileName;
            installRequest.CommandType = 0;
            // The radio must echo the file name in upper case, e.g. "sec.ess" is expected as
            // "SEC.ESS".
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: INSTALL COMPLETE: " + fileName.ToUpper(), ResponseType.Success, "Install Module Successful"));
            m_currentScript.AddRequest(installRequest);
        }//end PrepareEncryptionPortableModScript

        //---------------------------------------------------------
        private void PrepareEncryptionMobileModScript(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            string fileName = Path.GetFileName(m_pathToFirmware);

            Request sendRequest = new Request();
            sendRequest.DisplayName = string.Format("Programming {0} {1}", fileName, "encryption module");
            sendRequest.ID = requestID++;
            sendRequest.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
            sendRequest.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
            sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            sendRequest.CommandType = 2;
            sendRequest.AddResponse(new RequestResponse(requestID, "", ResponseType.Success, "Send Encryption Module Successful"));
            m_currentScript.AddRequest(sendRequest);

            Request installRequest = new Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", fileName, "encryption module");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
            installRequest.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
            // Mobile encryption modules are installed with the "install mru" form instead of plain
            // "Install".
            installRequest.Command = "install mru " + fileName;
            installRequest.CommandType = 0;
            installRequest.AddResponse(new RequestResponse(-1, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Install Module Successful"));
            m_currentScript.AddRequest(installRequest);
        }//end PrepareEncryptionMobileModScript

        //---------------------------------------------------------
        private void PrepareCHFirmwareScript(int requestID)
        {
            // Appends to the script PrepareFirmwareScript created after the clean request, so
            // requestID arrives as 2.
            string fileName = Path.GetFileName(m_pathToFirmware);

            Request sendRequest = new Request();
            sendRequest.DisplayName = string.Format("Programming {0} {1}", fileName, "firmware file");
            sendRequest.ID = requestID++;
            sendRequest.SendTimeout = m_configData.ControlHeadSendFirmwareSendTimeout;
            sendRequest.ReceiveTimeout = m_configData.ControlHeadSendFirmwareReceiveTimeout;
            sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            sendRequest.CommandType = 2;
            sendRequest.AddResponse(new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful"));
            m_currentScript.AddRequest(sendRequest);

            Request installRequest = new Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", fileName, "firmware file");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.ControlHeadInstallFirmwareSendTimeout;
            installRequest.ReceiveTimeout = m_configData.ControlHeadInstallFirmwareReceiveTimeout;
            installRequest.Command = "Install " + fileName;
            installRequest.CommandType = 0;
            // Only the fixed prefix is escaped. The upper-cased file name is appended raw, so a
            // '.' in it would match any character if the text is used as a pattern.
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE INSTALL STARTED: ") + fileName.ToUpper(), ResponseType.Progress, "Installation Started"));
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION STARTED: ") + fileName.ToUpper(), ResponseType.Progress, "Validating firmware file"));
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION COMPLETE: ") + fileName.ToUpper(), ResponseType.Progress, "Firmware file validated"));
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE EXTRACT STARTED: ") + fileName.ToUpper(), ResponseType.Progress, "Control head reprogramming"));
            // This is the only Success response for this install. Its prefix has two spaces after
            // the colon, so only a reply with that exact spacing ends the request successfully.
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE PROGRAM STARTED:  ") + fileName.ToUpper(), ResponseType.Success, "Control head rebooting, Installation successful"));
            installRequest.AddResponse(new RequestResponse(-1, Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION FAILED: ") + fileName.ToUpper(), ResponseType.Error, "Firmware file not valid. Installation has failed"));
            // The last two failure texts are partial lines without the file name, so they match
            // regardless of which file is named.
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: FIRMWARE INSTALL FAILED", ResponseType.Error, "Install File Failed"));
            installRequest.AddResponse(new RequestResponse(-1, "INSTALLSTATUS: FIRMWARE INVALID FILE", ResponseType.Error, "Install File Failed"));
            m_currentScript.AddRequest(installRequest);
        }//end PrepareCHFirmwareScript

        //---------------------------------------------------------
        private void PrepareMRUFirmwareScript(int requestID)
        {
            string fileName = Path.GetFileName(m_pathToFirmware);

            Request sendRequest = new Request();
            // Like the control-head builder, this appends after the clean request, so this send
            // request gets ID 2.
            sendRequest.DisplayName = string.Format("Sending firmware {0} {1}", fileName, " to control head for use in the MRU");
            sendRequest.ID = requestID++;
            sendRequest.SendTimeout = m_configData.MobileSendFirmwareSendTimeout;
            sendRequest.ReceiveTimeout = m_configData.MobileSendFirmwareReceiveTimeout;
            sendRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            sendRequest.CommandType = 2;
            sendRequest.AddResponse(new RequestResponse(requestID, "", ResponseType.Success, "Firmware sent successfully"));
            m_currentScript.AddRequest(sendRequest);

            Request installRequest = new Request();
            installRequest.DisplayName = "Installing File - This will take some time. Please Wait...";
            // Takes requestID without incrementing, so the install gets ID 3, the ID the send
            // response points to.
            installRequest.ID = requestID;
            installRequest.SendTimeout = m_configData.MobileInstallFirmwareSendTimeout;
            installRequest.ReceiveTimeout = m_configData.MobileInstallFirmwareReceiveTimeout;
            installRequest.Command = "install mru " + fileName;
            installRequest.CommandType = 0;
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE INSTALL STARTED: " + fileName.ToUpper(), ResponseType.Progress, "Update Started "));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION STARTED: " + fileName.ToUpper(), ResponseType.Progress, "Verification of firmware started"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION COMPLETE: " + fileName.ToUpper(), ResponseType.Progress, "Verification of firmware complete"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM STARTED: " + fileName.ToUpper(), ResponseType.Progress, "Sending firmware to the radio"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM COMPLETE: " + fileName.ToUpper(), ResponseType.Progress, "Firmware sent to the radio"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE INSTALL COMPLETE: " + fileName.ToUpper(), ResponseType.Progress, "Programming radio. This will take some time. Please Wait. DO NOT power off the radio until programming has completed"));
            // Only the mission-fill completion line means success; the earlier INSTALL COMPLETE
            // line is only progress.
            installRequest.AddResponse(new RequestResponse(-1, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Update complete!"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION FAILED: " + fileName.ToUpper(), ResponseType.Error, "Install File Failed (Verification)"));
            installRequest.AddResponse(new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE INSTALL FAILED: " + fileName.ToUpper(), ResponseType.Error, "Install File Failed"));
            installRequest.AddResponse(new RequestResponse(-1, "/* MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Mission activation failed, Update completed with errors, please verify update."));
            m_currentScript.AddRequest(installRequest);
        }//end PrepareMRUFirmwareScript

        //---------------------------------------------------------
        /// <summary>
        /// Load the script which reads the radio information.
        /// </summary>
        public void PrepareGetInfoScript()
        {
            // The script comes from an embedded XML resource. ReportAnyGatheredInfo relies on its
            // requests 1, 2 and 3 holding the version, plan-list and active-plan replies.
            string scriptXml = Properties.Resources.GetInfoScript;
            m_currentScript = new FillScript();
            StringReader scriptReader = new StringReader(scriptXml);
            XmlDocument scriptDoc = new XmlDocument();
            scriptDoc.Load(scriptReader);
            scriptReader.Close();
            // The script is loaded first and the start and abort settings are applied afterwards,
            // so these two values override whatever the XML supplies.
            m_currentScript.FromXml(scriptDoc.DocumentElement);
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
        }//end PrepareGetInfoScript

        #endregion

        #region Notification Methods

        //---------------------------------------------------------
        /// <summary>
        /// Inform the control client that something bad has happened.
        /// </summary>
        public void ReportFailure()
        {
            // With no ActionCompleted subscriber, EventNotification is not raised either, even if
            // it has subscribers.
            if (ActionCompleted != null)
            {
                ActionCompleted(this, m_actionType, ActionResult.Failure);

                // send summary information if anyone is listening
                if (EventNotification != null)
                {
                    // Sends the info from the last ProgSessionComplete. Before any session
                    // completes this is null, and it may belong to an earlier session.
                    EventNotification(this, m_lastSessionInfo);
                }
            }
        }//end ReportFailure

        //---------------------------------------------------------
        /// <summary>
        /// Inform the control client that something processing has completed without irregularities.
        /// </summary>
        public void ReportSuccess()
        {
            // Same nesting as ReportFailure: the summary goes out only after, and only if,
            // ActionCompleted had subscribers.
            if (ActionCompleted != null)
            {
                ActionCompleted(this, m_actionType, ActionResult.Success);

                // send summary information if anyone is listening
                if (EventNotification != null)
                {
                    EventNotification(this, m_lastSessionInfo);
                }
            }
        }//end ReportSuccess

        //---------------------------------------------------------
        /// <summary>
        /// Report any gathered information from the radio
        /// </summary>
        public void ReportAnyGatheredInfo()
        {
            // Only GetInfo and ExtractFiles produce data to report; every other action type falls
            // through to the empty default.
            switch (m_actionType)
            {
                case ActionType.GetInfo:
                    {
                        // Request 1 of the info script holds the version reply, a ';'-separated
                        // list of KEY=VALUE fields.
                        string infoResponse = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        string[] infoFields = infoResponse.Split(';');
                        bool isControlHead = false;
                        ControlHeadInformation chInfo = new ControlHeadInformation();

                        // These defaults stay when the reply lacks a field; each later assignment
                        // replaces one of them by field position.
                        string partNumber = "NONE";
                        string name = "NONE";
                        string firmwareVersion = "NONE";
                        string firmwareBuild = "NONE";
                        string fpgaVersion = "NONE";
                        string buildDate = "N/A";
                        string dspVersion = "N/A";
                        string desVersion = "N/A";
                        string aesVersion = "N/A";
                        string digitalPn = "N/A";
                        string gpsVersion = "N/A";
                        string canVersion = "N/A";

                        // With no SW_VERSION key, all version values keep their defaults. The plan
                        // list and active plan below are still parsed.
                        if (infoResponse.Contains("SW_VERSION="))
                        {
                            // A reply carrying either of these two SW_VERSION values is treated as
                            // coming from a control head. The field layout and the accepted plan
                            // extensions then change.
                            if (infoResponse.Contains("SW_VERSION=12099-8200") || infoResponse.Contains("SW_VERSION=12099-8700"))
                            {
                                isControlHead = true;
                            }

                            if (!isControlHead)
                            {
                                // Radio layout: fields 0 to 4 are read by position, so the order
                                // in the reply matters, not the key names.
                                partNumber = GetFieldValue(infoFields[0]);
                                name = GetFieldValue(infoFields[1]);
                                firmwareVersion = GetFieldValue(infoFields[2]);
                                firmwareBuild = GetFieldValue(infoFields[3]);
                                fpgaVersion = GetFieldValue(infoFields[4]);
                                // The extended block reads fields 5 to 10, so a reply with more
                                // than five fields must have at least eleven.
                                if (infoFields.Length > 5)
                                {
                                    buildDate = GetFieldValue(infoFields[5]);
                                    dspVersion = GetFieldValue(infoFields[6]);
                                    aesVersion = GetFieldValue(infoFields[7]);
                                    desVersion = GetFieldValue(infoFields[8]);
                                    digitalPn = GetFieldValue(infoFields[9]);
                                    gpsVersion = GetFieldValue(infoFields[10]);
                                }
                            }
                            else
                            {
                                // Control-head layout: its own six fields come first, and the
                                // attached radio's values follow from field 6.
                                chInfo.ChSerialNumber = GetFieldValue(infoFields[0]);
                                chInfo.ChSWVersion = GetFieldValue(infoFields[1]);
                                chInfo.ChSWBuild = GetFieldValue(infoFields[2]);
                                chInfo.ChBuildDate = GetFieldValue(infoFields[3]);
                                chInfo.ChFpgaVersion = GetFieldValue(infoFields[4]);
                                chInfo.ChCanVersion = GetFieldValue(infoFields[5]);
                                // The radio block reads fields 6 to 17, so an extended reply must
                                // have at least eighteen fields; the part number and digital part
                                // number come last in this layout.
                                if (infoFields.Length > 6)
                                {
                                    name = GetFieldValue(infoFields[6]);
                                    // A control head reporting "NONE" for the name, firmware
                                    // version, AES or DES is shown as "N/A" instead.
                                    if (name == "NONE")
                                    {
                                        name = "N/A";
                                    }
                                    firmwareVersion = GetFieldValue(infoFields[7]);
                                    if (firmwareVersion == "NONE")
                                    {
                                        firmwareVersion = "N/A";
                                    }
                                    firmwareBuild = GetFieldValue(infoFields[8]);
                                    buildDate = GetFieldValue(infoFields[9]);
                                    fpgaVersion = GetFieldValue(infoFields[10]);
                                    dspVersion = GetFieldValue(infoFields[11]);
                                    aesVersion = GetFieldValue(infoFields[12]);
                                    if (aesVersion == "NONE")
                                    {
                                        aesVersion = "N/A";
                                    }
                                    desVersion = GetFieldValue(infoFields[13]);
                                    if (desVersion == "NONE")
                                    {
                                        desVersion = "N/A";
                                    }
                                    gpsVersion = GetFieldValue(infoFields[14]);
                                    canVersion = GetFieldValue(infoFields[15]);
                                    partNumber = GetFieldValue(infoFields[16]);
                                    digitalPn = GetFieldValue(infoFields[17]);
                                }
                            }
                        }

                        // mission plans stored on the radio
                        string listResponse = m_currentScript.GetRequestByID(2).RXdResponse.ResponseText;
                        List<string> missionPlanList = new List<string>();
                        // Request 2's reply is split on carriage returns only, so a '\n' left at
                        // the start of a line does not affect the Contains test.
                        foreach (string line in listResponse.Split('\r'))
                        {
                            if (line.ToUpper().Contains("INSTALL MISSION_FILL LIST"))
                            {
                                // The file name is the text after the last space, e.g. "INSTALL
                                // MISSION_FILL LIST alpha.xmz" gives "alpha.xmz".
                                string fileName = line.Substring(line.LastIndexOf(' ') + 1);
                                string extension = Path.GetExtension(fileName).ToUpper();
                                // .xmz plans are always listed, .xml plans only when a control
                                // head answered. "alpha.xmz" is added as "alpha".
                                if (extension == ".XMZ" || (extension == ".XML" && isControlHead))
                                {
                                    missionPlanList.Add(RemoveExtension(fileName));
                                }
                            }
                        }

                        // active mission plan
                        string activeResponse = m_currentScript.GetRequestByID(3).RXdResponse.ResponseText;
                        string activeMissionPlan = string.Empty;
                        // Each matching line overwrites the previous value, so the last "ACTIVE
                        // MISSION FILL" line wins. With no such line the result stays empty.
                        foreach (string line in activeResponse.Split('\r'))
                        {
                            if (line.ToUpper().Contains("ACTIVE MISSION FILL"))
                            {
                                string fileName = line.Substring(line.LastIndexOf(' ') + 1);
                                // "DEFAULT" is matched without regard to case and reported in
                                // upper case. Any other name has its extension removed.
                                if (fileName.ToUpper() != "DEFAULT")
                                {
                                    activeMissionPlan = RemoveExtension(fileName);
                                }
                                else
                                {
                                    activeMissionPlan = "DEFAULT";
                                }
                            }
                        }

                        // The struct is built only when someone subscribes, so with no subscriber
                        // the parsed values are discarded.
                        if (RadioInfoRetrieved != null)
                        {
                            RadioInformation info = new RadioInformation();
                            info.Name = name;
                            info.MissionPlanList = missionPlanList.ToArray();
                            info.ActiveMissionPlan = activeMissionPlan;
                            info.FirmwareVersion = firmwareVersion;
                            info.FirmwareBuild = firmwareBuild;
                            info.PartNumber = partNumber;
                            info.FpgaVersion = fpgaVersion;
                            info.BuildDate = buildDate;
                            info.DspVersion = dspVersion;
                            info.DesVersion = desVersion;
                            info.AesVersion = aesVersion;
                            info.DigitalPn = digitalPn;
                            info.GpsVersion = gpsVersion;
                            info.CanVersion = canVersion;
                            info.ChInfo = chInfo;

                            RadioInfoRetrieved(this, info);
                        }
                    }
                    break;

                case ActionType.ExtractFiles:
                    {
                        // A SHA-1 digest is 20 bytes, the size of the prefix the send builders
                        // write and the radio returns.
                        const int shaLength = 20;
                        // Forces a collection and waits for pending finalizers before the received
                        // files are opened.
                        FlushGC();
                        // convert .xmz to .xml
                        List<XmlDocument> inFiles = new List<XmlDocument>();
                        // Walks every tracked path, so entries left from an earlier action would
                        // be read too. PerformCleanup clears the list between actions.
                        foreach (string path in m_tempMissionFilePaths)
                        {
                            FileStream inFile = null;
                            FileStream saveFile = null;

                            byte[] sha = null;
                            byte[] gzFile = null;
                            string saveName = string.Empty;

                            try
                            {
                                // A missing file throws here and goes to the empty catch, so that
                                // plan is left out of the result.
                                inFile = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                                // pull off the file and sha (if available)
                                sha = new byte[shaLength];
                                // The body is everything after the 20-byte prefix; a 1,020-byte
                                // file gives a 1,000-byte body.
                                gzFile = new byte[(int)inFile.Length - shaLength];
                                inFile.Read(sha, 0, shaLength);
                                inFile.Read(gzFile, 0, gzFile.Length);

                                // check sha
                                SHA1 mySha = new SHA1CryptoServiceProvider();
                                // Hashes the body and compares it with the stored prefix byte by
                                // byte. Any difference throws, so a corrupt transfer is skipped
                                // like a missing one.
                                byte[] compShaSum = mySha.ComputeHash(gzFile);

                                bool shaMismatch = false;
                                for (int i = 0; i < shaLength; ++i)
                                {
                                    if (sha[i] != compShaSum[i])
                                    {
                                        shaMismatch = true;
                                    }
                                }
                                if (shaMismatch)
                                {
                                    throw new Exception("File corrupt");
                                }
                                // removing the extension from path to get proper save name
                                saveName = RemoveExtension(path);

                                // save gzip file
                                saveFile = new FileStream(saveName, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                                // The checked body is written to the path without ".sha1", e.g.
                                // <temp>\alpha.xmz.sha1 becomes <temp>\alpha.xmz.
                                saveFile.Write(gzFile, 0, gzFile.Length);
                            }
                            catch (Exception)
                            {
                                // a missing or corrupt file is skipped
                            }
                            finally
                            {
                                if (inFile != null)
                                {
                                    inFile.Close();
                                }

                                if (saveFile != null)
                                {
                                    saveFile.Close();
                                }
                            }

                            // decompress
                            string xmlFile = string.Empty;
                            try
                            {
                                // Mobile bodies are already XML, so the saved file is read
                                // directly; portable ones are gzip data and are decompressed to a
                                // sibling .xml first.
                                if (m_isMobile)
                                {
                                    xmlFile = saveName;
                                }
                                else
                                {
                                    // Strips ".xmz" and adds ".xml", so <temp>\alpha.xmz becomes
                                    // <temp>\alpha.xml.
                                    xmlFile = RemoveExtension(saveName) + ".xml";

                                    GZipController.GZipFile(CompressionMode.Decompress, saveName, xmlFile);
                                }
                            }
                            catch
                            {
                                DeleteFile(xmlFile);
                                xmlFile = null;
                            }
                            finally
                            {
                                // The portable .xmz is removed once decompression has been tried.
                                // The mobile saved file is the XML itself and is deleted after
                                // loading.
                                if (!m_isMobile)
                                {
                                    DeleteFile(saveName);
                                }
                            }

                            // load xml
                            StreamReader reader = null;
                            string data = null;

                            try
                            {
                                reader = new StreamReader(xmlFile);
                                data = reader.ReadToEnd();

                                XmlDocument saveDoc = new XmlDocument();
                                // With XmlResolver set to null, external DTDs and entities in the
                                // received XML are not fetched while it is loaded.
                                saveDoc.XmlResolver = null;
                                saveDoc.LoadXml(data);

                                // Only documents that parse are added; parse errors fall into the
                                // empty catch, and the XML file is deleted in every case.
                                inFiles.Add(saveDoc);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                if (reader != null)
                                {
                                    reader.Close();
                                }

                                DeleteFile(xmlFile);
                            }
                        }
                        // The list is passed even if it is empty, which happens when every file
                        // was missing, corrupt or not valid XML.
                        if (MissionPlansExtracted != null)
                        {
                            MissionPlansExtracted(this, inFiles);
                        }
                    }
                    break;

                default:
                    break;
            }  

        }//end ReportAnyGatheredInfo

        //---------------------------------------------------------
        /// <summary>
        /// ABORT!!!
        /// </summary>
        public void AbortCommunication()
        {
            // Tells the session to abort. Abort reaches the session through the state machine's
            // AbortCommunications input.
            m_progSession.Abort_A();
        }//end AbortCommunication



        //---------------------------------------------------------
        public void PerformCleanup()
        {
            // Deletes every tracked send or receive file and then empties the list, so the next
            // extraction reads only its own files. Null entries are skipped by DeleteFile.
            foreach (string filePath in m_tempMissionFilePaths)
            {
                DeleteFile(filePath);
            }
            m_tempMissionFilePaths.Clear();
        }



        #endregion

        #region IProgSessionStatus Members

        /// <summary>
        /// Notify the session status object that the protocol is ready.
        /// </summary>
        public void ProgSessionReady()
        {
            // Each action type becomes the state-machine input that prepares and runs its script.
            // GetInfo instead uses its own session-ready input.
            switch (m_actionType)
            {
                case ActionType.GetInfo:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.GetInfoSessionReady);
                    break;

                case ActionType.SendFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunSendScript);
                    break;

                case ActionType.ExtractFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunExtractScript);
                    break;

                case ActionType.RemoveFiles:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunRemoveScript);
                    break;

                case ActionType.ActivateFile:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunActivationScript);
                    break;

                case ActionType.RevertToDefaultFill:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunRevertToDefaultFillScript);
                    break;

                case ActionType.SendFirmware:
                    m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.PrepareAndRunFirmwareProgramScript);
                    break;

                // Any action type without a case here, such as CleanCH, sends no input, so nothing
                // further starts.
                default:
                    break;
            }
        }//end ProgSessionReady

        //---------------------------------------------------------
        /// <summary>
        /// Asynchronous version of ProgSessionReady.
        /// </summary>
        public void ProgSessionReady_A()
        {
            // Queues the parameterless ProgSessionReady on the async caller; the AsyncInput
            // carries no values.
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(
                this.ProgSessionReady);
            this.m_asyncCaller.AddInvocation(del, new AsyncInput());

        }//end ProgSessionReady_A

        //---------------------------------------------------------
        /// <summary>
        /// Helper method for ProgSessionReady_A.
        /// </summary>
        /// <param name="ai"></param>
        private void ProgSessionReady(AsyncInput ai)
        {
            // The overload taking AsyncInput matches the AsyncDel signature and ignores its
            // argument.
            this.ProgSessionReady();
        }//end ProgSessionReady(AsyncInput)

        //---------------------------------------------------------
        /// <summary>
        /// Notify the session status object that the session is complete.
        /// </summary>
        /// <param name="result">Session result.</param>
        /// <param name="info">Session result details.</param>
        public void ProgSessionComplete(ProgSessionCompleteResult result, string info)
        {
            // Result and info are stored before shutdown starts, so WasCommunicationSuccessful and
            // the Report methods see this session's outcome.
            m_lastSessionResult = result;
            m_lastSessionInfo = info;
            // Completion does not signal the state machine directly; that happens later through
            // ShutdownComplete.
            m_progSession.Shutdown_A();
        }//end ProgSessionComplete

        //---------------------------------------------------------
        /// <summary>
        /// Asynchronous version of ProgSessionComplete.
        /// </summary>
        /// <param name="result">Session result.</param>
        /// <param name="info">Session result details.</param>
        public void ProgSessionComplete_A(ProgSessionCompleteResult result, string info)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(
                this.ProgSessionComplete);
            // Arguments are packed in order result, info; the helper below reads them back by the
            // same indexes and casts.
            this.m_asyncCaller.AddInvocation(del,
                new AsyncInput(new object[] { result, info }));

        }//end ProgSessionComplete_A

        //---------------------------------------------------------
        /// <summary>
        /// Helper method for ProgSessionComplete_A.
        /// </summary>
        /// <param name="ai"></param>
        private void ProgSessionComplete(AsyncInput ai)
        {
            // Index 0 must be the result and index 1 the info, matching the order
            // ProgSessionComplete_A packs.
            this.ProgSessionComplete((ProgSessionCompleteResult)ai[0], (string)ai[1]);
        }//end ProgSessionComplete(AsyncInput)

        //---------------------------------------------------------
        /// <summary>
        /// Notify the session status object that session shutdown is complete.
        /// </summary>
        public void ShutdownComplete()
        {
            // This input is the state machine's cue that the session has finished shutting down
            // after ProgSessionComplete.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.ShutdownComplete);
        }//end ShutdownComplete

        //---------------------------------------------------------
        /// <summary>
        /// Asynchronous form of ShutdownComplete.
        /// </summary>
        public void ShutdownComplete_A()
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(
                this.ShutdownComplete);
            this.m_asyncCaller.AddInvocation(del,
                new AsyncInput());

        }//end ShutdownComplete_A

        //---------------------------------------------------------
        /// <summary>
        /// Helper method for ShutdownComplete_A.
        /// </summary>
        /// <param name="ai"></param>
        private void ShutdownComplete(AsyncInput ai)
        {
            this.ShutdownComplete();
        }//end ShutdownComplete(AsyncInput)

        //---------------------------------------------------------
        /// <summary>
        /// Notify the session status object that the session could not initialize.
        /// </summary>
        /// <param name="reason">Failure Reason</param>
        public void SessionInitializeFailure(EngineInitFailure reason)
        {
            // The failure reason is not passed on. An initialization failure becomes the same
            // FatalError input as a runtime fatal error.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.FatalError);
        }//end SessionInitializeFailure


        //---------------------------------------------------------
        /// <summary>
        /// Asynchronous form of SessionInitializeFailure.
        /// </summary>
        /// <param name="reason"></param>
        public void SessionInitializeFailure_A(EngineInitFailure reason)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(
                this.SessionInitializeFailure);
            this.m_asyncCaller.AddInvocation(del,
                new AsyncInput(new object[] { reason }));

        }//end SessionInitializeFailure_A

        //---------------------------------------------------------
        /// <summary>
        /// Helper method for SessionInitializeFailure_A.
        /// </summary>
        /// <param name="ai"></param>
        private void SessionInitializeFailure(AsyncInput ai)
        {
            this.SessionInitializeFailure((EngineInitFailure)ai[0]);
        }//end SessionInitializeFailure(AsyncInput)

        //---------------------------------------------------------
        /// <summary>
        /// Notify the session status object that the session has encountered
        /// a fatal error and must shutdown.
        /// </summary>
        /// <param name="infoText">Fatal error details.</param>
        public void FatalError(string infoText)
        {
            // The details text is dropped; only the FatalError input reaches the state machine.
            m_stateMachine.AsyncStateInput((int)XGProgrammingEngineSM.Inputs.FatalError);
        }//end FatalError

        //---------------------------------------------------------
        /// <summary>
        /// Asynchronous form of FatalError.
        /// </summary>
        /// <param name="infoText">Fatal error details.</param>
        public void FatalError_A(string infoText)
        {
            AsyncCaller.AsyncDel del = new AsyncCaller.AsyncDel(
                this.FatalError);
            this.m_asyncCaller.AddInvocation(del,
                new AsyncInput(new object[] { infoText }));

        }//end FatalError_A

        //---------------------------------------------------------
        /// <summary>
        /// Helper method for FatalError_A.
        /// </summary>
        /// <param name="ai"></param>
        private void FatalError(AsyncInput ai)
        {
            this.FatalError((string)ai[0]);
        }//end FatalError(AsyncInput)

        #endregion

        #region IStatusDisplay Members

        /// <summary>
        /// Most IStatusDisplay members do nothing. Only AtomicProgress and AddNotification forward
        /// anything, through events.
        /// </summary>
        public void StartWaitCursor()
        {
            // no-op
        }

        public void KillWaitCursor()
        {
            // no-op
        }

        public void OverallProgress(string strStatus, long lOverallValue, long lOverallMax)
        {
            // no-op
        }

        public void EnableAbortButton(bool enable)
        {
            // no-op
        }

        /// <summary>
        /// Progress is forwarded unchanged; with no subscriber it is dropped.
        /// </summary>
        public void AtomicProgress(string strStatus, long lValue, long lMax)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, strStatus, lValue, lMax);
            }
        }

        public void AdvanceOverall()
        {
        }

        public void AdvanceAtomic()
        {
        }

        public void AppFatalError(string strError)
        {
            // no-op
        }

        public void AddNotification(string strNote)
        {
            if (EventNotification != null)
            {
                // Splitting on '\r' and '\n' separately makes each CRLF produce an empty entry.
                // "a\r\nb" gives three parts, and "a\r\nb\r\nc" gives five.
                string[] splits = strNote.Split(new char[] { '\r', '\n' });
                // Five parts means three CRLF-separated lines, and the last one ("c" above) is
                // sent; three parts means two lines, and "b" is sent.
                if (splits.Length == 5)
                {
                    EventNotification(this, splits[4]);
                }
                else if (splits.Length == 3)
                {
                    EventNotification(this, splits[2]);
                }
                else
                {
                    // Any other shape, including a single line, is sent whole.
                    EventNotification(this, strNote);
                }
            }
        }

        public void ClearNotifications()
        {
            // no-op
        }

        public void RemoveNotification(string sToRemove)
        {
            // no-op
        }

        #endregion

        #region Private methods


        //---------------------------------------------------------
        /// <summary>
        /// Set members that rarely change.
        /// </summary>
        private void InitializeFillLoaderEngine()
        {
            // init the script
            IFillScript iFillScript = new FillScript();
            // init the protocol
            m_fillProtocol = new XGProtocol();
            // init the engine
            m_fillEngine = new FillEngine(m_fillProtocol);
            // init the programming session
            m_progSession = new ProgrammingSession(this, m_fillEngine, iFillScript);
        }//end InitializeFillLoaderEngine

        //---------------------------------------------------------
        /// <summary>
        /// Return the value following the '=' of a KEY=VALUE field.
        /// </summary>
        private static string GetFieldValue(string field)
        {
            // Returns the text after the first '=', e.g. "FPGA=1.2" gives "1.2". With no '=',
            // IndexOf gives -1, so the whole field comes back.
            return field.Substring(field.IndexOf('=') + 1);
        }//end GetFieldValue

        //---------------------------------------------------------
        /// <summary>
        /// Return filePath without its extension.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static string RemoveExtension(string filePath)
        {
            // Null or empty input gives an empty string.
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }
            // Cuts at the last '.', so only the final extension goes: "alpha.xmz.sha1" gives
            // "alpha.xmz".
            return filePath.Substring(0, filePath.LastIndexOf('.'));
        }//end RemoveExtension

       
        private static bool DeleteFile(string path)
        {
            // The result is true only when a file existed and was deleted. It is false for null, a
            // missing file, or a delete that threw.
            bool fail = false;
            try
            {
                // A null path is accepted, so callers can pass paths they reset to null after a
                // failure.
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                    fail = true;
                }
            }
            catch
            {
                fail = false;
            }

            return fail;
        }//end DeleteFile


        //---------------------------------------------------------
        /// <summary>
        /// Create a resource manager for this assembly resources.
        /// </summary>
        /// <returns></returns>
        private ResourceManager CreateResourceManager()
        {
            // Uses the name of the assembly this class is compiled into.
            string assemblyName = GetType().Assembly.GetName().Name;

            // The ResourceManager expects the BaseName to be [Namespace].[MainAssemblyName],
            // so we parse that out since we are the main assembly.
            string mainAssemblyName = assemblyName;
            int index = mainAssemblyName.LastIndexOf(DOT_SEPARATOR);
            if (index != -1)
            {
                // The text after the last '.' is kept, so assembly "Foo.Bar" gives "Bar", and the
                // base name becomes "Foo.Bar.BarResource".
                mainAssemblyName = mainAssemblyName.Substring(index + 1);
            }

            // The name of the resource file (MAY)contains the namespace
            string resourceName = assemblyName + DOT_SEPARATOR + mainAssemblyName + RESOURCE_SUFFIX;

            // and here is the resource manager
            ResourceManager resourceManager = new System.Resources.ResourceManager(resourceName, GetType().Assembly);

            return resourceManager;
        }//end CreateResourceManager

        //---------------------------------------------------------
        /// <summary>
        /// Utility for dump GC memory.
        /// </summary>
        private static void FlushGC()
        {
          // Collecting and then waiting for finalizers lets unreachable objects release what they
          // hold before the file work that follows.
          GC.Collect();
          GC.WaitForPendingFinalizers();
        }//end FlushGC


        //---------------------------------------------------------
        private void CleanupTempDirectory()
        {
            // Does nothing when no directory was created or it is already gone.
            if (!string.IsNullOrEmpty(tempPath) && Directory.Exists(tempPath))
            {
                try
                {
                    // Finalizers run first so any unreachable stream still holding a file in the
                    // directory can release it before the recursive delete.
                    FlushGC();
                    Directory.Delete(tempPath, true);
                }
                catch
                {
                    // this is not good a bad, just means we may have a few things left over on the user's system
                    // when we're done in this session
                }
                // Cleared even if the delete failed, so a later cleanup does not retry that
                // directory.
                tempPath = null;
            }
        }//end CleanupTempDirectory

        //---------------------------------------------------------
        private void CreateTempPath()
        {
            // Removes the previous send's directory before making a new one, so only one temporary
            // directory is in use at a time.
            CleanupTempDirectory();

            // create temporary directory for compressed files
            tempPath = Path.GetTempFileName();
            // GetTempFileName creates an empty file with a unique name; deleting it frees that
            // name for use as a directory.
            File.Delete(tempPath);
            // The trailing separator lets the send builders append file names directly.
            tempPath += Path.DirectorySeparatorChar;
            Directory.CreateDirectory(tempPath);
        }//end CreateTempPath


        #endregion

        #region IDisposable pattern

        //---------------------------------------------------------
        public void Dispose()
        {
            // The finalizer is suppressed because all cleanup has already run here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }//end Dispose

        private void Dispose(bool disposing)
        {
            // The flag is set before any cleanup, so a second Dispose call does nothing.
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    // The temporary directory goes first; then the async caller and state machine,
                    // then the session, engine and protocol in the reverse of their creation
                    // order.
                    CleanupTempDirectory();

                    if (m_asyncCaller != null)
                    {
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }

                    if (m_stateMachine != null)
                    {
                        m_stateMachine.Dispose();
                        m_stateMachine = null;
                    }

                    if (m_progSession != null)
                    {
                        m_progSession.Dispose();
                        m_progSession = null;
                    }

                    if (m_fillEngine != null)
                    {
                        m_fillEngine.Dispose();
                        m_fillEngine = null;
                    }

                    if (m_fillProtocol != null)
                    {
                        m_fillProtocol.Dispose();
                        m_fillProtocol = null;
                    }

                    // Drops the last script so its requests and responses are no longer
                    // referenced.
                    m_currentScript = null;
                }
            }
        }//end Dispose(bool)

        #endregion
    }
}
