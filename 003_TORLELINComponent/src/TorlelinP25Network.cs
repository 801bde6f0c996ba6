/*
 * Presents one P25 network entry together with the access policy that governs it, turning the
 * policy's flags and ranges into the permissions, display strings and unit id stepping a caller
 * needs. Most members forward straight to the policy or the network pair; the constructor caches
 * the lowest restricted unit id once. IncrementUnitId and DecrementUnitId walk unit ids through
 * the policy's ordered list of ranges, jumping between neighbouring ranges at their edges and
 * clamping to fixed bounds when no ranges exist. Instances sort by their network pair.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TORLELINComponent
{
   internal class TorlelinP25Network : ITorlelinP25Network, IComparable
   {
      /// <summary>
      /// Upper clamp for IncrementUnitId when the policy lists no unit id ranges.
      /// </summary>
      private const uint MaxUnitId = 0xFFFFFB;
      /// <summary>
      /// Lower clamp for DecrementUnitId without ranges, and MinimumUnitID's value when the policy
      /// has no unit id restrictions.
      /// </summary>
      private const uint MinUnitId = 1;
      private IWacnSystemIdPair network;
      private IAccessPolicy accessPolicy;
      /// <summary>
      /// Computed once in the constructor, so later changes to the policy's ranges are not
      /// reflected here.
      /// </summary>
      private uint minimumUnitID = MinUnitId;

      public TorlelinP25Network(IWacnSystemIdPair network, IAccessPolicy accessPolicy)
      {
         this.accessPolicy = accessPolicy;
         this.network = network;
         if (this.accessPolicy.HasUnitIdRestrictions)
         {
            //find the lowest restricted min unit id
            minimumUnitID = UInt32.MaxValue;
            foreach (IRange unitIdRange in this.accessPolicy.UnitIds)
            {
               if (minimumUnitID > unitIdRange.Min)
               { minimumUnitID = unitIdRange.Min; }
            }
         }
      }
      #region ITorlelinP25Network Members

      /// <summary>
      /// Gets the WACN, SystemId, and OwnerId values of the talk groups
      /// that are allowed on this network.
      /// </summary>
      public IWacnSystemIdPair Network
      {
         get { return network; }
      }

      /// <summary>
      /// Gets the description of the privilege processor is afforded on this network.
      /// </summary>
      public string Privilege
      {
         // The text comes from GetString, so an unmapped privilege shows as an empty string.
         get { return accessPolicy.Privilege.GetString(); }
      }

      #region Network
      /// <summary>
      /// Returns True if the license includes the wildcard wacn, system, and owner id.
      /// </summary>
      public bool IsWildCard
      {
         get { return network.IsWildcard; }
      }
      #endregion

      #region Privilege
      public bool IsCreatable
      {
         get { return accessPolicy.IsCreateAllowed; }
      }

      public bool IsEditable
      {
         get { return accessPolicy.IsEditAllowed; }
      }
      #endregion

      #region UnitIds
      /// <summary>
      /// Gets a property indicating if system can define the talking partner's unit Id.
      /// </summary>
      public bool CanEditUnitId
      {
         get { return accessPolicy.IsUnitIdEditOverrideAllowed; }
      }

      /// <summary>
      /// An object that is not an ITorlelinP25Network compares as equal (0) instead of throwing.
      /// </summary>
      public int CompareTo(object obj)
      {
         int compareResult = 0;
         ITorlelinP25Network obj2 = obj as ITorlelinP25Network;
         if (obj2 != null)
         {
            // Ordering is decided entirely by the network pair's own CompareTo.
            compareResult = this.Network.CompareTo(obj2.Network);
         }
         return compareResult;
      }

      public bool IsUnitIdAllowed(uint unitId)
      {
         return accessPolicy.IsUnitIdAllowed(unitId);
      }

      public string UnitIds
      {
         get
         {
            string unitIds;
            // Read Only takes precedence over Unrestricted: the range list is shown only when the
            // policy allows editing and also has restrictions.
            if (this.CanEditUnitId == true)
            {
               if (this.HasUnitIdRestrictions == true)
               {
                  unitIds = GetRangeIdsAsString(accessPolicy.UnitIds);
               }
               else
               {
                  unitIds = "Unrestricted";
               }

            }
            else
            {
               unitIds = "Read Only";
            }
            return unitIds;
         }
      }

      /// <summary>
      /// The lowest Min among the policy's unit id ranges, or MinUnitId when unrestricted, as
      /// cached by the constructor.
      /// </summary>
      public UInt32 MinimumUnitID
      {
         get
         {
            return minimumUnitID;
         }
      }

      public bool HasUnitIdRestrictions
      {
         get
         {
            return accessPolicy.HasUnitIdRestrictions;
         }
      }

      /// <summary>
      /// Gets unit Ids as a list of ranges.
      /// </summary>
      public IList<IRange> RangeUnitIds
      {
         get { return accessPolicy.UnitIds; }
      }
      #endregion

      #region TalkgroupIds
      public bool CanEditTalkGroup
      {
         get { return accessPolicy.IsTalkGroupEditAllowed; }
      }

      public bool IsTalkGroupIdAllowed(UInt16 TalkGroupId)
      {
         return accessPolicy.IsTalkGroupIdAllowed(TalkGroupId);
      }

      public string TalkGroupIds
      {
         get
         {
            string tgIds;
            // Same precedence as UnitIds: Read Only, then Unrestricted, then the formatted ranges.
            if (this.CanEditTalkGroup == true)
            {
               if (this.HasTalkGroupIdRestrictions == true)
               {
                  tgIds = GetRangeIdsAsString(accessPolicy.TalkGroupIds);
               }
               else
               {
                  tgIds = "Unrestricted";
               }

            }
            else
            {
               tgIds = "Read Only";
            }
            return tgIds;
         }
      }
      public bool HasTalkGroupIdRestrictions
      {
         get
         {
            return accessPolicy.HasTalkGroupIdRestrictions;
         }
      }

      /// <summary>
      /// Gets talk group Ids as a list of ranges.
      /// </summary>
      public IList<IRange> RangeTalkGroupIds
      {
         get { return accessPolicy.TalkGroupIds; }
      }

      public bool AreTalkGroupIdsAllowed(IList<UInt16> talkGroupIds)
      {
         bool retVal = true;
         // An empty list returns true; the loop stops at the first disallowed id.
         foreach (UInt16 tgId in talkGroupIds)
         {
            if (this.IsTalkGroupIdAllowed(tgId) == false)
            {
               retVal = false;
               break;
            }
         }
         return retVal;
      }
      #endregion

      #region IdenSets
      public bool CanEditIdenSet
      {
         get { return accessPolicy.IsIdenSetEditAllowed; }
      }

      #endregion

      #region TrunkedFrequencySets
      public bool CanEditTrunkedFrequencySet
      {
         get { return accessPolicy.IsTrunkedFrequencySetEditAllowed; }
      }
      #endregion
      #endregion

      /// <summary>
      /// Example: ranges 5-5 and 10-20 build "5, 10 - 20, " and the trailing separator is cut to
      /// give "5, 10 - 20"; an empty list gives an empty string.
      /// </summary>
      internal static string GetRangeIdsAsString(IList<IRange> rangeIds)
      {
         StringBuilder ranges = new StringBuilder();
         foreach (IRange tgRange in rangeIds)
         {
            if (tgRange.Min == tgRange.Max)
            {
               ranges.Append(string.Format("{0}, ", tgRange.Min));
            }
            else
            {
               ranges.Append(string.Format("{0} - {1}, ", tgRange.Min, tgRange.Max));
            }
         }
         // Only trims when something was appended, since every entry ends with the two-character
         // separator.
         if (ranges.Length > 2)
         {
            ranges = ranges.Remove(ranges.Length - 2, 2);
         }
         return ranges.ToString();
      }

      public uint IncrementUnitId(uint unitId)
      {
         // Stepping is refused outright unless the policy allows unit id overrides, with or
         // without ranges.
         if (accessPolicy.IsUnitIdEditOverrideAllowed == false)
         {
            throw new InvalidOperationException("Unit ID editing is not allowed by the access policy.");
         }
         IRange policyRange = null;
         // With ranges, the current id must fall in one of them; the first range in list order
         // that accepts it is used.
         if (accessPolicy.UnitIds.Count > 0)
         {
            foreach (IRange policyIdRange in accessPolicy.UnitIds)
            {
               if (policyIdRange.IsWithinRange(unitId) == true)
               {
                  policyRange = policyIdRange;
                  break;
               }
            }
            if (policyRange == null)
            {
               throw new ArgumentException("The current Unit ID is not permitted by the access policy.");
            }
         }
         uint newUnitId = unitId;
         // With no ranges, the id steps up by one and is clamped, so an id at MaxUnitId stays
         // there.
         if (accessPolicy.UnitIds.Count == 0)
         {
            newUnitId++;
            if (newUnitId > MaxUnitId)
            {
               newUnitId = MaxUnitId;
            }
         }
         else if (accessPolicy.UnitIds.Count > 0)
         {
            // The id stays inside the current range when that range accepts the next id.
            if (policyRange != null && policyRange.IsWithinRange(newUnitId + 1))
            {
               newUnitId++;
            }
            else
            {
               // Otherwise it jumps to the Min of the next range in list order, not numeric order;
               // past the last range the id is returned unchanged. Example: with ranges 1-3 then
               // 10-12, where 3 is the first range's top, 3 steps to 10, while 12 at the top of
               // the last range stays 12.
               int curIndex = accessPolicy.UnitIds.IndexOf(policyRange);
               int nextIndex = curIndex + 1;//move to next range
               if (nextIndex < accessPolicy.UnitIds.Count)
               {
                  IRange policyIdRange = accessPolicy.UnitIds[nextIndex];
                  newUnitId = policyIdRange.Min;
               }
            }
         }
         return newUnitId;
      }

      /// <summary>
      /// Mirrors IncrementUnitId: the same override check and range lookup, stepping down instead.
      /// </summary>
      public uint DecrementUnitId(uint unitId)
      {
         if (accessPolicy.IsUnitIdEditOverrideAllowed == false)
         {
            throw new InvalidOperationException("Unit ID editing is not allowed by the access policy.");
         }
         IRange policyRange = null;
         if (accessPolicy.UnitIds.Count > 0)
         {
            foreach (IRange policyIdRange in accessPolicy.UnitIds)
            {
               if (policyIdRange.IsWithinRange(unitId) == true)
               {
                  policyRange = policyIdRange;
                  break;
               }
            }
            if (policyRange == null)
            {
               throw new ArgumentException("The current Unit ID is not permitted by the access policy.");
            }
         }
         uint newUnitId = unitId;
         if (accessPolicy.UnitIds.Count == 0)
         {
            newUnitId--;
            // With no ranges, the id steps down by one and is clamped, so 1 becomes 0 and is
            // raised back to MinUnitId.
            if (newUnitId < MinUnitId)
            {
               newUnitId = MinUnitId;
            }
         }
         else if (accessPolicy.UnitIds.Count > 0)
         {
            if (policyRange != null && policyRange.IsWithinRange(newUnitId - 1))
            {
               newUnitId--;
            }
            else
            {
               // Jumps to the Max of the previous range in list order; in the first range the id
               // is returned unchanged. Example: with ranges 1-3 then 10-12, where 10 is the
               // second range's bottom, 10 steps to 3.
               int curIndex = accessPolicy.UnitIds.IndexOf(policyRange);
               int prevIndex = curIndex - 1;//move to previous range
               if (prevIndex >= 0)
               {
                  IRange policyIdRange = accessPolicy.UnitIds[prevIndex];
                  newUnitId = policyIdRange.Max;
               }
            }
         }
         return newUnitId;
      }
   }
}
