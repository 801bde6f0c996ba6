using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Jalvelin.SYRELIN.EventLog;

namespace CodeLoaderDll
{
    /// <summary>
    /// Loads a code file into a radio over its serial line and reads the radio's firmware versions.
    /// The dialogue, text lines ending in CR (stubs/RadioStandIn answers it):
    /// STATUS? gives STATUS=READY;DEVICE=id. VER? mode gives VER mode=version (NONE when absent).
    /// LOAD mode size crc version gives CommandResponse='ACK'; the code then follows at the fast rate
    /// in blocks of 1024 bytes, each acknowledged the same way, the last with "Download completed"
    /// once the radio's CRC-32 of the whole matches; the radio reports UPGRADE=DONE after installing it.
    /// </summary>
    public class CodeLoader
    {
        private const int BlockSize = 1024;
        private const int ResponseTimeoutSec = 15;
        private const int UpgradeTimeoutSec = 300;
        private const string DownloadCompleted = "Download completed";
        private const string UpgradeDone = "UPGRADE=DONE";

        // The code types that Read Ver asks the radio for, in this order.
        private static readonly CodeMode[] VersionModes =
        {
            CodeMode.CODE_MODE_BOOTAPP, CodeMode.CODE_MODE_BURNAPP, CodeMode.CODE_MODE_ECP, CodeMode.CODE_MODE_MCU,
            CodeMode.CODE_MODE_CAN_CH721, CodeMode.CODE_MODE_CAN_RHHC, CodeMode.CODE_MODE_VRM, CodeMode.CODE_MODE_VRB
        };

        public EvtSerialPortHandler portHandler;
        public CodeFileHandler codeHandler;
        public EventStream.EventStream feedbackPipe;
        public StatusForm StatusForm;
        public bool IsVerClick;
        public Thread queryVerT;
        // The licence type that the form worked out, for the audit record.
        public string LicenseType = "Unknown";

        protected CodeMode m_codeMode = CodeMode.CODE_MODE_NONE;

        private string m_portName;
        private string m_codePath;
        private volatile bool m_abort;
        private volatile bool m_verAbort;

        public event ProgrammingBegunEventHandler ProgrammingBegunEvent;
        public event ProgrammingDoneEventHandler ProgrammingDoneEvent;
        public event VerReadingBegunEventHandler VerReadingBegunEvent;
        public event VerReadingDoneEventHandler VerReadingDoneEvent;
        public event FirmVerDisplayUpdateEventHandler FirmVerDisplayUpdateEvent;

        public CodeLoader()
        {
            feedbackPipe = new EventStream.EventStream();
        }

        public CodeLoader(string port, string file)
            : this()
        {
            PortName = port;
            CodePath = file;
        }

        /// <summary>
        /// Each name gets a new port handler; the port opens on first use.
        /// </summary>
        public string PortName
        {
            get { return m_portName; }
            set
            {
                m_portName = value;
                portHandler = new EvtSerialPortHandler(value);
            }
        }

        /// <summary>
        /// Each path gets a new file handler, which reads the file's header at once.
        /// </summary>
        public string CodePath
        {
            get { return m_codePath; }
            set
            {
                m_codePath = value;
                codeHandler = new CodeFileHandler();
                if (!string.IsNullOrEmpty(value))
                {
                    codeHandler.InitCodeHeader(value);
                }
            }
        }

        /// <summary>
        /// Asks the radio for its status. On no answer the status window shows the error and the
        /// attempt is written to the audit log.
        /// </summary>
        public bool CheckRadioConnection(CodeMode mode)
        {
            m_codeMode = mode;
            string deviceId = QueryDeviceId();
            if (deviceId != null)
            {
                Report(string.Format("Radio on {0} is ready (device {1}).", PortName, deviceId), -1);
                return true;
            }

            Report(string.Format("The radio on {0} does not answer. Check that it is connected and switched on.", PortName), -1);
            ShowError();
            WriteAuditRecord(mode, false);
            return false;
        }

