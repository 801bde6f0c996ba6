/*
 * Builds a printable text report for one license chosen from a shared license list. Setting
 * SelectedLicense regenerates the report. OnGetReport writes a multi-line summary into
 * LicenseHeader and one LicenseItem per WACN/system ID policy into LicenseItems; clearing the
 * selection shows a placeholder header and a single blank item. The print command is enabled only
 * with a selection and only raises RequestPrintReport for a listener to handle. LicenseItem is the
 * plain row type holding a policy's header, unit ID text and talk group ID text.
 */
namespace ZenmeLix.ViewModels
{
    using TORLELINComponent;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;

    public sealed class LicenseReportViewModel : ViewModel
    {
        private ObservableCollection<LicenseViewModel> licenses;
        private LicenseViewModel selectedLicense;
        private string reportHeader;
        private string licenseHeader;
        private ObservableCollection<LicenseItem> licenseItems;
        /// <summary>
        /// A public field rather than an event; listeners attach to it directly, and OnPrintReport
        /// invokes it with empty arguments.
        /// </summary>
        public EventHandler RequestPrintReport;
        private ICommand printReportCommand;

        /// <summary>
        /// The main window's selection is kept only if it belongs to this list. The field is set
        /// directly, so no report is built until SelectedLicense is assigned.
        /// </summary>
        public LicenseReportViewModel(ObservableCollection<LicenseViewModel> licenses, LicenseViewModel selectedMainWindowLicense)
        {
            this.licenses = licenses;
            if (licenses.Contains(selectedMainWindowLicense))
            {
                selectedLicense = selectedMainWindowLicense;
            }
        }

        public ObservableCollection<LicenseViewModel> Licenses
        {
            get { return licenses; }
        }

        public LicenseViewModel SelectedLicense
        {
            get { return selectedLicense; }
            set
            {
                selectedLicense = value;
                this.RaisePropertyChanged("SelectedLicense");
                if (selectedLicense != null)
                {
                    OnGetReport();
                }
                else
                {
                    // The header field is set without a change notification; CreateEmptyReport
                    // then publishes a single blank row.
                    licenseHeader = StringsResource.res_NoLicenseSelected;
                    this.CreateEmptyReport();
                }
            }
        }

        public string ReportHeader
        {
            get { return this.reportHeader; }
            set
            {
                this.reportHeader = value;
                this.RaisePropertyChanged("ReportHeader");
            }
        }

        public string LicenseHeader
        {
            get { return this.licenseHeader; }
            set
            {
                this.licenseHeader = value;
                this.RaisePropertyChanged("LicenseHeader");
            }
        }

        public ObservableCollection<LicenseItem> LicenseItems
        {
            get { return this.licenseItems; }
            set
            {
                this.licenseItems = value;
                this.RaisePropertyChanged("LicenseItems");
            }
        }

        /// <summary>
        /// Replaces the items with a new collection holding one item whose three texts are empty,
        /// then assigns it through the property so the change is announced.
        /// </summary>
        public void CreateEmptyReport()
        {
            licenseItems = new ObservableCollection<LicenseItem>();
            var listEmptyLicenseItem = new LicenseItem();
            listEmptyLicenseItem.Header = string.Empty;
            listEmptyLicenseItem.UnitIds = string.Empty;
            listEmptyLicenseItem.TalkGroupIds = string.Empty;
            licenseItems.Add(listEmptyLicenseItem);
            LicenseItems = licenseItems;
        }

