/*
 * Runs SyrelinInstaller end to end under installutil. Each test makes a fresh root with NewRoot
 * and seeds it with legacy files, registry keys and copied stub programs using Write and Stub. It
 * then runs RunInstallUtil and checks three things: the files that were moved, the command lines
 * recorded in regasm.log and reg.log (read with ReadLog), and the event log entries (read with
 * EventLog). Every test deletes its root in finally, even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Installer actions run under Mono's installutil against a throwaway root: inside a user+mount namespace the root's
// share/ is bound over CommonApplicationData, SystemRoot points at the root's windows/ (legacy .ini and the stand-ins
// from stubs/), the HKLM store at registry/ and the event log at eventlog/.
public class InstallerTests
{
    /// <summary>
    /// Resolved once for the class, from the test assembly's location; Stub copies every program
    /// from this folder's stubs subfolder.
    /// </summary>
    static readonly string Repo = FindRepo();

    /// <summary>
    /// Climbs parent folders from the one holding the test assembly until one has a stubs
    /// subfolder; from a build folder two levels below the repository it climbs twice.
    /// </summary>
    static string FindRepo()
    {
        string dir = Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location);
        while (!Directory.Exists(Path.Combine(dir, "stubs")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    // installutil lowercases its arguments, so the root is all lowercase.
    static string NewRoot()
    {
        // The GUID in "N" format is lowercase hex, so the path is unique per test and already
        // lowercase.
        string root = "/tmp/installer-" + Guid.NewGuid().ToString("N");
        // windows and legacy are not created here; Write and Stub make any parent folders they
        // need.
        foreach (string d in new[] { "src", "bin", "share", "eventlog", "registry" })
            Directory.CreateDirectory(Path.Combine(root, d));
        return root;
    }

    static void Write(string root, string file, string text)
    {
        string path = Path.Combine(root, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    static void Stub(string root, string stub, string dest, bool executable)
    {
        string path = Path.Combine(root, dest);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Copy(Path.Combine(Repo, "stubs", stub), path);
        // The mode decides whether the copy can be started: 755 makes it executable, and 644
        // leaves it unstartable, which the second test uses to make reg.exe fail.
        Process.Start("chmod", (executable ? "755 " : "644 ") + path).WaitForExit();
    }

    // Runs `installutil path=<root>/src/ <assembly>` from <root>/bin; returns what it printed.
    static string RunInstallUtil(string root, Type installer)
    {
        string assembly = Path.GetFileName(installer.Assembly.Location);
        // installutil gets only the bare file name and runs from bin, so the assembly under test
        // must be copied there first.
        File.Copy(installer.Assembly.Location, Path.Combine(root, "bin", assembly));
        string installUtil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
        string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        // unshare -r maps the caller to root in a new user namespace and -m gives it a private
        // mount namespace, so the bind mount works without privileges and is not seen outside;
        // exec lets mono replace the shell.
        var start = new ProcessStartInfo("unshare", "-rm sh -c '" +
            "mount --bind " + root + "/share \"" + commonAppData + "\" && " +
            "exec mono " + installUtil + " path=" + root + "/src/ " + assembly + "'")
        {
            WorkingDirectory = Path.Combine(root, "bin"),
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = root + "/registry";
        start.EnvironmentVariables["SystemRoot"] = root + "/windows";
        start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + root + "/eventlog";
        // ReadLog later reads these same two paths to get the RegAsm and reg command lines.
        start.EnvironmentVariables["REGASM_LOG"] = root + "/regasm.log";
        start.EnvironmentVariables["REG_LOG"] = root + "/reg.log";
        using (Process p = Process.Start(start))
        {
            // Stderr is read asynchronously while stdout drains on this thread, so neither pipe
            // can fill up and stall the child.
            var err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000), "installutil did not finish");
            // Both streams go back together so failing assertions can show all that installutil
            // printed.
            return output + err.Result;
        }
    }

    static string[] EventLog(string root)
    {
        string dir = Path.Combine(root, "eventlog", "Application");
        if (!Directory.Exists(dir))
            return new string[0];
        // Entries are numbered files; parsing the names as ints keeps 10.log after 9.log, which
        // string order would not, and int.Parse throws on a name that is not a number.
        return Directory.GetFiles(dir, "*.log").OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f)))
            .Select(File.ReadAllText).ToArray();
    }

    static string ReadLog(string root, string name)
    {
        string path = Path.Combine(root, name);
        // A missing log gives an empty string, so a program that never ran yields no lines after
        // splitting.
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    [Fact]
    public void SyrelinInstallerMigratesTheLegacyFilesUnderInstallutil()
    {
        string root = NewRoot();
        try
        {
            Write(root, "share/MA-COM/RadPersMgr/RadPersMgr.xml", "<RadPersMgr><CommSettings Port=\"COM1\"/></RadPersMgr>");
            Write(root, "share/MA-COM/ProGrammer/ProGrammer.dlsc", "programmer licence");
            Write(root, "share/MA-COM/SYRELIN/SyrelinSom.dlsc", "som licence");
            Write(root, "legacy/RadioMgr.exe", "");
            Write(root, "legacy/Macom.Easms.dll", "");
            // The ini's Executable names a program in legacy/, and the expected RegAsm target
            // below is the Macom.Easms.dll beside it.
            Write(root, "windows/EDACS4.ini", "[Setup]\r\nExecutable=" + root + "/legacy/RadioMgr.exe\r\n");
            // The CLSID key whose presence makes the installer unregister first (Mono keeps key names lowercase).
            Write(root, "registry/LocalMachine/software/classes/clsid/{b887bbc9-b3b2-4675-9f4a-27fc1963b5a1}/" +
                "inprocserver32/1.0.0.0/values.xml", "<values/>");
            // Both programs are executable here, so both RegAsm passes and both reg deletes end up
            // in the logs.
            Stub(root, "RegAsm/RegAsm.exe", "windows/Microsoft.NET/Framework/v4.0.30319/RegAsm.exe", true);
            Stub(root, "reg/reg.exe", "windows/system32/reg.exe", true);

            string output = RunInstallUtil(root, typeof(SyrelinInstall.SyrelinInstaller));

            string dest = Path.Combine(root, "share/Jalvelin/");
            // output is the failure message, so installutil's own log shows if the move did not
            // happen.
            Assert.False(File.Exists(Path.Combine(root, "share/MA-COM/RadPersMgr/RadPersMgr.xml")), output);
            // The moved XML gains a JaguarBootLoader attribute that the source file did not have.
            Assert.Contains("JaguarBootLoader=\"R0P08B05.BIN\"", File.ReadAllText(dest + "SYRELIN/RadPersMgr.xml"));
            Assert.Equal("programmer licence", File.ReadAllText(dest + "SYRELIN/ProGrammer.dlsc"));
            Assert.Equal("som licence", File.ReadAllText(dest + "SyrelinSom.dlsc"));
            // The folder and the file name are joined with a backslash, so the expected string
            // mixes separators.
            string easms = root + "/legacy\\Macom.Easms.dll";
            Assert.Equal(new[] { "/unregister " + easms, "/register " + easms },
                ReadLog(root, "regasm.log").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            // The first delete removes the ddeexec key whole; the second removes only the command
            // value under the command key.
            Assert.Equal(new[] {
                    "DELETE HKCR\\Radio Personality File\\shell\\open\\ddeexec /f",
                    "DELETE HKCR\\Radio Personality File\\shell\\open\\command /v command /f" },
                ReadLog(root, "reg.log").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            string[] log = EventLog(root);
            Assert.Contains(log, e => e.Contains("XML file successfully moved from PRIVONEX Application Data folder"));
            // Mono has no directory ACLs: that step is logged as an error and skipped.
            Assert.Contains(log, e => e.Contains("Unable to set access rights"));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    // Without the legacy folders the XML comes from the install folder and no licence is copied; a reg.exe that
    // cannot be started is logged for both passes, and Install still ends normally.
    [Fact]
    public void SyrelinInstallerGoesOnWhenLegacyFoldersAndRegExeFail()
    {
        string root = NewRoot();
        try
        {
            // src/ is the path= folder given to installutil; with no share/MA-COM copy present,
            // the XML is taken from here.
            Write(root, "src/RadPersMgr.xml", "<RadPersMgr><CommSettings/></RadPersMgr>");
            // Mode 644 leaves reg.exe unstartable, so both delete attempts fail and are logged.
            Stub(root, "reg/reg.exe", "windows/system32/reg.exe", false);

            string output = RunInstallUtil(root, typeof(SyrelinInstall.SyrelinInstaller));

            string dest = Path.Combine(root, "share/Jalvelin/");
            Assert.False(File.Exists(Path.Combine(root, "src/RadPersMgr.xml")), output);
            Assert.Contains("JaguarBootLoader=\"R0P08B05.BIN\"", File.ReadAllText(dest + "SYRELIN/RadPersMgr.xml"));
            Assert.False(File.Exists(dest + "SYRELIN/ProGrammer.dlsc"));
            Assert.False(File.Exists(dest + "SyrelinSom.dlsc"));
            string[] log = EventLog(root);
            Assert.Contains(log, e => e.Contains("XML file successfully moved from Install folder"));
            Assert.Contains(log, e => e.Contains("Unable to remove \"HKCR\\Radio Personality File\\shell\\open\\ddeexec\""));
            Assert.Contains(log, e => e.Contains("Unable to remove \"HKCR\\Radio Personality File\\shell\\open\\command\""));
            // No rollback in the output shows that Install finished despite the reg errors.
            Assert.DoesNotContain("Rollback", output, StringComparison.OrdinalIgnoreCase);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
