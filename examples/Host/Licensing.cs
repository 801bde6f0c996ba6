/*
 * Registers two dialog jobs. licenseinfo prints the licences the licence manager reports, then
 * shows the licence dialog modally. p25overrides turns each argument into a system entry of the
 * override dialog, shows it, and after it closes prints every system's IDs with its override unit
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Jalvelin.TORLELIN;
using TORLELINComponent;

namespace Host
{
    static partial class Program
    {
        static partial void AddLicensingJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            // Host.exe licenseinfo: the licence information dialog, as the main application opens it.
            jobs["licenseinfo"] = args =>
            {
                // An empty list prints "licences: none"; otherwise the count is printed, then one
                // line per licence.
                IList<ITorlelinLicense> licenses = new TorlelinLicenseManagerFactory().CreateLicenseManager().GetLicenses();
                Console.WriteLine(licenses.Count == 0 ? "licences: none" : "licences: " + licenses.Count);
                foreach (ITorlelinLicense license in licenses)
                {
                    Console.WriteLine("  {0} {1} {2}", license.Id, license.Name, license.Type);
                }
                using (TORLELINLicenseInfo dialog = new TORLELINLicenseInfo())
                {
                    dialog.IsLaunchingFromPM = false;
                    Console.WriteLine("dialog: " + dialog.ShowDialog());
                }
                return 0;
            };

            // Host.exe p25overrides WACN:SYSID[:UNITID] ...: the P25 unit-id override dialog for these systems.
            jobs["p25overrides"] = args =>
            {
                using (P25TrkSysOverrides dialog = new P25TrkSysOverrides())
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        // A WACN that is not hex, or a third part that is not a decimal number,
                        // ends the job with the usage line and exit code 2. The system ID is
                        // passed on as text without parsing, and parts after the third are
                        // ignored. For example, "BEE00:1A1:1234" gives WACN 0xBEE00 and unit 1234,
                        // while "BEE00:1A1" gives unit 0.
                        string[] parts = args[i].Split(':');
                        uint unitId = 0, wacn;
                        if (parts.Length < 2 || !uint.TryParse(parts[0], NumberStyles.HexNumber, null, out wacn)
                            || parts.Length > 2 && !uint.TryParse(parts[2], out unitId))
                            return Usage("p25overrides WACN:SYSID[:UNITID] ... (hex WACN and system ID, decimal unit ID)");
                        // Systems are named by position, so the first argument becomes "System 1".
                        dialog.AddSystem("System " + (i + 1), parts[0], parts[1], unitId, 0, parts[0], parts[1]);
                    }
                    Console.WriteLine("dialog: " + dialog.ShowDialog());
                    // The systems are printed however the dialog closed.
                    for (int i = 0; i < dialog.GetSystemsCount(); i++)
                    {
                        Console.WriteLine("{0} {1}:{2} unit {3} override {4}", dialog.GetSystemNameAt(i), dialog.GetWACNIDAt(i),
                            dialog.GetSystemIDAt(i), dialog.GetUnitIDAt(i), dialog.GetOverrideUnitIDAt(i));
                    }
                }
                return 0;
            };
        }
    }
}
