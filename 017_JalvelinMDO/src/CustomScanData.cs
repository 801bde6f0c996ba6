/*
 * Stores custom scan lists and the flags that control custom scanning. Each list names system and
 * channel-group pairs. The indexed getters return the stored entry. For an out-of-range index they
 * return a fresh empty object instead of throwing, so callers never see the list's exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvelin.MDO
{
    public class CustomScanData
    {
        public class ListData
        {
            public string ListName;
            public string p1SystemName;
            public string p1channelGroupName;
            public string p2SystemName;
            public string p2channelGroupName;

            public List<SystemChannelGroupData> m_systemGroupIndexList = new List<SystemChannelGroupData>();

            public SystemChannelGroupData GetSystemChannelGroupInformationAt(int index)
            {
                // A negative or too-large index leaves this default struct, whose two names are
                // null. A valid index returns a copy of the element, because the element is a
                // struct.
                SystemChannelGroupData returnValue = new SystemChannelGroupData();
                try
                {
                    returnValue = m_systemGroupIndexList.ElementAt(index);
                }
                catch (ArgumentOutOfRangeException)
                {
                }

                return returnValue;
            }
        }
        public struct SystemChannelGroupData
        {
            public string systemName;
            public string channelGroupName;
        }
        public List<ListData> m_scanList = new List<ListData>();
        public ListData GetScanInformationAt(int index)
        {
            // On a bad index this new ListData is returned but never added to m_scanList. A valid
            // index returns the stored object itself, so edits made through it reach the list.
            ListData returnValue = new ListData();
            try
            {
                returnValue = m_scanList.ElementAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            return returnValue;
        }

        public bool activateCustomScan;
        public bool disableCustomScanBackward = true;
        public string activeCustomScanlist = string.Empty;
        public bool disableTrunkedGroups = true;
        public int p1Programming;
    }
}
