/*
 * Runs voice-annunciation file jobs against a radio: reading radio and control-head info, and
 * sending, extracting or removing audio files and the .VAC config file. Each public action method
 * records an ActionType and its inputs, then asks the programming session to initialize. When the
 * session reports ready, ProgSessionReady turns that action type into a state-machine input. The
 * Prepare methods build a FillScript of chained requests, ExecuteScript hands it to the session,
 * and ReportAnyGatheredInfo parses the replies or checks and writes the downloaded files. Session
 * callbacks ending in _A are queued on the AsyncCaller, which later calls the matching plain
 * method.
 */
using System;
using System.IO;
using System.Text;
using System.Resources;
using System.Collections.Generic;
using TorteMex.Utility;
using TorteMex.Utility.Threading;
using TorteMex.FillLoaderEngine;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using VoiceAnnunciationUtilities;

namespace VoiceAnnunciation
{
    public sealed class VAProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable
    {
        #region Constants
        /// <summary>
        /// Used by CreateResourceManager to find the last segment of the assembly name.
        /// </summary>
        private const string DOT_SEPARATOR = ".";
        #region Resource Keys
        /// <summary>
        /// Appended after the assembly's last name segment to form the resource base name.
        /// </summary>
        private const string RESOURCE_SUFFIX = "Resource";
        #endregion
        #endregion

        /// <summary>
        /// PrepareSendScriptPortable points this at the default audio directory with a trailing
        /// backslash, or at the source path for a .VAC file. CreateTempPath points it at a new
        /// temporary folder, and CleanupTempDirectory sets it back to null.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// Fallback save folder for portable extraction, used only when
        /// CommonUtils.GetDefaultAudioDirectory returns null or an empty string.
        /// </summary>
        private const string strDefaultDirPath = @"C:\Users\Public\Documents\RadPersMgr\AudioData\";

        #region Public Enumerations
        /// <summary>
        /// Set by every public action method. ProgSessionReady reads it to pick a state input,
        /// ReportAnyGatheredInfo reads it to pick the parsing branch, and both report methods pass
        /// it out in ActionCompleted.
        /// </summary>
        public enum ActionType
        {
            GetInfo,
            SendFiles,
            RemoveFiles,
            ExtractFiles,
            ExtractConfigFile,
            /// <summary>
            /// No shown code assigns this value. A fresh engine's m_actionType holds GetInfo, the
            /// member with value zero.
            /// </summary>
            NoActionPerformedYet
        }

        public enum ActionResult
        {
            Success,
            Failure
        }
        #endregion

        #region Structures
        /// <summary>
        /// ReportAnyGatheredInfo fills only Name (the VAM version), AudioFilesList, FirmwareVersion
        /// (the LS version), CanVersion (field 15 of the extended reply) and ChInfo. The other
        /// string fields stay null.
        /// </summary>
        public struct RadioInformation
        {
            public string Name;
            public string[] AudioFilesList;
            public string FirmwareVersion;
            public string FirmwareBuild;
            public string BuildDate;
            public string DspVersion;
            public string DesVersion;
            public string AesVersion;
            public string DigitalPn;
            public string GpsVersion;
            public string CanVersion;
            public ControlHeadInformation ChInfo;
        }
        /// <summary>
        /// Filled only when the control-head reply carries one of the two SW_VERSION values tested
        /// in ReportAnyGatheredInfo. Otherwise every field is null.
        /// </summary>
        public struct ControlHeadInformation
        {
            public string ChSerialNumber;
            public string ChSWVersion;
            public string ChSWBuild;
            public string ChBuildDate;
            public string ChCanVersion;            
        }
        #endregion

        #region Private Fields
        private VAProgrammingEngineSM m_stateMachine = null;
        /// <summary>
        /// The list from the last SendFiles, ExtractFiles or RemoveFiles call, which the Prepare
        /// methods iterate. For sending these are local file paths. For extraction and removal they
        /// are names as ReportAnyGatheredInfo lists them, with .ILBC stripped and .VAC kept.
        /// </summary>
        private string[] m_audioFileNames = null;
        /// <summary>
        /// Stored and returned by RadioOnWhichToOperate. Nothing else in this class reads it.
        /// </summary>
        private string m_radioToActOn;
        private IProgrammingSession m_progSession;
        /// <summary>
        /// Serializes the _A session callbacks. Each one queues an AsyncInput, and the AsyncCaller
        /// later invokes the private overload that unpacks it.
        /// </summary>
        private AsyncCaller m_asyncCaller = null;
        /// <summary>
        /// Set by the Prepare methods and started by ExecuteScript. After the session ends,
        /// ReportAnyGatheredInfo reads replies from it by request ID.
        /// </summary>
        private FillScript m_currentScript;
        private IFillEngine m_fillEngine;
        private IFillProtocol2 m_fillProtocol;
        /// <summary>
        /// Written by ProgSessionComplete. ReportAnyGatheredInfo lowers it to Failed when an
        /// extracted file can't be checked or written, so ReportSuccess then reports Failure.
        /// </summary>
        private ProgSessionCompleteResult m_lastSessionResult;
        /// <summary>
        /// Text from the last ProgSessionComplete, passed on through EventNotification by both
        /// report methods.
        /// </summary>
        private string m_lastSessionInfo;
        private ActionType m_actionType;

        private ResourceManager m_resourceManager = null;
        private bool disposed = false;

        /// <summary>
        /// Chooses between the portable and mobile variants of the extraction and removal scripts.
        /// </summary>
        private bool m_isMobile;
        /// <summary>
        /// Parsed from the reply to request 3 of the GetInfo script. It stays 0 until a parse
        /// succeeds, and a reply that isn't a number keeps the earlier value.
        /// </summary>
        private uint m_AvailableFlashSize;

        /// <summary>
        /// The last .VAC name seen in the GetInfo file list. It is reset to empty before each
        /// listing, and PrepareExtractionConfigScript reads it as the file to extract.
        /// </summary>
        private string m_AudioConfigFileInRadio = "";
        /// <summary>
        /// The temporary folder that PrepareExtractionConfigScript creates for the downloaded
        /// config file.
        /// </summary>
        private string m_AudioConfigFileInRadioPath = "";

        /// <summary>
        /// Local .sha2 paths for the current job. Sending adds the files it generated, or null for
        /// a file that failed. Extraction adds the paths the radio is told to write to.
        /// ReportAnyGatheredInfo checks the extraction entries, and PerformCleanup deletes every
        /// entry and empties the list.
        /// </summary>
        private List<string> m_tempAudioFilePaths = new List<string>();

