using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CodeLoaderDll;
using CodeLoaderUI;
using Xunit;

// Jobs of the code loader (004, 005, 006) against the radio stand-in (stubs/RadioStandIn) on a pty.
// Opening the pty needs the LD_PRELOAD shim that tests/Tests.runsettings sets for the test host.
public class CodeLoaderTests
{
    // Header tag that loadapp.txt allows for ECP code on device 100.
    const byte EcpTag = 17;

    /// <summary>
    /// Starts at the folder of the test assembly, taken from its CodeBase URI, and climbs one
    /// parent at a time until a folder containing stubs/RadioStandIn is found; at the root
    /// GetDirectoryName gives null and Path.Combine then throws.
    /// </summary>
    static string RepoRoot()
    {
        string dir = Path.GetDirectoryName(new Uri(typeof(CodeLoaderTests).Assembly.CodeBase).LocalPath);
        while (!Directory.Exists(Path.Combine(dir, "stubs", "RadioStandIn")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    static string EventLogDir()
    {
        // When the variable is unset or empty a temp folder is chosen and written back to the
        // process environment, so later calls in this process return the same folder.
        string dir = Environment.GetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR");
        if (string.IsNullOrEmpty(dir))
        {
            dir = Path.Combine(Path.GetTempPath(), "advapi32-eventlog");
            Environment.SetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR", dir);
        }
        Directory.CreateDirectory(dir);
        return dir;
    }

    // The audit record that names this port, as the Advapi32 stand-in wrote it.
    static string AuditRecordFor(string port)
    {
        string all = File.ReadAllText(Path.Combine(EventLogDir(), "Jalvelin SYRELIN.log"));
        // Each Radio has a GUID-named folder, so its port path matches only its own records; if
        // several records name it, IndexOf takes the first.
        int at = all.IndexOf("Radio Connection \t : " + port + Environment.NewLine, StringComparison.Ordinal);
        Assert.True(at >= 0, "no audit record for " + port);
        // The record runs from the last marker before the match to the next marker after it; in a
        // log holding records A then B with the port in B, end is -1 and the substring runs from B
        // to the end.
        int start = all.LastIndexOf("--- source=", at, StringComparison.Ordinal);
        int end = all.IndexOf("--- source=", at, StringComparison.Ordinal);
        return end < 0 ? all.Substring(start) : all.Substring(start, end - start);
    }

    // A code file in the layout of stubs/CodeHeaderWrapper: 32 fixed bytes, comment, 8 bytes a dependency.
    static string MakeCodeFile(string dir, byte tag, string version, string comment, byte[] code, bool corrupt)
    {
        byte[] text = Encoding.ASCII.GetBytes(comment + "\0");
        var deps = new[] { new byte[] { 0xFF, 0x01, 1, 2, 0, (byte)'A', 1, 0 }, new byte[] { 0x01, 0x00, 2, 5, 3, (byte)'C', 0, 0 } };
        var f = new MemoryStream();
        var w = new BinaryWriter(f);
        // The length counts the 32 fixed bytes, the NUL-ended comment and 8 bytes per dependency:
        // for comment "ECP" that is 32 + 4 + 16 = 52, written little-endian like the later
        // integers.
        w.Write((ushort)(32 + text.Length + 8 * deps.Length));
        w.Write(tag);
        w.Write((byte)deps.Length);
        // The version fills 16 NUL-padded bytes; the fixed part sums to 2 + 1 + 1 + 16 + 4 + 4 + 1
        // + 3 = 32.
        w.Write(Encoding.ASCII.GetBytes(version.PadRight(16, '\0')));
        w.Write((uint)code.Length);
        // The CRC is taken over the intact code, so a corrupt file still carries the good CRC and
        // only its body fails to match.
        w.Write(Force.Crc32.Crc32Algorithm.Compute(code));
        w.Write((byte)text.Length);
        w.Write(new byte[3]);
        w.Write(text);
        foreach (byte[] d in deps)
        {
            w.Write(d);
        }
        byte[] body = (byte[])code.Clone();
        if (corrupt)
        {
            // One changed byte, for 2000 bytes the one at index 1000, always changes a CRC-32, so
            // the body no longer checks.
            body[body.Length / 2] ^= 0xFF;
        }
        w.Write(body);
        string path = Path.Combine(dir, corrupt ? "corrupt.cmp" : "ecp.cmp");
        File.WriteAllBytes(path, f.ToArray());
        return path;
    }

    static byte[] Code(int size)
    {
        var code = new byte[size];
        // Seeding with the size gives the same bytes on every run for a given size.
        new Random(size).NextBytes(code);
        return code;
    }

    // The radio stand-in on a new pty, linked as DIR/COM5; stopped by its process id.
    sealed class Radio : IDisposable
    {
        readonly Process process;
        public readonly string Dir;
        public readonly string Port;

        public Radio(params string[] options)
        {
            Dir = Path.Combine(Path.GetTempPath(), "radio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Port = Path.Combine(Dir, "COM5");
            var start = new ProcessStartInfo("python3",
                "\"" + Path.Combine(RepoRoot(), "stubs", "RadioStandIn", "radio.py") + "\" \"" + Port + "\" --store \"" + Dir + "\" " + string.Join(" ", options));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            Assert.StartsWith("ready ", process.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    static T Find<T>(Control root, string name) where T : Control
    {
        // Searches nested controls and takes the first match; no match throws
        // IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        return (T)root.Controls.Find(name, true)[0];
    }

    // Runs action on this thread while a timer, ticking inside any modal loop it opens, hands each
    // other form that this thread shows to onDialog; the form is closed when onDialog returns true.
    // After 60 s every such form is closed, so no dialog is left waiting.
    static void WithDialogs(Form main, Action action, Func<Form, bool> onDialog)
    {
        var deadline = DateTime.Now.AddSeconds(60);
        // A WinForms timer ticks through this thread's message loop, so it keeps firing while
        // action sits in a modal ShowDialog or MessageBox.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Open forms are copied to a list first, since closing one changes
            // Application.OpenForms during enumeration.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // onDialog is called before the deadline test, so a handler returning false is
                // asked again 100 ms later; the deadline only closes forms it keeps refusing.
                if (f != main && f.Visible && !f.InvokeRequired && (onDialog(f) || DateTime.Now > deadline))
                {
                    f.Close();
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // Disposing in finally stops the ticks even when action throws.
            timer.Dispose();
        }
    }

    static string MessageBoxText(Form box)
    {
        // The text comes from the form's private msgbox_text field where that field exists;
        // otherwise the caption is used.
        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        return text == null ? box.Text : (string)text.GetValue(box);
    }

    [Fact]
    public void LoadButton_RefusedByLicenceCheck_WritesAuditRecord()
    {
        using (var radio = new Radio())
        using (var form = new CodeLoaderUIWrapper(IntPtr.Zero, radio.Port))
        {
            EventLogDir();
            form.Show();
            Find<TextBox>(form, "txtCodeFile").Text = MakeCodeFile(radio.Dir, EcpTag, "R03B07", "ECP", Code(3000), false);
            var shown = new List<string>();
            // Every dialog the click raises is recorded and closed at once; the assertion below
            // allows exactly one.
            WithDialogs(form, () => Find<Button>(form, "btnLoad").PerformClick(), box =>
            {
                shown.Add(MessageBoxText(box));
                return true;
            });

            Assert.Equal(new[] { "A license must be attached to load code to radio" }, shown);
            string record = AuditRecordFor(radio.Port);
            Assert.Contains("category=0 id=0x40000102", record);
            Assert.Contains("TORLELIN Validation \t\t : Failed", record);
            Assert.Contains("Code Type:  ECP/XGP FileName: ecp.cmp", record);
            Assert.Contains("Result \t\t\t : Not completed", record);
            Assert.False(File.Exists(Path.Combine(radio.Dir, "15.bin")));
        }
    }

    [Fact]
    public void LoadCode_SendsFileToRadio_ThroughStatusWindow()
    {
        using (var radio = new Radio("--upgrade-secs", "0.2"))
        using (var owner = new Form())
        {
            byte[] code = Code(5000);
            // The loader is wired to the status window by hand, with the window's handlers added
            // before the test's own.
            var loader = new CodeLoader(radio.Port, MakeCodeFile(radio.Dir, EcpTag, "R03B07", "ECP", code, false));
            var status = new StatusForm(radio.Port, owner);
            status.Show();
            loader.StatusForm = status;
            loader.feedbackPipe = status.feedbackPipe;
            loader.ProgrammingBegunEvent += status.ProgrammingBegun;
            loader.ProgrammingDoneEvent += status.ProgrammingDone;
            var messages = new List<string>();
            status.feedbackPipe.StreamWriteEvent += (s, e) => messages.Add(e.textin);
            // done stays null if ProgrammingDoneEvent never fires, so Assert.True(done) fails then
            // as well.
            bool? done = null;
            loader.ProgrammingDoneEvent += (s, e) => done = e.successful;
            EventLogDir();

            loader.LoadCode(CodeMode.Ecp, true, "");

            Assert.True(done);
            Assert.Equal(code, File.ReadAllBytes(Path.Combine(radio.Dir, "15.bin")));
            // Some progress line must report 1024 of the 5000 bytes, and the last one the finished
            // download with the header's version.
            Assert.Contains(messages, m => m.StartsWith("Loading ECP/XGP: 1024 of 5000 bytes"));
            Assert.StartsWith("Download completed: ECP/XGP R03B07 (5000 bytes", messages.Last());
            Assert.Equal(100, Find<ProgressBar>(status, "progressBar1").Value);
            Assert.True(status.Done.Enabled);
            Assert.EndsWith(" ... SUCCESS!", status.Text);
            string record = AuditRecordFor(radio.Port);
            Assert.Contains("Result \t\t\t : Completed", record);
            Assert.Contains("TORLELIN Validation \t\t : Success", record);
            Assert.Contains("Radio Connection Status \t : Success", record);
            status.Close();
        }
    }

    // A radio that does not answer, and a file whose code does not match its header CRC, both end
    // in the loader's failure path: the radio keeps no image and the status window shows FAIL.
    [Theory]
    [InlineData(true, false, "does not answer")]
    [InlineData(false, true, "corrupt.cmp is corrupt")]
    public void LoadCode_FailurePaths(bool mute, bool corrupt, string expected)
    {
        // A muted radio gives the no-answer case; the corrupt case uses a normal radio with a file
        // whose body fails its CRC.
        using (var radio = mute ? new Radio("--mute") : new Radio())
        using (var owner = new Form())
        {
            var loader = new CodeLoader(radio.Port, MakeCodeFile(radio.Dir, EcpTag, "R03B07", "ECP", Code(2000), corrupt));
            var status = new StatusForm(radio.Port, owner);
            // The window is never shown and no begun handler is wired, so the done event alone
            // must enable Done and set FAIL in the title.
            loader.StatusForm = status;
            loader.feedbackPipe = status.feedbackPipe;
            loader.ProgrammingDoneEvent += status.ProgrammingDone;
            var messages = new List<string>();
            status.feedbackPipe.StreamWriteEvent += (s, e) => messages.Add(e.textin);
            bool? done = null;
            loader.ProgrammingDoneEvent += (s, e) => done = e.successful;
            EventLogDir();

            loader.LoadCode(CodeMode.Ecp, false, "");

            Assert.False(done);
            Assert.Contains(expected, messages.Last());
            Assert.True(status.Done.Enabled);
            Assert.Contains("FAIL!", status.Text);
            Assert.False(File.Exists(Path.Combine(radio.Dir, "15.bin")));
            Assert.Contains("Result \t\t\t : Not completed", AuditRecordFor(radio.Port));
            status.Dispose();
        }
    }

    // A 12-byte command without its own line ending goes out with the CR the radio answers on.
    [Fact]
    public void SendByteCommand_AddsCarriageReturn()
    {
        using (var radio = new Radio())
        {
            var port = new EvtSerialPortHandler(radio.Port);
            byte[] cmd = new byte[13];
            // STATUS? is padded with spaces to 12 bytes; the buffer's thirteenth byte stays zero.
            Encoding.ASCII.GetBytes("STATUS?     ").CopyTo(cmd, 0);
            port.SendCommand(cmd, false);
            Assert.True(port.WaitForKnownReturnString("STATUS=READY;DEVICE=100", 5));
            port.ClosePort();
        }
    }

    [Fact]
    public void ReadVer_ShowsVersionsTheRadioReports()
    {
        using (var radio = new Radio("--ver", "511=R01A02", "--ver", "15=R02B01"))
        using (var form = new CodeLoaderUIWrapper(IntPtr.Zero, radio.Port))
        {
            form.Show();
            string shown = null;
            WithDialogs(form, () => Find<Button>(form, "btnQueryRadio").PerformClick(), dialog =>
            {
                // Other dialogs are skipped, and the version form stays open until btnVerDone is
                // enabled, being offered again each tick.
                if (!(dialog is FirmVerReadForm) || !Find<Button>(dialog, "btnVerDone").Enabled)
                {
                    return false;
                }
                shown = Find<TextBox>(dialog, "tbFirmVer").Text;
                return true;
            });

            Assert.Equal("BootApp: R01A02\r\nECP/XGP: R02B01\r\n", shown);
        }
    }

    // Browse, through the file dialog: dependencies, CRC and comment; a corrupt file is marked so.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Browse_ShowsCodeFileInformation(bool corrupt)
    {
        // A fresh folder per case keeps the two files apart; the form is built with a null port.
        string dir = Path.Combine(Path.GetTempPath(), "codefile-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        byte[] code = Code(4000);
        string path = MakeCodeFile(dir, EcpTag, "R03B07", "ECP main application", code, corrupt);
        using (var form = new CodeLoaderUIWrapper(IntPtr.Zero, null))
        {
            form.Show();
            WithDialogs(form, () => Find<Button>(form, "btnBrowse").PerformClick(), dialog =>
            {
                // The file name box is the editable ComboBox of exactly that type, not a subclass;
                // returning false leaves the closing to the Open click.
                var name = AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
                name.Text = path;
                AllControls(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                return false;
            });

            Assert.Equal(path, Find<TextBox>(form, "txtCodeFile").Text);
            // Both cases show the same CRC, since MakeCodeFile writes that of the intact code;
            // only the suffix marks the corrupt file.
            string crc = Force.Crc32.Crc32Algorithm.Compute(code).ToString("X8");
            Assert.Equal("Code Dependency: BootApp\r\nR01A02\r\n\r\nCode Dependency: MCU\r\nP02C05.3\r\n\r\n"
                + "CRC: " + crc + (corrupt ? " - corrupt file: header or code does not check" : "")
                + "\r\nComment: ECP main application\r\n", Find<TextBox>(form, "txtFileInfo").Text);
        }
    }

    static IEnumerable<Control> AllControls(Control root)
    {
        // Walks depth-first, yielding each control before its children.
        foreach (Control c in root.Controls)
        {
            yield return c;
            foreach (Control d in AllControls(c))
            {
                yield return d;
            }
        }
    }
}
