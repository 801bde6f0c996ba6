using System;
using System.Configuration.Install;
using System.Collections;
using System.ComponentModel;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.AccessControl;

namespace SecurityDevice
{
    /// <summary>
    /// The GemPlus GemCore (SSK) Installer class.
    /// </summary>
    // ** The RunInstallerAttribute must be set to true in order for the 
    //    customer action to execute.
    [RunInstaller(true)]
    public class GemPlusInstaller : Installer
    {
        // Required designer variable.
        /// <summary>
        /// Container for designer initialization information.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public GemPlusInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        /// <param name="disposing">Dispose of resources if true.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
                    components.Dispose();

            base.Dispose(disposing);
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
        /// Override of the Install method.
        /// </summary>
        /// <param name="stateSaver">The saved state before the Install method.</param>
        public override void Install(IDictionary stateSaver)
        {
            // The base installer runs first so its own install steps and saved state are in place
            // before the registry and driver steps below.
            base.Install(stateSaver);
            if (Context == null) Context = new InstallContext(null, Environment.GetCommandLineArgs());
            // Update the registry with the smart card.
            try
            {
                // Check if the needed key is already in Cryptography Add-on section
                RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography\\Calais\\SmartCards\\SSK Device", true);
                // OpenSubKey returns null when the key does not exist, so creation is the fallback
                // rather than an error.
                if (key == null)
                {
                    // Not there yet, so create it.
                    key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Cryptography\\Calais\\SmartCards\\SSK Device");
                }
                // Now set the ATR and ATR Mask.
                if (key != null)
                {
                    // The card is matched by comparing its ATR with this byte pattern under the
                    // mask below; both values are written as binary.
                    key.SetValue("ATR", new byte[] 
					{0x3B, 0xD7, 0x13, 0x00, 0x40, 0x3A, 0x73, 0x73, 0x6b, 0x63, 0x61, 0x72, 0x64}); 

                    // The mask must be the same length as the ATR. With every byte set to 0xFF,
                    // every byte of the ATR has to match exactly.
                    key.SetValue("ATRMask", 
						new byte[] {0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 
									0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF});
                }
                else
                {
                    // CreateSubKey can also return null, and here that is reported the same way as
                    // a permission failure.
                    throw new InstallException("Permission required to add items to the registry!");
                }
                
                // Clean up.
                if (key != null)
                    key.Close();
            }
            catch(System.Security.SecurityException )
            {
                // A SecurityException from the registry calls is rethrown as an InstallException,
                // so the installer reports it as an install failure rather than as a raw
                // exception.
                throw new InstallException("Permission required to add items to the registry!");
            }
            

            // Install the GemPlus SSK.
            // Get the path of the driver installer from the context.
            string installDir = this.Context.Parameters["path"];
            // An empty value is rejected the same way as a missing one. The value is used as a
            // prefix with no separator added, so it must already end in a backslash.
            if ((installDir == null) || (installDir.Length == 0))
            {
                // The driver installer was not specified.
                throw new InstallException("GemPlus driver directory not specified!");
            }

            // Append the drivers directory name.
            installDir += "GemPlus\\";

            // Create the proces info (our installer).
            ProcessStartInfo PInfo = 
						new ProcessStartInfo(installDir + "setup.exe", "/silent");
            // The driver setup runs with no window to go with its "/silent" argument.
            PInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // Start the process.
            try
            {
                // The process is waited on, and a non-zero exit code is reported as a failure.
                using (Process setup = Process.Start(PInfo))
                {
                    setup.WaitForExit();
                    if (setup.ExitCode != 0)
                        throw new InstallException("GemPlus driver installation failed.");
                }
            }
            catch(SystemException)
            {                           
                // Start failures, such as a missing setup.exe, and a failing exit code both reach
                // this handler.
                throw new InstallException("GemPlus driver installation failed.");
            }
        }
    }
}
