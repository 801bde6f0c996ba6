/*
 * Implements an editable access policy whose rights come from a Privilege level, four edit flags
 * and lists of talk group and unit ID ranges; an empty list means no restriction. The ID checks
 * first require the matching edit flag, then accept any ID when the list is empty, or else only an
 * ID inside one of its ranges. Merge first asks the other policy whether it is a superset. Only
 * when that answer is null does it build a new policy: it ORs the flags, takes the lower privilege
 * value and merges the ranges when both sides restrict. Equals and GetHashCode cover privilege,
 * flags and range sets but not Id or Name. WriteXml stores the policy as version 1.1 XML, and
 * ReadXml dispatches on the major version and expects the element order that WriteXml writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TORLELINComponent
{
    [XmlRoot(Namespace = "")]
    internal sealed class RestrictedAccessPolicy : IAccessPolicy
    {
        #region Class InternalData

        /// <summary>
        /// Merge can replace this list with the result of Range.MergeRanges, and the TalkGroupIds
        /// setter can replace it outright, so it need not stay the List created here.
        /// </summary>
        private IList<IRange> talkGroupIds = new List<IRange>();
        private IList<IRange> unitIds = new List<IRange>();

        #endregion // Class InternalData

        #region Class Methods

        /// <summary>
        /// A new policy allows editing of talk groups, unit IDs, iden sets and trunked frequency
        /// sets. Privilege keeps the enum's default value, and Id and Name stay null until set.
        /// </summary>
        public RestrictedAccessPolicy()
        {
            this.IsUnitIdEditOverrideAllowed = this.IsTalkGroupEditAllowed = true;
            this.IsIdenSetEditAllowed = this.IsTrunkedFrequencySetEditAllowed = true;
        }

        /// <summary>
        /// Treats the lists as sets: they are equal when both are null, or when the intersection is
        /// as large as each list. Intersect yields distinct items by their Equals, so {A,B} against
        /// {B,A} gives counts 2, 2 and 2 and is true. {A,A} against {A} gives an intersection of 1
        /// against a count of 2 and is false.
        /// </summary>
        internal static bool AreListsEqual<T>(IList<T> list1, IList<T> list2) where T : class
        {
            // One null list and one non-null list are unequal without any further check.
            bool retVal = (list1 != null && list2 != null) || (list1 == null && list2 == null);
            if (retVal)
            {
                if ((list1 != null) && (list2 != null))
                {
                    var intersection = list1.Intersect(list2);
                    int cInter = intersection.Count();
                    retVal = cInter == list1.Count && cInter == list2.Count;
                }
            }

            return retVal;
        }

        #endregion

        #region IAccessPolicy Members

        public bool CanModifyPolicy
        {
            get
            {
                return true;
            }
        }

        public object Clone()
        {
            // The flag defaults set by the new instance's constructor are all overwritten below,
            // so the clone carries this policy's values.
            RestrictedAccessPolicy clonedPolicy = new RestrictedAccessPolicy();
            clonedPolicy.IsTalkGroupEditAllowed = this.IsTalkGroupEditAllowed;
            clonedPolicy.IsUnitIdEditOverrideAllowed = this.IsUnitIdEditOverrideAllowed;
            clonedPolicy.IsIdenSetEditAllowed = this.IsIdenSetEditAllowed;
            clonedPolicy.IsTrunkedFrequencySetEditAllowed = this.IsTrunkedFrequencySetEditAllowed;
            clonedPolicy.Name = this.Name;
            clonedPolicy.Privilege = this.Privilege;
            clonedPolicy.Id = this.Id;
            // The copy gets its own lists, filled with each range's Clone result rather than with
            // this policy's list objects.
            foreach (var item in this.talkGroupIds)
            {
                clonedPolicy.talkGroupIds.Add((IRange)item.Clone());
            }

            foreach (var item in this.unitIds)
            {
                clonedPolicy.unitIds.Add((IRange)item.Clone());
            }

            return clonedPolicy;
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            RestrictedAccessPolicy policy = obj as RestrictedAccessPolicy;
            if (policy != null)
            {
                // Id and Name take no part, so two policies with different names but equal rights
                // compare equal.
                retVal = (this.Privilege == policy.Privilege) &&
                    (this.IsUnitIdEditOverrideAllowed == policy.IsUnitIdEditOverrideAllowed) &&
                    (this.IsTalkGroupEditAllowed == policy.IsTalkGroupEditAllowed) &&
                    (this.IsIdenSetEditAllowed == policy.IsIdenSetEditAllowed) &&
                    (this.IsTrunkedFrequencySetEditAllowed == policy.IsTrunkedFrequencySetEditAllowed);
                if (retVal)
                {
                    // The range lists are compared as sets, so their order does not matter.
                    retVal = retVal && AreListsEqual<IRange>(this.talkGroupIds, policy.talkGroupIds);
                    retVal = retVal && AreListsEqual<IRange>(this.unitIds, policy.unitIds);
                }
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            int retVal = 17;
            // Each step multiplies by 29 before adding the next field. Starting from 17, the first
            // step gives 493 plus the hash of Privilege.
            retVal = (retVal * 29) + this.Privilege.GetHashCode();
            // Name is not hashed because Equals ignores it.
            retVal = (retVal * 29) + this.IsUnitIdEditOverrideAllowed.GetHashCode();
            retVal = (retVal * 29) + this.IsTalkGroupEditAllowed.GetHashCode();
            retVal = (retVal * 29) + this.IsIdenSetEditAllowed.GetHashCode();
            retVal = (retVal * 29) + this.IsTrunkedFrequencySetEditAllowed.GetHashCode();
            if (talkGroupIds != null)
            {
                // Range hashes are summed, so list order does not change the result; this matches
                // the order-insensitive AreListsEqual.
                retVal = (retVal * 29) + talkGroupIds.Aggregate(0, (h, r) => h + r.GetHashCode());
            }

            if (unitIds != null)
            {
                retVal = (retVal * 29) + unitIds.Aggregate(0, (h, r) => h + r.GetHashCode());
            }

            return retVal;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public bool HasTalkGroupIdRestrictions
        {
            get
            {
                // An empty list counts as no restriction, and IsTalkGroupIdAllowed then accepts
                // every ID.
                return talkGroupIds.Count > 0;
            }
        }

        public bool HasUnitIdRestrictions
        {
            get
            {
                return unitIds.Count > 0;
            }
        }

        public string Id
        {
            get;
            set;
        }

        public bool IsCreateAllowed
        {
            get
            {
                // Only CreateAndEdit allows creating, while IsEditAllowed below also accepts Edit.
                return this.Privilege == AccessPolicyPrivilege.CreateAndEdit;
            }
        }

        public bool IsEditAllowed
        {
            get
            {
                return (this.Privilege == AccessPolicyPrivilege.Edit
                    || this.Privilege == AccessPolicyPrivilege.CreateAndEdit);
            }
        }

        public bool IsIdenSetEditAllowed
        {
            get;
            set;
        }

        /// <summary>
        /// A null answer tells the caller's Merge that neither side is known to contain the other,
        /// so a field-by-field merge follows.
        /// </summary>
        public bool? IsMergeSuperSetOf(IAccessPolicy policy)
        {
            // Opted to not override in all cases to re-use existing Merge() since
            // the current usage pattern is either all policies are same type or not
            // (only one type of policy assigned to a user)
            return null;
        }

        public bool IsReadOnly
        {
            get
            {
                // Derived from Privilege alone; the edit flags do not affect it.
                return this.Privilege == AccessPolicyPrivilege.ReadOnly;
            }
        }

        public bool IsTalkGroupIdAllowed(UInt16 talkGroupId)
        {
            bool retVal = false;
            // With talk group editing switched off, no ID passes, even when the range list is
            // empty.
            if (this.IsTalkGroupEditAllowed)
            {
                if (this.HasTalkGroupIdRestrictions == false)
                {
                    retVal = true;
                }
                else
                {
                    // Example: with ranges 100-199 and 300-399, ID 350 stops at the second range,
                    // while ID 250 matches neither and returns false.
                    foreach (Range range in this.talkGroupIds)
                    {
                        if (range.IsWithinRange(talkGroupId))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        public bool IsTalkGroupEditAllowed
        {
            get;
            set;
        }

        public bool IsTrunkedFrequencySetEditAllowed
        {
            get;
            set;
        }

        public bool IsUnitIdAllowed(UInt32 unitId)
        {
            bool retVal = false;
            // Same shape as IsTalkGroupIdAllowed, but gated by IsUnitIdEditOverrideAllowed and
            // checked against the unit ranges.
            if (this.IsUnitIdEditOverrideAllowed)
            {
                if (this.HasUnitIdRestrictions == false)
                {
                    retVal = true;
                }
                else
                {
                    foreach (Range range in this.unitIds)
                    {
                        if (range.IsWithinRange(unitId))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        public bool IsUnitIdEditOverrideAllowed
        {
            get;
            set;
        }

        public IAccessPolicy Merge(IAccessPolicy policy)
        {
            IAccessPolicy merged = null;

            // If we can determine which policy is the super-set use that over actually
            // performing the merge.
            bool? isMergeSuperSetOfPolicy = policy.IsMergeSuperSetOf(this);
            // The other policy answers about this one. An unrestricted argument answers true and
            // its copy is returned. A read-only argument answers false and this policy's copy is
            // returned. Another restricted policy answers null.
            if (isMergeSuperSetOfPolicy.HasValue)
            {
                if (isMergeSuperSetOfPolicy.Value)
                {
                    merged = (IAccessPolicy)policy.Clone();
                }
                else
                {
                    merged = (IAccessPolicy)this.Clone();
                }
            }
            else
            {
                // A fresh policy starts with empty range lists, which mean no restriction, so any
                // list not merged below leaves that kind of ID unrestricted.
                RestrictedAccessPolicy restrictedMergePolicy = new RestrictedAccessPolicy();

                // Each flag is granted when either side grants it.
                restrictedMergePolicy.IsIdenSetEditAllowed = this.IsIdenSetEditAllowed || policy.IsIdenSetEditAllowed;
                restrictedMergePolicy.IsTrunkedFrequencySetEditAllowed = this.IsTrunkedFrequencySetEditAllowed || policy.IsTrunkedFrequencySetEditAllowed;
                restrictedMergePolicy.IsTalkGroupEditAllowed = this.IsTalkGroupEditAllowed || policy.IsTalkGroupEditAllowed;
                restrictedMergePolicy.IsUnitIdEditOverrideAllowed = this.IsUnitIdEditOverrideAllowed || policy.IsUnitIdEditOverrideAllowed;
                // Keeps whichever privilege has the smaller underlying enum value; when the two
                // are equal, this policy's value is kept.
                restrictedMergePolicy.Privilege = (int)this.Privilege > (int)policy.Privilege ? policy.Privilege : this.Privilege;

                // When the merged privilege is ReadOnly or talk group editing is off, no talk
                // group ranges are carried over.
                if ((restrictedMergePolicy.Privilege != AccessPolicyPrivilege.ReadOnly)
                    && restrictedMergePolicy.IsTalkGroupEditAllowed)
                {
                    // Ranges merge only when both sides restrict. If either side has none, the
                    // merged list stays empty and every talk group ID passes.
                    if (this.HasTalkGroupIdRestrictions && policy.HasTalkGroupIdRestrictions)
                    {
                        restrictedMergePolicy.talkGroupIds =
                            Range.MergeRanges(this.talkGroupIds, policy.TalkGroupIds);
                    }
                }

                // Unlike talk group ranges, unit ranges do not depend on the merged privilege.
                if (restrictedMergePolicy.IsUnitIdEditOverrideAllowed)
                {
                    if (this.HasUnitIdRestrictions && policy.HasUnitIdRestrictions)
                    {
                        restrictedMergePolicy.unitIds =
                            Range.MergeRanges(this.unitIds, policy.UnitIds);
                    }
                }

                merged = restrictedMergePolicy;
            }

            return merged;
        }

        public string Name
        {
            get;
            set;
        }

        // Deserialize
        public void ReadXml(XmlReader reader)
        {
            // MoveToContent puts the reader on the policy element so that its attributes can be
            // read.
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                // A version such as "1.1" splits into major "1" and minor "1". "1" gives an empty
                // minor, and so does a three-part value such as "1.1.0", because the minor is set
                // only when there are exactly two parts.
                string strVersion = reader.GetAttribute("version");
                string[] versionSplit = strVersion.Split('.');
                if (versionSplit.Length >= 1)
                {
                    string strVersionMajor = versionSplit[0];
                    string strVersionMinor = versionSplit.Length == 2 ? versionSplit[1] : string.Empty;
                    // Any major version other than "1" throws NotSupportedException.
                    switch (strVersionMajor)
                    {
                        case "1":
                            ReadXmlVersion1(reader, strVersionMinor);
                            break;
                        default:
                            throw new NotSupportedException(string.Format("Restricted Access Policy version {0} is not recognized.", strVersion));
                    }
                }

                // After the version reader returns, reads on until the end tag named after this
                // class, or returns if the input ends first.
                while (reader.NodeType != XmlNodeType.EndElement
                    || reader.Name != this.GetType().Name)
                {
                    if (!reader.Read())
                    {
                        return;
                    }
                }
            }
        }

        private void ReadXmlVersion1(XmlReader reader, string minorVersion)
        {
            // A missing attribute leaves Id or Name null.
            this.Id = reader.GetAttribute("id");
            this.Name = reader.GetAttribute("name");
            AccessPolicyPrivilege priv;
            // default to ReadOnly if we can't parse the enum (unknown privileges so don't allow anything)
            if (!Enum.TryParse(reader.GetAttribute("privilege"), out priv))
                priv = AccessPolicyPrivilege.ReadOnly;
            this.Privilege = priv;
            reader.Read();  // move from attributes to content
            // Skipping whitespace nodes puts the reader on the first child element.
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Read();
            }

            bool enabled = false;
            // handle older XML files here that have a different name for this property. If reader moved before this
            // point, then the old XML file will still use the new name (or need this case statement adjusted to support
            // both
            if (reader.Name == "IsTalkGroupIdEditAllowed")
            {
                // ReadElementString reads the text and moves past the end tag. Text that is not a
                // boolean leaves the constructor's true in place.
                if (bool.TryParse(reader.ReadElementString("IsTalkGroupIdEditAllowed"), out enabled))
                    this.IsTalkGroupEditAllowed = enabled;
            }
            else
                if (bool.TryParse(reader.ReadElementString("IsTalkGroupEditAllowed"), out enabled))
                    this.IsTalkGroupEditAllowed = enabled;

            // ReadToFollowing moves forward to the next TalkGroupIds element and passes over
            // anything in between.
            if (reader.Name != "TalkGroupIds")
            {
                reader.ReadToFollowing("TalkGroupIds");
            }

            if ((reader.Name == "TalkGroupIds") &&
                (!reader.IsEmptyElement))
            {
                // This loop has no end-tag check. It reads past the TalkGroupIds end tag and stops
                // at the next start element not named Range, which in WriteXml's layout is
                // IsUnitIdEditOverrideAllowed, so the reader is already there for the read below.
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (string.Compare(reader.Name, "Range", StringComparison.Ordinal) != 0)
                        {
                            break;
                        }

                        UInt32 min = 0;
                        UInt32 max = 0;

                        // A Range is kept only when both min and max parse as UInt32; otherwise it
                        // is dropped without notice.
                        if (UInt32.TryParse(reader.GetAttribute("min"), out min) &&
                            UInt32.TryParse(reader.GetAttribute("max"), out max))
                        {
                            this.talkGroupIds.Add(new Range(min, max));
                        }
                    }
                }
            }
            else
            {
                // An empty TalkGroupIds element has no children to walk, so the reader is moved
                // straight to the next expected element.
                if (reader.Name != "IsUnitIdEditOverrideAllowed")
                {
                    reader.ReadToFollowing("IsUnitIdEditOverrideAllowed");
                }
            }

            if (bool.TryParse(reader.ReadElementString("IsUnitIdEditOverrideAllowed"), out enabled))
            {
                this.IsUnitIdEditOverrideAllowed = enabled;
            }

            if (reader.Name != "UnitIds")
            {
                reader.ReadToFollowing("UnitIds");
            }

            // Unlike the talk group loop, this loop also stops on the UnitIds end tag.
            if ((reader.Name == "UnitIds") &&
                    (!reader.IsEmptyElement))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (string.Compare(reader.Name, "Range", StringComparison.Ordinal) != 0)
                        {
                            break;
                        }

                        UInt32 min = 0;
                        UInt32 max = 0;

                        if (UInt32.TryParse(reader.GetAttribute("min"), out min) &&
                            UInt32.TryParse(reader.GetAttribute("max"), out max))
                        {
                            this.unitIds.Add(new Range(min, max));
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "UnitIds")
                    {
                        break;
                    }
                }
            }

            // Only minor version "1" reads the iden set and trunked frequency elements; for any
            // other minor both flags keep the constructor's true.
            if (string.Compare(minorVersion, "1", StringComparison.Ordinal) == 0)
            {
                if (reader.Name != "IsIdenSetEditAllowed")
                {
                    reader.ReadToFollowing("IsIdenSetEditAllowed");
                }
                if (bool.TryParse(reader.ReadElementString("IsIdenSetEditAllowed"), out enabled))
                {
                    this.IsIdenSetEditAllowed = enabled;
                }

                // There is no ReadToFollowing here, so this element is expected right after
                // IsIdenSetEditAllowed, as WriteXml writes it.
                if (bool.TryParse(reader.ReadElementString("IsTrunkedFrequencySetEditAllowed"), out enabled))
                {
                    this.IsTrunkedFrequencySetEditAllowed = enabled;
                }
            }
        }
        
        public IList<IRange> TalkGroupIds
        {
            get
            {
                // Returns the live list rather than a read-only view, so changes made through it
                // alter this policy and its equality and hash.
                return this.talkGroupIds;
            }
            set
            {
                this.talkGroupIds = value;
            }
        }
        
        public override string ToString()
        {
            return this.Name;
        }

        public AccessPolicyPrivilege Privilege
        {
            get;
            set;
        }

        public IList<IRange> UnitIds
        {
            get
            {
                return this.unitIds;
            }
            set
            {
                this.unitIds = value;
            }
        }

        // Serialize
        private const string CurrentVersionMajor = "1";
        /// <summary>
        /// Together these form the version attribute "1.1". ReadXml accepts major "1" and reads the
        /// last two flags only for minor "1".
        /// </summary>
        private const string CurrentVersionMinor = "1";
        public void WriteXml(XmlWriter writer)
        {
            // Only attributes and child elements are written here; the enclosing element is
            // written by the caller of WriteXml.
            writer.WriteAttributeString("version",
                string.Format("{0}.{1}", CurrentVersionMajor, CurrentVersionMinor));
            writer.WriteAttributeString("id", this.Id);
            writer.WriteAttributeString("name", this.Name);
            // Privilege is stored by its enum name, which ReadXmlVersion1 parses back with
            // Enum.TryParse.
            writer.WriteAttributeString("privilege", this.Privilege.ToString());
            // The invariant culture gives "True" or "False", which bool.TryParse reads back.
            writer.WriteElementString("IsTalkGroupEditAllowed", this.IsTalkGroupEditAllowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            {
                // The element is written even when the list is empty, so the reader always finds
                // it.
                writer.WriteStartElement("TalkGroupIds");
                foreach (Range item in this.talkGroupIds)
                {
                    writer.WriteStartElement("Range");
                    item.WriteXml(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            writer.WriteElementString("IsUnitIdEditOverrideAllowed", this.IsUnitIdEditOverrideAllowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            {
                writer.WriteStartElement("UnitIds");
                foreach (Range item in this.unitIds)
                {
                    writer.WriteStartElement("Range");
                    item.WriteXml(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // if/when we need to add more elements to versions, just add additional properties here (new elements are
            // am easier change to support in reading function)
            writer.WriteElementString("IsIdenSetEditAllowed", this.IsIdenSetEditAllowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Must stay directly after IsIdenSetEditAllowed, because the reader reads it without
            // searching forward.
            writer.WriteElementString("IsTrunkedFrequencySetEditAllowed", this.IsTrunkedFrequencySetEditAllowed.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        #endregion
    }
}
