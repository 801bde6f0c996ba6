using System;
using System.Collections.Generic;

namespace TORLELINComponent
{
    /// <summary>
    /// Network and access policy holder that can compare networks based on the
    /// network routing algorithm.
    /// </summary>
    public interface ITorlelinP25Network : IComparable
    {
        /// <summary>
        /// Gets the network ID pair.
        /// </summary>
        /// <value>The network as a WACN/SYSTEM ID pair.</value>
        IWacnSystemIdPair Network { get; }

        /// <summary>
        /// Privilege is exposed as a string here, while IAccessPolicy carries it as the
        /// AccessPolicyPrivilege enum.
        /// </summary>
        string Privilege { get; }

        bool IsCreatable { get; }
        bool IsEditable { get; }

        bool CanEditUnitId { get; }
        bool IsUnitIdAllowed(uint UnitId);
        string UnitIds { get; }
        uint MinimumUnitID { get; }

        bool CanEditTalkGroup { get; }
        /// <summary>
        /// Talk group ids are 16-bit, unit ids 32-bit; IRange bounds are uint, so either id fits.
        /// </summary>
        bool IsTalkGroupIdAllowed(ushort TalkGroupId);
        bool AreTalkGroupIdsAllowed(IList<ushort> TalkGroupIds);
        string TalkGroupIds { get; }

        bool CanEditIdenSet { get; }

        bool CanEditTrunkedFrequencySet { get; }

        /// <summary>
        /// Steps a unit id, pairing with MinimumUnitID and DecrementUnitId.
        /// </summary>
        uint IncrementUnitId(uint unitId);
        uint DecrementUnitId(uint unitId);
    }
}
