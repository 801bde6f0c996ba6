using System;
using System.Collections.Generic;
using System.Linq;
using TORLELINComponent;
using System.Windows.Forms;
using TinyLogLib;

namespace Jalvelin.TORLELIN
{
    public class TorlelinClientComponent
    {

        public static TorlelinLicenseManagerFactory torlelinLicenseMgrFactory = new TorlelinLicenseManagerFactory(); //This class is to create an instance of license manager object.
        private static ITorlelinLicenseManager licenseManager = null; //The licensemanager object will be used to call the methods in Advanced Access Component.
        private static TorlelinClientComponent instance = null;     //This is a singleton class, to make easy access.
        private IList<ITorlelinLicense> cachedLicenses;
        private IList<ITorlelinLicense> activeLicenses;
        
        private TorlelinClientComponent()
        {
            try
            {
                // licenseManager is static but is assigned by the instance constructor, so it
                // stays null until Instance succeeds once.
                licenseManager = torlelinLicenseMgrFactory.CreateLicenseManager();    //Function to create an object to call license manager.
                // cachedLicenses is a snapshot taken once here. Methods that read it do not see
                // licenses attached later, while the others query the manager on each call.
                cachedLicenses = licenseManager.GetLicenses();
                activeLicenses = licenseManager.GetWriteOnlyLicenses();
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        public static TorlelinClientComponent Instance
        {
            get
            {
                try
                {
                    // A failed construction is logged and leaves instance null, so this getter
                    // returns null and the next access tries again. Callers must check for null.
                    if (instance == null)
                    {
                        instance = new TorlelinClientComponent();
                    }
                }
                catch (Exception ex)
                {
                    TinyLogLib.TinyLog.Singleton.LogError(String.Format("Unable to validate the license information." + Environment.NewLine + "Exception: " + ex.Message));
                    instance = null;
                }
                return instance;
            }
        }

        /// <summary>
        /// Checks whether license present or not.
        /// </summary>
        public bool IsLicensesAvailable()    //This function is to check whether licenses are available or not.
        {
            bool blnValue = false;
            try
            {
                // Any failure, including a null licenseManager, is reported as false.
                if (licenseManager.IsLicensePresent)
                {
                    blnValue = true;
                }

            }
            catch
            {
                blnValue = false;
            }

            return blnValue; //Return the same value
        }

        /// <summary>
        /// Checks whether start up license present or not.
        /// </summary>
        public bool IsStartUpLicensesAvailable()
        {
            bool blnValue = false;
            try
            {
                // Any failure, including a null licenseManager, is reported as false.
                if (licenseManager.IsStartUpLicensePresent)
                {
                    blnValue = true;
                }

            }
            catch
            {
                blnValue = false;
            }

            return blnValue; //Return the same value
        }

        /// <summary>
        /// Returns the size of the merged list. The index-based getters below read the same list,
        /// so call this first and keep indexes below the returned count.
        /// </summary>
        public int GetWriteOnlyLicenseCount()
        {
            IList<ITorlelinLicense> finalList = licenseManager.GetWriteOnlyLicenses();
            // Merges the manager's current write-only licenses into activeLicenses by Id. Entries
            // are only added, never removed, so the count can include licenses that are no longer
            // reported until IsWriteOnlyLicenseExists reloads the list.
            foreach (ITorlelinLicense license in finalList)
            {
                ITorlelinLicense singleLicense = license;
                bool found = false;
                foreach (ITorlelinLicense license1 in activeLicenses)
                {
                    if (singleLicense.Id == license1.Id)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    activeLicenses.Add(singleLicense);
                }
            }
            return activeLicenses.Count;
        }

        public string GetWriteOnlyLicenseID(int index)
        {
            return activeLicenses[index].Id;
        }

        public string GetWriteOnlyLicenseName(int index)
        {
            return activeLicenses[index].Name;
        }

        public string GetWriteOnlyLicenseProgID(int index)
        {
            return activeLicenses[index].ProgrammingId;
        }

        /// <summary>
        /// Maps the type text to PC 0, Master 1 and Distribution 2. Any other text, including a
        /// different letter case, gives -1.
        /// </summary>
        public int GetWriteOnlyLicenseType(int index)
        {
            int type = -1;
            if (activeLicenses[index].Type == "PC")
            {
                type = 0;
            }
            else if (activeLicenses[index].Type == "Master")
            {
                type = 1;
            }
            else if (activeLicenses[index].Type == "Distribution")
            {
                type = 2;
            }
            return type;
        }

        public bool IsWriteOnlyLicenseExists(string licID, int licType)
        {
            bool found = false;
            // Replaces activeLicenses with a fresh list, so indexes taken from an earlier
            // GetWriteOnlyLicenseCount may point at different licenses afterwards.
            activeLicenses = licenseManager.GetWriteOnlyLicenses();
            foreach (ITorlelinLicense license in activeLicenses)
            {
                ITorlelinLicense singleLicense = license;
                string idString;
                // Type 0 is the PC code from GetWriteOnlyLicenseType. Those licenses are matched
                // on ProgrammingId, all others on Id.
                if (licType == 0)
                {
                    idString = singleLicense.ProgrammingId;
                }
                else
                {
                    idString = singleLicense.Id;
                }
                if (idString == licID)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public bool IsLicenseConventionalOnly(String ID)
        {
            // Reads the construction-time snapshot. An unknown Id gives false.
            foreach (ITorlelinLicense license in cachedLicenses)
            {
                if (license.Id == ID)
                {
                    if (license.IsConventionalOnly == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsWACNSystemIDHavingReadOnlyPrivileges(UInt64 WACNId, UInt16 SystemId)
        {
            bool blnReadOnly = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // The first wildcard entry ends the scan with false, even if a later exact entry is
            // read-only. An exact match that is creatable or editable does not stop the scan, so a
            // later duplicate pair or a wildcard still decides.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnReadOnly = false;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    if ((network.IsCreatable == false) && (network.IsEditable == false))
                    {
                        blnReadOnly = true;
                        break;
                    }
                }
            }
            return blnReadOnly;
        }

        public bool IsUnitIDEditable(UInt64 WACNId, UInt16 SystemId)
        {
            bool blnEdit = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // List order decides: whichever comes first, a wildcard entry or the exact WACN and
            // system id pair, supplies the answer. With no such entry the result is false.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnEdit = network.CanEditUnitId;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnEdit = network.CanEditUnitId;
                    break;
                }
            }
            return blnEdit;
        }

        public bool IsIDENSetEditable(UInt64 WACNId, UInt16 SystemId)
        {
            bool blnEdit = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // Same first-wildcard-or-exact-match rule as IsUnitIDEditable.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnEdit = network.CanEditIdenSet;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnEdit = network.CanEditIdenSet;
                    break;
                }
            }
            return blnEdit;
        }

        public bool IsTalkGroupIDEditable(UInt64 WACNId, UInt16 SystemId)
        {
            bool blnEdit = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnEdit = network.CanEditTalkGroup;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnEdit = network.CanEditTalkGroup;
                    break;
                }
            }
            return blnEdit;
        }

