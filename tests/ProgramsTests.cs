/*
 * Runs the built ProductTool.exe and fc.exe under mono as child processes and checks their exit
 * codes and the files they leave. Run starts each one in a given working folder. An optional hook
 * edits the start info, which the uninstall test uses to put a stub msiexec first on PATH and to
 * send event log entries to files. Every test works in a temporary folder of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>The two programs, started from their own Main as separate processes.</summary>
public class ProgramsTests
{
    internal static string RepoRoot()
    {
        // Walks up from the folder holding the test assembly until one contains Parts.sln, and
        // returns that folder; the stubs folder is found beneath it.
        var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(ProgramsTests).Assembly.Location));
        while (!File.Exists(Path.Combine(dir.FullName, "Parts.sln")))
            dir = dir.Parent;
        return dir.FullName;
    }

    internal static int Run(string exe, string args, string workDir, Action<ProcessStartInfo> setup = null)
    {
        // The exe path is quoted so that a path with spaces stays one argument to mono.
        var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
        {
            UseShellExecute = false,
            WorkingDirectory = workDir,
            RedirectStandardOutput = true
        };
        if (setup != null) setup(psi);
        using (var p = Process.Start(psi))
        {
            // Standard output is read to its end before waiting. Otherwise a child that fills the
            // pipe would block on a reader while the test blocks on its exit.
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode;
        }
    }

    static string TempDir()
    {
        // A GUID in N format (32 hex digits, no hyphens) gives each call a distinct folder; the
        // folders are not removed afterwards.
        string d = Path.Combine(Path.GetTempPath(), "progtest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(d);
        return d;
    }

    /// <summary>
    /// The programs are expected beside the test assembly in its output folder.
    /// </summary>
    internal static string Exe(string name) { return Path.Combine(Path.GetDirectoryName(typeof(ProgramsTests).Assembly.Location), name); }

    [Fact]
    public void ProductToolUninstallsThroughMsiexecAndReturnsItsCode()
    {
        string dir = TempDir();
        string log = Path.Combine(dir, "msiexec.log");
        string events = Path.Combine(dir, "events");
        Action<ProcessStartInfo> env = psi =>
        {
            // The stub folder goes before the inherited PATH, so its msiexec is found first. The
            // test expects the stub to record its arguments in MSIEXEC_LOG and to exit with
            // MSIEXEC_EXIT.
            psi.EnvironmentVariables["PATH"] = Path.Combine(RepoRoot(), "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH");
            psi.EnvironmentVariables["MSIEXEC_LOG"] = log;
            psi.EnvironmentVariables["MSIEXEC_EXIT"] = "42";
            // Mono's local event log type writes entries as files under the given folder, which
            // the test then reads back.
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + events;
        };
        string exe = Exe("ProductTool.exe");

        Assert.Equal(42, Run(exe, "/ProductCode={12345678-1234-1234-1234-123456789abc}", dir, env));
        // The product code passed in lower case reaches msiexec upper-cased, after /x and before
        // the quiet and no-restart options.
        Assert.Equal("/x {12345678-1234-1234-1234-123456789ABC} /qn /norestart MSIRMSHUTDOWN=2", File.ReadAllText(log).Trim());
        string entries = string.Concat(Array.ConvertAll(Directory.GetFiles(events, "*.log", SearchOption.AllDirectories), File.ReadAllText));
        Assert.Contains("Source: Device Manager Install Tool", entries);
        Assert.Contains("returned code 42.", entries);

        // No code: nothing to do; a malformed code: -1 (255 as a Linux exit code), msiexec never started.
        File.Delete(log);
        Assert.Equal(0, Run(exe, "/Other=1", dir, env));
        Assert.Equal(255, Run(exe, "/ProductCode=not-a-guid", dir, env));
        // The log was deleted above, so its absence shows that neither run started msiexec.
        Assert.False(File.Exists(log));
    }

    [Fact]
    public void FcCompressDecompressRoundTrip()
    {
        string dir = TempDir();
        string exe = Exe("fc.exe");
        var data = new byte[20000];
        // A fixed seed of 7 makes the 20000 bytes the same on every run.
        new Random(7).NextBytes(data);
        File.WriteAllBytes(Path.Combine(dir, "in.bin"), data);

        Assert.Equal(0, Run(exe, "/compress in.bin in.gz", dir));
        Assert.Equal(0, Run(exe, "/decompress in.gz out.bin", dir));
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "out.bin")));
    }

    [Theory]
    [InlineData("/compress", TorteMex.Utility.GZipUtilityReturnCodes.BadNumberOfArguments)]
    [InlineData("/squash in.bin out.gz", TorteMex.Utility.GZipUtilityReturnCodes.BadCompressionModeArgument)]
    [InlineData("/compress missing.bin out.gz", TorteMex.Utility.GZipUtilityReturnCodes.SourceFileNotFound)]
    [InlineData("/decompress in.bin out.bin", TorteMex.Utility.GZipUtilityReturnCodes.GeneralError)]
    public void FcReportsErrorsByReturnCode(string args, int code)
    {
        string dir = TempDir();
        // in.bin holds plain text, not gzip data, which is what makes the decompress case fail
        // with GeneralError.
        File.WriteAllText(Path.Combine(dir, "in.bin"), "not gzip data");
        Assert.Equal(code, Run(Exe("fc.exe"), args, dir));
        Assert.False(File.Exists(Path.Combine(dir, "out.gz")));
    }
}
