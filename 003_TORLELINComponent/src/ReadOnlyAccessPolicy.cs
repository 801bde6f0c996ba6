/*
 * Implements an access policy that grants nothing: every allow check and edit flag returns false,
 * IsReadOnly is true and Privilege is fixed at ReadOnly. The policy holds no state of its own, so
 * all instances are interchangeable. Equals matches on exact type, the hash is a constant, Clone
 * builds a fresh instance, WriteXml writes nothing and ReadXml skips the element. The setters
 * throw InvalidOperationException because the values are fixed. In a merge it reports that the
 * other side is the superset, so the result is a copy of the other policy.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TORLELINComponent
{
    [XmlRoot(Namespace = "")]
    internal sealed class ReadOnlyAccessPolicy : IAccessPolicy
    {
        #region Class InternalData

        /// <summary>
        /// Fixed identifier returned by Id; the setter refuses to change it.
        /// </summary>
        internal const string PolicyId = "Read Only";
        /// <summary>
        /// Never filled; it exists so that TalkGroupIds and UnitIds can hand out empty read-only
        /// views instead of null.
        /// </summary>
        private List<IRange> talkGroupIds = new List<IRange>();
        private List<IRange> unitIds = new List<IRange>();

        #endregion // Class InternalData

        #region Class Methods

        public ReadOnlyAccessPolicy()
        {
        }

        #endregion // Class Methods

        #region IAccessPolicy Members

        /// <summary>
        /// False because every property is fixed; the setters below throw.
        /// </summary>
        public bool CanModifyPolicy
        {
            get
            {
                return false;
            }
        }

        public object Clone()
        {
            return new ReadOnlyAccessPolicy();
        }

        public override bool Equals(object obj)
        {
            // Any two instances are equal because no state tells them apart; a null argument
            // returns false.
            return obj != null && Object.ReferenceEquals(obj.GetType(), typeof(ReadOnlyAccessPolicy));
        }

        public override int GetHashCode()
        {
            // A constant hash fits Equals treating all instances as one; the unrestricted policy
            // uses 23.
            return 29;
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
                return false;
            }
        }

        public bool IsEditAllowed
        {
            get
            {
                return false;
            }
        }

        public bool IsIdenSetEditAllowed
        {
            get
            {
                return false;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// False tells RestrictedAccessPolicy.Merge, which asks the argument this question, to keep
        /// a clone of itself rather than merge fields.
        /// </summary>
        public bool? IsMergeSuperSetOf(IAccessPolicy policy)
        {
            return false;
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool IsTalkGroupIdAllowed(UInt16 talkGroupId)
        {
            return false;
        }

        public bool IsTalkGroupEditAllowed
        {
            get
            {
                return false;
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
                return false;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public bool IsUnitIdAllowed(uint unitId)
        {
            return false;
        }

        public bool IsUnitIdEditOverrideAllowed
        {
            get
            {
                return false;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public IAccessPolicy Merge(IAccessPolicy policy)
        {
            // Adding read-only access grants nothing extra, so the result is simply whatever the
            // argument's Clone returns.
            return (IAccessPolicy)policy.Clone();
        }

        public string Name
        {
            get
            {
                return StringsResource.res_ReadOnly;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Nothing is stored, so the reader only skips past this element, whether it is empty
        /// or not.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // MoveToContent first steps over whitespace or a declaration, so that Skip consumes
            // the policy element and its children rather than a stray node.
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
                return AccessPolicyPrivilege.ReadOnly;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        public IList<IRange> UnitIds
        {
            get
            {
                return unitIds.AsReadOnly();
            }
        }

        // Serialize
        public void WriteXml(XmlWriter writer)
        {
        }

        #endregion
    }
}
