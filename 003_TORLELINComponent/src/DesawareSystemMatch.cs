/*
 * Decides whether a stored machine license matches the current system by scoring three identifier
 * kinds: root volume id, machine name and NIC MAC addresses. Each kind is checked on its own, and
 * the license matches when at least two of the three pass. CheckInstallationMatch applies the same
 * rule as CheckDemoMatch.
 */
using Desaware.MachineLicense40;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TORLELINComponent
{
   internal sealed class DesawareSystemMatch : ISystemMatch
   {
      internal DesawareSystemMatch() { }

      #region ISystemMatch Members

      public bool CheckDemoMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries)
      {
         bool resultsNicMacGood = false;
         bool resultsComputerNameGood = false;
         bool resultsUsbDriveGood = false;
         // Filled from Identifiers below with the MACs the current system reports.
         ArrayList existingNicMacs = new ArrayList(ExistingEntries.Length);
         // Filled from ExistingEntries with the MACs stored in the license; matched ones are
         // removed from it below.
         ArrayList nicMacsFound = new ArrayList(ExistingEntries.Length);

         //compile a list of mac addresses to compare against
         foreach (SystemIdentifierInfo id in ExistingEntries)
         {
            if (String.Compare(id.Name, "nicmac", StringComparison.OrdinalIgnoreCase) == 0)
            {
               nicMacsFound.Add(id.Value);
            }
         }

         foreach (SystemIdentifierInfo id in Identifiers)
         {
            //search for the root volume id to be equal
            if (String.Compare(id.Name, "rootvolumeid", StringComparison.OrdinalIgnoreCase) == 0)
            {
               SystemIdentifierInfo rootVolumeIdValue = null;
               foreach (SystemIdentifierInfo matchEntry in ExistingEntries)
               {
                  if (String.Compare(matchEntry.Name, id.Name, StringComparison.OrdinalIgnoreCase) == 0)
                  {
                     rootVolumeIdValue = matchEntry;
                     break;
                  }
               }
               if (null != rootVolumeIdValue)
               {
                  // Ignores case; if several rootvolumeid identifiers have stored entries, the
                  // last one decides.
                  resultsUsbDriveGood = (String.Compare(id.Value, rootVolumeIdValue.Value, StringComparison.OrdinalIgnoreCase) == 0);
               }
            }
            else if (String.Compare(id.Name, "nicmac", StringComparison.OrdinalIgnoreCase) == 0)
            {
               existingNicMacs.Add(id.Value);
            }
            else if (String.Compare(id.Name, "machinename", StringComparison.OrdinalIgnoreCase) == 0)
            {
               SystemIdentifierInfo computerNameValue = null;
               foreach (SystemIdentifierInfo matchEntry in ExistingEntries)
               {
                  if (String.Compare(matchEntry.Name, id.Name, StringComparison.OrdinalIgnoreCase) == 0)
                  {
                     computerNameValue = matchEntry;
                     break;
                  }
               }
               if (null != computerNameValue)
               {
                  // Same lookup as the volume id: the first stored machinename entry, compared
                  // ignoring case.
                  resultsComputerNameGood = (String.Compare(id.Value, computerNameValue.Value, StringComparison.OrdinalIgnoreCase) == 0);
               }
            }
         }

         // With no current MACs this check stays false.
         if (existingNicMacs.Count > 0)
         {
            //Validate all NIC address and remove any found in manifest.
            foreach (string macAddress in existingNicMacs)
            {
               if (nicMacsFound.Contains(macAddress))
               {
                  // Removes one stored occurrence per current MAC, matched case-sensitively by
                  // Contains and Remove, so extra current adapters are harmless. Example: stored
                  // A,B with current A,B,C empties the list and passes; stored A,B with current A
                  // leaves B and fails. An empty stored list passes as soon as any current MAC
                  // exists.
                  nicMacsFound.Remove(macAddress);
               }
            }
            //Any found in the manifest then case fails.
            resultsNicMacGood = nicMacsFound.Count == 0;
         }

         //A match requires two of the three identifiers.
         return (resultsNicMacGood && resultsComputerNameGood)
            || (resultsNicMacGood && resultsUsbDriveGood)
            || (resultsComputerNameGood && resultsUsbDriveGood);
      }

      public bool CheckInstallationMatch(SystemIdentifierInfo[] Identifiers, SystemIdentifierInfo[] ExistingEntries)
      {
         return CheckDemoMatch(Identifiers, ExistingEntries);
      }
      #endregion
   }
}
