/*
 * Declares the licence manager that clients use: it lists attached licenses by role, answers
 * whether P25 networks, given as lists of WACNs and System IDs, may be created or edited and which
 * talk group and unit IDs they allow, authenticates licenses, and charges the load-code and
 * write-personality counters. TorlelinLicenseManagerFactory hands out TorlelinLicenseManager
 * through this interface; it is IDisposable.
 */
using System;
using System.Collections.Generic;
namespace TORLELINComponent
{
    /// <summary>
    /// The licence manager: the attached licenses, their merged P25 networks and the counters
    /// kept in the dongles.
    /// </summary>
    public interface ITorlelinLicenseManager : IDisposable
    {
        /// <summary>
        /// Clients subscribe to these events to learn when the license list, the P25 networks or
        /// the security keys change.
        /// </summary>
        event EventHandler LicensesChanged;
        event EventHandler P25NetworksChanged;
        event EventHandler SecurityKeysChanged;

        bool AreCreatable( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool AreEditable( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool AreTalkGroupIdsAllowed( IList<UInt32> wacns, IList<UInt16> systemIds, IList<UInt16> TalkGroupIds );
        /// <summary>
        /// lockedOut is an out parameter, so it is assigned on every normal return, whether
        /// authentication succeeds or fails.
        /// </summary>
        bool Authenticate( ITorlelinLicense torlelinLicense, string password, out bool lockedOut );
        /// <summary>
        /// The attempt count is returned as a byte, the same type as ILicense's security-key
        /// attempt counters.
        /// </summary>
        bool AuthenticateSecurityKeys( ITorlelinLicense torlelinLicense, string password, out byte incorrectPasswordAttempts );
        bool CanCreateAllP25Networks { get; }
        bool CanEditIdenSet( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool CanEditTalkGroup( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool CanEditTrunkedFrequencySet( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool CanEditUnitId( IList<UInt32> wacns, IList<UInt16> systemIds );
        bool DecrementLoadCode( ITorlelinLicense torlelinLicense );
        bool DecrementLoadCode( ITorlelinLicense torlelinLicense, ushort count );
        bool DecrementWritePersonality( ITorlelinLicense torlelinLicense );
        bool DecrementWritePersonality( ITorlelinLicense torlelinLicense, ushort count );
        /// <summary>
        /// These return the allowed IDs as a single string, not as a list.
        /// </summary>
        string GetAllowedTalkGroupIds( IList<UInt32> wacns, IList<UInt16> systemIds );
        string GetAllowedUnitIds( IList<UInt32> wacns, IList<UInt16> systemIds );
        IList<ITorlelinP25Network> GetCreatableNetworks();
        IList<ITorlelinP25Network> GetEditableNetworks();
        IList<ITorlelinP25Network> GetEditableNetworks( IList<UInt32> wacns, IList<UInt16> systemIds );
        ITorlelinLicense GetFingerprintLicense();
        IList<ITorlelinLicense> GetLicenses();
        IList<ITorlelinLicense> GetLoadCodeLicenses();
        ITorlelinP25Network GetP25Network( UInt32 wacn, UInt16 systemId );
        IList<ITorlelinP25Network> GetP25Networks();
        IList<ITorlelinLicense> GetWriteOnlyLicenses();
        IList<ITorlelinLicense> GetWritePersonalityLicenses();
        bool IsConventionalOnly { get; }
        bool IsLicensePresent { get; }
        bool IsLoadCodeRestricted { get; }
        /// <summary>
        /// Set-only: clients tell the manager the target but can't read it back here.
        /// </summary>
        bool IsPmTargetSyrelin { set; }
        bool IsPmTargetSyrelin2 { set; }
        bool IsStartUpLicensePresent { get; }
        bool IsTalkGroupIdAllowed( IList<UInt32> wacns, IList<UInt16> systemIds, UInt16 talkGroupId );
        bool IsUnitIdAllowed( IList<UInt32> wacns, IList<UInt16> systemIds, UInt32 UnitId );
        bool IsWriteOnlyLicenseAvailable( string programmingId );
        bool IsWritePersonalityRestricted { get; }
    }
}
