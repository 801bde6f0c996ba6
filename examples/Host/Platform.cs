using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using UnityPlatformScreens;

namespace Host
{
    static partial class Program
    {
        // Platform screens (024): open the dialog on the platformConfig XML of FILE, then print how
        // it closed and the XML as it stands.
        static partial void AddPlatformJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            jobs["bluetooth"] = args => ShowPlatform(new BluetoothSettings(File.ReadAllText(args[0])));
            jobs["gps"] = args => ShowPlatform(new GPS_Settings(File.ReadAllText(args[0]),
                args.Length > 1 && args[1] == "mobile"));
        }

        static int ShowPlatform(TorteMex.TALMENEX.SYRELIN.HelpFormBase.UnityPlatformDataForm form)
        {
            DialogResult result = form.ShowDialog();
            Console.WriteLine(result);
            Console.WriteLine(form.PlatformData);
            return result == DialogResult.OK ? 0 : 1;
        }
    }
}
