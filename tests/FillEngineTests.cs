using System;
using System.IO;
using System.Xml;
using MissionPlanExport;
using Xunit;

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

    // Job 6: export (XSLT, gzip through fc.exe, SHA-1 prefix) and import give the plan back,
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
}