        /// <summary>
        /// Source of every send, install, extract and remove timeout. The constructor loads it
        /// before anything else runs.
        /// </summary>
        private Configulator m_configData = new Configulator();

        #endregion

        
        #region Events
        internal delegate void RadioInfoRetrievedHandler(object sender, RadioInformation radioInfo);
        /// <summary>
        /// Raised once per GetInfo pass of ReportAnyGatheredInfo, and only when there is a
        /// subscriber.
        /// </summary>
        internal event RadioInfoRetrievedHandler RadioInfoRetrieved;
        internal delegate void ActionCompletedHandler(object sender, ActionType action, ActionResult result);
        /// <summary>
        /// Raised by ReportFailure and ReportSuccess with the current action type.
        /// </summary>
        internal event ActionCompletedHandler ActionCompleted;
        internal delegate void ProgressChangedHandler(object sender, string status, long value, long max);
        internal event ProgressChangedHandler ProgressChanged;
        internal delegate void EventNotificationHandler(object sender, string notification);
        internal event EventNotificationHandler EventNotification;
        #endregion

        /// <summary>
        /// InitializeFillLoaderEngine runs last. It creates m_fillProtocol and m_progSession, which
        /// every action and transport method uses, so none of them works without it.
        /// </summary>
        public VAProgrammingEngine()
        {
            m_configData.ReadConfig();
            // A fatal error inside the AsyncCaller goes to AsyncCallerFatalError, which reports
            // the current action as failed.
            m_asyncCaller = new AsyncCaller("TransferEngine", new AsyncCaller.FatalityDel(AsyncCallerFatalError));
            m_stateMachine = new VAProgrammingEngineSM(this);
            m_resourceManager = CreateResourceManager();
            m_AudioConfigFileInRadio = "";
            m_AudioConfigFileInRadioPath = "";
            InitializeFillLoaderEngine();
        }

        #region Public Properties
        public string RadioOnWhichToOperate 
        {
            get { return m_radioToActOn; }
            set { m_radioToActOn = value; }
        }

        /// <summary>
        /// Reflects the most recent GetRadioInfo.
        /// </summary>
        public uint AvailableFlashSizeToProgram
        {
            get { return m_AvailableFlashSize; }
        }

        /// <summary>
        /// Empty until a GetRadioInfo listing contains a .VAC file.
        /// </summary>
        public string AudioConfigFileNameInRadio
        {
            get { return m_AudioConfigFileInRadio; }
        }

        /// <summary>
        /// Empty until PrepareExtractionConfigScript has created the temporary folder.
        /// </summary>
        public string AudioConfigFileNameInRadioPath
        {
            get { return m_AudioConfigFileInRadioPath; }
        }
        #endregion

        #region Public Methods

        #region Public Action Methods
        /// <summary>
        /// Passes the transport straight to the XGProtocol that InitializeFillLoaderEngine created.
        /// GetAssociatedTransport reads it back from the same protocol.
        /// </summary>
        public void SetFillTransportToActOn(IFillTransport transport)
        {
            m_fillProtocol.SetTransport(transport);
        }

        public IFillTransport GetAssociatedTransport()
        {
            return m_fillProtocol.XPort;
        }

