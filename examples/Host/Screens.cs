/*
 * Registers four jobs that open radio personality dialogs and then print what each dialog holds
 * after it closes. customscan and zones build their data from a line-based text format, read from
 * a file or from SampleScreenData, through ReadScreenData. That method puts systems into
 * dictionaries and returns every other line as keyword, name and value. Pairs splits
 * "SYSTEM/GROUP" lists. edata and omapcal load a named file when it exists and save back to it
 * only when the dialog returns OK. omapcal reads and saves through a shared singleton that the
 * dialog also works on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Jalvelin.MDO;
using Jalvelin.MUI;

namespace Host
{
    static partial class Program
    {
        // Radio data as the main application hands it to the personality screens. Text lines:
        //   system NAME [WACN SYSID]: GROUP, GROUP      (WACN and SYSID mark a trunked system)
        //   list NAME: SYSTEM/GROUP, ...                p1 LIST: SYSTEM/GROUP   p2 LIST: SYSTEM/GROUP
        //   uses SYSTEM: LIST                           (the scan list a system refers to)
        //   zone NAME[/LONG NAME]: SYSTEM/GROUP, ...    vac FILE.VAC
        const string SampleScreenData =
            "system CONV1: CH1, CH2, CH3\n" +
            "system TRK1 BEE00 1A1: TG1, TG2\n" +
            "list SCAN A: CONV1/CH1, CONV1/CH2\n" +
            "p1 SCAN A: CONV1/CH2\n" +
            "uses CONV1: SCAN A\n" +
            "zone ZONE1/FIRST ZONE: CONV1/CH1, TRK1/TG1\n";

        static partial void AddScreenJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            // Host.exe customscan [FILE]: custom scan lists of the given systems.
            jobs["customscan"] = args =>
            {
                // systems maps each system name to its group names, trunked maps only systems
                // given a WACN and SYSID, and uses maps a system to its scan list name.
                var systems = new Dictionary<string, List<string>>();
                var trunked = new Dictionary<string, Network>();
                var uses = new Dictionary<string, string>();
                var data = new CustomScanData { disableCustomScanBackward = false };
                foreach (string[] line in ReadScreenData(args, systems, trunked))
                {
                    // The list is looked up by name before the keyword is checked, so a p1 or p2
                    // line must follow the list line it names. With duplicate names, the first
                    // list wins.
                    CustomScanData.ListData list = data.m_scanList.FirstOrDefault(l => l.ListName == line[1]);
                    if (line[0] == "list")
                    {
                        // The priority fields start empty, so a list without a p1 or p2 line
                        // prints "/" for them.
                        list = new CustomScanData.ListData { ListName = line[1], p1SystemName = "", p1channelGroupName = "", p2SystemName = "", p2channelGroupName = "" };
                        foreach (string[] pair in Pairs(line[2]))
                            list.m_systemGroupIndexList.Add(new CustomScanData.SystemChannelGroupData { systemName = pair[0], channelGroupName = pair[1] });
                        data.m_scanList.Add(list);
                    }
                    else if (line[0] == "p1" || line[0] == "p2")
                    {
                        // Only the first SYSTEM/GROUP pair of a p1 or p2 line is used.
                        string[] pair = Pairs(line[2]).First();
                        if (line[0] == "p1") { list.p1SystemName = pair[0]; list.p1channelGroupName = pair[1]; }
                        else { list.p2SystemName = pair[0]; list.p2channelGroupName = pair[1]; }
                    }
                    else if (line[0] == "uses")
                        uses[line[1]] = line[2];
                }
                using (var form = new CustomScan(data, systems, uses, trunked, true, false))
                {
                    Console.WriteLine("dialog: " + form.ShowDialog());
                    // These values are read from the form's data after it closes, whatever the
                    // dialog result.
                    Console.WriteLine("disable for backward compatibility: {0}, limited: {1}, custom scan on: {2}, default list: {3}",
                        form.Data.disableCustomScanBackward, form.Data.disableTrunkedGroups, form.Data.activateCustomScan, form.Data.activeCustomScanlist);
                    foreach (CustomScanData.ListData list in form.Data.m_scanList)
                    {
                        Console.WriteLine("list {0}: {1}", list.ListName, string.Join(", ", list.m_systemGroupIndexList.Select(g => g.systemName + "/" + g.channelGroupName)));
                        Console.WriteLine("  p1 {0}/{1}, p2 {2}/{3}", list.p1SystemName, list.p1channelGroupName, list.p2SystemName, list.p2channelGroupName);
                    }
                    foreach (KeyValuePair<string, string> use in form.SysCustScanListMap)
                        Console.WriteLine("uses {0}: {1}", use.Key, use.Value);
                }
                return 0;
            };

            // Host.exe zones [FILE]: multiple mixed-system zones of the given systems.
            jobs["zones"] = args =>
            {
                var systems = new Dictionary<string, List<string>>();
                var data = new MultipleMixedSystemZoneData();
                string vacFile = null;
                // The trunked dictionary is thrown away here, so zones takes only systems and
                // their groups from the data.
                foreach (string[] line in ReadScreenData(args, systems, new Dictionary<string, Network>()))
                {
                    if (line[0] == "zone")
                    {
                        // "ZONE1/FIRST ZONE" gives the name ZONE1 and the long name "FIRST ZONE";
                        // without a slash, the long name is empty.
                        string[] names = line[1].Split('/');
                        data.AddZoneInformation(names[0], names.Length > 1 ? names[1] : "", "", "");
                        foreach (string[] pair in Pairs(line[2]))
                            data.m_zonesList.Last().m_systemGroupIndexList.Add(new MultipleMixedSystemZoneData.SystemChannelGroupData { systemName = pair[0], channelGroupName = pair[1] });
                    }
                    else if (line[0] == "vac")
                        vacFile = line[1];
                }
                using (var form = new MultipleMixedSystemZone(data, systems, new List<string>(), false, "", false, false, true, false))
                {
                    form.VAFileName = vacFile;
                    Console.WriteLine("dialog: " + form.ShowDialog());
                    foreach (MultipleMixedSystemZoneData.ZonesData zone in form.Data.m_zonesList)
                    {
                        Console.WriteLine("zone {0}/{1} audio {2} {3}: {4}", zone.zoneName, zone.zoneLongName, zone.audioFileIndex, zone.audioFileName,
                            string.Join(", ", zone.m_systemGroupIndexList.Where(g => !string.IsNullOrEmpty(g.systemName)).Select(g => g.systemName + "/" + g.channelGroupName)));
                    }
                }
                return 0;
            };

            // Host.exe edata [FILE.edt]: eData configurations, loaded from and saved back to FILE.edt.
            jobs["edata"] = args =>
            {
                var data = new eDataConfigData();
                var serializer = new eDataConfigData.Serializer();
                // A named file that does not exist yet starts an empty list, and it is created on
                // OK.
                if (args.Length > 0 && File.Exists(args[0]))
                {
                    eDataConfigData.ObjectToSerialize read = serializer.DeSerializeObject(args[0]);
                    // A null result from the deserializer means the file could not be read, and
                    // the job exits with 1 without showing the dialog.
                    if (read == null)
                    {
                        Console.WriteLine("cannot read " + args[0]);
                        return 1;
                    }
                    data.m_eDataList.AddRange(read.EDATAS);
                }
                using (var form = new eDataConfig(data, new Dictionary<string, string>(), ""))
                {
                    DialogResult result = form.ShowDialog();
                    Console.WriteLine("dialog: " + result);
                    foreach (eDataConfigData.eData e in form.eDataConfigData.m_eDataList)
                    {
                        Console.WriteLine("{0}: MNP {1}, gateway {2}, UDP {3}, SLN {4}, delivery {5}, encryption {6}",
                            e.eDataConfigName, e.mnpVal, e.gatewayVal, e.udpVal, e.slnVal, e.deliveryMode, e.encType);
                    }
                    // Only OK with a named file saves, so Cancel leaves the file as it was.
                    if (result == DialogResult.OK && args.Length > 0)
                    {
                        serializer.SerializeObject(args[0], new eDataConfigData.ObjectToSerialize { EDATAS = form.eDataConfigData.m_eDataList });
                        Console.WriteLine("saved " + args[0]);
                    }
                }
                return 0;
            };

            // Host.exe omapcal RADIOTYPE [FILE.cal]: type B calibration of FILE.cal (defaults when absent), saved on OK.
            jobs["omapcal"] = args =>
            {
                short radioType;
                // The radio type must parse as a 16-bit integer, else the job ends with the usage
                // line and exit code 2.
                if (args.Length == 0 || !short.TryParse(args[0], out radioType))
                    return Usage("omapcal RADIOTYPE [FILE.cal]");
                // A missing file leaves the singleton's values as they are; an existing file that
                // fails to read ends the job with 1.
                if (args.Length > 1 && File.Exists(args[1]) && !OMAPCalData.Singleton().ReadTypeBDataFromFile(args[1]))
                {
                    Console.WriteLine("cannot read " + args[1]);
                    return 1;
                }
                using (var form = new OMAPCalTypeB(radioType))
                {
                    DialogResult result = form.ShowDialog();
                    Console.WriteLine("dialog: " + result);
                    // The printed values come from the singleton after the dialog closes, so they
                    // show any edits the dialog made to it.
                    OMAPCalData.band_cal_struct_TypeB band = OMAPCalData.Singleton().bandCalDataTypeB.bandCalStructTypeB;
                    Console.WriteLine("AFC {0}, battery {1}/{2}, Tx {3}-{4}, Rx {5}-{6}", OMAPCalData.Singleton().globalCalData.afc,
                        band.battery_voltage_cal_1, band.battery_voltage_cal_2, band.tx_freq_range.min, band.tx_freq_range.max, band.rx_freq_range.min, band.rx_freq_range.max);
                    if (result == DialogResult.OK && args.Length > 1)
                    {
                        OMAPCalData.Singleton().SaveTypeBDataToFile(args[1]);
                        Console.WriteLine("saved " + args[1]);
                    }
                }
                return 0;
            };
        }

        // Reads the file named in args (or the sample), fills the systems and trunked systems, and
        // returns the other lines as { keyword, name, rest }.
        static List<string[]> ReadScreenData(string[] args, Dictionary<string, List<string>> systems, Dictionary<string, Network> trunked)
        {
            // Lines are split on '\n', and Trim removes a trailing '\r', so CRLF files work too.
            // Blank lines, lines starting with '#', and lines without a space are skipped.
            string text = args.Length > 0 ? File.ReadAllText(args[0]) : SampleScreenData;
            var lines = new List<string[]>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                int space = line.IndexOf(' ');
                if (line.Length == 0 || line.StartsWith("#") || space < 0)
                    continue;
                string keyword = line.Substring(0, space);
                string rest = line.Substring(space + 1);
                int colon = rest.IndexOf(':');
                // The name runs up to the first colon and the value follows it. "vac FILE.VAC" has
                // no colon, so it gives name FILE.VAC and an empty value.
                string name = (colon < 0 ? rest : rest.Substring(0, colon)).Trim();
                string value = colon < 0 ? "" : rest.Substring(colon + 1).Trim();
                if (keyword == "system")
                {
                    // "TRK1 BEE00 1A1" splits into three words, so systems["TRK1"] gets ["TG1",
                    // "TG2"] and trunked["TRK1"] gets Network("BEE00", "1A1", 0). A name with any
                    // other word count only adds groups, and a repeated system name replaces the
                    // earlier entry.
                    string[] words = name.Split(' ');
                    systems[words[0]] = value.Split(',').Select(g => g.Trim()).Where(g => g.Length > 0).ToList();
                    if (words.Length == 3)
                        trunked[words[0]] = new Network(words[1], words[2], 0);
                }
                else
                    lines.Add(new[] { keyword, name, value });
            }
            return lines;
        }

        // "SYSTEM/GROUP, SYSTEM/GROUP" as { system, group } pairs.
        static IEnumerable<string[]> Pairs(string text)
        {
            // Items are trimmed and empty ones dropped, then each is split on '/'. "CONV1/CH1,
            // TRK1/TG1" gives {CONV1, CH1} and {TRK1, TG1}.
            return text.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).Select(p => p.Split('/'));
        }
    }
}
