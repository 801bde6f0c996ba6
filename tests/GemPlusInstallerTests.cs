using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class GemPlusInstallerTests
{
    // Runs 023's GemPlusInstaller in Mono's installutil against a throwaway root: the registry
    // entry goes to MONO_REGISTRY_PATH, and the setup program is stubs/GemPlus/setup.exe (or, with
    // exitCode, a setup that logs the same way and then exits with that code). Returns the output.
    static string RunInstallUtil(string root, int exitCode = 0)
    {
        string bin = Path.GetDirectoryName(typeof(GemPlusInstallerTests).Assembly.Location);
        string repo = bin;
        while (!Directory.Exists(Path.Combine(repo, "stubs")))
            repo = Path.GetDirectoryName(repo);
        Directory.CreateDirectory(root + "GemPlus");
        File.Copy(Path.Combine(repo, "stubs/GemPlus/setup.exe"), root + "GemPlus/setup.exe");
        if (exitCode != 0)
            File.AppendAllText(root + "GemPlus/setup.exe", "exit " + exitCode + "\n");
        var psi = new ProcessStartInfo("mono",
            "\"" + Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe")
            + "\" path=" + root + " SecurityDevice.dll");
        psi.UseShellExecute = false;
        psi.WorkingDirectory = bin;
        psi.RedirectStandardOutput = true;
        psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = root + "registry";
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (var p = Process.Start(psi))
        {
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000), output);
            return output;
        }
    }

    // InstallContext lowercases its arguments, so the root is all lowercase.
    static string NewRoot()
    {
        return Path.Combine("/tmp", "gemplus" + Guid.NewGuid().ToString("N")) + "/";
    }

    [Fact]
    public void InstallWritesCardEntryAndStartsSetup()
    {
        string root = NewRoot();
        try
        {
            RunInstallUtil(root);
            string values = File.ReadAllText(root
                + "registry/LocalMachine/software/microsoft/cryptography/calais/smartcards/ssk device/values.xml");
            Assert.Contains("<value name=\"ATR\"\ntype=\"bytearray\">" + Convert.ToBase64String(new byte[]
                { 0x3B, 0xD7, 0x13, 0x00, 0x40, 0x3A, 0x73, 0x73, 0x6b, 0x63, 0x61, 0x72, 0x64 }) + "<", values);
            Assert.Contains("name=\"ATRMask\"", values);
            Assert.Equal("/silent\n", File.ReadAllText(root + "GemPlus/setup.log"));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    // A driver setup that fails makes Install fail, so installutil rolls the install back.
    [Fact]
    public void InstallFailsWhenSetupFails()
    {
        string root = NewRoot();
        try
        {
            string output = RunInstallUtil(root, 1);
            Assert.Equal("/silent\n", File.ReadAllText(root + "GemPlus/setup.log"));
            Assert.Contains("OnBeforeRollback", output);
            Assert.DoesNotContain("OnAfterInstall", output);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