        /// <summary>
        /// Initialization is asynchronous. Only when the session calls ProgSessionReady does the
        /// recorded GetInfo become VA_GET_RADIO_INFO on the state machine.
        /// </summary>
        public void GetRadioInfo()
        {
            m_actionType = ActionType.GetInfo;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Extracts whatever file m_AudioConfigFileInRadio names, so a GetRadioInfo that listed a
        /// .VAC file has to run first. The stored file list is left as it is.
        /// </summary>
        public void GetConfigFileInfo()
        {
            m_actionType = ActionType.ExtractConfigFile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// The list and flag are stored before Initialize_A because the Prepare methods read these
        /// fields only later, after the session reports ready.
        /// </summary>
        public void SendFiles(string[] audioFileList, bool isMobile)
        {
            m_actionType = ActionType.SendFiles;
            m_audioFileNames = audioFileList;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Names should match the form GetRadioInfo reports: the extraction script appends .ILBC to
        /// any name without .VAC.
        /// </summary>
        public void ExtractFiles(string[] audioFileList,bool isMobile)
        {
            m_actionType = ActionType.ExtractFiles;
            m_audioFileNames = audioFileList;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Same field contract as ExtractFiles. PrepareRemoveScript chooses the portable or mobile
        /// form from isMobile.
        /// </summary>
        public void RemoveFiles(string[] audioFileList, bool isMobile)
        {
            m_actionType = ActionType.RemoveFiles;
            m_audioFileNames = audioFileList;
            m_isMobile = isMobile;
            m_progSession.Initialize_A(this);
        }

        /// <summary>
        /// Goes through the state machine as VA_ABORT. AbortCommunication instead tells the session
        /// directly.
        /// </summary>
        public void Abort()
        {
            m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_ABORT, null);
        }

        /// <summary>
        /// The message and stack are ignored. The failure is reported against whatever action type
        /// is current.
        /// </summary>
        public void AsyncCallerFatalError(string message, string stack)
        {
            ReportFailure();
        }

        /// <summary>
        /// Only ProgSessionCompleteResult.Success yields true. Every other listed result, and any
        /// value outside the switch, yields false.
        /// </summary>
        public bool WasCommunicationSuccessful()
        {
            bool ret = false;
            switch (m_lastSessionResult)
            {
                case ProgSessionCompleteResult.Success:
                    ret = true;
                    break;

                case ProgSessionCompleteResult.UserAborted:
                    ret = false;
                    break;

                case ProgSessionCompleteResult.RadioDisconnected:
                    ret = false;
                    break;

                case ProgSessionCompleteResult.Failed:
                    ret = false;
                    break;

                case ProgSessionCompleteResult.UpgradeNeeded:
                    ret = false;
                    break;

                case ProgSessionCompleteResult.RestartNeeded:
                    ret = false;
                    break;

                case ProgSessionCompleteResult.EngineInitializeFail:
                    ret = false;
                    break;

                default:
                    ret = false;
                    break;
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Starts whatever script the most recent Prepare call stored in m_currentScript.
        /// </summary>
        public void ExecuteScript()
        {
            m_progSession.StartMultiSession_A(m_currentScript);
        }

        #region Prepare Methods

        public void PrepareSendScript()
        {
            // Request IDs begin at 1 to match the StartRequestID that each script sets.
            int requestID = 1;
            if (!m_isMobile)
            {
                PrepareSendScriptPortable(requestID);
            }
        }

        /// <summary>
        /// Builds two requests per file: an odd-ID send of the hashed copy, then an even-ID
        /// install. Example with two files: 1 send A, 2 install A, 3 send B, 4 install B. Each
        /// response is built with requestID after it has been advanced, so it names the request
        /// that follows. The last install's response is then set to -1. The file list must hold at
        /// least one entry, because the final line dereferences finalResponse.
        /// </summary>
        private void PrepareSendScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse finalResponse = null;

            foreach (string strAudioFilePath in m_audioFileNames)
            {
                // Strips only the last extension of the file name, e.g. "C:\Audio\Alert.ILBC"
                // gives "Alert". The name must contain a dot, because RemoveExtension cuts at the
                // last one. This line is outside the try block.
                string strName = RemoveExtension(Path.GetFileName(strAudioFilePath));
                // Reset on every pass because a .VAC file in an earlier pass replaced tempPath
                // with its own source path.
                tempPath = CommonUtils.GetDefaultAudioDirectory() + @"\";
                string rawFileName = null;
                rawFileName = strAudioFilePath;
                string shaFileName = null;                

                try
                {
                    // Generate data to send using raw audio file and its SHA-1 hash
                    byte[] rawBytes = null;
                    byte[] hashBytes = null;

                    // Reads the whole source into memory. The (int) cast limits a file to
                    // int.MaxValue bytes.
                    using (FileStream fs = new FileStream(rawFileName, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable))
                    {
                        rawBytes = new byte[fs.Length];
                        fs.Read(rawBytes, 0, (int)fs.Length);
                    }

                    // SHA-1 gives 20 bytes. The sent file is laid out as those 20 hash bytes
                    // followed by the raw audio, which is the layout ReportAnyGatheredInfo expects
                    // when it checks a download.
                    SHA1 SHAObj = new SHA1CryptoServiceProvider();
                    hashBytes = SHAObj.ComputeHash(rawBytes);

                    List<byte> sendData = new List<byte>();
                    sendData.AddRange(hashBytes);
                    sendData.AddRange(rawBytes);

                    // Create a temporary file, which is going to be sent to the radio
                    if (strAudioFilePath.ToUpper().Contains(".VAC"))
                    {
                        // A .VAC file's .sha2 copy is written next to the source file. Other files
                        // go into the audio data directory held in tempPath.
                        tempPath = strAudioFilePath;
                        // Example: "D:\Voice\Tone.VAC" becomes "D:\Voice\Tone.VAC.sha2".
                        shaFileName = tempPath + ".sha2";
                    }
                    else
                    {
                        // Example: with the audio directory "C:\Audio\" and strName "Alert", this
                        // gives "C:\Audio\Alert.ILBC.sha2". The .ILBC part is added whatever the
                        // source extension was.
                        shaFileName = tempPath + strName + ".ILBC.sha2";
                    }

                    // FileMode.Create overwrites a .sha2 file left behind by an earlier send.
                    using (FileStream fs = new FileStream(shaFileName, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable))
                    {
                        byte[] sendDataBytes = sendData.ToArray();
                        fs.Write(sendDataBytes, 0, sendDataBytes.Length);
                    }

                    // Create the Request to send the temp file
                    Request sendFileRequest = new Request();
                    sendFileRequest.DisplayName = "Sending " + strName;
                    sendFileRequest.ID = requestID++;
                    sendFileRequest.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
                    sendFileRequest.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;

                    // encode the filename content to be sent to the radio
                    sendFileRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(shaFileName));
                    // Type 2 goes with a Base64, UTF-8 encoded local path. The extract download
                    // uses type 3 with the same encoding, while install, prepare and remove
                    // commands use type 0 with plain text.
                    sendFileRequest.CommandType = 2;

                    // requestID has already moved past the send request, so this response points
                    // at the install request created next.
                    RequestResponse response = new RequestResponse(requestID, string.Empty, ResponseType.StartsWith, "Send File Successful");
                    sendFileRequest.AddResponse(response);
                    m_currentScript.AddRequest(sendFileRequest);

                    // Create the request to install the sent file
                    Request installRequest = new Request();
                    installRequest.DisplayName = "Installing " + strName;
                    installRequest.ID = requestID++;
                    installRequest.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
                    installRequest.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;

                    // The install name matches the file written above. "Tone" with .VAC gives
                    // "Install Tone.VAC.sha2", and "Alert" gives "Install Alert.ILBC.sha2".
                    if (strAudioFilePath.ToUpper().Contains(".VAC"))
                    {
                        installRequest.Command = "Install " + strName + ".VAC.sha2";
                    }
                    else
                    {
                        //Mission File is reverted back to the ILBC
                        installRequest.Command = "Install " + strName + ".ILBC.sha2";
                    }
                    installRequest.CommandType = 0;

                    // Regex.Escape makes a name with regex metacharacters match literally, e.g.
                    // "A.B" becomes "A\.B". This response points at the next file's send request
                    // until the last one is set to -1.
                    finalResponse = new RequestResponse(requestID, "INSTALL COMPLETE: " + Regex.Escape(strName), ResponseType.StartsWith, "Install File Successful");
                    installRequest.AddResponse(finalResponse);
                    m_currentScript.AddRequest(installRequest);
                }
                catch (Exception)
                {
                    // A null entry is still added in the finally block, and DeleteFile skips null.
                    // ReportFailure is raised, but the loop goes on with the remaining files.
                    shaFileName = null;
                    ReportFailure();
                }
                finally
                {
                    // Runs on success and on failure alike, so PerformCleanup later removes every
                    // generated .sha2 file, including copies written beside .VAC sources. This
                    // method does not clear the list first.
                    m_tempAudioFilePaths.Add(shaFileName);
                }
            }

            // The general procedure is so that the control head sends the responses
            // until the finalResponse but doesn't wait for a final response
            finalResponse.RequestID = -1; 
        }

        private void PrepareSendScriptMobile(int requestID)
        {
        }

        /// <summary>
        /// Builds exactly two requests: ID 1 tells the radio to prepare the config file, and ID 2
        /// downloads it into a fresh temporary folder. The list of temporary paths is cleared
        /// first, so cleanup and checking see only this download. Each call creates a new folder
        /// and records it in m_AudioConfigFileInRadioPath.
        /// </summary>
        public void PrepareExtractionConfigScript()
        {
            int requestID = 1;

            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            m_AudioConfigFileInRadioPath = CommonUtils.CreateTempFolder();

            string strExtractFileName = "";
            m_tempAudioFilePaths.Clear();

            RequestResponse finalResponse2 = null;

            string strConfigFilePath = m_AudioConfigFileInRadio;
                Request requestConfigFileSpecialPrepare = new Request();
                requestConfigFileSpecialPrepare.DisplayName = "Preparing " + strConfigFilePath + " for extraction";
                requestConfigFileSpecialPrepare.ID = requestID++;
                requestConfigFileSpecialPrepare.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
                requestConfigFileSpecialPrepare.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;

                // Example: folder "T" and config name "Voice.VAC" give "T\Voice.VAC.sha2". After
                // verification the decoded file becomes "T\Voice.VAC".
                strExtractFileName = m_AudioConfigFileInRadioPath + "\\" + strConfigFilePath;

                // The prepare command and the .sha2 suffix are set only for a .VAC name.
                if (strConfigFilePath.ToUpper().Contains(".VAC"))
                {
                    requestConfigFileSpecialPrepare.Command = "Install voice_files extract " + strConfigFilePath;
                    strExtractFileName += ".sha2";
                }

                requestConfigFileSpecialPrepare.CommandType = 0;

                RequestResponse responseForSpecialPrepare = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(strConfigFilePath), ResponseType.StartsWith, "Install File Successful");
                requestConfigFileSpecialPrepare.AddResponse(responseForSpecialPrepare);
                m_currentScript.AddRequest(requestConfigFileSpecialPrepare);

                Request requestConfigFileExtractDecode = new Request();
                requestConfigFileExtractDecode.DisplayName = "Extracting " + strConfigFilePath;
                requestConfigFileExtractDecode.ID = requestID++;
                requestConfigFileExtractDecode.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
                requestConfigFileExtractDecode.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;

                // Added before the script runs, so ReportAnyGatheredInfo knows where the radio
                // will write the download.
                m_tempAudioFilePaths.Add(strExtractFileName);
                // encode the filename content to be sent to the radio
                requestConfigFileExtractDecode.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(strExtractFileName));
                requestConfigFileExtractDecode.CommandType = 3;

                finalResponse2 = new RequestResponse(requestID, string.Empty, ResponseType.StartsWith, "Get File Successful");
                requestConfigFileExtractDecode.AddResponse(finalResponse2);
                m_currentScript.AddRequest(requestConfigFileExtractDecode);

            // The download is the last step, so its response is set to -1.
            finalResponse2.RequestID = -1;
        }


        /// <summary>
        /// Mobile and portable radios differ in timeouts and save folder, and only the portable
        /// form handles .VAC names separately.
        /// </summary>
        public void PrepareExtractionScript()
        {
            int requestID = 1;
            if (m_isMobile)
            {
                PrepareExtractionScriptMobile(requestID);
                return;
            }

            PrepareExtractionScriptPortable(requestID);
        }

        /// <summary>
        /// Builds two requests per file: an odd-ID prepare command, then an even-ID download to the
        /// default audio folder. Example with "Alert" and "Tone.VAC": 1 prepare Alert.ILBC, 2
        /// download, 3 prepare Tone.VAC, 4 download. The file list must be non-empty, because
        /// finalResponse2 is dereferenced after the loop.
        /// </summary>
        private void PrepareExtractionScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            string strExtractFileName = "";
            m_tempAudioFilePaths.Clear();
            // Falls back to the fixed public folder when no default audio directory is configured.
            string defaultSavePath = CommonUtils.GetDefaultAudioDirectory();
            if (String.IsNullOrEmpty(defaultSavePath))
                defaultSavePath = strDefaultDirPath;
            string destPath = defaultSavePath; //Path for extraction as temp location, changed to user prefered path

            RequestResponse finalResponse2 = null;

            foreach (string strAudioFileName in m_audioFileNames)
            {
                Request requestAudioFileSpecialPrepare = new Request();
                requestAudioFileSpecialPrepare.DisplayName = "Preparing " + strAudioFileName + " for extraction";
                requestAudioFileSpecialPrepare.ID = requestID++;
                requestAudioFileSpecialPrepare.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
                requestAudioFileSpecialPrepare.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;

                // Example: "C:\Audio" and "Alert" give "C:\Audio\Alert.ILBC.sha2" through the else
                // branch. After verification the written file is "C:\Audio\Alert.ILBC".
                strExtractFileName = destPath + "\\" + strAudioFileName;

                if (strAudioFileName.ToUpper().Contains(".VAC"))
                {
                    requestAudioFileSpecialPrepare.Command = "Install voice_files extract " + strAudioFileName;
                    strExtractFileName += ".sha2";
                }
                else
                {
                    //Mission File is reverted back to the ILBC
                    requestAudioFileSpecialPrepare.Command = "Install voice_files extract " + strAudioFileName + ".ILBC";
                    strExtractFileName += ".ILBC.sha2";
                }

                requestAudioFileSpecialPrepare.CommandType = 0;

                // The prepare step is matched on "EXTRACT COMPLETE: " followed by the escaped name
                // the user passed in. Its response points at the download request created next.
                RequestResponse responseForSpecialPrepare = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(strAudioFileName), ResponseType.StartsWith, "Install File Successful");
                requestAudioFileSpecialPrepare.AddResponse(responseForSpecialPrepare);
                m_currentScript.AddRequest(requestAudioFileSpecialPrepare);

                Request requestAudioFileExtractDecode = new Request();
                requestAudioFileExtractDecode.DisplayName = "Extracting " + strAudioFileName;
                requestAudioFileExtractDecode.ID = requestID++;
                requestAudioFileExtractDecode.SendTimeout = m_configData.PortableExtractionReceiveSendTimeout;
                requestAudioFileExtractDecode.ReceiveTimeout = m_configData.PortableExtractionReceiveReceiveTimeout;

                // Registers the expected download path for hash checking and later deletion.
                m_tempAudioFilePaths.Add(strExtractFileName);
                // encode the filename content to be sent to the radio
                requestAudioFileExtractDecode.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(strExtractFileName));
                requestAudioFileExtractDecode.CommandType = 3;

