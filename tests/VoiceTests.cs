/*
 * Drives the two voice annunciation forms end to end, plus one engine call without any form,
 * against temporary folders chosen through environment variables. Each test creates its inputs
 * (WAV clips, iLBC files, .VAC configs, fake radio flash and USB folders), queues scripted UI
 * steps on a Driver, runs a fresh form on its own thread and then asserts on what the steps
 * captured: grid rows, message texts, files on disk and the tail of the audit log. Field and Call
 * reach private controls and handlers by name through reflection. Environment variables are
 * process-wide, so each test sets its own before it constructs the form that reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorteMex.FillLoaderEngine;
using VoiceAnnunciation;
using VoiceAnnunciationUtilities;
using XgRadio;
using Xunit;

public class VoiceTests
{
    /// <summary>
    /// Instance members of any visibility, so Field and Call reach the forms' private controls and
    /// handlers; static members are not matched.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    // The audio data folder is RadPersMgr/AudioData under the local application data folder here
    // (Mono has no public documents folder), which follows XDG_DATA_HOME.
    static string NewAudioDataDir()
    {
        // The "N" format gives 32 hex digits without hyphens, so each call gets a data home of its
        // own and no folder left by an earlier test is seen.
        string home = Path.Combine(Path.GetTempPath(), "va-tests-" + Guid.NewGuid().ToString("N"));
        // Set before GetDefaultAudioDirectory reads it; the setting lasts for the whole process
        // until the next test overwrites it.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        string dir = CommonUtils.GetDefaultAudioDirectory();
        // The home folder is brand new, so its existence shows that GetDefaultAudioDirectory
        // created the folder.
        Assert.True(Directory.Exists(dir));
        return dir;
    }

    /// <summary>
    /// Writes a 44-byte PCM header and then the samples. For 4000 samples the data chunk is 8000
    /// bytes, the RIFF size field is 36 + 8000 = 8036 and the file is 8044 bytes long.
    /// </summary>
    static void Wav(string path, int samples, int rate = 8000)
    {
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples * 2);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16);
            // Format tag 1, one channel, the sample rate, a byte rate of rate*2 (16000 at 8000
            // Hz), a block align of 2 and 16 bits per sample.
            w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples * 2);
            for (int i = 0; i < samples; i++)
            {
                // A sine with amplitude 8000 that advances 0.3 rad per sample stays inside the
                // short range and gives non-silent audio.
                w.Write((short)(8000 * Math.Sin(i * 0.3)));
            }
        }
    }

    static object Field(object o, string name)
    {
        // GetField on a derived type never returns private fields declared on a base class, so
        // each level of the hierarchy is searched with DeclaredOnly, starting at the runtime type.
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
            if (f != null)
            {
                return f.GetValue(o);
            }
        }
        // Reached only when no level declares the name; the exception reports the runtime type
        // name.
        throw new MissingFieldException(o.GetType().Name, name);
    }

    static void Call(object o, string method, params object[] args)
    {
        // GetMethod returns null when no method has that name, so Invoke then throws
        // NullReferenceException; exceptions thrown by the method arrive wrapped in
        // TargetInvocationException.
        o.GetType().GetMethod(method, Any).Invoke(o, args);
    }

    /// <summary>
    /// Runs a form on its own thread and plays a script against it from a timer: each step is
    /// retried every tick until it returns true. Message boxes that no step expects fail the test.
    /// </summary>
    sealed class Driver
    {
        /// <summary>
        /// Steps that have not completed yet. Run only peeks at the head and dequeues it after it
        /// returns true, so a step that returns false is run again on the next tick.
        /// </summary>
        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
        /// <summary>
        /// Number of completed steps, reported in the failure text to show where the script
        /// stopped.
        /// </summary>
        int done;
        /// <summary>
        /// Extra state for the failure text, invoked on the form's thread; the default adds
        /// nothing.
        /// </summary>
        public Func<string> Describe = () => "";
        /// <summary>
        /// Texts collected by Answer and AnswerStatus and by steps that add to it directly, in the
        /// order the boxes appeared.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Set by Run. The step lambdas read it only when they execute, so a script can be built
        /// before the form exists.
        /// </summary>
        public Form Form;
        /// <summary>
        /// The first exception thrown by a step; it ends the tick loop.
        /// </summary>
        Exception failure;

        /// <summary>
        /// Returns the driver so that a whole script can be chained before Run.
        /// </summary>
        public Driver Step(Func<bool> step) { steps.Enqueue(step); return this; }

        // A modal action is started after the tick returns, so the tick never waits on a dialog.
        public Driver Do(Action action) { return Step(() => { Form.BeginInvoke(action); return true; }); }

        /// <summary>
        /// For menu items, which are ToolStripItems rather than Buttons; the field is looked up
        /// when the step runs, not when it is queued.
        /// </summary>
        public Driver Click(string button) { return Do(() => ((ToolStripItem)Field(Form, button)).PerformClick()); }

        public Driver ClickButton(string button) { return Do(() => ((Button)Field(Form, button)).PerformClick()); }

        // Answers the next message box with the given button and keeps its text.
        public Driver Answer(DialogResult result)
        {
            return Step(() =>
            {
                // Message boxes are matched by the type name string; Visible skips box forms that
                // are still listed but already hidden.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (box == null)
                {
                    return false;
                }
                // The text is read before DialogResult is set, because setting DialogResult on a
                // modal form closes it.
                Messages.Add((string)Field(box, "msgbox_text"));
                box.DialogResult = result;
                return true;
            });
        }

        // Closes the next modal status form (the management form's messages) through its OK
        // button, as a user does, and keeps its text.
        public Driver AnswerStatus()
        {
            return Step(() =>
            {
                // Only modal status forms are answered; a status form shown without a modal loop
                // is skipped.
                StatusForm box = Application.OpenForms.OfType<StatusForm>().FirstOrDefault(f => f.Visible && f.Modal);
                if (box == null)
                {
                    return false;
                }
                // Pressing OK rather than setting DialogResult runs the same path a user's click
                // runs.
                Messages.Add((string)Field(box, "m_status"));
                ((Button)Field(box, "m_buttonOkay")).PerformClick();
                return true;
            });
        }

        // Picks files (names quoted when more than one) in the open file dialog.
        public Driver Pick(params string[] paths)
        {
            return Step(() =>
            {
                // The file dialog's form is found by its type name, and its owner field leads to
                // the FileDialog that holds the name box and the open button.
                Form dialogForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (dialogForm == null)
                {
                    return false;
                }
                // Two paths a and b become "\"a\" \"b\"" in the name box, the same quoted list the
                // dialog shows for a multiple selection.
                var dlg = (FileDialog)Field(dialogForm, "owner");
                ((ComboBox)Field(dlg, "fileNameComboBox")).Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
                ((Button)Field(dlg, "openSaveButton")).PerformClick();
                return true;
            });
        }

        /// <summary>
        /// One budget, timeoutMs, covers showing the form, every step and the shutdown. The form
        /// gets its own STA thread and message loop, and the test thread polls the queue every 50
        /// ms until it is empty, a step throws or the deadline passes.
        /// </summary>
        public void Run(Form form, int timeoutMs = 60000)
        {
            Form = form;
            // Signalled from the Shown event so that no step runs before the form is on screen.
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                // Subscribed on the form's thread before Application.Run, so the event cannot fire
                // before the handler is attached.
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            // WinForms needs a single-threaded apartment for its common dialogs and modal loops.
            thread.SetApartmentState(ApartmentState.STA);
            // A script that stops leaves its dialogs open; the test host must still exit.
            thread.IsBackground = true;
            thread.Start();
            // The deadline is taken right after the thread starts, so showing the form uses up
            // part of the same budget as the steps.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            Assert.True(shown.WaitOne(timeoutMs), "form not shown");
            // Steps run on the form's thread, inside whatever modal loop is running there.
            while (steps.Count > 0 && failure == null && DateTime.Now < end)
            {
                Thread.Sleep(50);
                try
                {
                    // Invoke runs the step synchronously on the form's thread and returns its
                    // bool. Because a modal dialog keeps pumping messages, the call goes through
                    // even while a box is open.
                    if ((bool)form.Invoke(steps.Peek()))
                    {
                        steps.Dequeue();
                        done++;
                    }
                }
                catch (Exception ex)
                {
                    // Invoke rethrows a step's exception on this thread; it is kept so that it
                    // becomes the inner exception below.
                    failure = ex;
                }
            }
            // Assembled before closing, while the form can still answer Describe.
            string state = "after step " + done + "; messages: " + string.Join(" | ", Messages);
            try
            {
                // Invoke on a form that is already closed or disposed throws
                // InvalidOperationException (ObjectDisposedException derives from it). That
                // happens when the script's last step closes the form, and the catch below keeps
                // the shorter state in that case.
                state += "; " + (string)form.Invoke(Describe) + "; open: " + string.Join(" | ", (string[])form.Invoke(new Func<string[]>(() =>
                    Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Visible).ToArray())));
            }
            catch (InvalidOperationException)
            {
            }
            // The form is closed only after a complete, successful script. Otherwise it is left
            // running, and the Join below then waits out the remaining time and reports a
            // TimeoutException carrying the state.
            if (steps.Count == 0 && failure == null && !form.IsDisposed)
            {
                try
                {
                    // A Close sent while the last message box is still closing runs in its modal loop.
                    while (!(bool)form.Invoke(new Func<bool>(NoMessageBox)) && DateTime.Now < end)
                    {
                        Thread.Sleep(50);
                    }
                    // BeginInvoke queues the close after the current message instead of running it
                    // inside an Invoke; closing the main form ends Application.Run and lets the
                    // thread exit.
                    form.BeginInvoke(new Action(form.Close));
                }
                catch (InvalidOperationException)
                {
                }
            }
            // Waits for whatever is left of the deadline, but at least one second even when the
            // deadline has already passed.
            if (!thread.Join(Math.Max(1000, (int)(end - DateTime.Now).TotalMilliseconds)))
            {
                throw new TimeoutException("form script stopped at a step; " + state);
            }
            if (failure != null || steps.Count > 0)
            {
                // The step's own exception, if there is one, becomes the inner exception.
                throw new Exception("script step failed; " + state, failure);
            }
        }
    }

    static DataGridView Grid(Form form)
    {
        // The clip grid of the configuration form.
        return (DataGridView)Field(form, "dgGenerateMapAudioView");
    }

    static string[] Rows(Form form)
    {
        // Joins columns 2 and 3 with a colon for each row, giving entries such as "1:HELLO" as
        // asserted below; a null cell turns into an empty string.
        return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value + ":" + r.Cells[3].Value).ToArray();
    }

    /// <summary>
    /// Setting a cell's Value raises no click, so after ticking column 1 of the row and making it
    /// current, the step calls the private CellClick handler by hand with column 1 and the row, and
    /// then EnableControls(true).
    /// </summary>
    static Func<bool> Tick(Driver d, int row, bool on)
    {
        return () =>
        {
            DataGridView grid = Grid(d.Form);
            grid.Rows[row].Cells[1].Value = on;
            grid.CurrentCell = grid.Rows[row].Cells[1];
            Call(d.Form, "dgGenerateMapAudioView_CellClick", grid, new DataGridViewCellEventArgs(1, row));
            Call(d.Form, "EnableControls", true);
            return true;
        };
    }

    // New config, WAV and iLBC prompts added (a too-large WAV and a non-WAV refused),
    // one replaced, one deleted, saved as .VAC and opened again.
    [Fact]
    public void AudioConfigurationIsEditedSavedAndOpenedAgain()
    {
        // Only the folder path is kept; the saved .VAC is looked for there after the script has
        // run.
        string audioDir = NewAudioDataDir();
        string clips = Path.Combine(Path.GetTempPath(), "va-clips-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(clips);
        Wav(Path.Combine(clips, "HELLO.wav"), 4000);
        Wav(Path.Combine(clips, "GOODBYE.wav"), 3000);
        // 32000 samples make a 64044-byte file, against 8044 bytes for HELLO; the asserts below
        // expect the size refusal for this one.
        Wav(Path.Combine(clips, "BIG.wav"), 32000);
        // Text with no RIFF header, which draws the format refusal.
        File.WriteAllText(Path.Combine(clips, "NOTWAV.wav"), "not a wave file");
        // The nine-byte "#!iLBC20\n" header followed by 152 zero bytes, which is 4 * 38 bytes.
        File.WriteAllBytes(Path.Combine(clips, "BEEP.ilbc"), Encoding.ASCII.GetBytes("#!iLBC20\n").Concat(new byte[152]).ToArray());

        var d = new Driver();
        string[] added = null, replaced = null, deleted = null;
        // Four files are picked in a single dialog and two of them are refused, so two boxes are
        // answered. Row 1 (BEEP) is then ticked and replaced, unticked, and row 0 (HELLO) is
        // ticked and deleted after a confirmation, which leaves GOODBYE as entry 1. A final save
        // follows.
        d.Click("newToolStripMenuItem")
            .Step(() =>
            {
                ConfigName dialog = Application.OpenForms.OfType<ConfigName>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                {
                    return false;
                }
                ((TextBox)Field(dialog, "tbName")).Text = "route1";
                ((Button)Field(dialog, "btnOK")).PerformClick();
                return true;
            })
            .ClickButton("btnAddMoreFiles")
            .Pick(Path.Combine(clips, "HELLO.wav"), Path.Combine(clips, "BEEP.ilbc"), Path.Combine(clips, "BIG.wav"), Path.Combine(clips, "NOTWAV.wav"))
            .Answer(DialogResult.OK)
            .Answer(DialogResult.OK)
            .Step(() => { added = Rows(d.Form); return true; })
            .Step(Tick(d, 1, true))
            .ClickButton("btnReplaceSelected")
            .Pick(Path.Combine(clips, "GOODBYE.wav"))
            .Step(() => { replaced = Rows(d.Form); return true; })
            .Step(Tick(d, 1, false))
            .Step(Tick(d, 0, true))
            .ClickButton("btnDeleteSelected")
            .Answer(DialogResult.OK)
            .Step(() => { deleted = Rows(d.Form); return true; })
            .ClickButton("btnSave")
            .Answer(DialogResult.OK);
        d.Run(new VoiceAnnunciationConfiguration());

        // The format refusal for NOTWAV comes before the size refusal for BIG, although BIG was
        // picked first.
        Assert.Equal(new[] { "Invalid WAV file format for\nNOTWAV.wav", "Invalid WAV file size for\nBIG.wav" }, d.Messages.Take(2));
        Assert.Equal(new[] { "1:HELLO", "2:BEEP" }, added);
        Assert.Equal(new[] { "1:HELLO", "2:GOODBYE" }, replaced);
        Assert.Equal(new[] { "1:GOODBYE" }, deleted);
        // Index 3, because index 2 holds the text of the delete confirmation.
        Assert.StartsWith("ROUTE1.VAC file saved successfully at", d.Messages[3]);

        string vac = Path.Combine(audioDir, "ROUTE1.VAC");
        Assert.True(CommonUtils.ValidateCRCValueFromAudioConfig(vac));
        string text = File.ReadAllText(vac);
        // The .VAC uses CRLF line endings, bracketed section markers and upper-case clip names
        // with an .ILBC extension.
        Assert.Contains("[AUDIOFILES_START]\r\n1=GOODBYE.ILBC\r\n[AUDIOFILES_END]", text);
        // The split is on '\n' alone, so Trim strips the '\r' left at the end of the line.
        string payload = text.Split('\n').First(l => l.StartsWith("GOODBYE.ILBC=")).Trim();
        // 12 is the length of "[ILBC_START]". For the length checked next: 3000 samples / 160 =
        // 18.75, which gives 19 frames, and 9 + 19 * 38 = 731 bytes.
        byte[] ilbc = Convert.FromBase64String(payload.Substring(payload.IndexOf("[ILBC_START]") + 12).Replace("[ILBC_END]", ""));
        // 3000 samples are 19 frames of 160 samples, 38 bytes each, after the storage header.
        Assert.Equal(9 + 19 * 38, ilbc.Length);

        // A new form with no state from the first run, so the rows it shows can come only from the
        // file.
        var reopen = new Driver();
        string[] opened = null;
        reopen.Click("openToolStripMenuItem")
            .Pick(vac)
            .Step(() => { opened = Rows(reopen.Form); return true; });
        reopen.Run(new VoiceAnnunciationConfiguration());
        Assert.Equal(new[] { "1:GOODBYE" }, opened);
    }

    static Func<bool> NameConfig(string name)
    {
        // Returns false until the name dialog is visible, then types the name and confirms.
        return () =>
        {
            ConfigName dialog = Application.OpenForms.OfType<ConfigName>().FirstOrDefault(f => f.Visible);
            if (dialog == null)
            {
                return false;
            }
            ((TextBox)Field(dialog, "tbName")).Text = name;
            ((Button)Field(dialog, "btnOK")).PerformClick();
            return true;
        };
    }

    // Waits until the grid shows these rows, i.e. the action started by the previous step is done.
    static Func<bool> Shows(Driver d, params string[] rows)
    {
        // SequenceEqual checks the order as well as the rows, so a renumbering that has not
        // finished yet keeps the step waiting.
        return () => Rows(d.Form).SequenceEqual(rows);
    }

    // Waits until no message box is open, so the next click or the final close does not run
    // inside the box's modal loop.
    static bool NoMessageBox()
    {
        // A box that is still listed but already hidden counts as closed.
        return !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
    }

    static string Payload(string vac, string clip)
    {
        // First throws InvalidOperationException when no line starts with the clip name and "=";
        // ReadAllLines strips the CRLF endings.
        string line = File.ReadAllLines(vac).First(l => l.StartsWith(clip + "="));
        // The same marker parsing as above: +12 skips "[ILBC_START]" and the end marker is
        // removed.
        return line.Substring(line.IndexOf("[ILBC_START]") + 12).Replace("[ILBC_END]", "");
    }

    // The clips are kept through Save As after Save, a close cancelled at the save prompt, and
    // opening a saved file after declining to save a clip of the same name.
    [Fact]
    public void ClipDataSurvivesSaveAsACancelledCloseAndOpeningAfterDecliningToSave()
    {
        string audioDir = NewAudioDataDir();
        string clips = Path.Combine(Path.GetTempPath(), "va-clips-" + Guid.NewGuid().ToString("N"));
        string other = Path.Combine(clips, "other");
        Directory.CreateDirectory(other);
        Wav(Path.Combine(clips, "HELLO.wav"), 4000);
        Wav(Path.Combine(clips, "GOODBYE.wav"), 3000);
        Wav(Path.Combine(clips, "THIRD.wav"), 2000);
        // Same file name as clips/HELLO.wav but with 1000 samples, so its payload differs; the
        // last assert relies on that difference.
        Wav(Path.Combine(other, "HELLO.wav"), 1000);
        string route1 = Path.Combine(audioDir, "ROUTE1.VAC"), route2 = Path.Combine(audioDir, "ROUTE2.VAC");

        var d = new Driver();
        string hello = null, savedAs = null, third = null;
        // Save writes route1 and Save As writes route2. Row 0 is replaced with THIRD, a close is
        // cancelled, and the next Save goes to route2. The other HELLO is then added, Open is
        // answered No at the save prompt and route1 is picked, and a final Save rewrites route1
        // from what was loaded.
        d.Click("newToolStripMenuItem")
            .Step(NameConfig("route1"))
            .ClickButton("btnAddMoreFiles")
            .Pick(Path.Combine(clips, "HELLO.wav"), Path.Combine(clips, "GOODBYE.wav"))
            .Step(Shows(d, "1:HELLO", "2:GOODBYE"))
            .ClickButton("btnSave")
            .Answer(DialogResult.OK)
            .Step(NoMessageBox)
            .Step(() => { hello = Payload(route1, "HELLO.ILBC"); return true; })
            .Click("saveAsToolStripMenuItem")
            .Pick(route2)
            .Answer(DialogResult.OK)
            .Step(NoMessageBox)
            .Step(() => { savedAs = Payload(route2, "GOODBYE.ILBC"); return true; })
            .Step(Tick(d, 0, true))
            .ClickButton("btnReplaceSelected")
            .Pick(Path.Combine(clips, "THIRD.wav"))
            .Step(Shows(d, "1:THIRD", "2:GOODBYE"))
            .Do(() => d.Form.Close())
            .Answer(DialogResult.Cancel)
            .Step(NoMessageBox)
            .ClickButton("btnSave")
            .Answer(DialogResult.OK)
            .Step(NoMessageBox)
            .Step(() => { third = Payload(route2, "THIRD.ILBC"); return true; })
            .ClickButton("btnAddMoreFiles")
            .Pick(Path.Combine(other, "HELLO.wav"))
            .Step(Shows(d, "1:THIRD", "2:GOODBYE", "3:HELLO"))
            .Click("openToolStripMenuItem")
            .Answer(DialogResult.No)
            .Pick(route1)
            .Step(Shows(d, "1:HELLO", "2:GOODBYE"))
            .ClickButton("btnSave")
            .Answer(DialogResult.OK);
        d.Run(new VoiceAnnunciationConfiguration());

        // A non-empty payload shows that the first Save stored the clip data.
        Assert.NotEqual("", hello);
        // Save As wrote the same GOODBYE bytes as the earlier Save.
        Assert.Equal(Payload(route1, "GOODBYE.ILBC"), savedAs);
        // The Save after the cancelled close still held the replaced clip.
        Assert.NotEqual("", third);
        // The HELLO added from the other folder was never saved, so route1 must still hold the
        // payload of the 4000-sample HELLO.
        Assert.Equal(hello, Payload(route1, "HELLO.ILBC"));
    }

    // Replace works on the ticked row even when another row was clicked last, and refuses a WAV
    // over the size that Add accepts.
    [Fact]
    public void ReplaceRenamesTheTickedClipAndRefusesAnOversizedWav()
    {
        string audioDir = NewAudioDataDir();
        string clips = Path.Combine(Path.GetTempPath(), "va-clips-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(clips);
        Wav(Path.Combine(clips, "HELLO.wav"), 4000);
        Wav(Path.Combine(clips, "GOODBYE.wav"), 3000);
        Wav(Path.Combine(clips, "THIRD.wav"), 2000);
        // 32000 samples, the same size the Add path refuses in the first test.
        Wav(Path.Combine(clips, "BIG.wav"), 32000);

        var d = new Driver();
        string[] replaced = null;
        d.Click("newToolStripMenuItem")
            .Step(NameConfig("route3"))
            .ClickButton("btnAddMoreFiles")
            .Pick(Path.Combine(clips, "HELLO.wav"), Path.Combine(clips, "GOODBYE.wav"))
            .Step(Shows(d, "1:HELLO", "2:GOODBYE"))
            .Step(Tick(d, 1, true))
            .Step(() => { Call(d.Form, "dgGenerateMapAudioView_CellClick", Grid(d.Form), new DataGridViewCellEventArgs(3, 0)); return true; })
            .ClickButton("btnReplaceSelected")
            .Pick(Path.Combine(clips, "BIG.wav"))
            .Answer(DialogResult.OK)
            .Step(NoMessageBox)
            .ClickButton("btnReplaceSelected")
            .Pick(Path.Combine(clips, "THIRD.wav"))
            .Step(() => { replaced = Rows(d.Form); return !replaced.Contains("2:GOODBYE"); })
            .ClickButton("btnSave")
            .Answer(DialogResult.OK);
        d.Run(new VoiceAnnunciationConfiguration());

        // The Replace path reports the oversized WAV with this text, while Add says "Invalid WAV
        // file size for\nBIG.wav".
        Assert.Equal("Invalid WAV file format!", d.Messages[0]);
        Assert.Equal(new[] { "1:HELLO", "2:THIRD" }, replaced);
        // Row 2 was renamed to THIRD in the saved list and row 1 kept HELLO.
        Assert.Contains("[AUDIOFILES_START]\r\n1=HELLO.ILBC\r\n2=THIRD.ILBC\r\n[AUDIOFILES_END]", File.ReadAllText(Path.Combine(audioDir, "ROUTE3.VAC")));
    }

    static string EventLogFile()
    {
        // An existing setting is kept, so all tests in the process share one log and each reads
        // only what was appended after its own start offset.
        string dir = Environment.GetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR");
        if (string.IsNullOrEmpty(dir))
        {
            dir = Path.Combine(Path.GetTempPath(), "advapi32-eventlog");
            Environment.SetEnvironmentVariable("ADVAPI32_EVENTLOG_DIR", dir);
        }
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, "Jalvelin SYRELIN.log");
    }

    static string NewOmapRadio(params string[] files)
    {
        // A fresh, empty folder; each name passed in becomes a file there.
        string flash = Path.Combine(Path.GetTempPath(), "va-omap-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(flash);
        foreach (string f in files)
        {
            // Each file's content is its own name in ASCII, for example the 7 bytes of "CFG.VAC".
            File.WriteAllBytes(Path.Combine(flash, f), Encoding.ASCII.GetBytes(f));
        }
        // Both values are set for the whole process; the discovery test asserts that "OMAP1234"
        // and "R02.00.00" from the details string appear in the device row.
        Environment.SetEnvironmentVariable("OMAP_RADIO_DIR", flash);
        Environment.SetEnvironmentVariable("OMAP_RADIO_DETAILS", "OMAP1234;R02.00.00;0");
        return flash;
    }

    static DataGridView Devices(Form form)
    {
        return (DataGridView)Field(form, "DevicesDataGrid");
    }

    static void Select(DataGridView grid, int row)
    {
        // Setting CurrentCell can change the selection itself, so the selection is cleared first
        // and the row is marked Selected last.
        grid.ClearSelection();
        grid.CurrentCell = grid.Rows[row].Cells[2];
        grid.Rows[row].Selected = true;
    }

    static string[] Cells(DataGridViewRow row)
    {
        // Columns 2 to 4; Convert.ToString turns a null cell into "".
        return new[] { row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value }.Select(v => Convert.ToString(v)).ToArray();
    }

    // The USB radio (behind the USBIO stand-in) and the OMAP radio on the serial port are
    // found and their details shown.
    [Fact]
    public void UsbAndOmapRadiosAreFoundWithTheirDetails()
    {
        NewAudioDataDir();
        string log = EventLogFile();
        // The log's current length, or 0 when there is no log yet, so that AuditSince reads only
        // this test's entries.
        long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
        NewOmapRadio("A.ILBC", "CFG.VAC");
        string usbDir = Path.Combine(Path.GetTempPath(), "va-usb-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(usbDir, "voice"));
        File.WriteAllBytes(Path.Combine(usbDir, "voice", "HELLO.ILBC"), new byte[100]);
        // Detach runs in the finally block below, whatever the outcome of the test.
        XgRadioDevice radio = XgRadioDevice.Attach(usbDir, false);
        try
        {
            var d = new Driver();
            // Lists every device row's cells in the failure text.
            d.Describe = () => string.Join("/", Devices(d.Form).Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", Cells(r))));
            string[] usb = null, omap = null, omapFiles = null;
            string usbFiles = null;
            // The USB row appears before its details are filled in, so the step waits until column
            // 3 of row 1 has a value.
            d.Step(() => Devices(d.Form).Rows.Count == 2 && Devices(d.Form).Rows[1].Cells[3].Value != null)
                .Step(() =>
                {
                    usb = Cells(Devices(d.Form).Rows[1]);
                    // Captured while row 1, the USB radio, is still the one shown and before row 0
                    // is selected.
                    usbFiles = string.Join(",", ((DataGridView)Field(d.Form, "dgProgramAudioFileGridView")).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pgAudioFileColumn"].Value));
                    Select(Devices(d.Form), 0);
                    return true;
                })
                .ClickButton("btnOMAPDiscoveredFiles")
                .Step(() => !((Form)Field(d.Form, "m_OMAP_Progress")).Visible && Convert.ToString(Devices(d.Form).Rows[0].Cells[3].Value) != "")
                .Step(() =>
                {
                    omap = Cells(Devices(d.Form).Rows[0]);
                    // The program grid lists the prompts by name without an extension ("A"), and
                    // the discovered config appears in the text box as "CFG.VAC".
                    omapFiles = ((DataGridView)Field(d.Form, "dgProgramAudioFileGridView")).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["pgAudioFileColumn"].Value))
                        .Concat(new[] { ((TextBox)Field(d.Form, "tbProgramDiscoveredAudioConfig")).Text }).ToArray();
                    return true;
                })
                .ClickButton("buttonClose");
            d.Run(new VoiceAnnunciationManagement());

            // The USB row shows "USB", the folder name in upper case and the version "R01.00.00".
            Assert.Equal(new[] { "USB", Path.GetFileName(usbDir).ToUpperInvariant(), "R01.00.00" }, usb);
            Assert.Equal("HELLO", usbFiles);
            // omap[0] is the serial port's name, which differs between machines.
            Assert.Equal(new[] { "OMAP1234", "R02.00.00" }, omap.Skip(1));
            Assert.Equal(new[] { "A", "CFG.VAC" }, omapFiles);
            Assert.Contains("Discovered Audio Files from radio.", AuditSince(log, logStart));
        }
        finally
        {
            radio.Detach();
        }
    }

    // A control head's reply of the extended layout with fewer than 16 fields is read (without
    // the radio's versions) instead of throwing.
    [Fact]
    public void ShortControlHeadReplyIsRead()
    {
        // Runs the engine directly, without a form or a radio.
        var engine = new VAProgrammingEngine();
        try
        {
            engine.PrepareGetInfoScript();
            var script = (FillScript)Field(engine, "m_currentScript");
            // The first reply has eight fields, with SW_VERSION twice; the third carries the free
            // flash size, 5000, before "END-OF-SIZE".
            string[] replies = { "SERIAL=CH1;SW_VERSION=12099-8200;SW_BUILD=1;BUILD_DATE=2026-01-01;FPGA=CH01;CAN=C1;NAME=XG100M;SW_VERSION=R01.00.00",
                "INSTALL VOICE_FILES LISTFILES COMPLETE", "INSTALL VOICE_FILES LISTFLSZ 5000END-OF-SIZE" };
            for (int i = 0; i < replies.Length; i++)
            {
                // Request IDs start at 1, so request i + 1 gets replies[i] as a successful
                // response.
                script.GetRequestByID(i + 1).RXdResponse = new RequestResponse(-1, "", ResponseType.Success, "") { ResponseText = replies[i] };
            }
            // Parses the injected replies; the assert checks that the size from the third reply
            // was read even though the first reply is short.
            engine.ReportAnyGatheredInfo();
            Assert.Equal(5000u, engine.AvailableFlashSizeToProgram);
        }
        finally
        {
            engine.Dispose();
        }
    }

    // A .VAC as the configuration form saves it, with one ILBC payload per clip.
    static string NewVac(string dir, string name, params string[] clips)
    {
        string path = Path.Combine(dir, name + ".VAC");
        using (var vac = new FileParser())
        {
            string crcText = "";
            for (int i = 0; i < clips.Length; i++)
            {
                // For clips ("HELLO", "BYE") the CRC input is "1#HELLO.ILBC;2#BYE.ILBC;", the list
                // the CRC test breaks by renaming entry 1.
                crcText += (i + 1) + "#" + clips[i] + ".ILBC;";
            }
            // Sections are added in the order of the file's layout, each START section paired with
            // an empty END section.
            vac.Sections.Add("HEADER_START", new Dictionary<string, string> { { "MajorVersion", "1" }, { "MinorVersion", "0" } });
            vac.Sections.Add("HEADER_END", new Dictionary<string, string>());
            vac.Sections.Add("CRC_START", new Dictionary<string, string> { { "CRC", CommonUtils.GenerateCRC(crcText) } });
            vac.Sections.Add("CRC_END", new Dictionary<string, string>());
            vac.Sections.Add("AUDIOFILES_START", new Dictionary<string, string>());
            vac.Sections.Add("AUDIOFILES_END", new Dictionary<string, string>());
            vac.Sections.Add("AUDIOFILESDATA_START", new Dictionary<string, string>());
            for (int i = 0; i < clips.Length; i++)
            {
                vac.Sections["AUDIOFILES_START"].Add((i + 1).ToString(), clips[i] + ".ILBC");
                // The payload is the base64 of "#!iLBC20\n" plus the clip name, so an extracted
                // HELLO must read "#!iLBC20\nHELLO".
                vac.Sections["AUDIOFILESDATA_START"].Add(clips[i] + ".ILBC", "[ILBC_START]" + Convert.ToBase64String(Encoding.ASCII.GetBytes("#!iLBC20\n" + clips[i])) + "[ILBC_END]");
            }
            vac.Sections.Add("AUDIOFILESDATA_END", new Dictionary<string, string>());
            vac.Save(path);
        }
        return path;
    }

    static string[] Files(string dir)
    {
        // An ordinal sort makes the expected arrays fixed: "BYE.ILBC" before "HELLO.ILBC" before a
        // "ROUTE…" or "USBCFG…" .VAC.
        return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    static Func<bool> TickAll(Driver d, string grid, string column)
    {
        return () =>
        {
            // Every row of the named grid gets true in the named checkbox column.
            foreach (DataGridViewRow row in ((DataGridView)Field(d.Form, grid)).Rows)
            {
                row.Cells[column].Value = true;
            }
            return true;
        };
    }

    // Ticks, on Manage Radio, only the file named name.
    static Func<bool> TickOnly(Driver d, string name)
    {
        return () =>
        {
            foreach (DataGridViewRow row in ((DataGridView)Field(d.Form, "dgManageAudioFileGridView")).Rows)
            {
                // Exact match on the shown name without an extension, for example "BYE"; every
                // other row is unticked.
                row.Cells["chkBoxSelect"].Value = Convert.ToString(row.Cells["AudioFilesColumn"].Value) == name;
            }
            return true;
        };
    }

    static Func<bool> Tab(Driver d, int index)
    {
        // The manage-grid steps in the tests below run after index 1 is selected.
        return () => { ((TabControl)Field(d.Form, "ProgramAudio")).SelectedIndex = index; return true; };
    }

    // On the OMAP radio: prompts and config map programmed into its flash folder, extracted
    // back into the audio data folder, one deleted, the flash formatted; each action audited.
    [Fact]
    public void OmapPromptsAreProgrammedExtractedDeletedAndFormatted()
    {
        string audioDir = NewAudioDataDir();
        string log = EventLogFile();
        // An empty flash folder; programming fills it.
        string flash = NewOmapRadio();
        // A random number in the .VAC name keeps it apart from configs that earlier runs left in
        // the temp folder.
        string vac = NewVac(Path.GetTempPath(), "ROUTE" + new Random().Next(1000, 9999), "HELLO", "BYE");
        string vacName = Path.GetFileName(vac);
        long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

        var d = new Driver();
        string[] programmed = null, extracted = null, deleted = null, formatted = null;
        // Programs both prompts and the config, lists the radio's files on the manage tab,
        // extracts both, deletes BYE after a Yes and formats after a Yes; each action's result box
        // is answered with AnswerStatus.
        d.Step(() => Devices(d.Form).Rows.Count == 1)
            .Step(() => { Select(Devices(d.Form), 0); return true; })
            .ClickButton("btnBrowseConfig")
            .Pick(vac)
            .Step(TickAll(d, "DiscoveredAudioListGrid", "ProgramChkBoxSelect"))
            .ClickButton("btnProgram")
            .AnswerStatus()
            .Step(() => { programmed = Files(flash); return true; })
            .Step(Tab(d, 1))
            .ClickButton("btnOMAPDiscoveredFiles")
            .Step(() => ((DataGridView)Field(d.Form, "dgManageAudioFileGridView")).Rows.Count == 2 && !((Form)Field(d.Form, "m_OMAP_Progress")).Visible)
            .Step(TickAll(d, "dgManageAudioFileGridView", "chkBoxSelect"))
            .ClickButton("btnDownloadAudioFiles")
            .AnswerStatus()
            .Step(() => { extracted = Files(audioDir); return true; })
            .Step(TickOnly(d, "BYE"))
            .ClickButton("btnDeleteAudioFile")
            .Answer(DialogResult.Yes)
            .Step(() => !((Form)Field(d.Form, "m_OMAP_Progress")).Visible)
            .Step(() => { deleted = Files(flash); return true; })
            .ClickButton("btnFormat")
            .Answer(DialogResult.Yes)
            .AnswerStatus()
            .Step(() => { formatted = Files(flash); return true; })
            .ClickButton("buttonClose");
        // Every OMAP step animates its progress bar for 2.5 to 4.5 seconds.
        d.Run(new VoiceAnnunciationManagement(), 300000);

        // The radio receives both prompts and the .VAC itself.
        Assert.Equal(new[] { "BYE.ILBC", "HELLO.ILBC", vacName }, programmed);
        // The radio keeps the config map: CRC bytes at 16-19, "index#name;" from byte 20.
        Assert.Equal(new[] { "Installed Audio File(s) sucessfully.", "Audio File(s) successfully extracted at\n " + audioDir, "Format Flash Drive successfully completed." },
            d.Messages.Where(m => !m.StartsWith("Do ")));
        // Only the prompts are extracted, not the config.
        Assert.Equal(new[] { "BYE.ILBC", "HELLO.ILBC" }, extracted);
        Assert.Equal("#!iLBC20\nHELLO", File.ReadAllText(Path.Combine(audioDir, "HELLO.ILBC")));
        // Only BYE is removed from the flash; HELLO and the config stay.
        Assert.Equal(new[] { "HELLO.ILBC", vacName }, deleted);
        Assert.Empty(formatted);
        string audit;
        // ReadWrite sharing lets the log be read while a writer may still hold it open.
        using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            fs.Seek(logStart, SeekOrigin.Begin);
            audit = new StreamReader(fs).ReadToEnd();
        }
        foreach (string title in new[] { "Programmed Audio file(s) to radio", "Extracted Audio file(s) from radio.", "Removed Audio file(s) from radio.", "Formatted Flash Drive" })
        {
            Assert.Contains(title, audit);
        }
    }

    // An OMAP radio whose free flash is too small for the prompts gets the config map only,
    // and the user is told the prompts were not programmed, not that they were installed.
    [Fact]
    public void OmapProgramWithTooSmallAFlashIsNotReportedAsInstalled()
    {
        NewAudioDataDir();
        string flash = NewOmapRadio();
        string vac = NewVac(Path.GetTempPath(), "SMALL" + new Random().Next(1000, 9999), "HELLO", "BYE");
        // The value 100 is set only for this test and cleared in finally, so later tests see no
        // flash limit from it.
        Environment.SetEnvironmentVariable("OMAP_RADIO_FLASH", "100");
        try
        {
            var d = new Driver();
            d.Step(() => Devices(d.Form).Rows.Count == 1)
                .Step(() => { Select(Devices(d.Form), 0); return true; })
                .ClickButton("btnBrowseConfig")
                .Pick(vac)
                .Step(TickAll(d, "DiscoveredAudioListGrid", "ProgramChkBoxSelect"))
                .ClickButton("btnProgram")
                .Step(() =>
                {
                    StatusForm box = Application.OpenForms.OfType<StatusForm>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (box == null)
                    {
                        return false;
                    }
                    d.Messages.Add((string)Field(box, "m_status"));
                    ((Button)Field(box, "m_buttonOkay")).PerformClick();
                    // Any other status box is answered as well and added to Messages; the step
                    // completes only once the "Flash size is FULL!" text has been seen.
                    return d.Messages.Last().StartsWith("Flash size is FULL!");
                })
                .ClickButton("buttonClose");
            d.Run(new VoiceAnnunciationManagement(), 120000);

            // Only the config map reached the flash.
            Assert.Equal(new[] { Path.GetFileName(vac) }, Files(flash));
            // Exactly one message, so no other box came up, not even one reporting an install.
            Assert.Equal(new[] { "Flash size is FULL!  Following Audio File(s) are not programmed.\n  HELLO.ILBC  BYE.ILBC" }, d.Messages);
        }
        finally
        {
            Environment.SetEnvironmentVariable("OMAP_RADIO_FLASH", null);
        }
    }

    // Answers the status forms that come up, keeping their texts, until done holds.
    static Func<bool> AnswerStatusUntil(Driver d, Func<bool> done)
    {
        return () =>
        {
            // Each modal status form found is answered and returns false; done is checked only on
            // a tick where no box is open.
            StatusForm box = Application.OpenForms.OfType<StatusForm>().FirstOrDefault(f => f.Visible && f.Modal);
            if (box == null)
            {
                return done();
            }
            d.Messages.Add((string)Field(box, "m_status"));
            ((Button)Field(box, "m_buttonOkay")).PerformClick();
            return false;
        };
    }

    // A prompt listed on the OMAP radio that is gone from its flash fails to extract and to be
    // removed: each failure is shown and neither the screen, the row's mark nor the audit tells
    // success.
    [Fact]
    public void OmapFailedExtractionAndRemovalAreNotReportedAsSuccess()
    {
        NewAudioDataDir();
        string log = EventLogFile();
        // Three files, of which only the two .ILBC prompts are listed on the manage tab.
        string flash = NewOmapRadio("HELLO.ILBC", "BYE.ILBC", "CFG.VAC");
        long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

        var d = new Driver();
        Form progress = null;
        object extractMark = null, removeMark = null;
        d.Step(() => Devices(d.Form).Rows.Count == 1)
            .Step(() => { Select(Devices(d.Form), 0); progress = (Form)Field(d.Form, "m_OMAP_Progress"); return true; })
            .Step(Tab(d, 1))
            .ClickButton("btnOMAPDiscoveredFiles")
            .Step(() => ((DataGridView)Field(d.Form, "dgManageAudioFileGridView")).Rows.Count == 2 && !progress.Visible)
            .Step(() => { File.Delete(Path.Combine(flash, "BYE.ILBC")); return TickAll(d, "dgManageAudioFileGridView", "chkBoxSelect")(); })
            .ClickButton("btnDownloadAudioFiles")
            .Step(AnswerStatusUntil(d, () => d.Messages.Count > 0 && !progress.Visible))
            .Step(() => { extractMark = Devices(d.Form).Rows[0].Cells["SuccessColumn"].Value; return true; })
            .Step(TickOnly(d, "BYE"))
            .ClickButton("btnDeleteAudioFile")
            .Answer(DialogResult.Yes)
            .Step(AnswerStatusUntil(d, () => d.Messages.Count > 2 && !progress.Visible))
            .Step(() => { removeMark = Devices(d.Form).Rows[0].Cells["SuccessColumn"].Value; return true; })
            .ClickButton("buttonClose");
        d.Run(new VoiceAnnunciationManagement(), 120000);

        Assert.Equal(new[] { "Failed to Extract Audio File(s)BYE", "Do you want to delete the selected audio file(s) ?", "Failed to Remove Audio FileBYE" }, d.Messages);
        // Same reference as the form's fail icon, not just an equal image.
        Assert.Same(Field(d.Form, "m_iconFail"), extractMark);
        Assert.Same(Field(d.Form, "m_iconFail"), removeMark);
        // Entries are split on the "--- source=" separator, and Single requires exactly one record
        // of each title since logStart.
        string[] records = AuditSince(log, logStart).Split(new[] { "--- source=" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Contains(": Not Completed", records.Single(r => r.Contains("Extracted Audio file(s) from radio.")));
        Assert.Contains(": Not Completed", records.Single(r => r.Contains("Removed Audio file(s) from radio.")));
    }

    static string AuditSince(string log, long start)
    {
        // Reads from the start offset to the end, sharing the file with any writer.
        using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            fs.Seek(start, SeekOrigin.Begin);
            return new StreamReader(fs).ReadToEnd();
        }
    }

    static bool Idle(Driver d)
    {
        // Any visible status form, modal or not, counts as busy, unlike AnswerStatus, which looks
        // only at modal ones.
        return !Application.OpenForms.OfType<StatusForm>().Any(f => f.Visible);
    }

    // On the USB radio: prompts and config map programmed through the VA engine, extracted
    // back into the audio data folder and one deleted; each action audited.
    [Fact]
    public void UsbPromptsAreProgrammedExtractedAndDeleted()
    {
        string audioDir = NewAudioDataDir();
        string log = EventLogFile();
        long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
        string vac = NewVac(Path.GetTempPath(), "USBCFG" + new Random().Next(1000, 9999), "HELLO", "BYE");
        string usbDir = Path.Combine(Path.GetTempPath(), "va-usb-" + Guid.NewGuid().ToString("N"));
        // The voice folder is not created here; the programming step waits until it exists and
        // holds three files.
        string voice = Path.Combine(usbDir, "voice");
        XgRadioDevice radio = XgRadioDevice.Attach(usbDir, false);
        try
        {
            var d = new Driver();
            string[] programmed = null, extracted = null, deleted = null;
            // Waits for both device rows, the USB radio's details in row 1 and no visible status
            // form.
            d.Step(() => Devices(d.Form).Rows.Count == 2 && Devices(d.Form).Rows[1].Cells[3].Value != null && Idle(d))
                .Step(() => { Select(Devices(d.Form), 1); return true; })
                .ClickButton("btnBrowseConfig")
                .Pick(vac)
                .Step(TickAll(d, "DiscoveredAudioListGrid", "ProgramChkBoxSelect"))
                .ClickButton("btnProgram")
                .Step(() => Directory.Exists(voice) && Directory.GetFiles(voice).Length == 3 && Idle(d))
                .Step(() => { programmed = Files(voice); return true; })
                .Step(Tab(d, 1))
                .Step(() => ((DataGridView)Field(d.Form, "dgManageAudioFileGridView")).Rows.Count == 2 && Idle(d))
                .Step(TickAll(d, "dgManageAudioFileGridView", "chkBoxSelect"))
                .ClickButton("btnDownloadAudioFiles")
                .AnswerStatus()
                .Step(() => { extracted = Files(audioDir); return true; })
                .Step(TickOnly(d, "BYE"))
                .ClickButton("btnDeleteAudioFile")
                .Answer(DialogResult.Yes)
                .Step(() => Directory.GetFiles(voice).Length == 2 && Idle(d))
                .Step(() => { deleted = Files(voice); return true; })
                .ClickButton("buttonClose");
            d.Run(new VoiceAnnunciationManagement(), 120000);

            Assert.Equal(new[] { "BYE.ILBC", "HELLO.ILBC", Path.GetFileName(vac) }, programmed);
            Assert.Equal("#!iLBC20\nHELLO", File.ReadAllText(Path.Combine(voice, "HELLO.ILBC")));
            Assert.Equal(new[] { "BYE.ILBC", "HELLO.ILBC" }, extracted);
            Assert.Equal("#!iLBC20\nHELLO", File.ReadAllText(Path.Combine(audioDir, "HELLO.ILBC")));
            Assert.Equal(new[] { "HELLO.ILBC", Path.GetFileName(vac) }, deleted);
            // The USB path separates the text and the folder with a space, where the OMAP path
            // uses "\n ".
            Assert.StartsWith("Audio File(s) successfully extracted at " + audioDir, d.Messages[0]);
            string audit = AuditSince(log, logStart);
            foreach (string title in new[] { "Programmed Audio file(s) to radio", "Extracted Audio file(s) from radio.", "Removed Audio file(s) from radio." })
            {
                Assert.Contains(title, audit);
            }
        }
        finally
        {
            radio.Detach();
        }
    }

    // A prompt that cannot be written back into the audio data folder (a folder holds its name)
    // fails the extraction instead of being reported as extracted.
    [Fact]
    public void UsbExtractionThatCannotWriteAPromptFails()
    {
        string audioDir = NewAudioDataDir();
        // A folder named HELLO.ILBC blocks writing a file of that name into the audio folder.
        Directory.CreateDirectory(Path.Combine(audioDir, "HELLO.ILBC"));
        string usbDir = Path.Combine(Path.GetTempPath(), "va-usb-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(usbDir, "voice"));
        File.WriteAllText(Path.Combine(usbDir, "voice", "HELLO.ILBC"), "#!iLBC20\nHELLO");
        XgRadioDevice radio = XgRadioDevice.Attach(usbDir, false);
        try
        {
            var d = new Driver();
            d.Step(() => Devices(d.Form).Rows.Count == 2 && Devices(d.Form).Rows[1].Cells[3].Value != null && Idle(d))
                .Step(() => { Select(Devices(d.Form), 1); return true; })
                .Step(Tab(d, 1))
                .Step(() => ((DataGridView)Field(d.Form, "dgManageAudioFileGridView")).Rows.Count == 1 && Idle(d))
                .Step(TickAll(d, "dgManageAudioFileGridView", "chkBoxSelect"))
                .ClickButton("btnDownloadAudioFiles")
                .AnswerStatus()
                .ClickButton("buttonClose");
            d.Run(new VoiceAnnunciationManagement(), 120000);

            // The only message is the failure; no success text comes up.
            Assert.Equal(new[] { "Action failed." }, d.Messages);
        }
        finally
        {
            radio.Detach();
        }
    }

    // With two USB radios, deleting a prompt from the one in the first row shows that radio's
    // remaining file after its config is read again, not the file of the radio in the last row.
    [Fact]
    public void UsbDeleteShowsTheFilesOfTheRadioOperatedOn()
    {
        NewAudioDataDir();
        var dirs = new Dictionary<string, string>();
        var radios = new List<XgRadioDevice>();
        foreach (string prompt in new[] { "ALPHA", "BRAVO" })
        {
            string dir = Path.Combine(Path.GetTempPath(), "va-usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "voice"));
            File.WriteAllBytes(Path.Combine(dir, "voice", prompt + ".ILBC"), new byte[100]);
            File.WriteAllBytes(Path.Combine(dir, "voice", "BYE.ILBC"), new byte[100]);
            // Twenty bytes and then the list starts at byte 20, the layout noted in the OMAP test.
            // Both radios get the same list, naming ALPHA and BRAVO.
            File.WriteAllBytes(Path.Combine(dir, "voice", "CFG.VAC"), new byte[20].Concat(Encoding.ASCII.GetBytes("1#ALPHA.ILBC;2#BRAVO.ILBC;")).ToArray());
            // Maps the upper-case folder name, the value shown in column 3, to the prompt of that
            // radio.
            dirs[Path.GetFileName(dir).ToUpperInvariant()] = prompt;
            radios.Add(XgRadioDevice.Attach(dir, false));
        }
        try
        {
            var d = new Driver();
            Func<DataGridView> manage = () => (DataGridView)Field(d.Form, "dgManageAudioFileGridView");
            Func<bool> found = () => Devices(d.Form).Rows.Cast<DataGridViewRow>().Count(r => r.Cells[3].Value != null) == 2 && Idle(d);
            string first = null;
            string[] shown = null;
            // found is checked again after the tab change, so the step waits until both radios are
            // listed and idle once more.
            d.Step(found)
                .Step(Tab(d, 1))
                .Step(found)
                .Step(() => { Select(Devices(d.Form), 1); first = dirs[(string)Devices(d.Form).Rows[1].Cells[3].Value]; return manage().Rows.Count == 2; })
                .Step(TickOnly(d, "BYE"))
                .ClickButton("btnDeleteAudioFile")
                .Answer(DialogResult.Yes)
                // Files are marked as in the config only when they are shown after a config read.
                .Step(() => Idle(d) && manage().Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["HiddenConfigStatus"].Value) == "YES"))
                .Step(() => { shown = manage().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["AudioFilesColumn"].Value)).ToArray(); return true; })
                .ClickButton("buttonClose");
            d.Run(new VoiceAnnunciationManagement(), 120000);

            // Only the operated radio's own prompt remains, not the prompt of the other radio.
            Assert.Equal(new[] { first }, shown);
        }
        finally
        {
            // Detaches every radio, even when the script failed.
            radios.ForEach(r => r.Detach());
        }
    }

    // A .VAC whose clip list no longer matches its CRC is refused on open, and one with a
    // matching CRC is loaded.
    [Theory]
    [InlineData(false, "Invalid Audio Config file.  File corrupted")]
    [InlineData(true, null)]
    public void ConfigurationOpensOnlyAVacWhoseCrcMatches(bool intact, string refusal)
    {
        NewAudioDataDir();
        string vac = NewVac(Path.GetTempPath(), "CRC" + new Random().Next(1000, 9999), "HELLO");
        if (!intact)
        {
            // The file list is changed while the CRC stays computed over "1#HELLO.ILBC;", so the
            // two no longer match.
            File.WriteAllText(vac, File.ReadAllText(vac).Replace("1=HELLO.ILBC", "1=HELLO2.ILBC"));
        }
        var d = new Driver();
        string[] rows = null;
        d.Click("openToolStripMenuItem").Pick(vac);
        if (!intact)
        {
            // Only the tampered file draws a refusal box; the intact file opens with no message.
            d.Answer(DialogResult.OK);
        }
        d.Step(() => { rows = Rows(d.Form); return true; });
        d.Run(new VoiceAnnunciationConfiguration());

        // The intact case expects null, because no message was collected.
        Assert.Equal(refusal, d.Messages.FirstOrDefault());
        // A refused file leaves the grid empty.
        Assert.Equal(intact ? new[] { "1:HELLO" } : new string[0], rows);
    }

    // With no radio on the serial port, discovery reports that the radio could not be initialized
    // and the row shows no details.
    [Fact]
    public void OmapDiscoveryWithoutARadioIsReported()
    {
        NewAudioDataDir();
        // A path under the temp folder that is never created, so no flash folder exists.
        Environment.SetEnvironmentVariable("OMAP_RADIO_DIR", Path.Combine(Path.GetTempPath(), "va-no-radio-" + Guid.NewGuid().ToString("N")));
        var d = new Driver();
        string serial = null;
        d.Step(() => Devices(d.Form).Rows.Count == 1)
            .Step(() => { Select(Devices(d.Form), 0); return true; })
            .ClickButton("btnOMAPDiscoveredFiles")
            .AnswerStatus()
            .Step(() => { serial = Convert.ToString(Devices(d.Form).Rows[0].Cells[3].Value); return true; })
            .ClickButton("buttonClose");
        d.Run(new VoiceAnnunciationManagement());

        Assert.StartsWith("Could not initialize radio.", d.Messages[0]);
        // No serial is shown; Convert.ToString gives "" for a null cell as well.
        Assert.Equal("", serial);
    }
}