        /// <summary>
        /// Loads the code file into the radio. Raises ProgrammingBegunEvent first and
        /// ProgrammingDoneEvent on every exit; progress goes to feedbackPipe and the status window.
        /// A licenseId (given only when loading is restricted) is charged one load on success.
        /// </summary>
        public void LoadCode(CodeMode mode, bool waitForUpgrade, string licenseId)
        {
            m_codeMode = mode;
            m_abort = false;
            bool ok = false;

            if (ProgrammingBegunEvent != null)
            {
                ProgrammingBegunEvent(this, new ProgrammingBegunEventArgs(PortName));
            }

            try
            {
                ok = TransferCode(mode, waitForUpgrade);
                if (ok && !string.IsNullOrEmpty(licenseId))
                {
                    Jalvelin.TORLELIN.TorlelinClientComponent tcc = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
                    if (tcc != null)
                    {
                        tcc.DecrementLoadCode(licenseId);
                    }
                }
            }
            catch (Exception ex)
            {
                Report("Code load failed: " + ex.Message, -1);
            }
            finally
            {
                portHandler.ClosePort();
                WriteAuditRecord(mode, ok);
                if (!ok)
                {
                    ShowError();
                }
                RaiseProgrammingDone(ok);
            }
        }

        /// <summary>
        /// Raised on the status window's thread once the user confirms closing it: only signals the
        /// load to stop, and closing the port ends any wait for the radio.
        /// </summary>
        public void ProgrammingAbort(object sender, ProgrammingAbortEventArgs args)
        {
            m_abort = true;
            portHandler.ClosePort();
        }

        /// <summary>
        /// Reads every firmware version the radio reports, for FirmVerReadForm.
        /// </summary>
        public void QueryRadioForAllFirmwareVer()
        {
            m_verAbort = false;
            if (VerReadingBegunEvent != null)
            {
                VerReadingBegunEvent(this, new VerReadingBegunEventArgs(PortName));
            }

            string[] versions = QueryVersions();

            if (!m_verAbort && VerReadingDoneEvent != null)
            {
                try
                {
                    VerReadingDoneEvent(this, new VerReadingDoneEventArgs(versions != null));
                }
                catch (Exception)
                {
                    // The version window was closed meanwhile.
                }
            }
        }

        /// <summary>
        /// The radio's firmware versions as "type: version" lines, or null when it does not answer.
        /// </summary>
        public string[] QueryRadioForAllVerInfo()
        {
            m_verAbort = false;
            return QueryVersions();
        }

        /// <summary>
        /// Raised on the UI thread when the version window is closed during a read: only signals.
        /// </summary>
        public void VerReadAbort(object sender)
        {
            m_verAbort = true;
            portHandler.ClosePort();
        }

        public string GetHumanFriendlyModeString(CodeMode mode)
        {
            switch (mode)
            {
                case CodeMode.CODE_MODE_BURNAPP:
                    return "BurnApp";
                case CodeMode.CODE_MODE_MCU:
                    return "MCU";
                case CodeMode.CODE_MODE_CAN_CH721:
                    return "CH721/CH25 MainApp";
                case CodeMode.CODE_MODE_CAN_RHHC:
                    return "HHC-731 MainApp";
                case CodeMode.CODE_MODE_VRM:
                    return "VRM/OTP";
                case CodeMode.CODE_MODE_ECP:
                    return "ECP/XGP";
                case CodeMode.CODE_MODE_VRB:
                    return "VRB";
                case CodeMode.CODE_MODE_BOOTAPP:
                    return "BootApp";
                case CodeMode.CODE_MODE_NONE:
                    return "Unknown";
                default:
                    return string.Format("Unknown ({0})", (int)mode);
            }
        }

