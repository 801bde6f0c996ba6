/*
 * Drives the Bluetooth and GPS settings forms through their private controls, which it finds by
 * field name through reflection. It then parses the form's PlatformData string to see which XML
 * attributes OK wrote. A Windows Forms timer closes any message box that a refused OK raises, so a
 * validation failure can be checked without the test blocking on it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TorteMex.TALMENEX.SYRELIN.HelpFormBase;
using UnityPlatformScreens;
using Xunit;

// 024: the Bluetooth and GPS settings dialogs edit the platformConfig XML they are given.
// Each test shows the dialog without a modal loop (Load runs), sets its controls, clicks OK and
// reads the XML back.
public class PlatformScreensTests
{
    /// <summary>
    /// Template for a GPS dialog's input. {0} is replaced by extra attribute text placed before
    /// linearUnits, so a test can add gpsMode="ON" or leave it out entirely. The other attributes
    /// hold schema values that the dialog shows under display names.
    /// </summary>
    const string Gps = "<platformConfig><gpsConfig {0}linearUnits=\"FEET\" angularUnits=\"MILS\" " +
        "positionFormat=\"MGRS\" mapDatum=\"DATUM_NAS_C\" type=\"EXTERNAL\" elevationBasis=\"ELLIPSOID\" " +
        "northing=\"GRID_NORTH\" gridDigits=\"8\"/></platformConfig>";

    /// <summary>
    /// Reads a non-public instance field of the form by name, which is how the tests reach the
    /// designer's controls. A misspelt name makes GetField return null and the call throw; a field
    /// of another type fails the cast.
    /// </summary>
    static T Get<T>(Form form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>
    /// Copies the combo's items in order into an array, so Assert.Equal compares the exact list,
    /// order included.
    /// </summary>
    static object[] Items(ComboBox combo)
    {
        var all = new object[combo.Items.Count];
        combo.Items.CopyTo(all, 0);
        return all;
    }

    static XmlElement Node(UnityPlatformDataForm form, string path)
    {
        // Parses the form's current PlatformData afresh on each call. SelectSingleNode gives null
        // when the path matches nothing, and the Bluetooth refusal case relies on that.
        var doc = new XmlDocument();
        doc.LoadXml(form.PlatformData);
        return (XmlElement)doc.SelectSingleNode(path);
    }

    // Closes a message box that this thread opens, so a test never waits on it; tells whether one
    // opened.
    static bool ShowAndDismissMessages(Action action)
    {
        bool seen = false;
        // A Windows Forms timer ticks through the message loop of the thread that made it.
        // MessageBox.Show runs such a loop while it waits, so the tick handler runs inside the
        // modal box and can close it. When no box opens, action returns and seen stays false.
        var timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms)
            {
                // Only a form whose type is nested in MessageBox counts. One owned by another
                // thread is skipped, because it can't be closed from this thread.
                if (open.GetType().DeclaringType != typeof(MessageBox) || open.InvokeRequired)
                    continue;
                seen = true;
                open.Close();
                // Closes the first matching box and stops scanning for this tick.
                return;
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return seen;
    }

    [Fact]
    public void BluetoothReadsAndWritesItsAttributes()
    {
        using (var form = new BluetoothSettings(
            "<platformConfig><bluetoothConfig btAdminMode=\"ON\" btMode=\"OFF\" friendlyName=\"RADIO1\"/></platformConfig>"))
        {
            // Show, not ShowDialog, runs Load so the controls are filled from the XML, while the
            // test keeps the thread.
            form.Show();
            // btAdminMode ON checks the admin box, btMode OFF leaves the enable box clear, and
            // friendlyName fills the name box.
            Assert.True(Get<CheckBox>(form, "btAdmincheckBox").Checked);
            Assert.False(Get<CheckBox>(form, "btEnCheckBox").Checked);
            Assert.Equal("RADIO1", Get<TextBox>(form, "btNameTextBox").Text);

            Get<CheckBox>(form, "btEnCheckBox").Checked = true;
            Get<TextBox>(form, "btNameTextBox").Text = "UNIT7";
            // Clicking OK writes the controls back into PlatformData.
            Get<Button>(form, "btnOK").PerformClick();

            XmlElement bt = Node(form, "platformConfig/bluetoothConfig");
            // btAdminMode was never changed, so it is expected back as ON.
            Assert.Equal("ON", bt.GetAttribute("btAdminMode"));
            Assert.Equal("ON", bt.GetAttribute("btMode"));
            Assert.Equal("UNIT7", bt.GetAttribute("friendlyName"));
        }
    }

    // The name is required only while Bluetooth is allowed; a refused OK keeps the dialog open and
    // writes nothing. A platformConfig without bluetoothConfig gets one on OK.
    [Theory]
    [InlineData(true, "  ", false)]
    [InlineData(false, "", true)]
    public void BluetoothNameIsRequiredWhileAllowed(bool allowed, string name, bool written)
    {
        // A bare platformConfig gives Load nothing to read, so every control starts from its
        // designer state.
        using (var form = new BluetoothSettings("<platformConfig/>"))
        {
            form.Show();
            Get<CheckBox>(form, "btAdmincheckBox").Checked = allowed;
            Get<TextBox>(form, "btNameTextBox").Text = name;
            // In the first case Bluetooth is allowed and the name holds only spaces, so OK raises
            // a message box: whitespace alone counts as no name.
            bool message = ShowAndDismissMessages(() => Get<Button>(form, "btnOK").PerformClick());

            XmlElement bt = Node(form, "platformConfig/bluetoothConfig");
            if (written)
            {
                Assert.False(message);
                // With Bluetooth not allowed an empty name is accepted, and the new element
                // records the state as OFF.
                Assert.Equal(allowed ? "ON" : "OFF", bt.GetAttribute("btAdminMode"));
            }
            else
            {
                Assert.True(message);
                // DialogResult None shows that OK did not close the dialog.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Null(bt);
            }
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GpsReadsAndWritesItsAttributes(bool mobile)
    {
        // A mobile platform's XML has no gpsMode attribute, and the second argument tells the
        // dialog the platform is mobile.
        using (var form = new GPS_Settings(string.Format(Gps, mobile ? "" : "gpsMode=\"ON\" "), mobile))
        {
            form.Show();
            // For a mobile platform the GPS checkbox is both cleared and disabled; otherwise
            // gpsMode ON checks it and leaves it enabled.
            Assert.Equal(!mobile, Get<CheckBox>(form, "gpsCheckBox").Checked);
            Assert.Equal(!mobile, Get<CheckBox>(form, "gpsCheckBox").Enabled);
            Assert.Equal("FEET", Get<ComboBox>(form, "linearCombo").SelectedItem);
            Assert.Equal("MGRS", Get<ComboBox>(form, "posCombo").SelectedItem);
            // Schema values are shown as display names: DATUM_NAS_C selects "NAD 27" and
            // GRID_NORTH selects "GRID NORTH".
            Assert.Equal("NAD 27", Get<ComboBox>(form, "datumCombo").SelectedItem);
            Assert.Equal("GRID NORTH", Get<ComboBox>(form, "northingCombo").SelectedItem);
            Assert.Equal("8", Get<TextBox>(form, "gridDigitsTextBox").Text);

            // Every control is changed so each attribute's write path is checked. The checkbox is
            // cleared even when it is disabled.
            Get<CheckBox>(form, "gpsCheckBox").Checked = false;
            Get<ComboBox>(form, "linearCombo").SelectedItem = "METERS";
            Get<ComboBox>(form, "angularCombo").SelectedItem = "DEGREES";
            Get<ComboBox>(form, "posCombo").SelectedItem = "LAT LONG";
            Get<ComboBox>(form, "datumCombo").SelectedItem = "WGS 84";
            Get<ComboBox>(form, "typeCombo").SelectedItem = "INTERNAL";
            Get<ComboBox>(form, "elevationBasisCombo").SelectedItem = "MSL";
            Get<ComboBox>(form, "northingCombo").SelectedItem = "MAGNETIC NORTH";
            Get<TextBox>(form, "gridDigitsTextBox").Text = "6";
            Get<Button>(form, "btnOK").PerformClick();

            XmlElement gps = Node(form, "platformConfig/gpsConfig");
            // GetAttribute returns an empty string for a missing attribute, so the node itself is
            // checked to tell absent from empty. A mobile platform still has no gpsMode after OK;
            // the others get OFF.
            Assert.Equal(mobile ? null : "OFF", gps.GetAttributeNode("gpsMode") == null ? null : gps.GetAttribute("gpsMode"));
            Assert.Equal("METERS", gps.GetAttribute("linearUnits"));
            Assert.Equal("DEGREES", gps.GetAttribute("angularUnits"));
            // Display names go back as schema values: "LAT LONG" becomes LAT_LONG, "WGS 84"
            // becomes DATUM_WGD and "MAGNETIC NORTH" becomes MAGNETIC_NORTH.
            Assert.Equal("LAT_LONG", gps.GetAttribute("positionFormat"));
            Assert.Equal("DATUM_WGD", gps.GetAttribute("mapDatum"));
            Assert.Equal("INTERNAL", gps.GetAttribute("type"));
            Assert.Equal("MSL", gps.GetAttribute("elevationBasis"));
            Assert.Equal("MAGNETIC_NORTH", gps.GetAttribute("northing"));
            Assert.Equal("6", gps.GetAttribute("gridDigits"));
        }
    }

    // The three combos that the designer fills hold only the schema's names, and a value outside
    // the schema leaves its combo unselected and is kept as it was on OK.
    [Fact]
    public void GpsCombosHoldOnlySchemaValues()
    {
        // Uses gpsMode ON and swaps the position format from MGRS to GARS, a value posCombo
        // doesn't list. The one-argument constructor is used here.
        using (var form = new GPS_Settings(string.Format(Gps, "gpsMode=\"ON\" ").Replace("\"MGRS\"", "\"GARS\"")))
        {
            form.Show();
            Assert.Equal(new object[] { "INTERNAL", "EXTERNAL" }, Items(Get<ComboBox>(form, "typeCombo")));
            Assert.Equal(new object[] { "MSL", "ELLIPSOID" }, Items(Get<ComboBox>(form, "elevationBasisCombo")));
            Assert.Equal(3, Get<ComboBox>(form, "northingCombo").Items.Count);
            // GARS matches no item, so posCombo has no selection after Load.
            Assert.Null(Get<ComboBox>(form, "posCombo").SelectedItem);

            Get<Button>(form, "btnOK").PerformClick();
            // With nothing selected in posCombo, OK leaves positionFormat as GARS instead of
            // overwriting it.
            Assert.Equal("GARS", Node(form, "platformConfig/gpsConfig").GetAttribute("positionFormat"));
        }
    }
}
