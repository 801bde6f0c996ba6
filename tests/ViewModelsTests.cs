/*
 * Tests drive the licence-manager view models and the smart-card key store directly, without
 * showing any WPF window. Most tests build a License through DongleLicense, which fills it from
 * the two XML constants, and then wrap it in a LicenseViewModel through ViewModelOf. The password,
 * report, install and batch view models are then built over that wrapper. The access-policy tests
 * start instead from AccessPolicyFactory policies, and one of them works on files in a temporary
 * folder. Work that would end in a dialog is reached another way: DoWork calls the worker method
 * by reflection, and the batch test starts its workers with no synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using System.Xml;
using SecurityDevice;
using TORLELINComponent;
using Xunit;
using ZenmeLix.ViewModels;

/// <summary>
/// Licence-manager view models (001) and the smart-card key store (023). WPF does not run here:
/// the tests take the view-model paths that load no WPF type.
/// Licences are built by the tests from dongle-settings XML; the dongle stand-in reports no dongle
/// and the Desaware stand-in refuses every licence.
/// </summary>
public class ViewModelsTests
{
    /// <summary>
    /// Static dongle settings: the notes "first notes" are 11 characters long, hence "11 of 300
    /// characters" in the edit test. There is one unrestricted access-policy assignment for the
    /// same WACN and system ID pair that DongleLicense adds, the name is "Dongle one", and there
    /// are no security keys.
    /// </summary>
    private const string Settings = "<DongleSettings version=\"1.1\"><Notes>first notes</Notes><Esks /><AccessPolicies><AccessPolicy><UnrestrictedAccessPolicy /></AccessPolicy></AccessPolicies><AccessPolicyAssignments><AccessPolicyAssignment wacn=\"BEE00\" systemId=\"3A1\" policyId=\"Unrestricted\" /></AccessPolicyAssignments><Name>Dongle one</Name><SecurityKeys /></DongleSettings>";
    /// <summary>
    /// A format string whose {0} receives the passwordProtected bool through string.Format, so it
    /// reads "True" or "False". Its load-code limit of 25 backs the "25" expectations, and its
    /// attempt counts of 3 and 4 back the " 3 / 10" and " 4 / 10" texts in the password test.
    /// </summary>
    private const string Dynamic = "<DynamicDongleSettings version=\"1.2\"><Expiration enabled=\"False\" expiration=\"\" /><Password enabled=\"{0}\" passwordHash=\"\" incorrectAttempts=\"3\" /><OperationalCounters><LoadCode enabled=\"True\" limit=\"25\" /><WritePersonality enabled=\"False\" limit=\"0\" /></OperationalCounters><SecurityKeysPasswords><Administrator adminHash=\"\" incorrectAdminAttempts=\"4\" /><User userHash=\"\" incorrectUserAttempts=\"0\" /></SecurityKeysPasswords></DynamicDongleSettings>";
    /// <summary>
    /// Passes the new-password rules in PasswordViewModelChecksNewPassword, where "short" fails
    /// them, and is also the password given to the protected licence.
    /// </summary>
    private const string GoodPassword = "Abcdefg1";

    // Edit a licence read from dongle-settings XML.
    [Fact]
    public void LicenseViewModelEditsLicence()
    {
        // A master, unprotected, valid licence; HasChanges is false because nothing has been
        // edited yet.
        LicenseViewModel vm = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        Assert.Equal("Dongle one", vm.Name);
        Assert.Equal("first notes", vm.Notes);
        Assert.Equal("11 of 300 characters", vm.NotesCharactersRemaining);
        Assert.Equal("25", vm.LoadCodeLimit);
        Assert.False(vm.HasChanges);

        // A name made only of whitespace counts as empty, so the indexer reports the error and
        // CanWrite refuses until a real name is set.
        vm.Name = " ";
        Assert.Equal("Please enter a dongle name.", vm["Name"]);
        Assert.False(vm.CanWrite());
        vm.Name = "Renamed";
        vm.Notes = "new";
        // With the restriction off, the limit reads "0". The edits set HasChanges, and the new
        // name is already on the wrapped License.
        vm.IsLoadCodeRestricted = false;
        Assert.Equal("", vm["Name"]);
        Assert.Equal("0", vm.LoadCodeLimit);
        Assert.True(vm.HasChanges);
        Assert.True(vm.CanWrite());
        Assert.Equal("Renamed", vm.License.Name);
    }

    /// <summary>
    /// Custom expiry applies to distribution licences; a master licence reports "Not applicable".
    /// Enabling it proposes tomorrow's date and shows it as a short date, and disabling it sets
    /// License.CustomExpiration back to null.
    /// </summary>
    [Fact]
    public void CustomExpiryStartsTomorrowOnDistribution()
    {
        LicenseViewModel vm = ViewModelOf(DongleLicense(LicenseType.Distribution, false, true));
        Assert.Equal("None", vm.CustomExpirationStatus);
        vm.IsCustomExpirationEnabled = true;
        Assert.Equal(DateTime.Today.AddDays(1), vm.CustomExpiration);
        Assert.Equal(DateTime.Today.AddDays(1).ToShortDateString(), vm.CustomExpirationStatus);
        Assert.True(vm.HasChanges);
        vm.IsCustomExpirationEnabled = false;
        Assert.Null(vm.License.CustomExpiration);
        Assert.Equal("Not applicable", ViewModelOf(DongleLicense(LicenseType.Master, false, true)).CustomExpirationStatus);
    }

    /// <summary>
    /// The view keeps the text as typed, but the License takes the value only if the text parses
    /// within 0..65535. "65535" is stored, while "65536" overflows a ushort and "ten" does not
    /// parse; both leave 25 in place and set HasErrors.
    /// </summary>
    [Theory]
    [InlineData("65535", "65535", "")]
    [InlineData("65536", "25", "The limit must be a number from 0 to 65535.")]
    [InlineData("ten", "25", "The limit must be a number from 0 to 65535.")]
    public void LoadCodeLimitAcceptsOnlyUShort(string text, string stored, string error)
    {
        LicenseViewModel vm = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        vm.LoadCodeLimit = text;
        Assert.Equal(text, vm.LoadCodeLimit);
        Assert.Equal(stored, vm.License.LoadCodeLimit.ToString());
        Assert.Equal(error, vm["LoadCodeLimit"]);
        Assert.Equal(error != "", vm.HasErrors);
    }

    // A password-protected licence shows its notes and changes only once authenticated.
    [Fact]
    public void ProtectedLicenceHidesNotesUntilAuthenticated()
    {
        // The password is set on the License before wrapping it. Until Authenticate succeeds, the
        // notes read "Unavailable" and edits are not counted as changes.
        License license = DongleLicense(LicenseType.Master, true, true);
        license.Password = GoodPassword;
        LicenseViewModel vm = ViewModelOf(license);
        Assert.Equal("Unavailable", vm.Notes);
        Assert.Equal("Enabled", vm.PasswordState);
        // The rename made before authentication does not set HasChanges; after a successful
        // Authenticate, HasChanges is true.
        vm.Name = "Renamed";
        Assert.False(vm.HasChanges);
        Assert.False(vm.Authenticate("Wrong123"));
        Assert.True(vm.Authenticate(GoodPassword));
        Assert.Equal("first notes", vm.Notes);
        Assert.True(vm.HasChanges);
    }

    // A security key is added only with a name and the same number from 1 to 65535 entered twice.
    [Theory]
    [InlineData("Key", "12", "12", true)]
    [InlineData("", "12", "12", false)]
    [InlineData("Key", "twelve", "twelve", false)]
    [InlineData("Key", "12", "twelve", false)]
    public void SecurityKeyAddNeedsNameAndNumber(string name, string value, string reentered, bool canAdd)
    {
        // Only the first case can be added. An empty name, a value that isn't a number, or a
        // re-entered value that differs each disable SecurityKeyAddCommand.
        LicenseViewModel vm = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        vm.NewSecurityKeyName = name;
        vm.NewSecurityKeyValue = value;
        vm.NewSecurityKeyReenterValue = reentered;
        Assert.Equal(canAdd, vm.SecurityKeyAddCommand.CanExecute(null));
    }

    // The dongle password dialog checks a new password in enter (set) and configure mode.
    [Theory]
    [InlineData("short", "", "Password", "Invalid password", false)]
    [InlineData(GoodPassword, "Abcdefg2", "ConfirmPassword", "The passwords entered do not match", false)]
    [InlineData(GoodPassword, GoodPassword, "Password", "", true)]
    public void PasswordViewModelChecksNewPassword(string password, string confirm, string field, string error, bool canOk)
    {
        // Both dialog modes are built over the same licence, and each case checks the named
        // field's error in both. Only the enter dialog's OK command is checked.
        LicenseViewModel license = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        foreach (PasswordViewModelMode mode in new[] { PasswordViewModelMode.EnterDialog, PasswordViewModelMode.ConfigureDialog })
        {
            var vm = new PasswordViewModel(license, mode);
            vm.Password = password;
            vm.ConfirmPassword = confirm;
            Assert.Equal(error, vm[field]);
            if (mode == PasswordViewModelMode.EnterDialog)
                Assert.Equal(canOk, vm.EnterPasswordOKCommand.CanExecute(null));
        }
    }

    /// <summary>
    /// For a protected licence, the enter dialog authenticates rather than setting a password, so
    /// the one-character "x" raises no rule error and OK is allowed. The attempts text pairs the
    /// stored incorrectAttempts (3) or incorrectAdminAttempts (4) from Dynamic with 10.
    /// </summary>
    [Fact]
    public void PasswordViewModelAuthenticatesWithoutRulesAndShowsAttempts()
    {
        LicenseViewModel license = ViewModelOf(DongleLicense(LicenseType.Master, true, true));
        var enter = new PasswordViewModel(license, PasswordViewModelMode.EnterDialog);
        Assert.True(enter.IsAuthenticating);
        enter.Password = "x";
        Assert.Equal("", enter["Password"]);
        Assert.True(enter.EnterPasswordOKCommand.CanExecute(null));
        Assert.Equal(" 3 / 10", enter.IncorrectPasswordAttempts);
        Assert.Equal(" 4 / 10", new PasswordViewModel(license, PasswordViewModelMode.EnterSecurityKeyAdminDialog).IncorrectPasswordAttempts);
    }

    // Security-key passwords in create mode.
    [Fact]
    public void SecurityKeysPasswordsAreCreated()
    {
        LicenseViewModel license = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        // A mismatched admin confirmation blocks creation. Once both pairs match, Execute raises
        // RequestCloseSecurityKeysPasswordsDialog, marks the passwords as set on the licence, and
        // makes the admin password match. After that, the command is disabled.
        var vm = new SecurityKeysPasswordsViewModel(Dispatcher.CurrentDispatcher, license);
        bool closed = false;
        vm.RequestCloseSecurityKeysPasswordsDialog += (s, e) => closed = true;
        vm.AdminPassword = "Admin123";
        vm.AdminPasswordConfirm = "Admin124";
        vm.UserPassword = "User1234";
        vm.UserPasswordConfirm = "User1234";
        Assert.Equal("The passwords do not match.", vm["AdminPasswordConfirm"]);
        Assert.False(vm.ArePasswordsValid);
        Assert.False(vm.CreateSecurityKeysPasswords.CanExecute(null));
        vm.AdminPasswordConfirm = "Admin123";
        Assert.True(vm.ArePasswordsValid);
        Assert.True(vm.CreateSecurityKeysPasswords.CanExecute(null));
        vm.CreateSecurityKeysPasswords.Execute(null);
        Assert.True(closed);
        Assert.True(license.AreSecurityKeysPasswordsSet);
        Assert.True(license.License.DoSecurityKeyPasswordsMatch("Admin123", true));
        Assert.False(vm.CreateSecurityKeysPasswords.CanExecute(null));
    }

    // The access-policy editor over files in a folder.
    [Fact]
    public void AccessPolicyEditorSavesLoadsAndDeletesFiles()
    {
        // A new folder under the temp path, named with a GUID, so the exact file list the test
        // checks holds only its own files; the finally block removes it whatever happens.
        string dir = Path.Combine(Path.GetTempPath(), "policies" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // The saved policy has two unit-ID ranges and one talk-group range. LoadFrom therefore
            // gives a Custom-source view model that lists "10-20" and "30-40" and counts 2 of 32
            // restrictions.
            IAccessPolicy stored = AccessPolicyFactory.CreateRestricted();
            stored.Name = "Fleet";
            stored.IsUnitIdEditOverrideAllowed = true;
            stored.UnitIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(10, 20));
            stored.UnitIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(30, 40));
            stored.TalkGroupIds.Add(AccessPolicyFactory.CreateAccessPolicyRange(5, 5));
            AccessPolicyFactory.SaveToFile(Path.Combine(dir, "Fleet.xml"), stored);

            AccessPolicyViewModel vm = AccessPolicyViewModel.LoadFrom(Path.Combine(dir, "Fleet.xml"));
            Assert.Equal(AccessPolicyViewModelSource.Custom, vm.AccessPolicySource);
            Assert.Equal(new[] { "10-20", "30-40" }, vm.UnitIds.Select(r => r.Range.Min + "-" + r.Range.Max));
            Assert.Equal("2 of 32 restrictions", vm.UnitIdsRestrictionCountMessage);
            Assert.False(vm.HasChanges);

            // Removing the second range leaves one, and the selection moves to the remaining first
            // entry.
            vm.SelectedUnitId = vm.UnitIds[1];
            Assert.True(vm.UnitIdRemoveCommand.CanExecute(null));
            vm.UnitIdRemoveCommand.Execute(null);
            Assert.Equal(new[] { "10-20" }, vm.UnitIds.Select(r => r.Range.Min + "-" + r.Range.Max));
            Assert.Same(vm.UnitIds[0], vm.SelectedUnitId);
            // The name has spaces around it, yet the file comes out as "Fleet B.xml", so the name
            // is trimmed before it becomes a file name. Save followed by Apply leaves only that
            // file, with no Fleet.xml. The reloaded policy keeps the Edit privilege, one unit
            // range and the talk-group range that was left alone.
            vm.Name = "  Fleet B ";
            vm.Privilege = AccessPolicyPrivilege.Edit;
            Assert.True(vm.HasChanges);
            Assert.True(vm.CanApply);

            vm.Save(dir);
            vm.Apply(dir);
            Assert.Equal(new[] { "Fleet B.xml" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            IAccessPolicy loaded = AccessPolicyFactory.LoadFromFile(Path.Combine(dir, "Fleet B.xml"));
            Assert.Equal(AccessPolicyPrivilege.Edit, loaded.Privilege);
            Assert.Single(loaded.UnitIds);
            Assert.Single(loaded.TalkGroupIds);
            Assert.False(vm.HasChanges);

            // Deleting the policy removes its file, leaving the folder empty.
            vm.Delete(dir);
            Assert.Empty(Directory.GetFiles(dir));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// IsNameUnique is a handler the view model asks about names; here it rejects only "Taken". The
    /// 33-character name is over the 32 limit, and a backslash cannot appear in a file name. Any
    /// Name error also shows on DisplayName as a general message.
    /// </summary>
    [Theory]
    [InlineData("", "The access policy name must be 1 to 32 characters long.")]
    [InlineData("123456789012345678901234567890123", "The access policy name must be 1 to 32 characters long.")]
    [InlineData("Taken", "An access policy with this name already exists.")]
    [InlineData("Fleet\\East", "The access policy name contains characters that a file name cannot contain.")]
    [InlineData("Free", "")]
    public void AccessPolicyNameIsChecked(string name, string error)
    {
        var vm = new AccessPolicyViewModel(AccessPolicyFactory.CreateRestricted(), AccessPolicyViewModelSource.Custom, true);
        vm.IsNameUnique += (n, p) => n != "Taken";
        vm.Name = name;
        Assert.Equal(error, vm["Name"]);
        Assert.Equal(error == "" ? "" : "The access policy has errors.", vm["DisplayName"]);
    }

    // Cancel puts back the stored policy and tells the view about every field it shows.
    [Fact]
    public void AccessPolicyCancelRefreshesTheView()
    {
        // Cancel restores the stored name, the CreateAndEdit privilege of a new restricted policy,
        // and the override flag as true. It raises PropertyChanged for each listed property;
        // Superset lets it raise more.
        IAccessPolicy stored = AccessPolicyFactory.CreateRestricted();
        stored.Name = "Fleet";
        var vm = new AccessPolicyViewModel(stored, AccessPolicyViewModelSource.Custom);
        vm.Name = "Other";
        vm.Privilege = AccessPolicyPrivilege.Edit;
        vm.IsUnitIdEditOverrideAllowed = false;
        var changed = new HashSet<string>();
        vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
        Assert.True(vm.CanCancel);
        vm.Cancel();
        Assert.Equal("Fleet", vm.Name);
        Assert.Equal(AccessPolicyPrivilege.CreateAndEdit, vm.Privilege);
        Assert.True(vm.IsUnitIdEditOverrideAllowed);
        Assert.Superset(new HashSet<string> { "Name", "Privilege", "IsUnitIdEditOverrideAllowed", "IsUnitIdRestrictionsEntryEnabled" }, changed);
    }

    /// <summary>
    /// Unit IDs run from 1 to 16777211, so 0 and 16777212 fall outside and "x" doesn't parse. An
    /// empty max gives no error but still disables Add, so a range needs both ends. Unit-ID edit
    /// override is allowed on the policy before it is wrapped.
    /// </summary>
    [Theory]
    [InlineData("0", "20", "NewUnitIdMin", "The unit ID must be a number from 1 to 16777211.", false)]
    [InlineData("1", "16777212", "NewUnitIdMax", "The unit ID must be a number from 1 to 16777211.", false)]
    [InlineData("10", "x", "NewUnitIdMax", "The unit ID must be a number from 1 to 16777211.", false)]
    [InlineData("10", "", "NewUnitIdMax", "", false)]
    [InlineData("10", "20", "NewUnitIdMax", "", true)]
    public void NewUnitIdRangeIsChecked(string min, string max, string field, string error, bool canAdd)
    {
        IAccessPolicy policy = AccessPolicyFactory.CreateRestricted();
        policy.IsUnitIdEditOverrideAllowed = true;
        var vm = new AccessPolicyViewModel(policy, AccessPolicyViewModelSource.Custom, true);
        vm.NewUnitIdMin = min;
        vm.NewUnitIdMax = max;
        Assert.Equal(error, vm[field]);
        Assert.Equal(canAdd, vm.UnitIdAddCommand.CanExecute(null));
    }

    /// <summary>
    /// Talk group IDs run from 0 to 65535, so 65536 is an error. With a valid range of 1 to 9,
    /// whether Add is allowed follows IsTalkGroupEditAllowed.
    /// </summary>
    [Fact]
    public void TalkGroupRangesNeedTalkGroupEditing()
    {
        var vm = new AccessPolicyViewModel(AccessPolicyFactory.CreateRestricted(), AccessPolicyViewModelSource.Custom, true);
        vm.NewTalkGroupIdMin = "1";
        vm.NewTalkGroupIdMax = "65536";
        Assert.Equal("The talk group ID must be a number from 0 to 65535.", vm["NewTalkGroupIdMax"]);
        vm.NewTalkGroupIdMax = "9";
        vm.IsTalkGroupEditAllowed = false;
        Assert.False(vm.TalkGroupIdAddCommand.CanExecute(null));
        vm.IsTalkGroupEditAllowed = true;
        Assert.True(vm.TalkGroupIdAddCommand.CanExecute(null));
    }

    // The licence report; only dongle licences get the battery, password and notes lines.
    [Theory]
    [InlineData(LicenseType.Master, true)]
    [InlineData(LicenseType.PC, false)]
    public void LicenseReportListsTheLicence(LicenseType type, bool dongleLines)
    {
        // The header starts with name, type, ID 12345 and installed state, and ends with the
        // conventional-only line. The battery and notes lines appear only for dongle licences;
        // DongleLicense sets HasDongleLicense false for PC.
        License license = DongleLicense(type, false, true);
        LicenseViewModel vm = ViewModelOf(license);
        var report = new LicenseReportViewModel(new ObservableCollection<LicenseViewModel> { vm }, vm);
        report.SelectedLicense = vm;
        Assert.Equal("License Report", report.ReportHeader);
        string text = report.LicenseHeader;
        Assert.StartsWith("License Name:  " + vm.Name + Environment.NewLine + "License Type:  " + vm.Type + Environment.NewLine
            + "License ID:  12345" + Environment.NewLine + "License Installed:  Yes", text);
        Assert.Equal(dongleLines, text.Contains("Battery Expired:  Not applicable"));
        Assert.Equal(dongleLines, text.Contains("Notes:  first notes"));
        Assert.EndsWith("Conventional Only:  No", text);
        Assert.True(report.PrintReportCommand.CanExecute(null));
    }

    // Install and update reach LicenseManager; the licence stand-in refuses.
    [Fact]
    public void InstallAndActivateAreRefused()
    {
        // A distribution licence that is not valid; with no code entered, neither command can run.
        // Executing install with a code raises RequestShowProgressDialog and sets ActionText, and
        // the work then fails with the invalid-code status.
        LicenseViewModel dongle = ViewModelOf(DongleLicense(LicenseType.Distribution, false, false));
        var install = new InstallUpdateLicenseViewModel(dongle);
        Assert.Equal("Enter the installation code to install or update the distribution dongle license.", install.Instructions);
        Assert.False(install.InstallLicenseCommand.CanExecute(null));
        Assert.False(install.UpdateLicenseCommand.CanExecute(null));
        install.InstallationCode = "1234-5678";
        bool shown = false;
        install.RequestShowProgressDialog += (s, e) => shown = true;
        install.InstallLicenseCommand.Execute(null);
        Assert.True(shown);
        Assert.Equal("Installing the distribution dongle license.", install.ActionText);
        Assert.False(install.IsInstallCodeValid("1234-5678"));
        string status;
        Assert.False(DoWork(install, out status));
        Assert.Equal("Installation Code is not valid.", status);

        // A temporary file holding a minimal licence XML feeds ActivateLicense for a PC licence.
        // The worker reports activation failure with details on the next line, and the file is
        // deleted in finally.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<License><Application><Name>TorlelinPC</Name></Application></License>");
        try
        {
            var activate = new InstallUpdateLicenseViewModel(ViewModelOf(DongleLicense(LicenseType.PC, false, true)));
            activate.ActivateLicense(file);
            Assert.Equal("Activating the PC license.", activate.ActionText);
            Assert.False(DoWork(activate, out status));
            Assert.StartsWith("License Activation failed." + Environment.NewLine, status);
        }
        finally
        {
            File.Delete(file);
        }
    }

    // Batch write and update reach LicenseManager; with no dongle each entry fails.
    [Fact]
    public void BatchWriteAndUpdateFailWithoutDongle()
    {
        // The renamed licence goes both to the batch writer and to the multi-licence update.
        LicenseViewModel dongle = ViewModelOf(DongleLicense(LicenseType.Master, false, true));
        dongle.Name = "Renamed";
        var writes = new WriteDonglesProgressViewModel(Dispatcher.CurrentDispatcher, new List<LicenseViewModel> { dongle });
        // The workers never complete (see below); started outside xunit's context, which would
        // otherwise wait for them.
        SynchronizationContext context = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(null);
        writes.Initialize();

        var update = new UpdateMultipleLicensesViewModel(Dispatcher.CurrentDispatcher, new List<LicenseViewModel> { dongle });
        UpdateMultipleLicensesProgressViewModel progress = null;
        update.RequestPerformUpdate += (s, e) => progress = update.CreateUpdateMultipleLicensesProgressViewModel();
        // An empty list cannot be updated. Executing with one licence raises RequestPerformUpdate,
        // whose handler here creates the progress view model that the test then initialises.
        Assert.False(update.UpdateCommand.CanExecute(new List<LicenseViewModel>()));
        update.UpdateCommand.Execute(new List<LicenseViewModel> { dongle });
        progress.Initialize();
        // Puts back xunit's context once both sets of workers have started.
        SynchronizationContext.SetSynchronizationContext(context);

        // Each entry turns Failed before it hands its refresh to the dispatcher; Mono's
        // Dispatcher.Invoke never returns, so the worker threads are left waiting there.
        Assert.True(SpinWait.SpinUntil(() => writes.Writes[0].IsFailed && progress.Updates[0].IsFailed, 20000));
        // Erasing security keys on the same licence also returns false.
        Assert.False(dongle.EraseSecurityKeys());
    }

    // With no reader service (pcsc-lite answers SCARD_E_NO_SERVICE) SmartCard fails in its own
    // error path, which SecurityDeviceViewModel catches and reports as "No valid security device was found."
    [Fact]
    public void SmartCardFindsNoDevice()
    {
        // Close runs after the expected exception to release the card object.
        var card = new SmartCard();
        Assert.ThrowsAny<SecurityDeviceException>(() => card.InitializeDevice("Abcdefg1", false));
        card.Close();
    }

    // Signed in as administrator (set here, as AuthenticateUser does with a card), a wrong old
    // password is refused before the card is used, and it stays wrong for the next try.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SmartCardChangePasswordKeepsPasswordOnWrongOldOne(bool ex)
    {
        var card = new SmartCard();
        // Reflection sets the private admin flag and the stored admin password directly. The loop
        // below tries twice, checking that the same error code comes back each time.
        typeof(SmartCard).GetField("AdminAuthenticated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, true);
        typeof(SmartCard).GetField("strAdminPwd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, "Admin1  ");
        for (int i = 0; i < 2; i++)
        {
            var e = Assert.Throws<SecurityObjectException>(() =>
            {
                if (ex) card.ChangePasswordEX("New1", "Wrong1", true);
                else card.ChangePassword("New1", "Wrong1", true);
            });
            Assert.Equal(30008u, e.Error);
        }
        card.Close();
    }

    /// <summary>
    /// Invoke passes args as the parameter array, so the method's out parameter is written back
    /// into args[0], which is where the status is read from. The return value is the worker's own
    /// bool.
    /// </summary>
    private static bool DoWork(InstallUpdateLicenseViewModel vm, out string status)
    {
        // What DoWork runs on its worker thread; its completion handler shows a WPF message box,
        // which can't run here.
        object[] args = { null };
        bool result = (bool)typeof(InstallUpdateLicenseViewModel)
            .GetMethod("WorkerDoSpecificWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, args);
        status = (string)args[0];
        return result;
    }

    /// <summary>
    /// Sets the ID, the dongle flag (false only for PC), validity, one WACN and system ID pair and
    /// the type, then reads the static and then the dynamic settings from the XML constants.
    /// </summary>
    private static License DongleLicense(LicenseType type, bool passwordProtected, bool valid)
    {
        var license = new License();
        license.Id = "12345";
        license.HasDongleLicense = type != LicenseType.PC;
        license.IsValid = valid;
        license.WacnSystemIdPairs.Add(WacnSystemIdPair.Create("BEE00", "3A1"));
        license.LicenseType = type;
        using (var reader = new XmlTextReader(new StringReader(Settings)))
            license.ReadDongleSettings(reader);
        using (var reader = new XmlTextReader(new StringReader(string.Format(Dynamic, passwordProtected))))
            license.ReadDynamicDongleSettings(reader);
        return license;
    }

    /// <summary>
    /// Wraps the licence with the current thread's dispatcher and empty collections of other
    /// licences and access policies.
    /// </summary>
    private static LicenseViewModel ViewModelOf(License license)
    {
        return new LicenseViewModel(Dispatcher.CurrentDispatcher, license, new ObservableCollection<LicenseViewModel>(),
            new SuspendableObservableCollection<AccessPolicyViewModel>());
    }
}
