using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VoiceAnnunciation;
using VoiceAnnunciationUtilities;

namespace Host
{
    static partial class Program
    {
        static partial void AddVoiceJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            // vaconfig [FILE.VAC]: prints the file's check and clip list, opens the configuration
            // form, then prints each .VAC in the audio data folder.
            jobs["vaconfig"] = args =>
            {
                if (args.Length > 0)
                {
                    PrintVac(args[0]);
                }
                Application.Run(new VoiceAnnunciationConfiguration());
                foreach (string vac in Directory.GetFiles(CommonUtils.GetDefaultAudioDirectory(), "*.VAC"))
                {
                    PrintVac(vac);
                }
                return 0;
            };

            // vamanage: opens the management form. With XG_RADIO_DIR set, the USB radio stand-in
            // keeping its files in that folder is plugged in first; OMAP_RADIO_DIR is the flash
            // folder of the OMAP radio stand-in on the serial ports. Prints both folders after.
            jobs["vamanage"] = args =>
            {
                string radioDir = Environment.GetEnvironmentVariable("XG_RADIO_DIR");
                if (!string.IsNullOrEmpty(radioDir))
                {
                    XgRadio.XgRadioDevice.Attach(radioDir, false);
                }
                Application.Run(new VoiceAnnunciationManagement());
                foreach (string dir in new[] { string.IsNullOrEmpty(radioDir) ? null : Path.Combine(radioDir, "voice"), Environment.GetEnvironmentVariable("OMAP_RADIO_DIR") })
                {
                    if (dir != null && Directory.Exists(dir))
                    {
                        Console.WriteLine(dir + ": " + string.Join(" ", Directory.GetFiles(dir).Select(Path.GetFileName)));
                    }
                }
                return 0;
            };
        }

        static void PrintVac(string path)
        {
            Console.WriteLine(path + ": CRC " + (CommonUtils.ValidateCRCValueFromAudioConfig(path) ? "valid" : "invalid"));
            using (FileParser parser = new FileParser(path))
            {
                Dictionary<string, string> files;
                if (parser.Sections.TryGetValue("AUDIOFILES_START", out files))
                {
                    foreach (KeyValuePair<string, string> entry in files)
                    {
                        Console.WriteLine("  " + entry.Key + " " + entry.Value);
                    }
                }
            }
        }
    }
}
