using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MissionPlanExport;
using TorteMex.FillLoaderEngine;
using TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms;
using TorteMex.Utility.Threading;
using USBIOCOMLib;
using XgRadio;
using Xunit;
using ActionResult = TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms.XGProgrammingEngine.ActionResult;

public class FillEngineTests : IDisposable
{
    const string PlanXml = "<missionPlan><syrelinInfo domain=\"NORTH\"/><channel id=\"1\" name=\"ONE\">"
        + "<protocolStatus>up</protocolStatus></channel><attachStatus>x</attachStatus></missionPlan>";

    readonly string dir;

    public FillEngineTests()
    {
        dir = Path.Combine(Path.GetTempPath(), "filltest-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        try { Directory.Delete(dir, true); } catch { }
    }

    static XmlDocument Plan()
    {
        var doc = new XmlDocument();
        doc.LoadXml(PlanXml);
        return doc;
    }

    // Export (XSLT, gzip through fc.exe, SHA-1 prefix) and import give the plan back,
    // without the status elements the export transform drops.
    [Fact]
    public void MissionPlanExportImportRoundTrip()
    {
        string file = Utils.PersToSHAXML(Plan(), "alpha", true, true, dir);
        Assert.Equal(dir + "alpha.xmz.sha1", file);

        string domain = null;
        XmlDocument back = Utils.TransFormSHAXML(file, ref domain, true, true);
        Assert.NotNull(back);
        Assert.Equal("NORTH", domain);
        Assert.Equal("<missionPlan><syrelinInfo domain=\"NORTH\" /><channel id=\"1\" name=\"ONE\" /></missionPlan>",
            back.DocumentElement.OuterXml);

        // A name outside ASCII comes back as it was.
        XmlDocument accented = Plan();
        accented.DocumentElement.SetAttribute("name", "Caf\u00e9 Z\u00fcrich");
        file = Utils.PersToSHAXML(accented, "gamma", true, true, dir);
        Assert.Equal("Caf\u00e9 Z\u00fcrich", Utils.TransFormSHAXML(file, ref domain, true, true).DocumentElement.GetAttribute("name"));
    }

    [Fact]
    public void MissionPlanImportRejectsTamperedFile()
    {
        string file = Utils.PersToSHAXML(Plan(), "beta", true, true, dir);
        byte[] data = File.ReadAllBytes(file);
        data[data.Length - 3] ^= 0x55;
        File.WriteAllBytes(file, data);

        string domain = null;
        Assert.Null(Utils.TransFormSHAXML(file, ref domain, true, true));
        Assert.False(File.Exists(file));
    }

    // A status longer than a line is shown wrapped, one line an item.
    [Fact]
    public void ExportStatusWrapsLongMessage()
    {
        using (var form = new MissionPlanExportImport.MissionExportImportStatusForm())
        {
            form.MessageText = "Exporting North sector mission plan for the winter exercise with all of its channels";
            var list = (ListBox)typeof(MissionPlanExportImport.MissionExportImportStatusForm)
                .GetField("m_listBoxStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(new object[] { "Exporting North sector mission plan for the winter exercise", "with all of its channels" },
                list.Items.Cast<object>());
        }
    }

    /// <summary>
    /// The host's side: the radio stand-in plugged into the USBIO stand-in, USBTransport on it,
    /// and the XG100P programming engine running one action at a time.
    /// </summary>
    sealed class Bench : IDisposable
    {
        public readonly XgRadioDevice Radio;
        public readonly USBTransport Transport;
        public readonly XGProgrammingEngine Engine = new XGProgrammingEngine();
        public readonly string Folder;
        public XGProgrammingEngine.RadioInformation Info;
        public List<XmlDocument> Extracted;
        readonly AutoResetEvent done = new AutoResetEvent(false);
        ActionResult result;

        public Bench(string dir, bool controlHead)
        {
            Folder = Path.Combine(dir, "radio");
            Radio = XgRadioDevice.Attach(Folder, controlHead);
            // Other tests plug devices in under the same GUID, so the radio is found by its path
            // (enumerating again if the list changed before it was opened).
            for (int attempt = 0; attempt < 3 && Transport == null; attempt++)
            {
                int found;
                new USBIOInterface3Class().EnumerateDevices(XgRadioDevice.InterfaceGuid, out found);
                for (int i = 0; i < found && Transport == null; i++)
                {
                    var t = new USBTransport(i);
                    if (t.DeviceId == Radio.DevicePathName && t.Configure())
                        Transport = t;
                    else
                    {
                        t.Unconfigure();
                        t.Dispose();
                    }
                }
            }
            Assert.NotNull(Transport);
            Engine.SetFillTransportToActOn(Transport);
            Engine.RadioInfoRetrieved += (s, info) => Info = info;
            Engine.MissionPlansExtracted += (s, plans) => Extracted = plans;
            Engine.ActionCompleted += (s, action, r) => { result = r; done.Set(); };
        }

        public ActionResult Run(Action<XGProgrammingEngine> start)
        {
            start(Engine);
            Assert.True(done.WaitOne(60000), "no ActionCompleted");
            return result;
        }

        public void Dispose()
        {
            Transport.Unconfigure();
            Engine.Dispose();
            Radio.Detach();
        }
    }

    static MissionPlanProgramInfo Program(string name)
    {
        var doc = Plan();
        doc.DocumentElement.SetAttribute("name", name);
        return new MissionPlanProgramInfo(doc, name, false);
    }

    // Radio information, plan list and active plan through the GetInfo script.
    [Fact]
    public void GetRadioInformation()
    {
        using (var bench = new Bench(dir, false))
        {
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal("RADIO", bench.Info.Name);
            Assert.Equal("R01.00.00", bench.Info.FirmwareVersion);
            Assert.Equal("G01", bench.Info.GpsVersion);
            Assert.Empty(bench.Info.MissionPlanList);
            Assert.Equal("DEFAULT", bench.Info.ActiveMissionPlan);
        }
    }

    // Plans are transformed, gzipped by fc.exe, SHA-1 prefixed and installed; extracted
    // back they equal the plans sent.
    [Fact]
    public void SendAndExtractMissionPlans()
    {
        using (var bench = new Bench(dir, false))
        {
            var sent = new[] { Program("ALPHA"), Program("BRAVO") };
            Assert.Equal(ActionResult.Success, bench.Run(e => e.SendFiles(sent, false)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal(new[] { "ALPHA", "BRAVO" }, bench.Info.MissionPlanList);

            Assert.Equal(ActionResult.Success, bench.Run(e => e.ExtractFiles(new[] { "ALPHA", "BRAVO" }, false)));
            Assert.Equal(2, bench.Extracted.Count);
            for (int i = 0; i < 2; i++)
                Assert.Equal(sent[i].Plan.DocumentElement.OuterXml, bench.Extracted[i].DocumentElement.OuterXml);
        }
    }

    // Activate, remove, revert to the default fill.
    [Fact]
    public void ActivateRemoveAndRevertToDefaultFill()
    {
        using (var bench = new Bench(dir, false))
        {
            Assert.Equal(ActionResult.Success, bench.Run(e => e.SendFiles(new[] { Program("ALPHA"), Program("BRAVO") }, false)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.ActivateFile("BRAVO", false)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.RemoveFiles(new[] { "ALPHA" }, false)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal(new[] { "BRAVO" }, bench.Info.MissionPlanList);
            Assert.Equal("BRAVO", bench.Info.ActiveMissionPlan);

            Assert.Equal(ActionResult.Success, bench.Run(e => e.RevertToDefaultFill(false)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal("DEFAULT", bench.Info.ActiveMissionPlan);
        }
    }

    // The mobile activation answers "IN PROGRESS" before "FILL COMPLETE" in separate packets;
    // a progress line keeps the request waiting instead of ending it.
    [Fact]
    public void MobileActivationWaitsThroughProgressLines()
    {
        using (var bench = new Bench(dir, true))
        {
            Assert.Equal(ActionResult.Success, bench.Run(e => e.SendFiles(new[] { Program("ALPHA") }, true)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.ActivateFile("ALPHA", true)));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal("12099-8200", bench.Info.ChInfo.ChSWVersion);
            Assert.Equal(new[] { "ALPHA" }, bench.Info.MissionPlanList);
            Assert.Equal("ALPHA", bench.Info.ActiveMissionPlan);
        }
    }

    // Firmware larger than one 65520-byte packet reaches the radio whole and is installed.
    [Fact]
    public void SendFirmware()
    {
        using (var bench = new Bench(dir, false))
        {
            string firmware = Path.Combine(dir, "R02.bin");
            var data = new byte[150000];
            new Random(2).NextBytes(data);
            File.WriteAllBytes(firmware, data);

            Assert.Equal(ActionResult.Success, bench.Run(e => e.SendFirmware(firmware, false)));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(bench.Folder, "R02.bin")));
            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal("R02", bench.Info.FirmwareVersion);
        }
    }

    // A radio that refuses the command.
    [Fact]
    public void RefusedActivationReportsFailure()
    {
        using (var bench = new Bench(dir, false))
        {
            Assert.Equal(ActionResult.Failure, bench.Run(e => e.ActivateFile("NOSUCH", false)));
        }
    }

    // A radio that stops answering after the acquire ends in the failure report once the
    // request times out.
    [Fact]
    public void RadioThatStopsAnsweringReportsFailure()
    {
        using (var bench = new Bench(dir, false))
        {
            bench.Engine.ProgressChanged += (s, text, value, max) =>
            {
                if (text == "Reading radio information")
                    bench.Radio.Detach();
            };
            Assert.Equal(ActionResult.Failure, bench.Run(e => e.GetRadioInfo()));
        }
    }

    // Abort ends the session after the request in flight, skipping the rest of the
    // script; the action reports failure and the engine takes the next action.
    [Fact]
    public void AbortStopsSession()
    {
        using (var bench = new Bench(dir, false))
        {
            int aborts = 0;
            bench.Engine.ProgressChanged += (s, text, value, max) =>
            {
                if (text == "Reading radio information" && Interlocked.Increment(ref aborts) == 1)
                    bench.Engine.Abort();
            };
            Assert.Equal(ActionResult.Failure, bench.Run(e => e.GetRadioInfo()));
            Assert.Null(bench.Info.Name);

            Assert.Equal(ActionResult.Success, bench.Run(e => e.GetRadioInfo()));
            Assert.Equal("RADIO", bench.Info.Name);
        }
    }

    // USBTransport on a device index that does not open cannot be configured, so no session is
    // started on it.
    [Fact]
    public void TransportWithoutDeviceDoesNotConfigure()
    {
        var transport = new USBTransport(250);
        Assert.False(transport.Configure());
        transport.Unconfigure();
        transport.Dispose();
    }

    // A queued call that throws is reported, and the calls queued after it still run.
    [Fact]
    public void QueuedCallsRunAfterOneFails()
    {
        string reported = null;
        var ran = new ManualResetEvent(false);
        var caller = new AsyncCaller("test", (msg, stack) => reported = msg);
        caller.AddInvocation(a => { throw new InvalidOperationException("failed call"); }, new AsyncInput());
        caller.AddInvocation(a => ran.Set(), new AsyncInput());
        Assert.True(ran.WaitOne(5000), "later call never ran");
        Assert.Equal("failed call", reported);
        caller.Dispose();
    }

    // The status form's dot timer ticks on a pool thread; a tick that comes as the form closes
    // must not throw there (unhandled, that ends the process).
    [Fact]
    public void StatusFormDotTickAfterCloseIsHarmless()
    {
        var form = new StatusForm(new XGProgrammingEngine());
        form.Show();
        Application.DoEvents();
        form.Close();
        typeof(StatusForm).GetMethod("LocalTimeout", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null });
    }
}
