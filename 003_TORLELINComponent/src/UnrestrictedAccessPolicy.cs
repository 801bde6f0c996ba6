/*
 * Implements an access policy that grants everything: each allow check and edit flag returns true,
 * Privilege is fixed at CreateAndEdit and IsReadOnly is false. With no state of its own, all
 * instances are equal by exact type and share a constant hash. Clone and Merge return fresh
 * instances, WriteXml writes nothing and ReadXml skips the element. The setters throw
 * InvalidOperationException. It reports itself as the superset in any merge, so merging it with
 * another policy yields an unrestricted policy.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TORLELINComponent
{
    [XmlRoot(Namespace = "")]
    internal sealed class UnrestrictedAccessPolicy : IAccessPolicy
    {
        #region Class InternalData

        /// <summary>
        /// Fixed identifier returned by Id; the setter refuses to change it.
        /// </summary>
        internal const string PolicyId = "Unrestricted";
        /// <summary>
        /// Never filled; it exists only to back the empty read-only views returned by TalkGroupIds
        /// and UnitIds.
        /// </summary>
        private List<IRange> talkGroupIds = new List<IRange>();
        private List<IRange> unitIds = new List<IRange>();

        #endregion // Class InternalData

        #region Class Methods

        public UnrestrictedAccessPolicy()
        {
        }

        #endregion // Class Methods

        #region IAccessPolicy Members

        public bool CanModifyPolicy
        {
            get
            {
                // False because every property is fixed; the setters below throw.
                return false;
            }
        }

        public object Clone()
        {
            return new UnrestrictedAccessPolicy();
        }

        public override bool Equals(object obj)
        {
            // Any two instances are equal because no state tells them apart; a null argument
            // returns false.
            return obj != null && Object.ReferenceEquals(obj.GetType(), typeof(UnrestrictedAccessPolicy));
        }

        public override int GetHashCode()
        {
            // A constant hash fits Equals treating all instances as one; the read-only policy uses
            // 29.
            return 23;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public bool HasTalkGroupIdRestrictions
        {
            get
            {
                return false;
            }
        }

        public bool HasUnitIdRestrictions
        {
            get
            {
                return false;
            }
        }

        public string Id
        {
            get
            {
                return PolicyId;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public bool IsCreateAllowed
        {
            get
            {
                return true;
            }
        }

        public bool IsEditAllowed
        {
            get
            {
                return true;
            }
        }

        public bool IsIdenSetEditAllowed
        {
            get
            {
                return true;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public bool? IsMergeSuperSetOf(IAccessPolicy policy)
        {
            // True makes RestrictedAccessPolicy.Merge, which asks the argument this question,
            // return a clone of this policy instead of merging fields.
            return true;
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool IsTalkGroupIdAllowed(UInt16 talkGroupId)
        {
            // Every talk group ID passes; there are no ranges to check.
            return true;
        }

        public bool IsTalkGroupEditAllowed
        {
            get
            {
                return true;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public bool IsTrunkedFrequencySetEditAllowed
        {
            get
            {
                return true;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public bool IsUnitIdAllowed(uint unitId)
        {
            return true;
        }

        public bool IsUnitIdEditOverrideAllowed
        {
            get
            {
                return true;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public IAccessPolicy Merge(IAccessPolicy policy)
        {
            // The argument is ignored because nothing can widen full access.
            return new UnrestrictedAccessPolicy();
        }

        public string Name
        {
            get
            {
                return StringsResource.res_Unrestricted;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Stores no data; reading only skips past this element.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // MoveToContent first steps over whitespace or a declaration, so that Skip consumes
            // this element and its children.
            reader.MoveToContent();
            reader.Skip();
        }
        
        public IList<IRange> TalkGroupIds
        {
            get
            {
                // AsReadOnly wraps the empty list so callers cannot add ranges, which keeps
                // HasTalkGroupIdRestrictions correct at false.
                return talkGroupIds.AsReadOnly();
            }
        }
        
        public override string ToString()
        {
            return this.Name;
        }

        public AccessPolicyPrivilege Privilege
        {
            get
            {
                return AccessPolicyPrivilege.CreateAndEdit;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
        }

        public IList<IRange> UnitIds
        {
            get
            {
                return unitIds.AsReadOnly();
            }
        }

        #endregion
    }
}