        /// <summary>
        /// Formats one policy as three texts. The header gives the network pair with its interop or
        /// owner role, the access policy's name and privilege, and whether iden set and trunked
        /// frequency set edits are allowed, one per line.
        /// </summary>
        private LicenseItem CreateLicenseItem(WacnSystemIdViewModel pair)
        {
            var licenseItem = new LicenseItem();
            licenseItem.Header = StringsResource.res_P25Network + string.Format("  {0} - {1}, {2}", pair.Wacn, pair.SystemId, pair.IsInterop ? StringsResource.res_Interop : StringsResource.res_Owner)
                + Environment.NewLine + StringsResource.res_AccessPolicyName + string.Format("  {0}", pair.AccessPolicy.DisplayName)
                + Environment.NewLine + StringsResource.res_AccessPolicyPrivilege + string.Format("  {0}", 
                pair.AccessPolicy.Policy.Privilege.GetString() 
                + Environment.NewLine + StringsResource.res_IdenSetChanges + string.Format(":  {0}", string.Format(" {0}", pair.AccessPolicy.Policy.IsIdenSetEditAllowed ? StringsResource.res_Yes : StringsResource.res_No))
                + Environment.NewLine + StringsResource.res_TrunkedFrequencySetChanges + string.Format(":  {0}", string.Format(" {0}", pair.AccessPolicy.Policy.IsTrunkedFrequencySetEditAllowed ? StringsResource.res_Yes : StringsResource.res_No)));

            licenseItem.UnitIds = StringsResource.res_UnitIDs + "  ";
            // Unit IDs are listed only when override editing is allowed; otherwise the text says
            // read only. An empty range list means no restrictions.
            if (pair.AccessPolicy.Policy.IsUnitIdEditOverrideAllowed)
            {
                if (pair.AccessPolicy.Policy.UnitIds.Count <= 0)
                {
                    licenseItem.UnitIds += StringsResource.res_NoRestrictions;
                }
                else
                {
                    // A range is written as one value when Min equals Max, otherwise as Min - Max,
                    // each followed by a comma and space. Example: ranges 5-5 and 10-20 give "5,
                    // 10 - 20, " after the label.
                    foreach (var item in pair.AccessPolicy.Policy.UnitIds)
                    {
                        if (item.Min == item.Max)
                        {
                            licenseItem.UnitIds += string.Format("{0}, ", item.Min);
                        }
                        else
                        {
                            licenseItem.UnitIds += string.Format("{0} - {1}, ", item.Min, item.Max);
                        }
                    }

                    if (pair.AccessPolicy.Policy.UnitIds.Count > 0)
                    {
                        // Drops the trailing ", " left by the last range, turning "5, 10 - 20, "
                        // into "5, 10 - 20".
                        licenseItem.UnitIds = licenseItem.UnitIds.Substring(0, licenseItem.UnitIds.Length - 2);
                    }
                }
            }
            else
            {
                licenseItem.UnitIds += StringsResource.res_ReadOnly;
            }

            licenseItem.TalkGroupIds = StringsResource.res_TalkGroupIDs + "  ";
            // Talk group IDs follow the same rules as unit IDs, but depend on talk group editing
            // instead of the override flag.
            if (pair.AccessPolicy.Policy.IsTalkGroupEditAllowed)
            {
                if (pair.AccessPolicy.Policy.TalkGroupIds.Count <= 0)
                {
                    licenseItem.TalkGroupIds += StringsResource.res_NoRestrictions;
                }
                else
                {
                    foreach (var item in pair.AccessPolicy.Policy.TalkGroupIds)
                    {
                        if (item.Min == item.Max)
                        {
                            licenseItem.TalkGroupIds += string.Format("{0}, ", item.Min);
                        }
                        else
                        {
                            licenseItem.TalkGroupIds += string.Format("{0} - {1}, ", item.Min, item.Max);
                        }
                    }

                    if (pair.AccessPolicy.Policy.TalkGroupIds.Count > 0)
                    {
                        licenseItem.TalkGroupIds = licenseItem.TalkGroupIds.Substring(0, licenseItem.TalkGroupIds.Length - 2);
                    }
                }
            } 
            else
            {
                licenseItem.TalkGroupIds += StringsResource.res_ReadOnly;
            }
            return licenseItem;
        }