                // Points at the next file's prepare request until the last one is set to -1 below.
                finalResponse2 = new RequestResponse(requestID, string.Empty, ResponseType.StartsWith, "Get File Successful");
                requestAudioFileExtractDecode.AddResponse(finalResponse2);
                m_currentScript.AddRequest(requestAudioFileExtractDecode);
            }

            finalResponse2.RequestID = -1;
        }

        /// <summary>
        /// Every name is treated as an .ILBC file here, and downloads go to the system temporary
        /// folder rather than the audio folder. Example: "Alert" is saved as
        /// "&lt;temp&gt;\Alert.ILBC.sha2" and decoded to "&lt;temp&gt;\Alert.ILBC". The list must
        /// be non-empty, because finalResponse is dereferenced at the end.
        /// </summary>
        private void PrepareExtractionScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            RequestResponse finalResponse = null;

            foreach (string strAudioFileName in m_audioFileNames)
            {
                Request requestAudioFileSpecialPrepare = new Request();
                requestAudioFileSpecialPrepare.DisplayName = "Preparing " + strAudioFileName + " for extraction";
                requestAudioFileSpecialPrepare.ID = requestID++;
                requestAudioFileSpecialPrepare.SendTimeout = m_configData.MobileExtractionRequestSendTimeout;
                requestAudioFileSpecialPrepare.ReceiveTimeout = m_configData.MobileExtractionRequestReceiveTimeout;
                requestAudioFileSpecialPrepare.Command = "Install voice_files extract " + strAudioFileName + ".ILBC";
                requestAudioFileSpecialPrepare.CommandType = 0;

                RequestResponse responseForSpecialPrepare = new RequestResponse(requestID, "EXTRACT COMPLETE: " + Regex.Escape(strAudioFileName), ResponseType.StartsWith, "Install File Successful");
                requestAudioFileSpecialPrepare.AddResponse(responseForSpecialPrepare);
                m_currentScript.AddRequest(requestAudioFileSpecialPrepare);

                Request requestAudioFileExtractDecode = new Request();
                requestAudioFileExtractDecode.DisplayName = "Extracting " + strAudioFileName;
                requestAudioFileExtractDecode.ID = requestID++;
                requestAudioFileExtractDecode.SendTimeout = m_configData.MobileExtractionReceiveSendTimeout;
                requestAudioFileExtractDecode.ReceiveTimeout = m_configData.MobileExtractionReceiveReceiveTimeout;

                // Path.GetTempPath ends with a directory separator, so the name can be appended
                // directly.
                string savePath = System.IO.Path.GetTempPath() + strAudioFileName;
                savePath += ".ILBC.sha2";
                m_tempAudioFilePaths.Add(savePath);

                // encode the filename content to be sent to the radio
                requestAudioFileExtractDecode.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(savePath));
                requestAudioFileExtractDecode.CommandType = 3;

                finalResponse = new RequestResponse(requestID, string.Empty, ResponseType.StartsWith, "Get File Successful");
                requestAudioFileExtractDecode.AddResponse(finalResponse);
                m_currentScript.AddRequest(requestAudioFileExtractDecode);
            }

            finalResponse.RequestID = -1;
        }

        /// <summary>
        /// Portable radios and mobile radios (control heads) each get their own remove script.
        /// </summary>
        public void PrepareRemoveScript()
        {
            int requestID = 1;
            if (!m_isMobile)
            {
                PrepareRemoveScriptPortable(requestID);
            }
            else
            {
                PrepareRemoveScriptMobile(requestID);
            }
        }

        /// <summary>
        /// One request per file, with IDs 1 to n. Each response names the following ID, and the
        /// last one is set to -1, so an empty list fails on finalResponse.
        /// </summary>
        private void PrepareRemoveScriptPortable(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse finalResponse = null;

            foreach(string strAudioFilePath in m_audioFileNames)
            {
                Request removeRequest = new Request();
                removeRequest.DisplayName = "Removing " + strAudioFilePath;
                removeRequest.ID = requestID++;
                removeRequest.SendTimeout = m_configData.PortableRemoveSendTimout;
                removeRequest.ReceiveTimeout = m_configData.PortableRemoveReceiveTimeout;

                // Only the final extension is tested here, unlike the whole-path test in the send
                // script. "Tone.VAC" is removed by its own name, and "Alert" is sent as
                // "Alert.ILBC".
                if (Path.GetExtension(strAudioFilePath).ToUpper().Contains(".VAC"))
                {
                    removeRequest.Command = "Install voice_files remove " + strAudioFilePath;
                }
                else
                {
                    removeRequest.Command = "Install voice_files remove " + strAudioFilePath + ".ILBC";
                }

                removeRequest.CommandType = 0;

                finalResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(strAudioFilePath), ResponseType.StartsWith, "Removal Successful");

                removeRequest.AddResponse(finalResponse);
                m_currentScript.AddRequest(removeRequest);
            }

            finalResponse.RequestID = -1;
        }

        /// <summary>
        /// Same chaining as the portable form, but every name gets .ILBC appended and the mobile
        /// timeouts are used.
        /// </summary>
        private void PrepareRemoveScriptMobile(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            RequestResponse finalResponse = null;

            foreach (string strAudioFilePath in m_audioFileNames)
            {
                Request removeRequest = new Request();
                removeRequest.DisplayName = "Removing " + strAudioFilePath;
                removeRequest.ID = requestID++;
                removeRequest.SendTimeout = m_configData.MobileRemoveSendTimout;
                removeRequest.ReceiveTimeout = m_configData.MobileRemoveReceiveTimeout;

                removeRequest.Command = "Install voice_files remove " + strAudioFilePath + ".ILBC";

                removeRequest.CommandType = 0;

                finalResponse = new RequestResponse(requestID, "REMOVE COMPLETE: " + Regex.Escape(strAudioFilePath), ResponseType.StartsWith, "Removal Successful");

                removeRequest.AddResponse(finalResponse);
                m_currentScript.AddRequest(removeRequest);
            }

            finalResponse.RequestID = -1;
        }

        /// <summary>
        /// Loads the GetInfo script from XML stored as a resource. ReportAnyGatheredInfo reads the
        /// replies to requests 1, 2 and 3, so the script has to define those IDs. StartRequestID
        /// and AbortEntryPoint are set after FromXml and replace any values the XML held.
        /// </summary>
        public void PrepareGetInfoScript()
        {
            string strScript = Properties.Resources.GetInfoScript;
            m_currentScript = new FillScript();
            TextReader reader = new StringReader(strScript);
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            reader.Close();
            m_currentScript.FromXml(doc.DocumentElement);
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
        }

        #endregion

        #region Report Methods
        /// <summary>
        /// EventNotification is raised only inside the check for ActionCompleted, so a listener on
        /// EventNotification alone is never told.
        /// </summary>
        public void ReportFailure()
        {
            if (ActionCompleted != null)
            {
                ActionCompleted(this, m_actionType, ActionResult.Failure);
                if (EventNotification != null)
                    EventNotification(this, m_lastSessionInfo);
            }
        }

        /// <summary>
        /// Although this is the success path, the result still comes from
        /// WasCommunicationSuccessful. A session that ended in anything other than Success, or an
        /// extraction that ReportAnyGatheredInfo marked Failed, is reported as Failure.
        /// </summary>
        public void ReportSuccess()
        {
            if (ActionCompleted != null)
            {
                // A file that ReportAnyGatheredInfo could not extract makes it a failure.
                ActionCompleted(this, m_actionType, WasCommunicationSuccessful() ? ActionResult.Success : ActionResult.Failure);

                if (EventNotification != null)
                    EventNotification(this, m_lastSessionInfo);
            }
        }

        /// <summary>
        /// Runs the parsing for the current action. GetInfo decodes the replies to requests 1 to 3
        /// and raises RadioInfoRetrieved. The two extraction actions check and decode every
        /// downloaded .sha2 file. Any other action does nothing here.
        /// </summary>
        public void ReportAnyGatheredInfo()
        {
            switch (m_actionType)
            {
                case ActionType.GetInfo:
                    {
                        // The control-head reply is a ';'-separated list of key=value fields, and
                        // each value below is taken after the first '=' of its field.
                        string strControlHeadTable = m_currentScript.GetRequestByID(1).RXdResponse.ResponseText;
                        string[] chInfo = strControlHeadTable.Split(new Char[]{';'});
                        bool xg100PDevice = false;
                        
                        ControlHeadInformation chInformation = new ControlHeadInformation();
                        string strVAMVer = "NONE";
                        string strLSVersion = "NONE";
                        string strOthersVer = "N/A";
                        // If SW_VERSION= is missing, the versions stay "NONE"/"NONE"/"N/A" and
                        // ChInfo stays empty.
                        if(strControlHeadTable.ToUpper().Contains("SW_VERSION="))
                        {
                            // These two software versions mark the extended field layout. Any
                            // other version reads the VAM and LS versions from fields 1 and 2.
                            if (strControlHeadTable.ToUpper().Contains("SW_VERSION=12099-8200") || strControlHeadTable.ToUpper().Contains("SW_VERSION=12099-8700"))
                                xg100PDevice = true;
                            
                            if(!xg100PDevice)
                            {
                                // Example: the field "VAM=2.1" gives "2.1". A field with no '='
                                // gives IndexOf -1 plus 1, which is 0, so the whole field is
                                // returned.
                                strVAMVer = chInfo[1].Substring(chInfo[1].IndexOf('=') + 1);
                                strLSVersion = chInfo[2].Substring(chInfo[2].IndexOf('=') + 1); 
                            }
                            else if(xg100PDevice)
                            {
                                // Fields 0 to 3 and 5 are read, and field 4 is skipped. The reply
                                // must hold at least six fields here.
                                chInformation.ChSerialNumber = chInfo[0].Substring(chInfo[0].IndexOf('=') + 1); ;
                                chInformation.ChSWVersion = chInfo[1].Substring(chInfo[1].IndexOf('=') + 1);
                                chInformation.ChSWBuild = chInfo[2].Substring(chInfo[2].IndexOf('=') + 1);
                                chInformation.ChBuildDate = chInfo[3].Substring(chInfo[3].IndexOf('=') + 1);
                                chInformation.ChCanVersion = chInfo[5].Substring(chInfo[5].IndexOf('=') + 1);

                                // The extended fields, up to field 15, are read only when the
                                // reply holds all 16 of them; a shorter one keeps the defaults.
                                if(chInfo.Length > 15)
                                {
                                    // In this layout, "NONE" is shown as "N/A" for both versions.
                                    strVAMVer = chInfo[6].Substring(chInfo[6].IndexOf('=') + 1);
                                    if (strVAMVer == "NONE")
                                        strVAMVer = "N/A";

                                    strLSVersion = chInfo[7].Substring(chInfo[7].IndexOf('=') + 1);
                                    if (strLSVersion == "NONE")
                                        strLSVersion = "N/A";

                                    strOthersVer = chInfo[15].Substring(chInfo[15].IndexOf('=') + 1);
                                }
                            }                            
                        }

                        // radio does not return the name, but since the user can choose the name anyway
                        // the name that we get in we can ignore anyway.  We could get if the radio were
                        // to return the name.

                        string strListFilesReply;
                        string[] strResponse; 
                        
                        // The file list reply is split on '\r'. Only lines containing the
                        // listfiles text count, compared without regard to case, and the file name
                        // is the last space-separated word.
                        strListFilesReply = m_currentScript.GetRequestByID(2).RXdResponse.ResponseText;
                        strResponse = strListFilesReply.Split('\r');
                        
                        List<string> allFiles = new List<string>();
                        m_AudioConfigFileInRadio = "";
                        foreach (string singleFile in strResponse)
                        {
                            if (singleFile.ToUpper().Contains("INSTALL VOICE_FILES LISTFILES"))
                            {
                                // Example: "... listfiles Alert.ILBC" adds "Alert". "... listfiles
                                // Tone.VAC" adds "Tone.VAC" in full and records it as the config
                                // file, with the last .VAC line winning. Other extensions are
                                // ignored.
                                string fileName = singleFile.Substring(singleFile.LastIndexOf(' ') + 1);

                                if (Path.GetExtension(fileName).ToUpper() == ".ILBC")
                                    allFiles.Add(RemoveExtension(fileName));
                                else if (Path.GetExtension(fileName).ToUpper() == ".VAC")
                                {
                                    m_AudioConfigFileInRadio = fileName;
                                    allFiles.Add(fileName);
                                }
                            }
                        }


                        // The free-flash reply is read the same way: the last word is taken,
                        // "END-OF-SIZE" is removed, and trailing spaces are trimmed. For example,
                        // "...LISTFLSZ 524288END-OF-SIZE" gives 524288.
                        string strListFilesFlashSize = m_currentScript.GetRequestByID(3).RXdResponse.ResponseText;
                        if (strListFilesFlashSize.ToUpper().Contains("INSTALL VOICE_FILES LISTFLSZ"))
                        {
                            string fileSize = strListFilesFlashSize.Substring(strListFilesFlashSize.LastIndexOf(' ') + 1);

                            fileSize = fileSize.Replace("END-OF-SIZE", "").TrimEnd();
                            try
                            { 
                                m_AvailableFlashSize = Convert.ToUInt32(fileSize);
                            }
                            catch(FormatException)
                            { }
                        }

                        // The listing and the flash size are updated even when nobody subscribes.
                        // Only the event needs a listener.
                        if (RadioInfoRetrieved != null)
                        {
                            RadioInformation ri = new RadioInformation();
                            ri.Name = strVAMVer;
                            ri.AudioFilesList = allFiles.ToArray();
                            ri.FirmwareVersion = strLSVersion;
                            ri.CanVersion = strOthersVer;
                            ri.ChInfo = chInformation;
                            RadioInfoRetrieved(this, ri);
                        }
                    }
                    break;

                case ActionType.ExtractConfigFile:
                case ActionType.ExtractFiles:
                    // Each downloaded file holds a 20-byte SHA-1 hash followed by the audio data,
                    // the same layout the send script writes.
                    foreach (string strFilePath in m_tempAudioFilePaths)
                    {
                        FileStream inFile = null;
                        FileStream outFile = null;
                        byte[] fileData = null;
                        byte[] hashBytes = null;
                        string newFilename = string.Empty;

                        try
                        {
                            inFile = File.Open(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);

                            // A file shorter than 20 bytes gives a negative array size. That
                            // throws and is treated like a corrupt file.
                            hashBytes = new byte[20];
                            fileData = new byte[(int)inFile.Length - 20];
                            inFile.Read(hashBytes, 0, 20);
                            inFile.Read(fileData, 0, fileData.Length);

                            SHA1 SHAObj = new SHA1CryptoServiceProvider();
                            byte[] computedHash = SHAObj.ComputeHash(fileData);

                            // Check if hash values match
                            bool isFileCorrupt = false;
                            // All 20 bytes are compared against the hash computed over the data.
                            for (int i = 0; i < 20; i++)
                            {
                                if (hashBytes[i] != computedHash[i])
                                    isFileCorrupt = true;
                            }

                            // A hash mismatch jumps to the catch below, so no output file is
                            // written for that entry and the action fails. The loop then goes on
                            // to the next file.
                            if (isFileCorrupt)
                                throw new Exception("File corrupt");

                            // Write back the extracted audio file.
                            newFilename = RemoveExtension(strFilePath);
                            // Drops only ".sha2", e.g. "C:\Audio\Alert.ILBC.sha2" becomes
                            // "C:\Audio\Alert.ILBC". FileMode.Create overwrites an existing file
                            // of that name.
                            outFile = new FileStream(newFilename, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                            outFile.Write(fileData, 0, fileData.Length);
                        }
                        catch (Exception)
                        {
                            // ReportSuccess, which follows, then reports the action as failed.
                            m_lastSessionResult = ProgSessionCompleteResult.Failed;
                        }
                        finally
                        {
                            // Both streams are closed whether the check passed, failed, or never
                            // got as far as opening the output.
                            if (inFile != null)
                                inFile.Close();

                            if (outFile != null)
                                outFile.Close();
                        }
                    }
                    break;
                
            	default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Goes straight to the session. Abort instead routes the request through the state
        /// machine.
        /// </summary>
        public void AbortCommunication()
        {
            m_progSession.Abort_A();
        }

        /// <summary>
        /// Deletes only the .sha2 paths in the list, so audio decoded by extraction stays on disk.
        /// DeleteFile ignores null entries and errors, and the list is emptied afterwards.
        /// </summary>
        public void PerformCleanup()
        {
            foreach (string strFilePath in m_tempAudioFilePaths)
            {
                DeleteFile(strFilePath);
            }
            m_tempAudioFilePaths.Clear();
        }
        #endregion

        #region Session Status Members
        /// <summary>
        /// Reached once the session has initialized. It turns the action that started the session
        /// into the matching state-machine input, and NoActionPerformedYet maps to nothing.
        /// </summary>
        public void ProgSessionReady()
        {
            switch (m_actionType)
            {
            	case ActionType.GetInfo:
                    m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_GET_RADIO_INFO, null);
                    break;

            	case ActionType.SendFiles:
                    m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_SEND_FILES, null);
                    break;

                case ActionType.ExtractFiles:
                    m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_EXTRACT_FILES, null);
                    break;

                case ActionType.RemoveFiles:
                    m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_REMOVE_FILES, null);
                    break;

                case ActionType.ExtractConfigFile:
                    m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_EXTRACT_CONFIG_FILE, null);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The _A form runs on the caller's thread and only queues work. The AsyncCaller later
        /// calls the private overload, which calls the plain method.
        /// </summary>
        public void ProgSessionReady_A()
        {
            AsyncCaller.AsyncDel asyncCall = new AsyncCaller.AsyncDel(ProgSessionReady);
            AsyncInput ai = new AsyncInput();
            m_asyncCaller.AddInvocation(asyncCall, ai);
        }

        private void ProgSessionReady(AsyncInput ai)
        {
            ProgSessionReady();
        }

        /// <summary>
        /// The result and text are stored before the session is told to shut down. ShutdownComplete
        /// then sends VA_COMMUNICATION_COMPLETE, and by then the reports can read these fields.
        /// </summary>
        public void ProgSessionComplete(ProgSessionCompleteResult result, string info)
        {
            m_lastSessionResult = result;
            m_lastSessionInfo = info;
            
            m_progSession.Shutdown_A();
        }

        public void ProgSessionComplete_A( ProgSessionCompleteResult result, string info )
		{
			AsyncCaller.AsyncDel asyncCall = new AsyncCaller.AsyncDel( ProgSessionComplete );
            // The result goes in slot 0 and the text in slot 1, the order the private overload
            // casts them back from.
            AsyncInput ai = new AsyncInput( new object[] { result, info } );
			m_asyncCaller.AddInvocation( asyncCall, ai );
		}

        private void ProgSessionComplete(AsyncInput ai)
        {
            ProgSessionComplete((ProgSessionCompleteResult)ai[0], (string)ai[1]);
        }

        /// <summary>
        /// The last callback of a session. It moves the state machine on to completion handling.
        /// </summary>
        public void ShutdownComplete()
        {
            m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_COMMUNICATION_COMPLETE, null);
        }

        public void ShutdownComplete_A()
        {
            AsyncCaller.AsyncDel asyncCall = new AsyncCaller.AsyncDel(ShutdownComplete);
            AsyncInput ai = new AsyncInput();
            m_asyncCaller.AddInvocation(asyncCall, ai);
        }

        private void ShutdownComplete(AsyncInput ai)
        {
            ShutdownComplete();
        }
        #endregion

        #region IStatus Reporting Members
        /// <summary>
        /// The failure reason is not passed on. It becomes the same VA_FATAL_ERROR input as
        /// FatalError.
        /// </summary>
        public void SessionInitializeFailure( EngineInitFailure reason)
		{
			// The state machine handles this event...
            m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_FATAL_ERROR, null);
		}

		public void SessionInitializeFailure_A( EngineInitFailure nReason )
		{
			AsyncCaller.AsyncDel asyncCall = new AsyncCaller.AsyncDel( SessionInitializeFailure );
            AsyncInput ai = new AsyncInput( new object[] { nReason } );
			m_asyncCaller.AddInvocation( asyncCall, ai );
		}

		private void SessionInitializeFailure( AsyncInput ai )
		{
			SessionInitializeFailure( (EngineInitFailure)ai[ 0 ] );
		}


        /// <summary>
        /// infoText is not forwarded to the state machine.
        /// </summary>
        public void FatalError(string infoText)
        {
            m_stateMachine.AsyncStateInput((int)VAProgrammingEngineSM.VA_StateInput.VA_FATAL_ERROR, null);
        }

        public void FatalError_A(string infoText)
        {
            AsyncCaller.AsyncDel asyncCall = new AsyncCaller.AsyncDel(FatalError);
            AsyncInput ai = new AsyncInput(new object[] { infoText });
            m_asyncCaller.AddInvocation(asyncCall, ai);
        }

        private void FatalError(AsyncInput ai)
        {
            FatalError((string)ai[0]);
        }

		/// <summary>
		/// Of the display callbacks in this region, only AtomicProgress and AddNotification pass
		/// anything on. The bodies left empty take no action.
		/// </summary>
		public void StartWaitCursor()
		{
		}

		public void KillWaitCursor()
		{
		}

		public void OverallProgress( string strStatus, long lOverallValue, long lOverallMax ) 
		{
		}
		
		public void EnableAbortButton( bool enable)
		{
		}

		/// <summary>
		/// Forwards progress unchanged, and only when someone listens.
		/// </summary>
		public void AtomicProgress( string strStatus, long lValue, long lMax ) 
		{
            if (ProgressChanged != null)
                ProgressChanged(this, strStatus, lValue, lMax);
		}

		public void AdvanceOverall()
		{
		}

		public void AdvanceAtomic()
		{
		}

        public void AppFatalError(string strError)
        {
        }

        /// <summary>
        /// Split treats '\r' and '\n' as separate delimiters. "Head\r\nText" gives 3 parts ["Head",
        /// "", "Text"], so part 2 is sent. Two CRLF breaks give 5 parts, so part 4 is sent. Any
        /// other count sends the whole text.
        /// </summary>
        public void AddNotification(string strNote)
        {
            if (EventNotification != null)
            {
                char[] delimiterChars = { '\r', '\n' };
                string[] notificationSplit = strNote.Split(delimiterChars);
                switch (notificationSplit.Length)
                {
                    case 5:
                        EventNotification(this, notificationSplit[4]);
                        break;
                    case 3:
                        EventNotification(this, notificationSplit[2]);
                        break;
                    default:
                        EventNotification(this, strNote);
                        break;
                }
            }
        }

        public void ClearNotifications()
        {
        }

        public void RemoveNotification(string sToRemove)
        {
        }
        #endregion

        #region Fill Loader Engine initialization
        /// <summary>
        /// The protocol, engine and session are built in that order, each handed to the next. The
        /// session reports back to this object, and its initial FillScript is empty.
        /// </summary>
        void InitializeFillLoaderEngine()
        {
            IFillScript script = new FillScript();

            m_fillProtocol = new XGProtocol();
            m_fillEngine = new FillEngine(m_fillProtocol);
            m_progSession = new ProgrammingSession(this, m_fillEngine, script);
        }
        #endregion
        #region Static Files Methods
        /// <summary>
        /// Cuts at the last '.', so "C:\a\Alert.ILBC.sha2" gives "C:\a\Alert.ILBC". Null or empty
        /// input gives an empty string. A string with no dot makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        static string RemoveExtension(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return string.Empty;

            return filePath.Substring(0, filePath.LastIndexOf('.'));
        }

        /// <summary>
        /// Returns true only when a file existed and was deleted. Null, a missing file, or a thrown
        /// error returns false. PerformCleanup ignores the result.
        /// </summary>
        static bool DeleteFile(string path)
        {
            bool bRetVal = false;
            try
            {
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                    bRetVal = true;
                }
            } catch
            {
                bRetVal = false;
            }
            return bRetVal;
        }
        #endregion
        #region Resource Management
        #region Private Methods
        /// <summary>
        /// Example: assembly "Acme.Voice" gives the base name "Acme.Voice.VoiceResource". A name
        /// with no dot, such as "Voice", gives "Voice.VoiceResource".
        /// </summary>
        private ResourceManager CreateResourceManager()
        {
            string fullName = GetType().Assembly.GetName().Name;

            // Strip off the namespace portion :
            string baseName = fullName;
            int index = baseName.LastIndexOf(DOT_SEPARATOR);
            if (index != -1)
                baseName = baseName.Substring(index + 1);

            // Construct the resource name :
            baseName = fullName + DOT_SEPARATOR + baseName + RESOURCE_SUFFIX;

            ResourceManager manager = new ResourceManager(baseName, GetType().Assembly);
            return manager;
        }
        #endregion
        #endregion
        #region Temporary Folder Management
        /// <summary>
        /// Forgets the temporary directory used for this session.
        /// </summary>
        void CleanupTempDirectory()
        {
            // Only the field is reset. The folder stays on disk, and a tempPath that is not an
            // existing directory, such as a .VAC source path, is kept.
            if (!string.IsNullOrEmpty(tempPath) && Directory.Exists(tempPath))
            {
                tempPath = null;
            }
        }


        /// <summary>
        /// Creates a temporary directory for this session.
        /// </summary>
        void CreateTempPath()
        {
            CleanupTempDirectory();


            // GetTempFileName creates an empty file with a unique name. Deleting it and creating a
            // directory under that name gives a unique folder with a trailing separator.
            tempPath = Path.GetTempFileName();
            File.Delete(tempPath);
            tempPath = String.Concat(tempPath, Path.DirectorySeparatorChar);
            Directory.CreateDirectory(tempPath);
        }
        #endregion
        #region IDisposable Members



        /// <summary>
        /// Disposes the current instance of this object and releases its resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Performs the actual disposal of the current instance.
        /// </summary>
        /// <param name="disposing">Indicates whether the current instance should be disposed.</param>
        void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called :
            if (!disposed)
            {
                // The flag is set first, so a second Dispose call does nothing.
                disposed = true;
                if (disposing)
                {
                    // Perform cleanup
                    CleanupTempDirectory();

                    // Each disposed member is set to null, and m_currentScript is dropped too, so
                    // the engine can't reach them again after disposal.
                    if (null != m_asyncCaller)
                    {
                        m_asyncCaller.Dispose();
                        m_asyncCaller = null;
                    }

                    if (null != m_stateMachine)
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

                    m_currentScript = null;
                }
            }
        }

        #endregion

    }
}