        public bool IsTrunkedSetEditable(UInt64 WACNId, UInt16 SystemId)
        {
            bool blnEdit = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // Same first-wildcard-or-exact-match rule as IsUnitIDEditable.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnEdit = network.CanEditTrunkedFrequencySet;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnEdit = network.CanEditTrunkedFrequencySet;
                    break;
                }
            }
            return blnEdit;
        }

        public string UnitIDRange(UInt64 WACNId, UInt16 SystemId)
        {
            // Empty when no entry matches; otherwise the range text exactly as the manager
            // supplies it.
            string UnitIds = String.Empty;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    UnitIds = network.UnitIds;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    UnitIds = network.UnitIds;
                    break;
                }
            }
            return UnitIds;
        }

        public bool IsUnitIdAllowed(UInt64 WACNId, UInt16 SystemId, UInt32 unitId)
        {
            bool blnAllowed = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // Unlike the editable checks, an exact match that refuses the unit id does not end the
            // scan. A later entry for the same pair, or a wildcard, may still allow it, and a
            // wildcard's answer is final either way.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnAllowed = network.IsUnitIdAllowed(unitId);
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnAllowed = network.IsUnitIdAllowed(unitId);
                    if (blnAllowed)
                        break;
                }
            }
            return blnAllowed;
        }

        public bool IsTalkGroupIDAllowed(UInt64 WACNId, UInt16 SystemId, UInt16 talkGroupId)
        {
            bool blnAllowed = false;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            // Same rule as IsUnitIdAllowed: an exact match that refuses the talk group id keeps
            // scanning.
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    blnAllowed = network.IsTalkGroupIdAllowed(talkGroupId);
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    blnAllowed = network.IsTalkGroupIdAllowed(talkGroupId);
                    if (blnAllowed)
                        break;
                }
            }
            return blnAllowed;
        }

        public string GetTalkGroupIDRange(UInt64 WACNId, UInt16 SystemId)
        {
            string TalkGroupIds = string.Empty;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    TalkGroupIds = network.TalkGroupIds;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    TalkGroupIds = network.TalkGroupIds;
                    break;
                }
            }
            return TalkGroupIds;
        }

        public uint GetMinUnitID(UInt64 WACNId, UInt16 SystemId)
        {
            // Returns 0 when no entry matches, which cannot be told apart from a real minimum of
            // 0.
            uint minUnitId = 0;
            IList<ITorlelinP25Network> l = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network network in l)
            {
                IWacnSystemIdPair p = network.Network;
                if (p.IsWildcard == true)
                {
                    minUnitId = network.MinimumUnitID;
                    break;
                }
                else if ((p.WacnValue == WACNId) && (p.SystemIdValue == SystemId))
                {
                    minUnitId = network.MinimumUnitID;
                    break;
                }
            }
            return minUnitId;
        }

        public bool DecrementWritePersonality(String licenseId)
        {
            bool result = false;
            IList<ITorlelinLicense> licList = licenseManager.GetLicenses();
            foreach (ITorlelinLicense license in licList)
            {
                // A failed decrement does not break the loop, so a later license with the same Id
                // is still tried. An unknown Id returns false with no message.
                if (licenseId.CompareTo(license.Id) == 0)
                {
                    try
                    {
                        result = licenseManager.DecrementWritePersonality(license);
                        break;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Errors are shown to the user here instead of being rethrown, so callers
                        // only ever see false.
                        MessageBox.Show("Number of licenses available are <= 0", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show("License is no longer available, please check if it is detached from PC.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        public bool DecrementLoadCode(String licenseId)
        {
            bool result = false;
            IList<ITorlelinLicense> licList = licenseManager.GetLicenses();
            foreach (ITorlelinLicense license in licList)
            {
                if (licenseId.CompareTo(license.Id) == 0)
                {
                    try
                    {
                        // Same loop and error handling as DecrementWritePersonality.
                        result = licenseManager.DecrementLoadCode(license);
                        break;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        MessageBox.Show("Number of licenses available are <= 0", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show("License is no longer available, please check if it is detached from PC.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = false;
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        public bool IsP25EditableTrukedSystem(UInt64 WACNId, UInt16 systemId)
        {
            bool editable = false;
            IList<ITorlelinP25Network> p25NetworkList = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network p25Network in p25NetworkList)
            {
                IWacnSystemIdPair network = p25Network.Network;
                if (network.IsWildcard == true)
                {
                    editable = p25Network.IsEditable;
                    break;
                }
                else if ((network.WacnValue == WACNId) && (network.SystemIdValue == systemId))
                {
                    editable = p25Network.IsEditable;
                    break;
                }
            }
            return editable;
        }

        public bool IsPCorMasterLicenseAvaiable()
        {
            bool blnValue = false;
            // Without a present license the result is false, even if the cache holds Master or PC
            // entries.
            if (licenseManager.IsLicensePresent)
            {
                foreach (ITorlelinLicense license in cachedLicenses)
                {
                    if (license.Type.CompareTo("Master") == 0 || license.Type.CompareTo("PC") == 0)
                    {
                        blnValue = true;
                        break;
                    }
                }
                // The manager is queried again only when the construction-time snapshot has no
                // Master or PC license.
                if (blnValue == false)
                {
                    IList<ITorlelinLicense> licList = licenseManager.GetLicenses();
                    foreach (ITorlelinLicense license in licList)
                    {
                        if (license.Type.CompareTo("Master") == 0 || license.Type.CompareTo("PC") == 0)
                        {
                            blnValue = true;
                            break;
                        }
                    }
                }
            }
            return blnValue;
        }

        public bool IsWACNSystemIDExist(UInt64 WACNId, UInt16 systemId)
        {
            bool blnValue = false;
            IList<ITorlelinP25Network> p25Networks;
            p25Networks = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network p25Network in p25Networks)
            {
                IWacnSystemIdPair network = p25Network.Network;
                if (network.IsWildcard == true)
                {
                    blnValue = true;
                    break;
                }
                else if ((network.WacnValue == WACNId) && (network.SystemIdValue == systemId))
                {
                    blnValue = true;
                    break;
                }
            }
            // Falls back to a direct lookup only when the list scan found nothing.
            if (!blnValue)
            {
                // The cast keeps only the low 32 bits of the WACN, so a value above
                // UInt32.MaxValue is looked up under a different number.
                ITorlelinP25Network p25Network = licenseManager.GetP25Network((uint)WACNId, systemId);
                if (p25Network != null)
                {
                    blnValue = true;
                }
            }
            return blnValue;
        }

        public bool IsLicenseExists(String licName)
        {
            IList<ITorlelinLicense> licList;
            licList = licenseManager.GetLicenses();
            foreach (ITorlelinLicense license in licList)
            {
                // The argument is compared with each license's Id.
                if (license.Id.CompareTo(licName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public String GetWACNandSysIDExists()
        {
            IList<ITorlelinP25Network> p25NetworkList = licenseManager.GetP25Networks();
            String wACNandSysIDs = "";
            bool Is_WildCardChar_Present = false;
            bool isEmpty = true;

            foreach (ITorlelinP25Network p25Network in p25NetworkList)
            {
                // Wildcards are recognised here by the "*" text of both parts, not by IsWildcard.
                // A creatable wildcard discards any pairs collected so far and ends the scan with
                // "All - All". A wildcard that is not creatable is skipped.
                if (p25Network.Network.Wacn.ToString() == "*" && p25Network.Network.SystemId.ToString() == "*")
                {
                    if (p25Network.IsCreatable == true)
                    {
                        wACNandSysIDs = "All - All";
                        Is_WildCardChar_Present = true;
                        break;
                    }
                }

                if (!Is_WildCardChar_Present)
                {
                    if (p25Network.IsCreatable == true)
                    {
                        if (!isEmpty)
                        {
                            wACNandSysIDs = wACNandSysIDs + ", ";
                        }
                        wACNandSysIDs = wACNandSysIDs + p25Network.Network.Wacn + " - " + p25Network.Network.SystemId;
                        isEmpty = false;
                    }
                }
            }
            // A period is always appended, so with no creatable network the result is ".", and two
            // networks give e.g. "1 - 2, 3 - 4.".
            wACNandSysIDs = wACNandSysIDs + ".";
            return wACNandSysIDs;
        }

        public bool IsConventionalOnly()
        {
            bool conventionalOnly = false;
            // Gives false instead of throwing when no manager was created.
            if (licenseManager != null)
            {
                conventionalOnly = licenseManager.IsConventionalOnly;
            }
            return conventionalOnly;
        }

        public bool IsEditableNetwork(UInt64 WACNId, UInt16 SystemId)
        {
            bool isEnable = false;
            // Any wildcard entry in the editable list grants every WACN and system id pair.
            IList<ITorlelinP25Network> editableNetworks = licenseManager.GetEditableNetworks();
            foreach (ITorlelinP25Network mNetworks in editableNetworks)
            {
                if (mNetworks.Network.IsWildcard == true)
                {
                    isEnable = true;
                    break;
                }
                else if ((mNetworks.Network.SystemIdValue == SystemId) && (mNetworks.Network.WacnValue == WACNId))
                {
                    isEnable = true;
                    break;
                }
            }
            return isEnable;
        }
        public bool IsCreatableNetwork(UInt64 WACNId, UInt16 SystemId)
        {
            bool isEnable = false;
            // Any wildcard entry in the creatable list grants every WACN and system id pair.
            IList<ITorlelinP25Network> creatableNetworks = licenseManager.GetCreatableNetworks();
            foreach (ITorlelinP25Network network in creatableNetworks)
            {
                if (network.Network.IsWildcard == true)
                {
                    isEnable = true;
                    break;
                }
                else if ((network.Network.SystemIdValue == SystemId) && (network.Network.WacnValue == WACNId))
                {
                    isEnable = true;
                    break;
                }
            }
            return isEnable;
        }

        public bool IsWildCardLicenseExist()
        {
            bool isReadOnly = false;
            IList<ITorlelinP25Network> networks = licenseManager.GetP25Networks();
            foreach (ITorlelinP25Network network in networks)
            {
                if (network.Network.IsWildcard == true)
                {
                    isReadOnly = true;
                    break;
                }
            }
            return isReadOnly;
        }

        public String GetWACNExists()
        {
            IList<ITorlelinP25Network> p25NetworkList = licenseManager.GetP25Networks();
            String wACN = "";
            bool state = true;

            // Lists the WACN of every creatable network in list order. A WACN shared by several
            // networks is repeated, and there is no trailing period as in GetWACNandSysIDExists.
            foreach (ITorlelinP25Network p25Network in p25NetworkList)
            {
                if (p25Network.IsCreatable == true)
                {
                    if (!state)
                    {
                        wACN = wACN + ", ";
                    }
                    wACN = wACN + p25Network.Network.Wacn;
                    state = false;
                }
            }
            return wACN;
        }

        public String GetSysIDExists(string strWANC)
        {
            IList<ITorlelinP25Network> p25NetworkList = licenseManager.GetP25Networks();
            String wACN = "";
            bool state = true;

            foreach (ITorlelinP25Network p25Network in p25NetworkList)
            {
                if (p25Network.IsCreatable == true)
                {
                    // Exact, case-sensitive comparison against the WACN text.
                    if ((p25Network.Network.Wacn == strWANC))
                    {
                        if (!state)
                        {
                            wACN = wACN + ", ";
                        }
                        wACN = wACN + p25Network.Network.SystemId;
                        state = false;
                    }
                }
            }
            return wACN;
        }

        public bool IsWildcardPCorMasterLicenseExist()
        {
            bool FRDP = false;
            bool wildcard = false;
            IList<ITorlelinLicense> licList = licenseManager.GetLicenses();

            IList<ITorlelinP25Network> p25NetworkList = licenseManager.GetP25Networks();


            foreach (ITorlelinLicense license in licList)
            {
                if ((license.Type.CompareTo("Master") == 0) || (license.Type.CompareTo("PC") == 0))
                {
                    if (!((license.IsWritePersonalityRestricted) || (license.IsLoadCodeRestricted)))
                    {
                        FRDP = true;
                        break;
                    }
                }
            }
            //P25 Wildcard Checking
            foreach (ITorlelinP25Network p25Network in p25NetworkList)
            {
                IWacnSystemIdPair network = p25Network.Network;
                if (network.IsWildcard == true)
                {
                    wildcard = true;
                    break;
                }
            }
            // True only when a Master or PC license free of both write and load restrictions and a
            // wildcard network both exist. The expression is the same as FRDP && wildcard.
            return (!FRDP) ? false : wildcard;
        }

        public string GetElectronicFingerPrint()
        {
            string electronicFingerPrint = "";
            // Any failure from the manager leaves the result as an empty string.
            try
            {
                ITorlelinLicense edFingerPrintLicense = licenseManager.GetFingerprintLicense();
                if (edFingerPrintLicense != null)
                {
                    // PC licenses are identified by ProgrammingId and others by Id, the same split
                    // used in IsWriteOnlyLicenseExists.
                    if (edFingerPrintLicense.Type == "PC")
                    {
                        electronicFingerPrint = edFingerPrintLicense.ProgrammingId;
                    }
                    else
                    {
                        electronicFingerPrint = edFingerPrintLicense.Id;
                    }
                }

            }
            catch (Exception)
            {

            }
            return electronicFingerPrint;
        }

        public string GetElectronicFingerPrintLicenseType()
        {
            string electronicFingerPrint = "";
            try
            {
                ITorlelinLicense license;

                license = licenseManager.GetFingerprintLicense();
                if (license != null)
                    electronicFingerPrint = license.Type;
            }
            catch (Exception)
            {

            }
            return electronicFingerPrint;
        }

        public string GetLicenseID()
        {
            ITorlelinLicense license = null;
            // Picks the first cached license that is not a secondary distribution. If there is
            // none, the ID is empty.
            foreach (ITorlelinLicense primary in cachedLicenses)
            {
                if (!primary.IsSecondaryDistribution)
                {
                    license = primary;
                    break;
                }

            }
            return license == null ? string.Empty : license.Id;
        }

        public string GetLicenseName()
        {
            ITorlelinLicense license = null;
            // Same primary-license lookup as GetLicenseID; needs such a license to be present.
            foreach (ITorlelinLicense primary in cachedLicenses)
            {
                if (!primary.IsSecondaryDistribution)
                {
                    license = primary;
                    break;
                }

            }
            return license.Name;
        }


        public bool Authenticate(string password)
        {
            ITorlelinLicense license = null;
            bool retries;
            // Same primary-license lookup as GetLicenseID. The retries value returned by the
            // manager is not used.
            foreach (ITorlelinLicense primary in cachedLicenses)
            {
                if (!primary.IsSecondaryDistribution)
                {
                    license = primary;
                    break;
                }
            }
            bool result = licenseManager.Authenticate(license, password, out retries);
            return result;
        }
        public int IncorrectPasswordAttempts()
        {
            ITorlelinLicense license = null;
            // Same primary-license lookup as GetLicenseID; needs such a license to be present.
            foreach (ITorlelinLicense primary in cachedLicenses)
            {
                if (!primary.IsSecondaryDistribution)
                {
                    license = primary;
                    break;
                }
            }
            return license.IncorrectPasswordAttempts;
        }

        public bool IsLicenseLockOut()
        {
            ITorlelinLicense license = null;
            // Same primary-license lookup as GetLicenseID; needs such a license to be present.
            foreach (ITorlelinLicense primary in cachedLicenses)
            {
                if (!primary.IsSecondaryDistribution)
                {
                    license = primary;
                    break;
                }
            }
            return license.IsLockedOut;
        }
        public bool IsLoadCodeRestricted()
        {
            bool result = licenseManager.IsLoadCodeRestricted;
            return result;
        }

        public string GetLicenseIDLoadCode()
        {
            string id = "";
            UInt16 preLoadCodeLimit = 0;
            IList<ITorlelinLicense> loadCodeLicenses = licenseManager.GetLoadCodeLicenses();
            foreach (ITorlelinLicense license in loadCodeLicenses)
            {
                // Only usable licenses count: restricted, needing no authentication, not locked
                // out and not secondary. The largest LoadCodeLimit wins. Ties keep the earlier
                // license and a limit of 0 is never chosen, so limits 5, 9, 9 pick the first 9.
                // With no eligible license the result is empty.
                if (license.IsLoadCodeRestricted == true && license.IsAuthenticationRequired == false && license.IsLockedOut == false && license.IsSecondaryDistribution == false)
                {
                    if (license.LoadCodeLimit > preLoadCodeLimit)
                    {
                        id = license.Id;
                        preLoadCodeLimit = license.LoadCodeLimit;
                    }

                }

            }
            return id;
        }

        public bool IsWritePersRestricted()
        {
            bool result = licenseManager.IsWritePersonalityRestricted;
            return result;
        }

        public string GetLicenseIDWritePers()
        {
            string id = "";
            UInt16 preWriteLimit = 0;
            IList<ITorlelinLicense> writePersonalityLicenses = licenseManager.GetWritePersonalityLicenses();
            foreach (ITorlelinLicense license in writePersonalityLicenses)
            {
                // Same selection as GetLicenseIDLoadCode, using WritePersonalityLimit: limits 3,
                // 7, 7 pick the first 7.
                if (license.IsWritePersonalityRestricted == true && license.IsAuthenticationRequired == false && license.IsLockedOut == false && license.IsSecondaryDistribution == false)
                {
                    if (license.WritePersonalityLimit > preWriteLimit)
                    {
                        id = license.Id;
                        preWriteLimit = license.WritePersonalityLimit;
                    }

                }

            }
            return id;
        }

        public int GetLicenseCount()
        {
            int count = 0;
            count = cachedLicenses.Count;
            return count;
        }


        public String GetLicensesDetails(int index)
        {
            String licDetails = "";

            // Indexes at or past the count give an empty string.
            if (index < cachedLicenses.Count)
            {
                ITorlelinLicense license = cachedLicenses[index];
                licDetails = licenseDetails(license);
            }
            return licDetails;
        }

        public String GetLicensesNameandType()
        {
            String licDetails = "";
            IList<ITorlelinLicense> licList = licenseManager.GetLicenses();
            licDetails = GetElectronicFingerPrint();
            // A fingerprint license takes precedence. Otherwise the first write-restricted license
            // that is authenticated where required, not locked out, not secondary and not expired
            // is shown as "Id ( Type )". Empty when neither exists.
            if (string.IsNullOrEmpty(licDetails))
            {
                foreach (ITorlelinLicense license in licList)
                {
                    bool dflag = true;
                    if (license.IsAuthenticationRequired)
                    {
                        if (!license.IsAuthenticated)
                        {

                            dflag = false;

                        }
                    }
                    if ((license.IsWritePersonalityRestricted) && (dflag != false) && (!license.IsLockedOut) && (!license.IsSecondaryDistribution))
                    {
                        if (!license.IsExpired)
                        {
                            licDetails = license.Id + " ( " + license.Type + " )";
                            break;
                        }
                    }
                }
            }
            else
            {
                licDetails = GetElectronicFingerPrint() + " ( " + GetElectronicFingerPrintLicenseType() + " )";
            }
            return licDetails;
        }

        public String GetLicenseType(String licenseID)
        {
            String tye = "";
            IList<ITorlelinLicense> licList = licenseManager.GetLicenses();
            foreach (ITorlelinLicense license in licList)
            {
                if (license.Id == licenseID)
                {
                    tye = license.Type;
                    break;
                }
            }
            return tye;
        }

        /// <summary>
        /// The format is Name, Id and Type separated by tabs, with no trailing tab.
        /// </summary>
        private String licenseDetails(ITorlelinLicense license)
        {
            String licDetails = "";
            licDetails = licDetails + license.Name + "\t";
            licDetails = licDetails + license.Id + "\t";
            licDetails = licDetails + license.Type;
            return licDetails;
        }
    }
}
