/*
 * Registers three jobs: one runs a single radio programming action through the engine over the
 * first USB device, and the other two export or import a mission plan under a status form. In the
 * radio job, the status form's message loop spans the whole action. The form's Shown event starts
 * the action, and the engine's completion event records the result and closes the form. Once the
 * loop returns, the transport is unconfigured and the exit code comes from the recorded result.
 * StartXgAction maps the action word to one engine call, and RunWithExportStatus wraps synchronous
 * work in a visible status form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MissionPlanExport;
using MissionPlanExportImport;
using TorteMex.FillLoaderEngine;
using TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms;
using USBIOCOMLib;
using XgDriverIf;

namespace Host
{
    static partial class Program
    {
        static partial void AddFillEngineJobs(Dictionary<string, Func<string[], int>> jobs)
        {
            // xg100p ACTION [args]: one action of the XG100P programming engine on the first USB
            // radio, with the status form, printing the engine's events. With XG_RADIO_DIR set,
            // the radio stand-in keeping its files in that folder is plugged in first.
            jobs["xg100p"] = args =>
            {
                // The actions are those of XgActions; one listed with an argument needs at least one.
                string listed = ", " + XgActions + ",";
                // && binds tighter than ||, so this rejects an empty argument list, or an action
                // that is neither listed alone nor listed with arguments while having some. For
                // example, {"info"} matches ", info,". {"send"} fails, because ", send," is absent
                // and it has no arguments. {"send", "a.xml"} passes through ", send ".
                // {"activate"} fails.
                if (args.Length == 0 || !listed.Contains(", " + args[0] + ",") && (args.Length == 1 || !listed.Contains(", " + args[0] + " ")))
                    return Usage("xg100p ACTION [args]; actions: " + XgActions);
                // The attach runs before the enumeration below, so the device it sets up is there
                // when devices are counted.
                string radioDir = Environment.GetEnvironmentVariable("XG_RADIO_DIR");
                if (!string.IsNullOrEmpty(radioDir))
                    XgRadio.XgRadioDevice.Attach(radioDir, false);

                int found;
                // found receives how many devices carry the radio's USB GUID, and the transport is
                // opened on device index 0. Either no device or a failed Configure ends the job
                // with exit code 1 before any engine is made.
                new USBIOInterface3Class().EnumerateDevices(XgUsbPort.XG_USB_GUID, out found);
                var transport = new USBTransport(0);
                if (found == 0 || !transport.Configure())
                {
                    Console.WriteLine("no XG radio on USB");
                    return 1;
                }

                // The engine gets its transport before the programmer wraps it, and the status
                // form shown below comes from the programmer.
                var engine = new XGProgrammingEngine();
                engine.SetFillTransportToActOn(transport);
                var programmer = new DeviceProgrammer(engine);
                StatusForm status = programmer.Status;
                // Failure is the default, so if the form closes without an ActionCompleted event,
                // the job still exits with 1.
                var result = XGProgrammingEngine.ActionResult.Failure;

                engine.ProgressChanged += (s, text, value, max) => Console.WriteLine("progress: {0} {1}/{2}", text, value, max);
                engine.EventNotification += (s, note) => Console.WriteLine("notification: " + note);
                engine.RadioInfoRetrieved += (s, info) =>
                {
                    Console.WriteLine("radio: {0}, part {1}, firmware {2} build {3}, FPGA {4}, date {5}, DSP {6}, AES {7}, DES {8}, digital PN {9}, GPS {10}",
                        info.Name, info.PartNumber, info.FirmwareVersion, info.FirmwareBuild, info.FpgaVersion,
                        info.BuildDate, info.DspVersion, info.AesVersion, info.DesVersion, info.DigitalPn, info.GpsVersion);
                    Console.WriteLine("mission plans: " + string.Join(", ", info.MissionPlanList));
                    Console.WriteLine("active mission plan: " + info.ActiveMissionPlan);
                };
                engine.MissionPlansExtracted += (s, plans) =>
                {
                    foreach (XmlDocument plan in plans)
                        Console.WriteLine("extracted: " + plan.DocumentElement.OuterXml);
                };
                engine.ActionCompleted += (s, action, actionResult) =>
                {
                    Console.WriteLine("completed: {0} {1}", action, actionResult);
                    // The closure writes the captured result, which is read after Application.Run
                    // returns.
                    result = actionResult;
                    // The engine closes the transport before it reports a success, not always before a
                    // failure; the transport's read thread would then keep the job from ending.
                    if (actionResult != XGProgrammingEngine.ActionResult.Success)
                        transport.Close();
                    // BeginInvoke queues Close onto the thread that owns the form, which matters
                    // if the event is raised on another thread. Closing the form ends
                    // Application.Run below.
                    status.BeginInvoke((MethodInvoker)status.Close);
                };

                // Everything after the action word is passed on, so {"extract", "A", "B"} gives
                // rest {"A", "B"}.
                string[] rest = new string[Math.Max(0, args.Length - 1)];
                Array.Copy(args, 1, rest, 0, rest.Length);
                // The action starts only once the form is on screen, so the completion handler
                // always has a shown form to close.
                status.Shown += (s, e) => StartXgAction(engine, args[0], rest);
                status.Owner = new Form();
                Application.Run(status);

                // This runs after the form's loop has ended, whether the action succeeded or not.
                // Only a recorded Success gives exit code 0.
                transport.Unconfigure();
                programmer.Dispose();
                return result == XGProgrammingEngine.ActionResult.Success ? 0 : 1;
            };

            // missionexport PLAN.xml OUTDIR: transform, gzip (fc.exe) and SHA-1 sign the plan.
            jobs["missionexport"] = args =>
            {
                var plan = new XmlDocument();
                plan.Load(args[0]);
                string name = Path.GetFileNameWithoutExtension(args[0]);
                // The output folder is made absolute and given a trailing separator, so "out"
                // becomes something like C:\work\out\.
                string outDir = Path.GetFullPath(args[1]) + Path.DirectorySeparatorChar;
                string written = RunWithExportStatus("Exporting " + name,
                    () => Utils.PersToSHAXML(plan, name, true, true, outDir));
                // A null path from the export counts as failure and gives exit code 1.
                Console.WriteLine(written == null ? "export failed" : "exported " + written);
                return written == null ? 1 : 0;
            };

            // missionimport FILE: check the SHA-1, gunzip (fc.exe) and load the plan. The import
            // consumes the file it reads, so it is given a copy.
            jobs["missionimport"] = args =>
            {
                // The copy keeps the original file name in the temp folder and overwrites an
                // earlier copy of the same name.
                string copy = Path.Combine(Path.GetTempPath(), Path.GetFileName(args[0]));
                File.Copy(args[0], copy, true);
                // The flags come from the name alone: "plan.xmz.sha1" sets both, "plan.xmz" sets
                // only compressed, and "plan.xml" sets neither.
                bool signed = copy.EndsWith(".sha1", StringComparison.OrdinalIgnoreCase);
                bool compressed = copy.IndexOf(".xmz", StringComparison.OrdinalIgnoreCase) >= 0;
                // domain starts null and is filled through ref by the import; it is printed only
                // when a plan comes back.
                string domain = null;
                XmlDocument plan = RunWithExportStatus("Importing " + Path.GetFileName(args[0]),
                    () => Utils.TransFormSHAXML(copy, ref domain, compressed, signed));
                if (plan == null)
                {
                    Console.WriteLine("import failed: file rejected");
                    return 1;
                }
                Console.WriteLine("domain: " + domain);
                Console.WriteLine(plan.OuterXml);
                return 0;
            };
        }

        const string XgActions = "info, send PLAN.xml..., extract NAME..., remove NAME..., activate NAME, default, firmware FILE";

        static void StartXgAction(XGProgrammingEngine engine, string action, string[] args)
        {
            switch (action)
            {
                case "info":
                    engine.GetRadioInfo();
                    break;
                case "send":
                    // Each file becomes a plan named by its path, with its XML loaded. One
                    // unreadable file ends the form's loop through ExitThread before anything is
                    // sent, so the job exits with Failure.
                    var plans = new List<MissionPlanProgramInfo>();
                    foreach (string file in args)
                    {
                        var plan = new MissionPlanProgramInfo(file);
                        plan.Plan = new XmlDocument();
                        try
                        {
                            plan.Plan.Load(file);
                        }
                        catch (XmlException)
                        {
                            Console.WriteLine("cannot read " + file);
                            Application.ExitThread();
                            return;
                        }
                        plans.Add(plan);
                    }
                    engine.SendFiles(plans, false);
                    break;
                case "extract":
                    // Every name given is passed to extract or remove; activate uses only the
                    // first.
                    engine.ExtractFiles(args, false);
                    break;
                case "remove":
                    engine.RemoveFiles(args, false);
                    break;
                case "activate":
                    engine.ActivateFile(args[0], false);
                    break;
                case "default":
                    engine.RevertToDefaultFill(false);
                    break;
                case "firmware":
                    // The firmware path is made absolute before the engine receives it.
                    engine.SendFirmware(Path.GetFullPath(args[0]), false);
                    break;
            }
        }

        /// <summary>
        /// Shows the export/import status form while the work runs, as the product did.
        /// </summary>
        static T RunWithExportStatus<T>(string message, Func<T> work)
        {
            // The work runs on the calling thread, and DoEvents lets the form paint its message
            // before the work blocks the thread. If the work throws, the using block still
            // disposes the form.
            using (var status = new MissionExportImportStatusForm())
            {
                status.Show();
                status.MessageText = message;
                System.Windows.Forms.Application.DoEvents();
                T result = work();
                status.Close();
                return result;
            }
        }
    }
}
