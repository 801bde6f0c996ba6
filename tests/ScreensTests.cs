/*
 * Tests for four personality screens that drive each form by calling its private event handlers
 * through reflection and then check the data object the form keeps in a private field. Every
 * dialog a handler opens is answered by ModalAnswers, a WinForms timer that finds the newest
 * unanswered modal form of the test thread and runs the next queued step on it. Run and Answer
 * wrap one action in a ModalAnswers, pump messages, then assert that every step was used and that
 * nothing unexpected opened. Each form is shown and given one DoEvents before controls are fetched
 * by field name with Get. Scratch files go to the temp directory under fixed names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvelin.MDO;
using Jalvelin.MUI;
using Xunit;

// Personality screens (018): the four forms on 017 data, driven through their own handlers. The
// modal dialogs they open are answered by ModalAnswers, which closes anything it does not expect.
public class ScreensTests
{
    static ScreensTests()
    {
        // Set in the static constructor, so it is in place before any test of this class builds a
        // form.
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "true");
    }

    // Answers the modal forms that open while an action runs, one step per form, in order.
    sealed class ModalAnswers : IDisposable
    {
        /// <summary>
        /// Each modal form that appears takes the next step, in the order the forms appear; a form
        /// that turns up once the queue is empty gets no step and is cancelled as unexpected.
        /// </summary>
        readonly Queue<Func<Form, bool>> steps;
        /// <summary>
        /// A WinForms Timer ticks on the thread's message loop, and that loop keeps running inside
        /// a modal dialog's own loop, so Tick still fires while a handler is blocked in ShowDialog.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 30 };
        /// <summary>
        /// Text of each message box seen, recorded when the box is found, whether or not a step
        /// then accepts it.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// One entry per form that had no step or whose step refused it; Run and Answer assert this
        /// list is empty.
        /// </summary>
        public readonly List<string> Unexpected = new List<string>();
        /// <summary>
        /// True from when a step is posted until it starts running, so later ticks do not pick the
        /// same form again and use up a second step for it.
        /// </summary>
        bool pending;

        public ModalAnswers(params Func<Form, bool>[] steps)
        {
            this.steps = new Queue<Func<Form, bool>>(steps);
            timer.Tick += delegate
            {
                // The topmost modal form of this thread still waiting for an answer (other test classes
                // may run at the same time on other threads). The step runs from the form's
                // message queue, not inside Tick, so that the timer also answers the forms it opens.
                if (pending)
                    return;
                // InvokeRequired filters out forms of other threads; DialogResult.None skips forms
                // already answered but not yet closed; LastOrDefault takes the most recently
                // opened form, which is the innermost dialog.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => !x.InvokeRequired && x.Modal && x.Visible && x.DialogResult == DialogResult.None);
                if (f == null)
                    return;
                if (IsMessageBox(f))
                    Messages.Add(MessageText(f));
                // The step is taken off the queue even if it then refuses the form, so a mismatch
                // costs a step and also shows up in Unexpected.
                Func<Form, bool> step = this.steps.Count > 0 ? this.steps.Dequeue() : null;
                pending = true;
                f.BeginInvoke((Action)delegate
                {
                    // Cleared before the step runs, so a dialog opened by the step itself can be
                    // picked up by the next tick.
                    pending = false;
                    if (step == null || !step(f))
                    {
                        Unexpected.Add(f.GetType().Name + ": " + (IsMessageBox(f) ? MessageText(f) : f.Text));
                        // Setting DialogResult on a modal form closes it, so an unexpected dialog
                        // cannot block the test.
                        f.DialogResult = DialogResult.Cancel;
                    }
                });
            };
            timer.Start();
        }

        /// <summary>
        /// Steps never used; a value above 0 means an expected dialog did not appear.
        /// </summary>
        public int Left { get { return steps.Count; } }

        public void Dispose()
        {
            // Stops the polling; dialogs opening after this are not answered.
            timer.Dispose();
        }
    }

    static bool IsMessageBox(Form f)
    {
        // Matched by type name, so the platform's own message box form is recognised without a
        // reference to its type.
        return f.GetType().Name.Contains("MessageBox");
    }

    static string MessageText(Form f)
    {
        // Reads the message from the private msgbox_text field of the message box form and falls
        // back to the caption when no such field exists.
        FieldInfo text = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == "msgbox_text");
        return text == null ? f.Text : (string)text.GetValue(f);
    }

    // A step for a dialog of type T: act on it (fill, click) and go on.
    static Func<Form, bool> On<T>(Action<T> act) where T : Form
    {
        return f =>
        {
            // Returning false lets ModalAnswers record the form as unexpected and cancel it.
            if (!(f is T))
                return false;
            act((T)f);
            return true;
        };
    }

    // A step for a message box: answer it with the given result.
    static Func<Form, bool> Message(DialogResult answer = DialogResult.OK)
    {
        return f =>
        {
            if (!IsMessageBox(f))
                return false;
            // Closes the box; ShowDialog in the form under test returns this value.
            f.DialogResult = answer;
            return true;
        };
    }

    static T Get<T>(object o, string name)
    {
        // Looks the field up by name on the runtime type, so a name that is not a field of that
        // type makes GetField return null and GetValue then throws.
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    static object Call(object o, string name, params object[] args)
    {
        MethodInfo m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        try
        {
            return m.Invoke(o, args);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the handler's own exception, so a test sees its real type rather than the
            // reflection wrapper.
            throw e.InnerException;
        }
    }

    // Runs a handler of the form while the answers handle its modal dialogs.
    static ModalAnswers Run(object form, string handler, params Func<Form, bool>[] steps)
    {
        var answers = new ModalAnswers(steps);
        using (answers)
        {
            // The sender is null here; the handler that needs a sender (btnewInsertMenu_Click) is
            // called through Answer with a Button instead.
            Call(form, handler, null, EventArgs.Empty);
            // Handles work still posted after the handler returns, while the timer still exists to
            // answer dialogs it opens.
            Application.DoEvents();
        }
        Assert.Empty(answers.Unexpected);
        // Fails if a step was left over, that is if a dialog the test expected never opened.
        Assert.Equal(0, answers.Left);
        return answers;
    }

    static void Enter(Form dialog, string box, string text)
    {
        Get<TextBox>(dialog, box).Text = text;
    }

    static void Click(Form dialog, string button)
    {
        // PerformClick raises Click as a user click would, so the dialog's own OK/Cancel logic
        // runs.
        Get<Button>(dialog, button).PerformClick();
    }

    // A name dialog: type the name, press OK.
    static Func<Form, bool> Name<T>(string name) where T : Form
    {
        // Relies on both name dialogs having a tbxName box and a btnOK button.
        return On<T>(d => { Enter(d, "tbxName", name); Click(d, "btnOK"); });
    }

    static IEnumerable<Control> AllControls(Control parent)
    {
        // Depth-first, parent before its children, so controls in nested group boxes and tab pages
        // are found too.
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control inner in AllControls(c))
                yield return inner;
        }
    }

    static Dictionary<string, List<string>> Systems()
    {
        // CONV1 with three channels and TRK1 with two groups; these feed the system and channel
        // combo boxes.
        return new Dictionary<string, List<string>>
        {
            { "CONV1", new List<string> { "CH1", "CH2", "CH3" } },
            { "TRK1", new List<string> { "TG1", "TG2" } },
        };
    }

    // ---------------------------------------------------------------- custom scan lists

    static CustomScanData ScanData()
    {
        // One list, SCAN A, holding CONV1/CH1 and CONV1/CH2, with no priority channels set.
        var data = new CustomScanData { disableCustomScanBackward = false };
        var list = new CustomScanData.ListData { ListName = "SCAN A", p1SystemName = "", p1channelGroupName = "", p2SystemName = "", p2channelGroupName = "" };
        list.m_systemGroupIndexList.Add(new CustomScanData.SystemChannelGroupData { systemName = "CONV1", channelGroupName = "CH1" });
        list.m_systemGroupIndexList.Add(new CustomScanData.SystemChannelGroupData { systemName = "CONV1", channelGroupName = "CH2" });
        data.m_scanList.Add(list);
        return data;
    }

    static CustomScan OpenCustomScan(CustomScanData data, Dictionary<string, string> uses, Dictionary<string, Network> trunked)
    {
        var form = new CustomScan(data, Systems(), uses, trunked, true, false);
        // Show then DoEvents so handles are created and load-time events run before the test
        // selects anything.
        form.Show();
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void CustomScanListsAreCreatedRenamedOrderedViewedAndDeleted()
    {
        CustomScanData data = ScanData();
        var uses = new Dictionary<string, string> { { "CONV1", "SCAN A" } };
        using (CustomScan form = OpenCustomScan(data, uses, new Dictionary<string, Network>()))
        {
            // Edits go to the object in m_customScanData; the cancel test below shows the caller's
            // object stays unchanged, so assertions read this one.
            data = Get<CustomScanData>(form, "m_customScanData");
            ListBox lists = Get<ListBox>(form, "lbxScanListNames");
            ListBox channels = Get<ListBox>(form, "lbxChannelNumber");

            // New list, named in lower case: stored upper-cased, selected.
            Run(form, "btnnewlist_Click", Name<NewCustomScan>("scan b"));
            // The lower-case name "scan b" is stored as SCAN B and appended after SCAN A.
            Assert.Equal(new[] { "SCAN A", "SCAN B" }, data.m_scanList.Select(l => l.ListName));

            // Rename SCAN A: the systems that refer to it follow, and it becomes the default list.
            lists.SelectedIndex = 0;
            Run(form, "renameToolStripMenuItem_Click", Name<RenameCustomScan>("scan c"));
            Assert.Equal("SCAN C", data.m_scanList[0].ListName);
            // CONV1 referred to SCAN A, so its entry in the system map now names the renamed list.
            Assert.Equal("SCAN C", form.SysCustScanListMap["CONV1"]);
            Assert.Equal("SCAN C", data.activeCustomScanlist);

            // Renaming SCAN B leaves SCAN C the default list.
            lists.SelectedIndex = 1;
            Run(form, "renameToolStripMenuItem_Click", Name<RenameCustomScan>("scan d"));
            Assert.Equal("SCAN D", data.m_scanList[1].ListName);
            Assert.Equal("SCAN C", data.activeCustomScanlist);
            lists.SelectedIndex = 0;

            // Add a channel at row 3, then move it up above CH2.
            channels.SelectedIndex = 2;
            Get<ComboBox>(form, "cbxsystem").SelectedItem = "CONV1";
            Get<ComboBox>(form, "cbxchannel").SelectedItem = "CH3";
            // Choosing the system and channel on the selected row 3 (index 2) is enough to store
            // the pair, appended after the two existing entries.
            Assert.Equal("CONV1/CH3", string.Join(",", data.m_scanList[0].m_systemGroupIndexList.Skip(2).Select(g => g.systemName + "/" + g.channelGroupName)));
            // The row is selected again before the move.
            channels.SelectedIndex = 2;
            Run(form, "moveUpToolStripMenuItem_Click");
            // Moving index 2 up turns CH1, CH2, CH3 into CH1, CH3, CH2.
            Assert.Equal(new[] { "CH1", "CH3", "CH2" }, data.m_scanList[0].m_systemGroupIndexList.Select(g => g.channelGroupName));

            // Priority channel 1 is chosen among the list's own channels.
            Get<ComboBox>(form, "cbxsystemp1").SelectedItem = "CONV1";
            Get<ComboBox>(form, "cbxchannelp1").SelectedItem = "CH2";
            // Setting the two priority-1 combo boxes stores the pair directly in the list's p1
            // fields.
            Assert.Equal("CONV1/CH2", data.m_scanList[0].p1SystemName + "/" + data.m_scanList[0].p1channelGroupName);

            // Tabular view: one row per channel.
            int rows = -1;
            // rows starts at -1, so the assertion fails if the dialog never opened; the step
            // closes the dialog itself, so it is not cancelled as unexpected.
            Run(form, "btntabularview_Click", On<TabCustomScan>(t => { rows = Get<DataGridView>(t, "dgvChannels").Rows.Count; t.Close(); }));
            // Three rows: CH1, CH3 and CH2.
            Assert.Equal(3, rows);

            // Delete SCAN D (not referred to by any system).
            lists.SelectedIndex = 1;
            // No step is given, so a confirmation or warning box here would fail the test.
            Run(form, "deleteToolStripMenuItem1_Click");
            Assert.Equal(new[] { "SCAN C" }, data.m_scanList.Select(l => l.ListName));
        }
    }

    [Fact]
    public void CustomScanRefusesDuplicateNamesAndDeletingAListInUse()
    {
        CustomScanData data = ScanData();
        var uses = new Dictionary<string, string> { { "CONV1", "SCAN A" } };
        using (CustomScan form = OpenCustomScan(data, uses, new Dictionary<string, Network>()))
        {
            data = Get<CustomScanData>(form, "m_customScanData");
            // "Scan A" clashes with SCAN A once upper-cased; exactly one message box is expected
            // and answered with OK.
            ModalAnswers dup = Run(form, "btnnewlist_Click", Name<NewCustomScan>("Scan A"), Message());
            Assert.Contains("already have a Custom Scan", dup.Messages.Single());

            // SCAN A is still used by CONV1, so deleting it shows one message and the list stays.
            ModalAnswers inUse = Run(form, "deleteToolStripMenuItem1_Click", Message());
            Assert.Contains("must be deleted first", inUse.Messages.Single());
            Assert.Single(data.m_scanList);
        }
    }

    [Fact]
    public void TheDefaultScanListCanBeRenamedAndDeleted()
    {
        CustomScanData data = ScanData();
        // SCAN A is the default list but no system uses it, so rename and delete go through
        // without any message box.
        data.activeCustomScanlist = "SCAN A";
        using (CustomScan form = OpenCustomScan(data, new Dictionary<string, string>(), new Dictionary<string, Network>()))
        {
            data = Get<CustomScanData>(form, "m_customScanData");
            Run(form, "renameToolStripMenuItem_Click", Name<RenameCustomScan>("scan b"));
            Assert.Equal("SCAN B", data.activeCustomScanlist);
            Run(form, "deleteToolStripMenuItem1_Click");
            Assert.Empty(data.m_scanList);
        }
    }

    [Fact]
    public void ScanListEditsLeaveTheCallersDataAsItWasOnCancel()
    {
        CustomScanData data = ScanData();
        using (CustomScan form = OpenCustomScan(data, new Dictionary<string, string>(), new Dictionary<string, Network>()))
        {
            Run(form, "renameToolStripMenuItem_Click", Name<RenameCustomScan>("scan b"));
            Run(form, "btncancel_Click");
            // After cancel, Data returns the very object passed in, which must hold none of the
            // edits.
            Assert.Same(data, form.Data);
            Assert.Equal("SCAN A", data.m_scanList.Single().ListName);
            Assert.Equal("", data.activeCustomScanlist);
        }
    }

    [Fact]
    public void ScanListOfATrunkedSystemIsReadOnlyWithoutALicence()
    {
        // The licence manager stand-ins know no WACN/system pair, so the list stays locked.
        CustomScanData data = ScanData();
        var uses = new Dictionary<string, string> { { "TRK1", "SCAN A" } };
        var trunked = new Dictionary<string, Network> { { "TRK1", new Network("BEE00", "1A1", 0) } };
        using (CustomScan form = OpenCustomScan(data, uses, trunked))
        {
            // The settings group box is disabled for a list used by a trunked system that has no
            // licence.
            Assert.False(Get<GroupBox>(form, "grbxchannelsettings").Enabled);

            // A double-click opens no rename/move/new menu on the locked list either.
            Call(form, "lbxScanListNames_DoubleClick", null, EventArgs.Empty);
            Application.DoEvents();
            // Visible stays false, which shows the double-click handler did not show the context
            // menu.
            Assert.False(Get<ContextMenuStrip>(form, "cntxScanList").Visible);
        }
    }

    // ---------------------------------------------------------------- mixed-system zones

    static MultipleMixedSystemZone OpenZones(MultipleMixedSystemZoneData data, string vacFile)
    {
        // ZONE1 is added with knob 1 set to CONV1/CH1 before the form is built from this data.
        data.AddZoneInformation("ZONE1", "FIRST", "", "");
        data.m_zonesList[0].m_systemGroupIndexList.Add(new MultipleMixedSystemZoneData.SystemChannelGroupData { systemName = "CONV1", channelGroupName = "CH1" });
        var form = new MultipleMixedSystemZone(data, Systems(), new List<string>(), false, "", false, false, true, false);
        // Set after construction but before Show, so the audio dialog later reads the file written
        // by WriteVac.
        form.VAFileName = vacFile;
        form.Show();
        Application.DoEvents();
        return form;
    }

    static string WriteVac()
    {
        // Fixed name, overwritten by each call.
        string path = Path.Combine(Path.GetTempPath(), "screens-test.VAC");
        // Two entries in the audio file list but data for only ALPHA; the dialog shows both, so
        // its list comes from the AUDIOFILES section.
        File.WriteAllText(path, "[HEADER_START]\nMajorVersion=1\nMinorVersion=0\n[HEADER_END]\n[CRC_START]\nCRC=00000000\n[CRC_END]\n" +
            "[AUDIOFILES_START]\n1=ALPHA.ILBC\n2=BRAVO.ILBC\n[AUDIOFILES_END]\n[AUDIOFILESDATA_START]\nALPHA.ILBC=[ILBC_START]AA==[ILBC_END]\n[AUDIOFILESDATA_END]\n");
        return path;
    }

    [Fact]
    public void ZonesAreCreatedRenamedGivenKnobsLongNamesAndAudio()
    {
        var data = new MultipleMixedSystemZoneData();
        using (MultipleMixedSystemZone form = OpenZones(data, WriteVac()))
        {
            data = Get<MultipleMixedSystemZoneData>(form, "m_mixedSystemZoneData");
            ListBox zones = Get<ListBox>(form, "lbxZoneNames");
            ListBox knobs = Get<ListBox>(form, "lbxKnobNumber");

            Run(form, "btnNewZone_Click", Name<NewZone>("ZONE2"));
            Assert.Equal(new[] { "ZONE1", "ZONE2" }, data.m_zonesList.Select(z => z.zoneName));
            // The new zone is selected, so the following rename and knob edits apply to it.
            Assert.Equal(1, zones.SelectedIndex);

            Run(form, "renameToolStripMenuItem_Click", Name<RenameZone>("ZONE B"));
            Assert.Equal("ZONE B", data.m_zonesList[1].zoneName);

            // Knob 1 of the new zone: TRK1/TG2.
            knobs.SelectedIndex = 0;
            Get<ComboBox>(form, "cbxSystems").SelectedItem = "TRK1";
            Get<ComboBox>(form, "cbxChannelGroup").SelectedItem = "TG2";
            // The knob is stored in slot 0 of the second zone's list.
            Assert.Equal("TRK1/TG2", data.m_zonesList[1].m_systemGroupIndexList[0].systemName + "/" + data.m_zonesList[1].m_systemGroupIndexList[0].channelGroupName);

            // The long name is kept when its box loses focus.
            Get<TextBox>(form, "tbxLongName").Text = "SECOND ZONE";
            // Called directly, since no real focus change takes place in the test.
            Call(form, "tbxLongName_LostFocus", null, EventArgs.Empty);
            Assert.Equal("SECOND ZONE", data.m_zonesList[1].zoneLongName);

            // Audio: the second entry of the .VAC's audio file list.
            Run(form, "btnSelectAudio_Click", On<SelectAudio>(d =>
            {
                ListView files = Get<ListView>(d, "lvwAudioFiles");
                Assert.Equal(2, files.Items.Count);
                files.Items[1].Selected = true;
                Click(d, "btnOK");
            }));
            Assert.Equal("BRAVO.ILBC", data.m_zonesList[1].audioFileName);
            // The index is the key from the file's audio list, kept as the string "2".
            Assert.Equal("2", data.m_zonesList[1].audioFileIndex);

            // Tabular view: 48 knob rows, knob 1 filled.
            string firstRow = null;
            int rows = 0;
            Run(form, "btnTabView_Click", On<TabMultipleMixedSystemZone>(t =>
            {
                DataGridView grid = Get<DataGridView>(t, "dgvKnobs");
                rows = grid.Rows.Count;
                // Cells 1 and 2 of a row hold the system and the channel group.
                firstRow = grid.Rows[0].Cells[1].Value + "/" + grid.Rows[0].Cells[2].Value;
                t.Close();
            }));
            // 48 rows although only knob 1 is filled.
            Assert.Equal(48, rows);
            Assert.Equal("TRK1/TG2", firstRow);

            Run(form, "btnOK_Click");
            Assert.Equal(2, form.Data.ZoneCount);
        }
    }

    [Fact]
    public void ZonesRefuseDuplicateAndEmptyNamesAKnobWithoutGroupAndNoAudioChoice()
    {
        var data = new MultipleMixedSystemZoneData();
        using (MultipleMixedSystemZone form = OpenZones(data, WriteVac()))
        {
            data = Get<MultipleMixedSystemZoneData>(form, "m_mixedSystemZoneData");
            ModalAnswers dup = Run(form, "btnNewZone_Click", Name<NewZone>("ZONE1"), Message());
            Assert.Contains("already have a Zone", dup.Messages.Single());

            // An empty name keeps the name dialog open; the name is then taken without its spaces.
            ModalAnswers empty = Run(form, "btnNewZone_Click", Name<NewZone>("   "), Message(), Name<NewZone>(" ZONE 9 "));
            Assert.Contains("valid name", empty.Messages.Single());
            Assert.Equal("ZONE 9", data.m_zonesList.Last().zoneName);

            // No file chosen: SelectAudio stays open and says so.
            Run(form, "btnSelectAudio_Click", On<SelectAudio>(d => { Get<ListView>(d, "lvwAudioFiles").SelectedItems.Clear(); Click(d, "btnOK"); }),
                Message(), On<SelectAudio>(d => Click(d, "btnCancel")));
            Assert.Equal("", data.m_zonesList[0].audioFileName);

            // A knob with a system and no channel group keeps the dialog open.
            Get<ListBox>(form, "lbxKnobNumber").SelectedIndex = 0;
            Get<ComboBox>(form, "cbxSystems").SelectedItem = "TRK1";
            ModalAnswers ok = Run(form, "btnOK_Click", Message());
            Assert.Contains("Please select Channel/Group", ok.Messages.Single());
            // The refused OK leaves the form open.
            Assert.True(form.Visible);
        }
    }


    [Fact]
    public void AKnobPastTheNextFreeOneMovesUpAndTheZoneKeepsItsKnobSlots()
    {
        var data = new MultipleMixedSystemZoneData();
        using (MultipleMixedSystemZone form = OpenZones(data, WriteVac()))
        {
            data = Get<MultipleMixedSystemZoneData>(form, "m_mixedSystemZoneData");
            ListBox knobs = Get<ListBox>(form, "lbxKnobNumber");
            Run(form, "btnNewZone_Click", Name<NewZone>("ZONE2"));
            knobs.SelectedIndex = 0;
            Get<ComboBox>(form, "cbxSystems").SelectedItem = "CONV1";
            Get<ComboBox>(form, "cbxChannelGroup").SelectedItem = "CH1";

            // Knob 5 while only knob 1 is in use: the pair goes to knob 2, the zone keeps 48 slots.
            knobs.SelectedIndex = 4;
            Get<ComboBox>(form, "cbxSystems").SelectedItem = "CONV1";
            Get<ComboBox>(form, "cbxChannelGroup").SelectedItem = "CH2";
            // The list is kept by reference, so the insert assertion below sees the same list
            // changed in place.
            List<MultipleMixedSystemZoneData.SystemChannelGroupData> slots = data.m_zonesList[1].m_systemGroupIndexList;
            Assert.Equal(48, slots.Count);
            Assert.Equal(new[] { "CONV1/CH1", "CONV1/CH2", "/" }, slots.Take(3).Select(g => g.systemName + "/" + g.channelGroupName));

            // Inserting a knob before knob 1 then works on all 48 slots.
            knobs.SelectedIndex = 0;
            Run(form, "insertToolStripMenuItem_Click");
            // Inserting before knob 1 shifts both pairs down one slot and leaves an empty pair in
            // slot 0.
            Assert.Equal(new[] { "/", "CONV1/CH1", "CONV1/CH2" }, slots.Take(3).Select(g => g.systemName + "/" + g.channelGroupName));
        }
    }

    [Fact]
    public void ZoneEditsLeaveTheCallersDataAsItWasOnCancel()
    {
        var data = new MultipleMixedSystemZoneData();
        using (MultipleMixedSystemZone form = OpenZones(data, WriteVac()))
        {
            Run(form, "btnNewZone_Click", Name<NewZone>("ZONE2"));
            Get<ListBox>(form, "lbxZoneNames").SelectedIndex = 0;
            Run(form, "renameToolStripMenuItem_Click", Name<RenameZone>("ZONE A"));
            Run(form, "btnCancel_Click");
            Assert.Same(data, form.Data);
            // Neither the new zone nor the rename reaches the caller's object.
            Assert.Equal(new[] { "ZONE1" }, data.m_zonesList.Select(z => z.zoneName));
        }
    }

    // ---------------------------------------------------------------- eData configurations

    // Answers Mono's file dialog: the file name box gets the full path, then Open or Save.
    static Func<Form, bool> FileDialog(string path)
    {
        return f =>
        {
            List<Control> controls = f.Controls.Cast<Control>().ToList();
            // The name box is found as a plain ComboBox, exact type, in DropDown style, and the
            // button by its caption; only the dialog's top-level controls are searched.
            ComboBox name = controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button go = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
            if (name == null || go == null)
                return false;
            // A full path is typed, so the folder the dialog shows does not matter.
            name.Text = path;
            go.PerformClick();
            return true;
        };
    }

    /// <summary>
    /// Like Run, but for any action, such as setting a property or calling a public method that may
    /// open dialogs.
    /// </summary>
    static void Answer(Action act, params Func<Form, bool>[] steps)
    {
        var answers = new ModalAnswers(steps);
        using (answers)
        {
            act();
            Application.DoEvents();
        }
        Assert.Empty(answers.Unexpected);
        Assert.Equal(0, answers.Left);
    }

    static eDataConfig OpenEData(eDataConfigData data)
    {
        // CONV1 starts mapped to ALPHA; the rename test checks this map follows the new name.
        var form = new eDataConfig(data, new Dictionary<string, string> { { "CONV1", "ALPHA" } }, "");
        form.Show();
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void EDataConfigurationsAreCreatedRenamedEditedExportedAndImported()
    {
        string file = Path.Combine(Path.GetTempPath(), "screens-test.edt");
        // Deleted first, so the later File.Exists proves the export wrote it.
        File.Delete(file);
        var data = new eDataConfigData();
        using (eDataConfig form = OpenEData(data))
        {
            // A name with outer spaces is listed and stored trimmed, and selected.
            Answer(() => Call(form, "btnewInsertMenu_Click", new Button(), EventArgs.Empty), Name<NewEDataConfig>(" ALPHA "));
            Assert.Equal("ALPHA", data.m_eDataList.Single().eDataConfigName);
            Assert.Equal(0, Get<ListBox>(form, "edataListBox").SelectedIndex);
            // A new configuration starts with an MNP value of 1000.
            Assert.Equal(1000, data.m_eDataList[0].mnpVal);

            Get<TextBox>(form, "eDataMNPTxtBox").Text = "2000";
            Get<TextBox>(form, "eDataUDPTxtBox").Text = "4001";
            // Setting the box text is enough to store the value; no handler is called.
            Assert.Equal(2000, data.m_eDataList[0].mnpVal);
            Assert.Equal(4001, data.m_eDataList[0].udpVal);

            Run(form, "RenameStripMenuItem_Click", Name<RenameEData>("BETA"));
            Assert.Equal("BETA", data.m_eDataList[0].eDataConfigName);
            // The rename to BETA also changes CONV1's entry in the map from ALPHA.
            Assert.Equal("BETA", form.SysEdataConfigMap["CONV1"]);

            Run(form, "eDataExport_Click", FileDialog(file));
            Assert.True(File.Exists(file));
        }

        // Importing into another list adds the entry with its values.
        var other = new eDataConfigData();
        using (eDataConfig form = OpenEData(other))
        {
            // Import into a second, empty list shows the exported file carries the name and both
            // values.
            Run(form, "eDataImport_Click", FileDialog(file));
            Assert.Equal("BETA", other.m_eDataList.Single().eDataConfigName);
            Assert.Equal(2000, other.m_eDataList[0].mnpVal);
            Assert.Equal(4001, other.m_eDataList[0].udpVal);
        }
    }

    [Fact]
    public void EDataChecksFieldRangesDuplicatesAndCorruptFiles()
    {
        string bad = Path.Combine(Path.GetTempPath(), "screens-bad.edt");
        File.WriteAllText(bad, "not an eData file");
        string empty = Path.Combine(Path.GetTempPath(), "screens-empty.edt");
        // Written with the class's own serializer, so the file is valid but holds no
        // configurations.
        new eDataConfigData.Serializer().SerializeObject(empty, new eDataConfigData.ObjectToSerialize { EDATAS = new List<eDataConfigData.eData>() });
        var data = new eDataConfigData();
        using (eDataConfig form = OpenEData(data))
        {
            // A file without configurations imported into the empty list leaves it empty.
            Run(form, "eDataImport_Click", FileDialog(empty));
            Assert.Empty(data.m_eDataList);

            Answer(() => Call(form, "btnewInsertMenu_Click", new Button(), EventArgs.Empty), Name<NewEDataConfig>("ALPHA"));

            // Setting the text opens one message box at once, so ModalAnswers is in place before
            // the text changes.
            var answers = new ModalAnswers(Message());
            using (answers)
            {
                Get<TextBox>(form, "eDataMNPTxtBox").Text = "16777216";
                Application.DoEvents();
            }
            Assert.Contains("MNP value is out of range", answers.Messages.Single());
            // The refused value is not stored; the default 1000 stays.
            Assert.Equal(1000, data.m_eDataList[0].mnpVal);
            Get<TextBox>(form, "eDataMNPTxtBox").Text = "1000";

            // "alpha" matches ALPHA without regard to case, so one message is expected and no
            // second configuration is added.
            Answer(() => Call(form, "btnewInsertMenu_Click", new Button(), EventArgs.Empty), Name<NewEDataConfig>("alpha"), Message());
            Assert.Single(data.m_eDataList);

            ModalAnswers corrupt = Run(form, "eDataImport_Click", FileDialog(bad), Message());
            // The text file written above cannot be read as eData, so the import shows one
            // message.
            Assert.Contains("invalid or has been corrupted", corrupt.Messages.Single());
        }
    }

    // ---------------------------------------------------------------- OMAP type B calibration

    static OMAPCalTypeB OpenCal(short radioType)
    {
        var form = new OMAPCalTypeB(radioType);
        form.Show();
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void CalibrationLoadsFromFileIsEditedAndSaved()
    {
        string file = Path.Combine(Path.GetTempPath(), "screens-test.cal");
        File.Delete(file);
        // The form reads from this shared instance, so the values set here show up in the form
        // without being passed to it.
        OMAPCalData cal = OMAPCalData.Singleton();
        cal.globalCalData.afc = 200;
        cal.bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min = 806000000;
        cal.SaveTypeBDataToFile(file);
        cal.globalCalData.afc = 0;
        cal.bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min = 0;

        // Zeroing and reading back shows the file round-trips before the form is opened.
        Assert.True(cal.ReadTypeBDataFromFile(file));
        using (OMAPCalTypeB form = OpenCal(123))
        {
            Assert.Equal("200", Get<TextBox>(form, "textBox_AFC").Text);
            Assert.Equal("806000000", Get<TextBox>(form, "textBox_TxMin").Text);
            // Scalars, squelch and deviations start at 0, below their minimum of 1: fill them in.
            foreach (TextBox box in AllControls(form).OfType<TextBox>().Where(b => b.Text == "0"))
                box.Text = "1";
            Get<TextBox>(form, "textBox_AFC").Text = "17";
            bool saved = false;
            // No steps, so any message box during the save fails the test.
            Answer(() => saved = form.SaveValues());
            Assert.True(saved);
        }
        // Saves again after the form is gone, so the file holds the value 17 the form stored into
        // the singleton.
        cal.SaveTypeBDataToFile(file);
        cal.globalCalData.afc = 0;
        Assert.True(cal.ReadTypeBDataFromFile(file));
        Assert.Equal(17, cal.globalCalData.afc);
        Assert.Equal(806000000u, cal.bandCalDataTypeB.bandCalStructTypeB.tx_freq_range.min);
    }

    [Fact]
    public void CalibrationTabsSwitchThroughTheTabControlUnlessTheTabIsRefused()
    {
        using (OMAPCalTypeB form = OpenCal(123))
        {
            TabControl tabs = Get<TabControl>(form, "tabControl_OMAPDataTypeB");
            TabControl transmitter = Get<TabControl>(form, "tabControl_OMAPDataTypeB_Transmitter");
            foreach (TextBox box in AllControls(form).OfType<TextBox>().Where(b => b.Text == "0"))
                box.Text = "1";
            Get<TextBox>(form, "textBox_AFC").Text = "999";
            // 999 is out of range for radio 123, so leaving the General tab shows one message and
            // the selection goes back to tab 0.
            Answer(() => tabs.SelectedIndex = 1, Message());
            Assert.Equal(0, tabs.SelectedIndex);
            Assert.False(tabs.TabPages[1].Visible);

            Get<TextBox>(form, "textBox_AFC").Text = "17";
            Answer(() => tabs.SelectedIndex = 1);
            Answer(() => transmitter.SelectedIndex = 3);
            Get<TextBox>(form, "textBox_Data_Scalar_DW").Text = "201";
            // 201 in the scalar box is refused when leaving transmitter tab 3, and the selection
            // stays at 3; with 200 the move to tab 4 goes through.
            Answer(() => transmitter.SelectedIndex = 4, Message());
            Assert.Equal(3, transmitter.SelectedIndex);
            Get<TextBox>(form, "textBox_Data_Scalar_DW").Text = "200";
            Answer(() => transmitter.SelectedIndex = 4);
            Answer(() => tabs.SelectedIndex = 2);
            // Switching the outer tab leaves the inner transmitter tab where it was.
            Assert.Equal(4, transmitter.SelectedIndex);
            Assert.Equal(2, tabs.SelectedIndex);
            Assert.True(tabs.TabPages[2].Visible);
        }
    }

    [Theory]
    [InlineData(123, "255", true)]
    [InlineData(123, "256", false)]
    [InlineData(116, "4095", true)]
    [InlineData(116, "4096", false)]
    [InlineData(114, "1024", false)]
    [InlineData(140, "-1", false)]
    public void CalibrationAfcIsCheckedAgainstTheRadioTypesRange(short radioType, string afc, bool accepted)
    {
        using (OMAPCalTypeB form = OpenCal(radioType))
        {
            Get<TextBox>(form, "textBox_AFC").Text = afc;
            bool result = true;
            // No steps when the value should pass, one message box when it should fail: radio 123
            // takes 255 but not 256, 116 takes 4095 but not 4096, 114 refuses 1024 and 140 refuses
            // -1.
            Answer(() => result = form.ValidateGeneral(), accepted ? new Func<Form, bool>[0] : new[] { Message() });
            Assert.Equal(accepted, result);
        }
    }

    [Fact]
    public void CalibrationTabChecksStopOnABadFrequencyAndFollowRemovedTabs()
    {
        using (OMAPCalTypeB form = OpenCal(116))
        {
            foreach (TextBox box in AllControls(form).OfType<TextBox>().Where(b => b.Text == "0"))
                box.Text = "1";

            // A frequency that does not parse fails the General tab.
            Get<TextBox>(form, "textBox_TxMin").Text = "x";
            bool general = true;
            Answer(() => general = form.ValidateGeneral(), Message());
            Assert.False(general);

            // Radio 116 has no deviation tabs, so the fourth transmitter tab is I/Q, and its
            // check runs there.
            TabControl transmitter = Get<TabControl>(form, "tabControl_OMAPDataTypeB_Transmitter");
            Assert.Equal("I/Q Data", transmitter.TabPages[3].Text);
            Get<TextBox>(form, "textBox_DCOffset_I1").Text = "40000";
            // Set by reflection so ValidateTransmitter checks the I/Q tab without the tab being
            // selected, since selecting a tab already runs the check of the tab left behind.
            typeof(OMAPCalTypeB).GetField("currentTabIndexTransmitter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 3);
            bool iq = true;
            var answers = new ModalAnswers(Message());
            using (answers)
            {
                iq = form.ValidateTransmitter();
            }
            Assert.False(iq);
            // 40000 is above 32767, so exactly this one message is shown.
            Assert.Equal(new[] { "Data value should be between -32768 and 32767" }, answers.Messages);
        }
    }
}