        private bool TransferCode(CodeMode mode, bool waitForUpgrade)
        {
            Report(string.Format("Checking the radio on {0}...", PortName), 1);
            string deviceId = QueryDeviceId();
            if (deviceId == null)
            {
                Report(string.Format("The radio on {0} does not answer.", PortName), -1);
                return false;
            }
            if (codeHandler == null || string.IsNullOrEmpty(m_codePath))
            {
                Report("No code file was chosen.", -1);
                return false;
            }

            LoadAppTextHandler loadApp = new LoadAppTextHandler();
            loadApp.PopulateTagMap();
            byte expectedTag = loadApp.GetExpectedTag(deviceId, mode);
            if (!loadApp.ValidateLoadCodeInputs(deviceId, mode, expectedTag))
            {
                Report(string.Format("This radio (device {0}) takes no {1} code.", deviceId, GetHumanFriendlyModeString(mode)), -1);
                return false;
            }
            if (!codeHandler.ValidateCode(expectedTag))
            {
                Report(string.Format("{0} is not {1} code for this radio (device {2}).", Path.GetFileName(m_codePath), GetHumanFriendlyModeString(mode), deviceId), -1);
                return false;
            }

            byte[] code = codeHandler.ReadCompressedCode();
            uint crc = new CrcChecker().Get32BitCrc(code, code.Length);
            if (!codeHandler.DoVerifyCodeHeader(m_codePath, expectedTag) || crc != codeHandler.GetHeaderCrcValue())
            {
                Report(string.Format("{0} is corrupt: its header or CRC does not check.", Path.GetFileName(m_codePath)), -1);
                return false;
            }

            string version = codeHandler.GetHeaderCodeVer().Replace(' ', '_');
            string reply = portHandler.SendCommandRtnResponse(string.Format("LOAD {0} {1} {2:X8} {3}", (int)mode, code.Length, crc, version == string.Empty ? "-" : version));
            if (!reply.Contains(Properties.Resources.SuccessString))
            {
                Report("The radio did not accept the download.", -1);
                return false;
            }

            portHandler.SetSerialPortBaudRate(true);
            int sent = 0;
            while (sent < code.Length)
            {
                if (m_abort)
                {
                    return false;
                }
                byte[] block = new byte[Math.Min(BlockSize, code.Length - sent)];
                Array.Copy(code, sent, block, 0, block.Length);
                portHandler.WriteBuffer(block, false);
                sent += block.Length;

                string expected = sent < code.Length ? Properties.Resources.SuccessString : DownloadCompleted;
                if (m_abort || !portHandler.WaitForKnownReturnString(expected, ResponseTimeoutSec))
                {
                    Report(string.Format("The radio did not acknowledge the code ({0} of {1} bytes sent).", sent, code.Length), -1);
                    return false;
                }
                Report(string.Format("Loading {0}: {1} of {2} bytes", GetHumanFriendlyModeString(mode), sent, code.Length), 5 + 90 * sent / code.Length);
            }
            portHandler.SetSerialPortBaudRate(false);

            if (waitForUpgrade)
            {
                Report("Code sent; waiting for the radio to finish the upgrade...", 0);
                if (m_abort || !portHandler.WaitForKnownReturnString(UpgradeDone, UpgradeTimeoutSec, StatusForm))
                {
                    Report("The radio did not report the upgrade as finished.", -1);
                    return false;
                }
            }

            Report(string.Format("{0}: {1} {2} ({3} bytes, CRC {4:X8}) loaded into the radio on {5}.", DownloadCompleted, GetHumanFriendlyModeString(mode), version, code.Length, crc, PortName), 100);
            return true;
        }

        /// <summary>
        /// The device id from the radio's status reply, or null when it does not answer as ready.
        /// </summary>
        private string QueryDeviceId()
        {
            const string key = "DEVICE=";
            string reply = portHandler.SendCommandRtnResponse("STATUS?", true);
            int at = reply.IndexOf(key);
            if (!reply.Contains("STATUS=READY") || at < 0)
            {
                return null;
            }
            return reply.Substring(at + key.Length).Split('\r', ';')[0].Trim();
        }

