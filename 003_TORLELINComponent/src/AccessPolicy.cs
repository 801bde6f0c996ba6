using System;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace TORLELINComponent
{
    /// <summary>
    /// Privilege Level Values for Access Control
    /// </summary>
    public enum AccessPolicyPrivilege
    {
        /// <summary>
        /// Create and edit network access.
        /// </summary>
		CreateAndEdit = 0,

        /// <summary>
        /// Edit network access only.
        /// </summary>
		Edit = 1,

        /// <summary>
        /// Read-Only network access.
        /// </summary>
		ReadOnly = 2
    }


    /// <summary>
    /// Access Policy information
    /// </summary>
    public interface IAccessPolicy : ICloneable, IXmlSerializable
    {
        /// <summary>
        /// Gets a value indicating whether policy can be modified after loading
        /// and before verification.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if policy can be modified; otherwise, <c>false</c>.
        /// </value>
        bool CanModifyPolicy { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has talk group
        /// restrictions.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has talk group restrictions; otherwise, <c>false</c>.
        /// </value>
        bool HasTalkGroupIdRestrictions { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has unit ID restrictions.
        /// </summary>
        /// <value><c>true</c> if this instance has unit ID restrictions; otherwise, <c>false</c>.</value>
        bool HasUnitIdRestrictions { get; }

        /// <summary>
        /// Gets or sets the policy ID.
        /// </summary>
        /// <value>The policy ID.</value>
        string Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether policy is creatable after loading
        /// and before verification.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is creatable; otherwise, <c>false</c>.
        /// </value>
        bool IsCreateAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether policy is editable after loading
        /// and before verification.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is editable; otherwise, <c>false</c>.
        /// </value>
        bool IsEditAllowed { get; }

        /// <summary>
        /// Gets or sets a value indicating whether operator is allowed to edit identifiers.
        /// </summary>
        /// <value><c>true</c> if this instance is identifier set edit allowed; otherwise, <c>false</c>.</value>
        bool IsIdenSetEditAllowed { get; set; }

        /// <summary>
        /// Determines whether this policy is superset of another policy.
        /// </summary>
        /// <param name="policy">The policy to compare to.</param>
        /// <returns>
        /// 	<c>true</c> if this policy is superset of the specified policy; otherwise, <c>false</c>.
        /// </returns>
        bool? IsMergeSuperSetOf(IAccessPolicy policy);

        /// <summary>
        /// Gets a value indicating whether this policy is read only.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        bool IsReadOnly { get; }

        /// <summary>
        /// Determines whether the specified talk group ID is allowed.
        /// </summary>
        /// <param name="talkGroupId">The talk group ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified talk group ID is allowed; otherwise, <c>false</c>.
        /// </returns>
        bool IsTalkGroupIdAllowed(ushort talkGroupId);

        /// <summary>
        /// Gets or sets a value indicating whether operator is allowed to edit
        /// talk groups.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is talk group edit allowed; otherwise, <c>false</c>.
        /// </value>
        bool IsTalkGroupEditAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether operator is allowed to edit
        /// trunked frequency set information..
        /// </summary>
        /// <value><c>true</c> if this instance is trunked frequency set edit allowed; otherwise, <c>false</c>.</value>
        bool IsTrunkedFrequencySetEditAllowed { get; set; }

        /// <summary>
        /// Determines whether the specified unit ID is allowed.
        /// </summary>
        /// <param name="unitId">The unit ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified unit ID is allowed; otherwise, <c>false</c>.
        /// </returns>
        bool IsUnitIdAllowed(uint unitId);

        /// <summary>
        /// Gets or sets a value indicating whether operator is allowed to override good unit ID range.
        /// </summary>
        /// <value><c>true</c> if this instance is unit ID edit override allowed; otherwise, <c>false</c>.</value>
        bool IsUnitIdEditOverrideAllowed { get; set; }

        /// <summary>
        /// Merges the specified policy into this policy to acquire a new policy that has
        /// the most restrictive access.
        /// </summary>
        /// <param name="policy">The policy.</param>
        /// <returns>A new merged policy.</returns>
        IAccessPolicy Merge(IAccessPolicy policy);

        /// <summary>
        /// Gets or sets the policy name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets the talk groups to which access is allowed.
        /// </summary>
        /// <value>The talk group ids.</value>
        IList<IRange> TalkGroupIds { get; }

        /// <summary>
        /// Gets or sets the privilege level for this policy.
        /// </summary>
        /// <value>The privilege.</value>
        AccessPolicyPrivilege Privilege { get; set; }

        /// <summary>
        /// Gets the unit ids to which access is allowed.
        /// </summary>
        /// <value>The unit ids.</value>
        IList<IRange> UnitIds { get; }
   }
}
