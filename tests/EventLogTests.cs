/*
 * Tests the SYRELIN audit logging. An EventViewerLog record must land in the per-source log file
 * with its header and labelled fields. PrepareSYRELINFormat must lay out titles and action
 * parameters. GetRadioNameById must read RadioTypes.xml from the assembly's folder, so those cases
 * run in a separate AppDomain. RegistryOperations user settings must round-trip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Jalvelin.SYRELIN.AuditLogger;
using Jalvelin.SYRELIN.EventLog;
using Jalvelin.SYRELIN.EventLog.ExceptionCheck;
using Microsoft.Win32;
using Xunit;

public class EventLogTests
{
    // The Advapi32 stand-in appends records to "<source>.log" in this folder; other tests may share it.
    static string EventLogDir()
    {
        // If ADVAPI32_EVENTLOG_DIR is unset, a temp folder is chosen and stored in the process
        // environment. Later calls in the same process then use the same folder.
        string dir = Environment.GetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR");
        if (string.IsNullOrEmpty(dir))
        {
            dir = Path.Combine(Path.GetTempPath(), "advapi32-eventlog");
            Environment.SetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR", dir);
        }
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void AuditRecordReachesTheEventLog()
    {
        string dir = EventLogDir();
        // The GUID makes the title unique, so this run's record can be found in a log file that
        // other runs append to.
        string title = "Audit test " + Guid.NewGuid().ToString("N");
        // The using block disposes the log before the file is read.
        using (var log = new EventViewerLog())
        {
            Assert.NotNull(log.LoggerData);
            log.LoggerData.Title = title;
            log.LoggerData.RadioConnection = "USB";
            log.LoggerData.Action = "Read Radio";
            // The assertions below expect Radio Type to be empty, so this lookup for id "1" yields
            // an empty name here.
            log.LoggerData.RadioType = log.LoggerData.GetRadioNameById("1");
            log.WriteSYRELINDataToEventLog(EventLogEntryType.Information,
                TestMessages.Category.UI_CATEGORY, TestMessages.EventMessageIds.INFORMATION);
        }

        string all = File.ReadAllText(Path.Combine(dir, "Jalvelin SYRELIN.log"));
        // Finds the title, then searches backward from it for the nearest "---", which starts this
        // record's header. The substring runs from there to the end of the file.
        string record = all.Substring(all.LastIndexOf("---", all.IndexOf(title), StringComparison.Ordinal));
        Assert.StartsWith("--- source=Jalvelin SYRELIN type=4 category=1 id=0x40000102 user=S-1-22-1-", record);
        // The header line ends in a bare \n, while the body lines below end in
        // Environment.NewLine.
        Assert.Contains("strings=1 data=0\n[1] [ ", record);
        Assert.Contains("] " + title + Environment.NewLine, record);
        // Expects a two-digit, two-digit, four-digit date, then a 12-hour time with AM or PM.
        Assert.Matches(@"Timestamp \(GMT\) \t : \d\d/\d\d/\d{4} \d\d:\d\d:\d\d [AP]M", record);
        Assert.Contains("Initiated By \t\t : " + Environment.UserDomainName + @"\" + Environment.UserName, record);
        Assert.Contains("Radio Connection \t : USB", record);
        Assert.Contains("Radio Type \t\t : " + Environment.NewLine, record);
        Assert.Contains("Action \t\t\t : Read Radio", record);
        Assert.Contains("Action Parameters \t : N/A", record);
        // A record whose result was never set reads "Not Completed".
        Assert.Contains("Result \t\t\t : Not Completed", record);
    }

    // The title is written as it is, braces included.
    [Fact]
    public void TitleWithBracesIsWrittenAsItIs()
    {
        var data = new SYRELINLogData { Title = "Loaded code {R02B01}" };
        Assert.Contains("] Loaded code {R02B01}" + Environment.NewLine, data.PrepareSYRELINFormat());
    }

    // The N/A placeholder is dropped; one parameter stays on the label's line, more go on numbered lines.
    [Theory]
    [InlineData(new string[0], " : N/A\r\n")]
    [InlineData(new[] { "FileName: a.bin" }, " : FileName: a.bin\r\n")]
    [InlineData(new[] { "Mode: full", "FileName: a.bin" }, " : \r\n     1)  Mode: full\r\n     2)  FileName: a.bin\r\n")]
    public void ActionParametersAreListed(string[] added, string expected)
    {
        var data = new SYRELINLogData();
        data.ActionParameters.AddRange(added);
        // Newlines are normalized to \r\n, so the expected strings hold whatever the platform's
        // newline is.
        string text = data.PrepareSYRELINFormat().Replace(Environment.NewLine, "\r\n");
        string lines = text.Substring(text.IndexOf("Action Parameters \t") + "Action Parameters \t".Length);
        // Requiring the next label, "Activate Personality", right after the expected text ensures
        // no extra lines follow the parameters.
        Assert.StartsWith(expected + "Activate Personality", lines);
    }

    // RadioTypes.xml is read from the folder of the assembly, so the lookup runs in an AppDomain whose copy
    // of the assembly sits beside the file the test writes.
    [Theory]
    [InlineData("<RadioTypes/>", "7", "")]
    [InlineData("<RadioTypes><Group><Radio Id=\"7\" Name=\" XG-100P \"/></Group><Radio Id=\"8\" Name=\"XG-75\"/></RadioTypes>", " 7 ", "XG-100P")]
    [InlineData("<RadioTypes><Radio Id=\"7\" Name=\"XG-100P\"/></RadioTypes>", "70", "")]
    [InlineData("<RadioTypes><Radio Id=\"7\"/></RadioTypes>", "7", "NullReferenceException")]
    public void RadioNamesComeFromRadioTypesXml(string xml, string id, string expected)
    {
        string dir = Path.Combine(Path.GetTempPath(), "radiotypes-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // Both assemblies are copied beside the test's RadioTypes.xml. The domain's
            // ApplicationBase points there, so it loads these copies and reads that file.
            string bin = Path.GetDirectoryName(typeof(EventLogTests).Assembly.Location);
            foreach (string name in new[] { "Jalvelin.SYRELIN.dll", "Tests.dll" })
                File.Copy(Path.Combine(bin, name), Path.Combine(dir, name));
            File.WriteAllText(Path.Combine(dir, "RadioTypes.xml"), xml);
            AppDomain domain = AppDomain.CreateDomain("radiotypes", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                // DoCallBack runs a static method with no arguments, so the id goes in and the
                // name comes out through domain data.
                domain.SetData("id", id);
                domain.DoCallBack(LookUpRadioName);
                Assert.Equal(expected, domain.GetData("name"));
            }
            finally
            {
                // The domain is unloaded before the outer finally deletes the folder holding its
                // loaded assemblies.
                AppDomain.Unload(domain);
            }
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    static void LookUpRadioName()
    {
        string name;
        try
        {
            name = new SYRELINLogData().GetRadioNameById((string)AppDomain.CurrentDomain.GetData("id"));
        }
        catch (Exception e)
        {
            // The name of the inner exception is used when there is one, so a wrapping exception
            // does not hide the type the theory expects.
            name = (e.InnerException ?? e).GetType().Name;
        }
        AppDomain.CurrentDomain.SetData("name", name);
    }

    [Fact]
    public void UserSettingIsWrittenAndReadBack()
    {
        // A GUID subkey keeps each run's values apart under the current user's hive.
        string path = @"Software\EventLogTests\" + Guid.NewGuid().ToString("N");
        try
        {
            RegistryOperations.WriteUserSetting(path, "Retention", 604800);
            RegistryOperations.WriteUserSetting(path, "Sources", new[] { "Jalvelin SYRELIN", "Other" });
            Assert.Equal(604800, RegistryOperations.ReadUserSetting(path, "Retention", 0));
            Assert.Equal(new[] { "Jalvelin SYRELIN", "Other" }, RegistryOperations.ReadUserSetting(path, "Sources", null));
            // A missing value returns the default given, and so does a missing key on the next
            // line.
            Assert.Equal("none", RegistryOperations.ReadUserSetting(path, "Missing", "none"));
            Assert.Equal("none", RegistryOperations.ReadUserSetting(path + @"\Absent", "Retention", "none"));
        }
        finally
        {
            // Passing false means no exception if the key is already gone. This removes the
            // settings of every run, not just this one.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\EventLogTests", false);
        }
    }
}
