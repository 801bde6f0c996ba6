/*
 * Decides whether a stored dongle license still matches the current system by comparing DongleId
 * identifiers, with a mode that accepts any system; installation checks use the same rule as demo
 * checks.
 */
using Desaware.MachineLicense40;
using System;

namespace TORLELINComponent
{
   internal sealed class DesawareDongleMatch : ISystemMatch
   {
      /// <summary>
      /// When true every match check succeeds; the parameterless constructor leaves it false.
      /// </summary>
      bool activateOnly;

      internal DesawareDongleMatch()
      {

      }

      internal DesawareDongleMatch(bool activateOnly)
      {
         this.activateOnly = activateOnly;
      }

      #region ISystemMatch Members

      public bool CheckDemoMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries)
      {
         if (activateOnly)
         {
            return true;
         }

         bool retVal = false;

         foreach (SystemIdentifierInfo id in Identifiers)
         {
            // Only DongleId identifiers count; without one, or without a stored DongleId entry,
            // the result is false.
            if (String.Compare(id.Name, "DongleId", StringComparison.OrdinalIgnoreCase) == 0)
            {
               SystemIdentifierInfo foundDongle = null; //The current dongleIdValue.
               foreach (SystemIdentifierInfo matchEntry in ExistingEntries)
               {
                  if (String.Compare(matchEntry.Name, id.Name, StringComparison.OrdinalIgnoreCase) == 0)
                  {
                     foundDongle = matchEntry;
                     break;
                  }
               }
               if (foundDongle != null)
               {
                  // Values are compared ignoring case; each further DongleId identifier with a
                  // stored entry overwrites the result, so the last one decides.
                  retVal = String.Compare(id.Value, foundDongle.Value, StringComparison.OrdinalIgnoreCase) == 0;
               }
            }
         }
         return retVal;
      }

      public bool CheckInstallationMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries)
      {
         return CheckDemoMatch(Identifiers, ExistingEntries);
      }
      #endregion
   }
}