        private string[] QueryVersions()
        {
            List<string> lines = new List<string>();
            StringBuilder text = new StringBuilder();
            try
            {
                for (int i = 0; i < VersionModes.Length; i++)
                {
                    if (m_verAbort)
                    {
                        return null;
                    }
                    string prefix = string.Format("VER {0}=", (int)VersionModes[i]);
                    string reply = portHandler.SendCommandRtnResponse("VER? " + (int)VersionModes[i]);
                    int at = reply.IndexOf(prefix);
                    if (at < 0)
                    {
                        UpdateVersionDisplay(string.Format("The radio on {0} does not answer.", PortName), 0);
                        return null;
                    }
                    string ver = reply.Substring(at + prefix.Length).Split('\r')[0].Trim();
                    if (ver != "NONE")
                    {
                        string line = string.Format("{0}: {1}", GetHumanFriendlyModeString(VersionModes[i]), ver);
                        lines.Add(line);
                        text.Append(line + "\r\n");
                    }
                    UpdateVersionDisplay(text.ToString(), (short)((i + 1) * 100 / VersionModes.Length));
                }
                if (lines.Count == 0)
                {
                    UpdateVersionDisplay("The radio reports no firmware versions.", 0);
                }
                return lines.ToArray();
            }
            finally
            {
                portHandler.ClosePort();
            }
        }

        private void UpdateVersionDisplay(string message, short percent)
        {
            if (!m_verAbort && FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(message, percent));
            }
        }

        /// <summary>
        /// Text to the feedback pipe and, for a percent of 0 or more, the status window's bar. After
        /// an abort the status window is closed and is no longer written to.
        /// </summary>
        private void Report(string text, int percent)
        {
            if (m_abort)
            {
                return;
            }
            if (feedbackPipe != null)
            {
                feedbackPipe.Write(text);
            }
            if (StatusForm != null && percent >= 0)
            {
                StatusForm.UpdateProgressBar(percent);
            }
        }

        private void ShowError()
        {
            if (StatusForm == null || m_abort)
            {
                return;
            }
            if (StatusForm.InvokeRequired)
            {
                StatusForm.Invoke(new MethodInvoker(delegate { StatusForm.ToggleErrorView(true); }));
            }
            else
            {
                StatusForm.ToggleErrorView(true);
            }
        }

        private void RaiseProgrammingDone(bool ok)
        {
            if (ProgrammingDoneEvent == null)
            {
                return;
            }
            foreach (ProgrammingDoneEventHandler handler in ProgrammingDoneEvent.GetInvocationList())
            {
                // A status window closed by an abort is not told; every other listener is.
                if (m_abort && handler.Target == StatusForm)
                {
                    continue;
                }
                handler(this, new ProgrammingDoneEventArgs(ok));
            }
        }

        /// <summary>
        /// One audit record per load attempt, through the event log (010).
        /// </summary>
        private void WriteAuditRecord(CodeMode mode, bool ok)
        {
            EventViewerLog evtLogger = new EventViewerLog();
            if (evtLogger.LoggerData == null)
            {
                return;
            }
            evtLogger.LoggerData.Title = "Radio code (firmware) was loaded";
            evtLogger.LoggerData.RadioConnection = PortName;
            evtLogger.LoggerData.Action = "Load Code";
            evtLogger.LoggerData.ActionParameters.Add("Code Type:  " + GetHumanFriendlyModeString(mode) + " FileName: " + Path.GetFileName(m_codePath));
            evtLogger.LoggerData.Result = ok ? "Completed" : "Not completed";
            // Loads run only behind the form's licence check; a completed load had the radio answering.
            evtLogger.LoggerData.TORLELINLicenseType = LicenseType;
            evtLogger.LoggerData.TORLELINValidation = "Success";
            evtLogger.LoggerData.RadioConnectionStatus = ok ? "Success" : "Failed";
            evtLogger.WriteSYRELINDataToEventLog(EventLogEntryType.Information, TestMessages.Category.None, TestMessages.EventMessageIds.RDOLoad);
            evtLogger.Close();
        }
    }
}
