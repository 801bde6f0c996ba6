/*
 * Declares what a client sees of one license: read-only state, the two counters with their limits,
 * security keys and authentication state, plus five change events. The only members that change
 * the license are the two limit setters and SetProgrammingId.
 */
using System;
using System.Collections.Generic;
namespace TORLELINComponent
{
    /// <summary>
    /// The read-only view of one attached license that the licence manager hands to its clients.
    /// </summary>
    public interface ITorlelinLicense
    {
        /// <summary>
        /// Each event has a matching Raise method below, so code that changes a license can notify
        /// its listeners from outside.
        /// </summary>
        event EventHandler IsAuthenticatedChanged;
        event EventHandler IsSecurityKeyAuthenticatedChanged;
        event EventHandler WritePersonalityLimitChanged;
        event EventHandler LoadCodeLimitChanged;
        event EventHandler RefreshLicense;

        bool AreSecurityKeysAuthenticated { get; }
        bool AreSecurityKeysLockedOut { get; }
        DateTime? Expiration { get; }
        bool HasDongle { get; }
        bool HasExpiration { get; }
        bool HasSecurityKey( string name, long value );
        string Id { get; }
        int IncorrectPasswordAttempts { get; }
        byte IncorrectSecurityKeysPasswordAttempts { get; }
        bool IsAuthenticated { get; }
        bool IsAuthenticationRequired { get; }
        bool IsConventionalOnly { get; }
        bool IsExpired { get; }
        bool? IsLicensedForSyrelin { get; }
        bool? IsLicensedForSyrelin2 { get; }
        bool IsLoadCodeRestricted { get; }
        bool IsLockedOut { get; }
        bool IsSecondaryDistribution { get; }
        bool IsValid { get; }
        bool IsWriteOnlyLicense { get; }
        bool IsWritePersonalityRestricted { get; }
        ushort LoadCodeLimit { get; }
        string Name { get; }
        string ProgrammingId { get; }
        void RaiseIsAuthenticatedChanged();
        void RaiseIsSecurityKeyAuthenticatedChanged();
        void RaiseLoadCodeLimitChanged();
        void RaiseRefreshLicense();
        void RaiseWritePersonalityLimitChanged();
        IList<ITorlelinSecurityKey> SecurityKeys { get; }
        /// <summary>
        /// The limits are ushort, the same type as ILicense's LoadCodeLimit and
        /// WritePersonalityLimit.
        /// </summary>
        void SetLoadCodeLimit( ushort limit );
        void SetProgrammingId( string programmingId );
        void SetWritePersonalityLimit( ushort limit );
        string Type { get; }
        ushort WritePersonalityLimit { get; }
    }
}
