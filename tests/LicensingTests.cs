/*
 * Exercises the licensing layer from several sides. It covers the client component's answers, two
 * WinForms dialogs, access policy building, saving and merging, range joins, licence XML round
 * trips, password lockout, master and distribution matching, and the LicenseManager PC operations.
 * The helpers at the end build restricted policies, master licences, in-memory XML and throwaway
 * licence files, and most tests combine these. Files the tests create go in the temp folder and
 * are deleted in finally blocks. That includes the PC licence path that ImportLicense writes to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Jalvelin.TORLELIN;
using TORLELINComponent;
using Xunit;

/// <summary>
/// Licensing (002, 003). The Desaware stand-in refuses every licence and the dongle stand-in
/// reports no dongle, so tests that need a licence build License objects themselves.
/// </summary>
public class LicensingTests
{
    // Every query through the client component answers "no licence" without throwing.
    [Fact]
    public void ClientComponentAnswersNoLicence()
    {
        var client = Jalvelin.TORLELIN.TorlelinClientComponent.Instance;
        Assert.NotNull(client);
        Assert.False(client.IsLicensesAvailable());
        Assert.False(client.IsStartUpLicensesAvailable());
        Assert.Equal(0, client.GetLicenseCount());
        Assert.Equal(0, client.GetWriteOnlyLicenseCount());
        Assert.False(client.IsWACNSystemIDExist(0xBEE00, 0x3A1));
        Assert.False(client.IsUnitIDEditable(0xBEE00, 0x3A1));
        Assert.False(client.IsUnitIdAllowed(0xBEE00, 0x3A1, 1234));
        Assert.False(client.IsWildCardLicenseExist());
        // With no licence, the ID comes back as an empty string, not null.
        Assert.Equal(string.Empty, client.GetLicenseID());
        Assert.False(client.DecrementWritePersonality("12345"));
        Assert.False(client.DecrementLoadCode("12345"));
    }

    // The licence information dialog lists no licences.
    [Fact]
    public void LicenseInfoDialogListsNoLicences()
    {
        using (var dialog = new TORLELINLicenseInfo())
        {
            dialog.IsLaunchingFromPM = false;
            dialog.Show();
            Application.DoEvents();
            // Find searches child controls recursively, and Single fails unless exactly one
            // control has that name.
            var grid = (DataGridView)dialog.Controls.Find("dataGridViewTORLELINLicenses", true).Single();
            // The placeholder row a DataGridView adds for new input is excluded, so only real
            // licence rows count.
            Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            dialog.Close();
        }
    }

    // Without a licence every system's override stays read-only and keeps its value.
    [Fact]
    public void OverrideDialogKeepsUnlicensedOverrides()
    {
        using (var dialog = new P25TrkSysOverrides())
        {
            // The fifth argument is the value GetOverrideUnitIDAt returns below: 77 for system A
            // and 0 for system B.
            dialog.AddSystem("A", "BEE00", "3A1", 100, 77, "BEE00", "3A1");
            dialog.AddSystem("B", "BEE00", "3A2", 200, 0, "BEE00", "3A2");
            dialog.Show();
            Application.DoEvents();
            var grid = (DataGridView)dialog.Controls.Find("dataGridViewOverride", true).Single();
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(r.ReadOnly));
            ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(77u, dialog.GetOverrideUnitIDAt(0));
            Assert.Equal(0u, dialog.GetOverrideUnitIDAt(1));
        }
    }

    // A restricted policy with merged ranges survives SaveToFile/LoadFromFile.
    [Fact]
    public void RestrictedPolicyRoundTripsThroughFile()
    {
        IAccessPolicy policy = AccessPolicyFactory.CreateRestricted();
        policy.Name = "P";
        policy.Privilege = AccessPolicyPrivilege.Edit;
        policy.IsUnitIdEditOverrideAllowed = true;
        policy.UnitIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(10, 20));
        // GetTempFileName creates an empty file, which SaveToFile then writes over.
        string file = Path.GetTempFileName();
        try
        {
            AccessPolicyFactory.SaveToFile(file, policy);
            IAccessPolicy loaded = AccessPolicyFactory.LoadFromFile(file);
            Assert.Equal("P", loaded.Name);
            Assert.Equal(AccessPolicyPrivilege.Edit, loaded.Privilege);
            Assert.Equal(new[] { "10-20" }, loaded.UnitIds.Select(r => r.Min + "-" + r.Max));
            // The range is inclusive at both ends: 20 is allowed and 21 is not.
            Assert.True(loaded.IsUnitIdAllowed(20));
            Assert.False(loaded.IsUnitIdAllowed(21));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void FactoryPoliciesGrantTheirPrivileges()
    {
        Assert.True(AccessPolicyFactory.CreateReadOnly().IsReadOnly);
        // A read-only policy allows no unit ID at all, not even 1.
        Assert.False(AccessPolicyFactory.CreateReadOnly().IsUnitIdAllowed(1));
        Assert.True(AccessPolicyFactory.CreateUnrestricted().IsCreateAllowed);
        Assert.True(AccessPolicyFactory.CreateUnrestricted().IsUnitIdAllowed(16777211));
    }

    // Merging widens rights: overlapping ranges join, disjoint ones stay apart.
    [Theory]
    [InlineData(1u, 10u, 5u, 20u, "1-20")]
    [InlineData(1u, 10u, 30u, 40u, "1-10,30-40")]
    [InlineData(30u, 40u, 1u, 10u, "1-10,30-40")]
    public void MergedPoliciesJoinUnitRanges(uint min1, uint max1, uint min2, uint max2, string expected)
    {
        // Ranges come back sorted by Min whatever the merge order: 30-40 merged with 1-10 gives
        // "1-10,30-40", and 1-10 with 5-20 gives "1-20".
        IAccessPolicy merged = RangePolicy(min1, max1).Merge(RangePolicy(min2, max2));
        Assert.Equal(expected, string.Join(",", merged.UnitIds.Select(r => r.Min + "-" + r.Max)));
    }

    [Theory]
    [InlineData(5u, 10u, 10u, 12u, true)]
    [InlineData(5u, 10u, 11u, 12u, false)]
    public void RangesMergeOnlyWhenTheyOverlap(uint min1, uint max1, uint min2, uint max2, bool merges)
    {
        // Range Merge returns null when the ranges do not join. 5-10 and 10-12 share 10 and join.
        // 5-10 and 11-12 are adjacent but do not overlap, so they stay apart.
        IRange merged = AccessPolicyFactory.CreateAccessPolicyRange(min1, max1).Merge(AccessPolicyFactory.CreateAccessPolicyRange(min2, max2));
        Assert.Equal(merges, merged != null);
    }

    // The dongle settings of a licence are written as XML and read back into a new one.
    [Fact]
    public void DongleSettingsRoundTripThroughXml()
    {
        License license = MasterLicense("D1", new WacnSystemIdPair(0xBEE00, 0x3A1));
        license.Notes = "notes";
        license.Password = "secret";
        license.IsPasswordProtected = true;
        license.IncorrectPasswordAttempts = 3;
        license.AccessPolicyAssignments[license.WacnSystemIdPairs[0]] = AccessPolicyFactory.CreateReadOnly();

        // The copy's pair is built from its text form, and the assignment read back must attach to
        // it as "BEE00:3A1".
        License copy = MasterLicense("D1", WacnSystemIdPair.Create("BEE00", "3A1"));
        // The static and dynamic settings are written to separate XML documents and read back in
        // the same order.
        using (var reader = new XmlTextReader(new MemoryStream(Write(license.WriteDongleSettings))))
        {
            copy.ReadDongleSettings(reader);
        }
        using (var reader = new XmlTextReader(new MemoryStream(Write(license.WriteDynamicDongleSettings))))
        {
            copy.ReadDynamicDongleSettings(reader);
        }

        Assert.Equal("notes", copy.Notes);
        Assert.True(copy.IsPasswordProtected);
        Assert.Equal(3, copy.IncorrectPasswordAttempts);
        // A true result shows the password itself survived the round trip, not just the protection
        // flag.
        Assert.True(copy.DoPasswordsMatch("secret"));
        Assert.Equal("BEE00:3A1", copy.AccessPolicyAssignments.Keys.Single().ToString());
        Assert.True(copy.AccessPolicyAssignments.Values.Single().IsReadOnly);
    }

    // Equal policies go to the dongle once; each assignment and every security key reads back.
    [Fact]
    public void EqualPoliciesAreWrittenOnce()
    {
        var pairs = new[] { new WacnSystemIdPair(0xBEE00, 0x3A1), new WacnSystemIdPair(0xBEE00, 0x3A2) };
        License license = MasterLicense("D3", pairs);
        IAccessPolicy policy = RangePolicy(10, 20);
        policy.Name = "P";
        license.AccessPolicyAssignments[pairs[0]] = policy;
        // Clone gives a distinct but equal policy, so the single RestrictedAccessPolicy element
        // checked below shows the licence dedupes by equality, not by reference.
        license.AccessPolicyAssignments[pairs[1]] = (IAccessPolicy)policy.Clone();
        foreach (string name in new[] { "k1", "k2", "k3" })
        {
            license.SecurityKeys.Add(new SecurityKey(name, 7));
        }
        byte[] xml = Write(license.WriteDongleSettings);

        License copy = MasterLicense("D3", pairs);
        using (var reader = new XmlTextReader(new MemoryStream(xml)))
        {
            copy.ReadDongleSettings(reader);
        }
        // Counts opening tags in the raw UTF-8 text; two assignments sharing one element give
        // exactly one match.
        Assert.Single(Regex.Matches(Encoding.UTF8.GetString(xml), "<RestrictedAccessPolicy "));
        Assert.All(copy.AccessPolicyAssignments.Values, p => Assert.Equal("10-20", string.Join(",", p.UnitIds.Select(r => r.Min + "-" + r.Max))));
        Assert.Equal(new[] { "k1", "k2", "k3" }, copy.SecurityKeys.Select(k => k.Name));
    }

    [Theory]
    [InlineData("secret", 0, true, false)]
    [InlineData("wrong", 0, false, false)]
    [InlineData("secret", 10, true, true)]
    public void PasswordCheckAndLockout(string password, int attempts, bool authenticated, bool locked)
    {
        License license = MasterLicense("D2", new WacnSystemIdPair(1, 1));
        license.Password = "secret";
        license.IsPasswordProtected = true;
        license.IncorrectPasswordAttempts = (byte)attempts;
        // The third case has 10 earlier failures: the right password still authenticates, but the
        // licence reports itself locked.
        Assert.Equal(authenticated, license.Authenticate(password));
        Assert.Equal(locked, license.IsLocked);
    }

    [Theory]
    [InlineData(false, 0xBEE00u, true)]
    [InlineData(false, 0xBEE01u, false)]
    [InlineData(true, 0xBEE01u, true)]
    public void MasterIsCompatibleWithMatchingDistribution(bool wildcardMaster, uint distributionWacn, bool compatible)
    {
        // A default WacnSystemIdPair makes the master a wildcard; it then matches distribution
        // WACN 0xBEE01, which the specific 0xBEE00 master refuses.
        License master = MasterLicense("M", wildcardMaster ? new WacnSystemIdPair() : new WacnSystemIdPair(0xBEE00, 0x3A1));
        master.IsValid = true;
        License distribution = new License();
        distribution.Id = "D";
        distribution.WacnSystemIdPairs.Add(new WacnSystemIdPair(distributionWacn, 0x3A1));
        distribution.LicenseType = LicenseType.Distribution;
        distribution.IsValid = true;
        Assert.Equal(compatible, master.IsCompatibleMasterFor(distribution));
        // Compatibility is checked from both sides, the second time through a one-element list of
        // masters.
        Assert.Equal(compatible, distribution.IsCompatibleMasterAvailable(new ILicense[] { master }));
    }

    // The PC licence operations reach the Desaware stand-in and report its refusal.
    [Fact]
    public void PCLicenceOperationsReportRefusal()
    {
        License pc = new License();
        // The machine name is used as the PC licence's ID.
        pc.Id = Environment.MachineName;
        pc.LicenseType = LicenseType.PC;
        string status;
        bool deferred;

        Assert.False(LicenseManager.IsValidInstallCode(pc, "ABCD-EFGH"));
        Assert.False(LicenseManager.InstallLicense(pc, "ABCD-EFGH", out status, out deferred));
        Assert.Equal("Installation Code is not valid.", status);
        Assert.False(LicenseManager.UpdateLicense(pc, out status));
        Assert.Equal("License Update failed." + Environment.NewLine + "License server is not available.", status);
        Assert.False(LicenseManager.IsDeferredPCLicense());

        // The Application Name decides whether a file counts as a PC licence; for a non-PC file,
        // the refusal message quotes the file's path.
        string other = LicenceFile("TorlelinPC");
        string notPC = LicenceFile("TorlelinMaster");
        try
        {
            Assert.False(LicenseManager.ActivateLicenseForAnotherPC(other, out status));
            Assert.Equal("License Activation failed." + Environment.NewLine + "License server is not available.", status);
            Assert.False(LicenseManager.UpdateLicenseForAnotherPC(other, out status));
            Assert.Equal("License Update failed." + Environment.NewLine + "License server is not available.", status);
            Assert.False(LicenseManager.ActivateLicenseForAnotherPC(notPC, out status));
            Assert.Equal("License " + notPC + " is not valid for TORLELIN-PC.", status);
        }
        finally
        {
            File.Delete(other);
            File.Delete(notPC);
        }
    }

    [Fact]
    public void ImportCopiesPCLicenceFileOnly()
    {
        string file = LicenceFile("TorlelinPC");
        string notPC = LicenceFile("TorlelinMaster");
        // ImportLicense copies to this path, and finally deletes it so no licence is left behind.
        string target = LicenseManager.GetPCLicenseFilePath();
        try
        {
            LicenseManager.ImportLicense(file);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(target));
            // The copied file is still refused by the licence library.
            Assert.False(TorlelinLicenseManagerFactoryLicences().Any());
            // A file for another application is rejected with InvalidOperationException instead of
            // being copied.
            Assert.Throws<InvalidOperationException>(() => LicenseManager.ImportLicense(notPC));
        }
        finally
        {
            File.Delete(file);
            File.Delete(notPC);
            File.Delete(target);
        }
    }

    /// <summary>
    /// Creates a manager from the factory, takes its licences and disposes the manager when the
    /// using block ends.
    /// </summary>
    private static IEnumerable<ITorlelinLicense> TorlelinLicenseManagerFactoryLicences()
    {
        using (ITorlelinLicenseManager manager = new TorlelinLicenseManagerFactory().CreateLicenseManager())
        {
            return manager.GetLicenses();
        }
    }

    /// <summary>
    /// A restricted policy with Edit privilege, override allowed and one inclusive unit range; Name
    /// is left for the caller.
    /// </summary>
    private static IAccessPolicy RangePolicy(uint min, uint max)
    {
        IAccessPolicy policy = AccessPolicyFactory.CreateRestricted();
        policy.Privilege = AccessPolicyPrivilege.Edit;
        policy.IsUnitIdEditOverrideAllowed = true;
        policy.UnitIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(min, max));
        return policy;
    }

    /// <summary>
    /// Master licence with the given ID and pairs in order; with no pairs, WacnSystemIdPairs stays
    /// empty.
    /// </summary>
    private static License MasterLicense(string id, params WacnSystemIdPair[] pairs)
    {
        License license = new License();
        license.Id = id;
        foreach (WacnSystemIdPair pair in pairs)
        {
            license.WacnSystemIdPairs.Add(pair);
        }
        license.LicenseType = LicenseType.Master;
        return license;
    }

    /// <summary>
    /// Runs the write callback against a UTF-8 XmlTextWriter on a memory stream; the flush before
    /// ToArray makes sure buffered output is in the bytes returned.
    /// </summary>
    private static byte[] Write(Action<XmlWriter> write)
    {
        var ms = new MemoryStream();
        using (var writer = new XmlTextWriter(ms, Encoding.UTF8))
        {
            write(writer);
            writer.Flush();
            return ms.ToArray();
        }
    }

    private static string LicenceFile(string application)
    {
        // A unique name in the temp folder with the .dlsc extension; the content holds only the
        // Application Name that LicenseManager checks.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dlsc");
        File.WriteAllText(file, "<License><Application><Name>" + application + "</Name></Application></License>");
        return file;
    }
}