        private void OnGetReport()
        {
            // The field is replaced without notification, and LicenseItems is published only later
            // in the branches below. For a license of type None, only ReportHeader is set and
            // LicenseHeader keeps its previous text.
            this.licenseItems = new ObservableCollection<LicenseItem>();
            this.ReportHeader = StringsResource.res_LicenseReport;

            if (selectedLicense.License.LicenseType != LicenseType.None)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(StringsResource.res_LicenseName + string.Format("  {0}", selectedLicense.Name));
                sb.AppendLine(StringsResource.res_LicenseType + string.Format("  {0}", selectedLicense.Type));
                sb.AppendLine(StringsResource.res_LicenseID + string.Format("  {0}", selectedLicense.Id));
                sb.AppendLine(StringsResource.res_LicenseInstalled + string.Format("  {0}", selectedLicense.IsLicenseValid ? StringsResource.res_Yes : StringsResource.res_No));
               
                // True for a valid license whose custom expiration has not passed or, if it has
                // passed, that has a compatible master available. Any other license falls through
                // to the dongle-only summary when it has a dongle, or else to an empty report.
                if ((selectedLicense.IsLicenseValid && !selectedLicense.IsCustomExpirationExpired) || (selectedLicense.IsLicenseValid && selectedLicense.IsCustomExpirationExpired && selectedLicense.IsCompatibleMasterAvailable))
                {
                    // Dongle licenses (master and distribution) get battery, expiration, password and
                    // notes lines. Other types show only whether they are conventional only.
                    if (selectedLicense.License.LicenseType == LicenseType.Master || selectedLicense.License.LicenseType == LicenseType.Distribution)
                    {
                        sb.Append(Environment.NewLine + StringsResource.res_BatteryExpired + "  ");
                        if (selectedLicense.IsDongleBatteryDead.HasValue)
                        {
                            sb.Append(selectedLicense.IsDongleBatteryDead.Value ? StringsResource.res_Yes : StringsResource.res_No);
                        }
                        else
                        {
                            sb.Append(StringsResource.res_NotApplicable);
                        }
                        sb.Append(Environment.NewLine + StringsResource.res_DemoExpiration + string.Format("  {0}", selectedLicense.DemoStatus));
                        sb.Append(Environment.NewLine + StringsResource.res_CustomExpiration + string.Format("  {0}", selectedLicense.CustomExpirationStatus));
                        sb.Append(Environment.NewLine + StringsResource.res_PasswordState + string.Format("  {0}", selectedLicense.PasswordState));
                        sb.Append(Environment.NewLine + StringsResource.res_PasswordStatus + string.Format("  {0}", selectedLicense.PasswordStatus));
                        sb.Append(Environment.NewLine + StringsResource.res_Notes + string.Format("  {0}", selectedLicense.Notes));
                        if (selectedLicense.IsDistribution)
                        {
                            sb.Append(Environment.NewLine);
                            // The custom expiration date is read only when custom expiration is
                            // enabled; code loading and personality writing show their limits only
                            // when restricted.
                            sb.Append(Environment.NewLine + StringsResource.res_UseCustomExpiration + string.Format("  {0}", selectedLicense.IsCustomExpirationEnabled ? StringsResource.res_Yes + ", " + (selectedLicense.CustomExpiration.Value.ToShortDateString()) : StringsResource.res_No));
                            sb.Append(Environment.NewLine + StringsResource.res_RestrictCodeLoading2 + string.Format("  {0}", selectedLicense.IsLoadCodeRestricted ? StringsResource.res_Yes + ", " + selectedLicense.LoadCodeLimit.ToString() : StringsResource.res_No));
                            sb.Append(Environment.NewLine + StringsResource.res_RestrictPersonalityWriting2 + string.Format("  {0}", selectedLicense.IsWritePersonalityRestricted ? StringsResource.res_Yes + ", " + selectedLicense.WritePersonalityLimit.ToString() : StringsResource.res_No));
                        }

                        sb.Append(Environment.NewLine);
                        // Secondary distributions show not applicable here instead of yes or no.
                        sb.Append(Environment.NewLine + StringsResource.res_ConventionalOnly + string.Format("  {0}", selectedLicense.IsSecondaryDistribution ? StringsResource.res_NotApplicable : selectedLicense.IsConventionalOnly ? StringsResource.res_Yes : StringsResource.res_No));
                        if (selectedLicense.IsDistribution && selectedLicense.IsLicenseValid)
                        {
                            sb.Append(Environment.NewLine + StringsResource.res_SecondaryDistribution + string.Format("  {0}", selectedLicense.IsSecondaryDistribution ? StringsResource.res_Yes : StringsResource.res_No));
                        }
                    }
                    else
                    {
                        sb.Append(Environment.NewLine + StringsResource.res_ConventionalOnly + string.Format("  {0}", selectedLicense.IsConventionalOnly ? StringsResource.res_Yes : StringsResource.res_No));
                    }

                    // One item per policy, in the order WacnSystemIdPolicies yields them.
                    foreach (var pair in selectedLicense.WacnSystemIdPolicies)
                    {
                        LicenseItem licenseItem = CreateLicenseItem(pair);
                        if (licenseItem != null)
                        {
                            this.licenseItems.Add(licenseItem);
                        }
                    }
                    this.LicenseItems = licenseItems;
                    // When the license has neither regular nor interop pairs, the items just
                    // published are replaced by the single blank row.
                    if (selectedLicense.License.WacnSystemIdPairs.Count == 0 && selectedLicense.License.InteropWacnSystemIdPairs.Count == 0)
                    {
                        this.CreateEmptyReport();
                    }


                }
                else if (selectedLicense.HasDongle)
                {
                    // With a dongle but no usable license, only the battery and demo expiration
                    // lines are shown, plus custom expiration for non-master licenses; the policy
                    // list is left blank.
                    sb.Append(Environment.NewLine + StringsResource.res_BatteryExpired + "  ");
                    if (selectedLicense.IsDongleBatteryDead.HasValue)
                    {
                        sb.Append(selectedLicense.IsDongleBatteryDead.Value ? StringsResource.res_Yes : StringsResource.res_No);
                    }
                    else
                    {
                        sb.Append(StringsResource.res_NotApplicable);
                    }

                    sb.Append(Environment.NewLine + StringsResource.res_DemoExpiration + string.Format("  {0}", selectedLicense.DemoStatus));
                    if (!selectedLicense.IsMaster)
                    {
                        sb.Append(Environment.NewLine + StringsResource.res_CustomExpiration + string.Format("  {0}", selectedLicense.CustomExpirationStatus));
                    }

                    this.CreateEmptyReport();
                }
                else
                {
                    this.CreateEmptyReport();
                }

                 
            
                // Every branch ends here, so the summary text is stored even when the policy list
                // is blank; it goes to the field, not through LicenseHeader.
                this.licenseHeader = sb.ToString();
            }
        }

        public ICommand PrintReportCommand
        {
            get
            {
                if (printReportCommand == null)
                {
                    printReportCommand = new RelayCommand(OnPrintReport, OnCanPrintReport);
                }
                return printReportCommand;
            }
        }

        private void OnPrintReport(object obj)
        {
            RaiseRequestPrintReport();
        }

        private void RaiseRequestPrintReport()
        {
            if (RequestPrintReport != null)
            {
                RequestPrintReport(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Printing needs a selected license; the report content is not checked.
        /// </summary>
        private bool OnCanPrintReport(object obj)
        {
            return selectedLicense != null;
        }
    }

    /// <summary>
    /// Holds one policy's report texts; the setters store values without change notifications.
    /// </summary>
    public class LicenseItem
    {
        private string header;
        public string Header
        {
            get { return this.header; }
            set
            {
                this.header = value;
            }
        }

        private string unitIds;
        public string UnitIds
        {
            get { return this.unitIds; }
            set
            {
                this.unitIds = value;
            }
        }

        private string talkGroupIds;
        public string TalkGroupIds
        {
            get { return this.talkGroupIds; }
            set
            {
                this.talkGroupIds = value;
            }
        }
    }
}
