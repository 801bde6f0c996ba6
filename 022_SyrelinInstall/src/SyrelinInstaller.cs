/*
 * Runs as a setup custom-action installer whose Install step moves an older product's data into a
 * new application-data layout. It first re-registers a COM configuration extension assembly, found
 * through a legacy ini file in the Windows folder. When a path parameter is supplied, it then
 * creates the new data folder, widens its access rights, moves the config XML there, copies two
 * license files, and sets a boot loader attribute in the XML. Failures inside the guarded steps
 * are logged through WriteEntry to the event log rather than thrown. Install ends by deleting old
 * shell DDE registry settings through reg.exe, while Commit, Rollback and Uninstall only defer to
 * the base class.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using System.Configuration.Install;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Security;
using Microsoft.Win32;


namespace SyrelinInstall
{
    /// <summary>
    /// Marked with RunInstaller(true) so that installer tooling such as InstallUtil or setup custom
    /// actions finds and instantiates this class through reflection.
    /// </summary>
    [RunInstaller(true)]
    public class SyrelinInstaller : Installer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // Standard dispose pattern: managed components are released only on an explicit
            // Dispose, not when called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion


        /// <summary>
        /// The constructor only builds the designer container; all real work happens in Install
        /// when the installer framework calls it.
        /// </summary>
        public SyrelinInstaller()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>Sends information (status) to Event Viewer.</summary>      
        private static void WriteEntry(string message, EventLogEntryType type)
        {
            // Writes under the fixed source name, which the event log may have to create on first
            // use; that step can fail while an installer runs, so it is wrapped.
            try
            {
                // Only Win32Exception is swallowed here; any other exception type from the event
                // log call still propagates to the caller.
                EventLog.WriteEntry("SYRELIN Installer", message, type);
            }
            catch (Win32Exception)
            {
                // During some installations there can be a problem creating the 
                // event log entry and an exception may be generated.
            }
        }

        /// <summary>Give user access to directory</summary>
        private static void InstallUpdateDirectory(string directory)
        {
            // Any failure in reading or writing the ACL is logged and ignored, so Install carries
            // on with the folder's existing permissions.
            try
            {
                // Selecting the Windows principal policy makes Thread.CurrentPrincipal a
                // WindowsPrincipal for the account running the installer; the two casts below
                // depend on this.
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                WindowsPrincipal pricipal = (WindowsPrincipal)Thread.CurrentPrincipal;
                WindowsIdentity identity = (WindowsIdentity)pricipal.Identity;

                var directoryInfo = new DirectoryInfo(directory);
                // Loads the folder's current ACL; the edits below change only this in-memory copy
                // until SetAccessControl writes it back.
                DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();
                // Makes the installing account the owner of the folder; setting an owner can need
                // elevated rights and would land in the catch below if refused.
                directorySecurity.SetOwner(identity.User);

                // Add Everyone rights
                var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                // ContainerInherit plus ObjectInherit with InheritOnly means the Everyone rule is
                // inherited by subfolders and files created inside, but is not applied to the
                // directory object itself.
                directorySecurity.AddAccessRule(new FileSystemAccessRule(
                    everyone, FileSystemRights.CreateFiles | FileSystemRights.Modify |
                    FileSystemRights.Read | FileSystemRights.DeleteSubdirectoriesAndFiles, InheritanceFlags.ContainerInherit |
                    InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));

                // Persists owner and rule changes in one write; skipping this call would leave the
                // folder's permissions untouched.
                directoryInfo.SetAccessControl(directorySecurity);
            }
            catch (Exception ex)
            {
                // The log text is the directory, a newline, then the full exception text including
                // its stack trace.
                WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to set access rights on {0}:{1}{2}",
                    directory, Environment.NewLine, ex),
                    EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// When overridden in a derived class, performs the actual work of committing
        /// an installation.
        /// </summary>
        /// <param name="savedState">An <see cref="System.Collections.IDictionary"></see> that contains the state of the computer after the installation was complete.</param>
        public override void Commit(IDictionary savedState)
        {
            // No custom commit work; the base class runs Commit on any child installers and raises
            // the commit events.
            base.Commit (savedState);
        }

        /// <summary>
        /// Performs the installation and migrates configuration and license files.
        /// </summary>
        /// <param name="stateSaver">An <see cref="T:System.Collections.IDictionary"></see> used to save information needed to perform a commit, rollback, or uninstall operation.</param>
        public override void Install(IDictionary stateSaver)
        {
            // Base work runs first, so child installers finish before the migration below starts.
            base.Install(stateSaver);
            // When no installer context was supplied, one is built from the process command line
            // so that Context.Parameters can still be queried below.
            if (Context == null) Context = new InstallContext(null, Environment.GetCommandLineArgs());

		    // Only SecurityException is caught at this level; other exceptions, for example from
		    // CreateDirectory, leave Install, and the DDE cleanup at the end is then skipped.
		    try
		    {
                // Re-register the configuration extension of the legacy radio manager found via its EDACS4.ini file
                string iniFilename = Environment.GetEnvironmentVariable("SystemRoot") + @"\EDACS4.ini";
			    // The whole re-registration block runs only when the legacy ini file exists under
			    // SystemRoot.
			    if (File.Exists(iniFilename))
			    {
				    // Stays null if reading fails, which skips the scan below and leaves the
				    // assembly path null.
				    string[] lines = null;
				    try
				    {
					    lines = File.ReadAllLines(iniFilename);
				    }
				    catch (Exception ex)
				    {
					    WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to open EDACS4.ini file:{0}{1}", 
						    Environment.NewLine, ex), 
						    EventLogEntryType.Error);
				    }
                
				    // Remains null unless an Executable entry points to an existing file; a null
				    // here skips both unregister and register.
				    string privonexEasms = null;
				    if (lines != null)
				    {
					    foreach (string line in lines)
					    {
						    // Matches only lines that start with the key, ignoring case.
						    if (line.IndexOf("Executable=", StringComparison.InvariantCultureIgnoreCase)==0)
						    {
							    // Removes the 11 characters of "Executable="; for example
							    // "Executable=C:\App\run.exe" yields "C:\App\run.exe", and the
							    // assembly path becomes "C:\App\Macom.Easms.dll".
							    string executable = line.Substring(11);
							    if (File.Exists(executable))
							    {
								    privonexEasms = Path.GetDirectoryName(executable) + @"\Macom.Easms.dll";
							    }
							    // Stops at the first Executable line even when its file is
							    // missing, so later Executable lines are never considered.
							    break;
						    }
					    }
				    }
                
                    // RegAsm is looked up in the 32-bit v4.0.30319 framework folder under
                    // SystemRoot; if it is missing, both registration steps are skipped and a
                    // warning is logged.
                    string regasm = Environment.GetEnvironmentVariable("SystemRoot") + @"\Microsoft.NET\Framework\v4.0.30319\RegAsm.exe";
				    if (File.Exists(regasm))
				    {
                        // Unregister old PRIVONEX configuration extension
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\CLSID\{B887BBC9-B3B2-4675-9F4A-27FC1963B5A1}\InprocServer32\1.0.0.0");
                        // Unregistering happens only when the CLSID key exists, but registering
                        // below runs whether or not it existed.
                        if (key != null)
                        {
                            if (privonexEasms != null && File.Exists(privonexEasms))
                            {
                                // The path is wrapped in quotes so folders containing spaces reach
                                // RegAsm as a single argument.
                                ProcessStartInfo regAsmDeregister = new ProcessStartInfo(regasm, "/unregister \"" + privonexEasms + "\"")
	    		                {
	    			                WindowStyle = ProcessWindowStyle.Hidden
	    		                };

	    		                try
	    		                {
		    		                Process regDeregisterProcess = Process.Start(regAsmDeregister);
		    		                // Waits so that unregistration completes before the register
		    		                // call below starts; RegAsm's exit code is not checked.
		    		                regDeregisterProcess.WaitForExit();
	    		                }
	    		                catch (Exception ex)
	    		                {
		    		                WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to unregister Privonex.Easms:{0}{1}", Environment.NewLine, ex), 
			    		                EventLogEntryType.Error);
	    		                }
                            }
                            // Closes the key handle after use.
                            key.Close();
                        }

                        // Register replacement configuration extension
                        if (privonexEasms != null && File.Exists(privonexEasms))
                        {
                            // Registers the assembly found next to the legacy executable, so the
                            // COM registration points at that copy.
                            ProcessStartInfo regAsmRegister = new ProcessStartInfo(regasm, "/register \"" + privonexEasms + "\"")
                            {
                                WindowStyle = ProcessWindowStyle.Hidden
                            };

                            try
                            {
                                Process regRegisterProcess = Process.Start(regAsmRegister);
                                // Blocks until RegAsm exits so the file migration below starts
                                // only after registration has finished.
                                regRegisterProcess.WaitForExit();
                            }
                            catch (Exception ex)
                            {
                                WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to register Privonex.Easms:{0}{1}", Environment.NewLine, ex),
                                    EventLogEntryType.Error);
                            }
                        }
				    }
				    else
				    {
					    WriteEntry(@"RegAsm for .NET Framework 2.0 not found.", EventLogEntryType.Warning);
				    }
			    }

                #region Actions for SyrelinSetup AkA SyrelinInstall.exe Rewrite

                // Everything below needs the "path" parameter, the install folder, from the
                // installer context; without it only an informational entry is logged.
                if (Context.Parameters.ContainsKey("path"))
                {
                    #region Define Paths

                    // The file name is appended directly, so the value must end with a separator,
                    // for example "C:\Prog\App\" gives "C:\Prog\App\RadPersMgr.xml".
                    string sourcepath = Context.Parameters["path"];
                    string xmlSource = sourcepath + @"RadPersMgr.xml";

                    string privonexAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\MA-COM\";
                    string jalvelinAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Jalvelin\";
                    string syrelinFolderPath = jalvelinAppDataPath + @"SYRELIN\";

                    // This resolves to the same folder as syrelinFolderPath, so the license
                    // destination below sits in the new SYRELIN subfolder.
                    string oldSyrelinAppdataPath = jalvelinAppDataPath + @"SYRELIN\";
                    string oldXmlPath = privonexAppDataPath + @"RadPersMgr\RadPersMgr.xml";
                    string xmlDest = syrelinFolderPath + @"RadPersMgr.xml";

                    string jalvelinLicenseDest = oldSyrelinAppdataPath + @"ProGrammer.dlsc";
                    string oldProgrammerDataPath = privonexAppDataPath + @"ProGrammer\";
                    string oldLicensePath = oldProgrammerDataPath + @"ProGrammer.dlsc";

                    // Unlike the other license, the SOM license goes to the root of the new data
                    // folder, not the SYRELIN subfolder.
                    string jalvelinSomLicenseDest = jalvelinAppDataPath + @"SyrelinSom.dlsc";
                    string privonexSomLicense = "SyrelinSom.dlsc";
                    string oldSomSyrelinAppdataPath = privonexAppDataPath + @"SYRELIN\";
                    string oldSomLicensePath = oldSomSyrelinAppdataPath + privonexSomLicense;

                    #endregion

                    #region Make Jalvelin Folders if not already there, make them with admin priviledges

                    // CreateDirectory also creates the missing parent folder, so both levels exist
                    // before permissions are set.
                    if (!Directory.Exists(jalvelinAppDataPath + @"SYRELIN"))
                        Directory.CreateDirectory(jalvelinAppDataPath + @"SYRELIN");

                    // Permissions are set on the parent folder, and its inherit-only rule flows to
                    // the SYRELIN subfolder and the files moved in below.
                    InstallUpdateDirectory(jalvelinAppDataPath);

                    #endregion

                    #region XML

                    // Migration happens only when no config exists at the destination; File.Move
                    // would throw if the target already existed, and an existing config is never
                    // replaced.
                    if (!File.Exists(xmlDest))
                    {
                        try
                        {
                            // The legacy application-data copy takes priority over the copy
                            // shipped in the install folder; if neither exists, nothing is moved.
                            if (File.Exists(oldXmlPath))
                            {
                                File.Move(oldXmlPath, xmlDest);

                                // Checks that the move actually took the source away before
                                // reporting success.
                                if (File.Exists(oldXmlPath))
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unexpected. \n\nXML file should not exist in PRIVONEX Application Data folder"),
                                    EventLogEntryType.Error);
                                }
                                else
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "XML file successfully moved from PRIVONEX Application Data folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Information);
                                    // Attributes are cleared only on the migrated legacy file so
                                    // that it can be edited and saved below; the file taken from
                                    // the install folder keeps its attributes.
                                    File.SetAttributes(xmlDest, FileAttributes.Normal); // Remove Hidden/Readonly attributes
                                }
                            }
                            else if (File.Exists(xmlSource))
                            {
                                File.Move(xmlSource, xmlDest);

                                if (File.Exists(xmlSource))
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unexpected. \n\nXML file should not exist in Install folder"),
                                    EventLogEntryType.Error);
                                }
                                else
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "XML file successfully moved from Install folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Information);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteEntry(String.Format(CultureInfo.InvariantCulture, 
						        "Unable to move XML config file :{0}{1}",
						        Environment.NewLine, ex),
						        EventLogEntryType.Error);
                        }
                    }

                    #endregion

                    #region License

                    // Copied rather than moved, so the legacy license stays in place; the
                    // existence check avoids File.Copy throwing on an existing destination.
                    if (!File.Exists(jalvelinLicenseDest))
                    {
                        if (File.Exists(oldLicensePath))
                        {
                            try
                            {
                                File.Copy(oldLicensePath, jalvelinLicenseDest);

                                // Checks that the destination now exists before logging success.
                                if (File.Exists(jalvelinLicenseDest))
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "License file successfully copied from PRIVONEX Application Data folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Information);
                                }
                                else
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unable to copy license file from PRIVONEX Application Data folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unable to copy license file :{0}{1}",
                                    Environment.NewLine, ex),
                                    EventLogEntryType.Error);
                            }
                        }
                    }

                    // Same copy-if-absent rule as the license above, applied to the SOM license.
                    if (!File.Exists(jalvelinSomLicenseDest))
                    {
                        if (File.Exists(oldSomLicensePath))
                        {
                            try
                            {
                                File.Copy(oldSomLicensePath, jalvelinSomLicenseDest);

                                if (File.Exists(jalvelinSomLicenseDest))
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "SOM License file successfully copied from PRIVONEX Application Data folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Information);
                                }
                                else
                                {
                                    WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unable to copy SOM license file from PRIVONEX Application Data folder to Jalvelin Application Data folder"),
                                    EventLogEntryType.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                    "Unable to copy SOM license file :{0}{1}",
                                    Environment.NewLine, ex),
                                    EventLogEntryType.Error);
                            }
                        }
                    }

                    #endregion


                    #region XmlSettings Update

                    // Runs whether or not the file was just migrated, so an existing config is
                    // also updated on every install.
                    if (File.Exists(xmlDest))
                    {
                        // A null XmlResolver stops external DTDs or entities referenced by the
                        // file from being fetched; with whitespace not preserved, Save rewrites
                        // the file's formatting.
                        XmlDocument cfg = new XmlDocument
                        {
                            PreserveWhitespace = false,
                            XmlResolver = null
                        };

                        try
                        {
                            // Only XmlException is caught below; I/O or access errors from Load or
                            // Save propagate out of Install.
                            cfg.Load(xmlDest);

                            XmlElement commSettingsElm = cfg.SelectSingleNode(@"/RadPersMgr/CommSettings") as XmlElement;

                            if (commSettingsElm != null)
                            {
                                // Overwrites or adds the boot loader attribute on the CommSettings
                                // element; nothing is saved when that element is absent.
                                commSettingsElm.SetAttribute("JaguarBootLoader", "R0P08B05.BIN");
                                cfg.Save(xmlDest);
                            }
                            else
                            {
                                WriteEntry("Unable to find CommSettings element in SYRELIN Config File.", EventLogEntryType.Error);
                            }
                        }
                        catch (XmlException ex)
                        {
                            WriteEntry(String.Format(CultureInfo.InvariantCulture,
                                   "Issue with XML file :{0}{1}",
                                   Environment.NewLine, ex),
                                   EventLogEntryType.Error);
                        }
                    }

                    #endregion
                }
                else
                {
                    WriteEntry("DP_TargetDir not found.", EventLogEntryType.Information);
                }
                #endregion
		    }
		    catch (SecurityException ex)
		    {
			    // The message blames environment variables, but any SecurityException raised
			    // anywhere in the guarded block lands here.
			    WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to access environment variables due to lack of permissions :{0}{1}", 
				    Environment.NewLine, ex), 
				    EventLogEntryType.Error);
		    }

            // Remove old DDE settings for radio personality files so that SYRELIN takes priority in opening these file types
            CleanupOldRegDdeSettings();
        }

        /// <summary>
        /// Reverts changes made by Install() to the original condition, after installation failed.
        /// </summary>
        /// <param name="savedState">An <see cref="T:System.Collections.IDictionary"></see> that contains the state of the computer after the installation was complete.</param>
        public override void Rollback(IDictionary savedState)
        {
            // No custom rollback; the migrated files, registry changes and permissions are not
            // undone here.
            base.Rollback (savedState);
        }

        /// <summary>
        /// Removes installed files.
        /// </summary>
        /// <param name="savedState">An <see cref="T:System.Collections.IDictionary"></see> that contains the saved information that the installation created.</param>
        public override void Uninstall(IDictionary savedState)
        {
            // No custom uninstall; data copied into the new folder stays on disk.
            base.Uninstall (savedState);
        }

        /// <summary>
        /// Removes the DDE open settings for radio personality files using reg.exe, one deletion
        /// per pass; reg.exe is used rather than the Registry API for these deletions.
        /// </summary>
        private void CleanupOldRegDdeSettings()
        {
            // The doubled quotes put literal quote marks in the key path, so reg.exe gets the path
            // containing spaces as one argument.
            const string kDdeSettingConfigDesc = @"""HKCR\Radio Personality File\shell\open\ddeexec""";
            const string kDdeSettingConfigCmd = @"""HKCR\Radio Personality File\shell\open\command""";

            string cmdShell = Environment.GetEnvironmentVariable("SystemRoot") + @"\system32\reg.exe";

            // If reg.exe is absent, nothing is deleted and nothing is logged.
            if (File.Exists(cmdShell))
            {
                // Two passes: with passes 2 the ddeexec key is deleted entirely, and with passes 1
                // only the "command" value under the command key is removed.
                int passes = 2;
                do
                {
                    ProcessStartInfo cmdStartInfo;
                    if (passes > 1)
                    {
                        cmdStartInfo = new ProcessStartInfo(cmdShell, "DELETE " + kDdeSettingConfigDesc + " /f");
                    }
                    else
                    {
                        cmdStartInfo = new ProcessStartInfo(cmdShell, "DELETE " + kDdeSettingConfigCmd + " /v command /f");
                    }
                    cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Decremented before running, so the log messages below map passes greater
                    // than 0 to the ddeexec key (first pass) and 0 to the command key (second
                    // pass).
                    passes--;

                    int exitCode = -1;
                    Process cmdProcess = null;
                    try
                    {
                        // A failed start leaves cmdProcess null, which skips the exit-code check
                        // in finally.
                        cmdProcess = Process.Start(cmdStartInfo);
                        cmdProcess.WaitForExit();
                    }
                    catch (Exception ex)
                    {
                        WriteEntry(String.Format(CultureInfo.InvariantCulture, "Unable to remove {0} from Registry. {1}{2}",
                            passes > 0 ? kDdeSettingConfigDesc : kDdeSettingConfigCmd, Environment.NewLine, ex),
                            EventLogEntryType.Error);
                    }
                    finally
                    {
                        if (cmdProcess != null)
                        {
                            // A non-zero exit, for example when the key or value is already
                            // absent, produces only a warning; the loop still continues to the
                            // next pass.
                            exitCode = cmdProcess.ExitCode;
                            cmdProcess.Close();
                            if (exitCode != 0)
                            {
                                WriteEntry(String.Format(CultureInfo.InvariantCulture, "Registry removal for {0} was unsuccessful.",
                                    passes > 0 ? kDdeSettingConfigDesc : kDdeSettingConfigCmd),
                                    EventLogEntryType.Warning);
                            }
                        }
                    }
                } while (passes > 0);
            }
        }
    }
}
