/*
 * Compares access policies by requiring both each policy's own Equals and a current-culture,
 * case-insensitive match on Name, and hashes the same two parts.
 */
using System;
using System.Collections.Generic;

namespace TORLELINComponent
{
   internal sealed class AccessPolicyEqualityComparer : IEqualityComparer<IAccessPolicy>
   {
      #region IEqualityComparer<IAccessPolicy> Members

      public bool Equals(IAccessPolicy x, IAccessPolicy y)
      {
         // A null x throws here; Name is compared only after Equals succeeds.
         bool equal = x.Equals(y);
         if (equal == true)
         {
            equal = String.Compare(x.Name, y.Name, true) == 0;
         }
         return equal;
      }

      public int GetHashCode(IAccessPolicy obj)
      {
         int hashCode = 17;
         hashCode = (hashCode * 29) + obj.GetHashCode();
         hashCode = (hashCode * 29) + (obj.Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Name));
         return hashCode;
      }

      #endregion
   }
}
