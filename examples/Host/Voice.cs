using System;
using System.Collections.Generic;
using System.IO;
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
