/*
 * Represents a zone as an ordered list of system and channel-group name pairs, plus short and long
 * names. Entries are added by position or appended, read and removed by index, and reordered with
 * MoveUp. Out-of-range reads and removals are absorbed rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace Jalvelin.MDO
{
    public class MixedSystemZone
    {
        /// <summary>
        /// Order matters: position i corresponds to knob number i+1 in AddSystemGroupInformation.
        /// </summary>
        private List<SystemChannelGroupData> m_systemGroupIndexList = new List<SystemChannelGroupData>();

        public struct SystemChannelGroupData
        {
            public String systemName;
            public String channelGroupName;
        }

        public String ZoneName
        {
            get;
            set;
        }

        public String LongZoneName
        {
            get;
            set;
        }

        public int SystemChannelGroupCount
        {
            get
            {
                return m_systemGroupIndexList.Count;
            }
        }

        /// <summary>
        /// Replaces the entry at knobNum-1 when that slot exists and otherwise appends. With 2
        /// entries, knobNum 2 overwrites index 1, but knobNum 5 appends at index 2. Both paths
        /// return true.
        /// </summary>
        public bool  AddSystemGroupInformation(int knobNum, SystemChannelGroupData scgd)
        {
            bool isFilled = false;
            try
            {
                m_systemGroupIndexList[knobNum - 1] = scgd;
                isFilled = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                m_systemGroupIndexList.Add(scgd);
                isFilled = true;
            }

            return isFilled;
        }

        public void AddSystemGroupInformation(String system, String channelGroup)
        {
            SystemChannelGroupData sequ = new SystemChannelGroupData();
            sequ.systemName = system;
            sequ.channelGroupName = channelGroup;
            m_systemGroupIndexList.Add(sequ);
        }
        
        /// <summary>
        /// An out-of-range index returns a default pair whose names are null instead of throwing.
        /// </summary>
        public SystemChannelGroupData GetSystemChannelGroupInformationAt(int index)
        {
            SystemChannelGroupData result = new SystemChannelGroupData();
            try
            {
                result = m_systemGroupIndexList[index];
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            return result;
        }

        public void InsertSystemGroupInformation(int index, SystemChannelGroupData data)
        {

        }

        /// <summary>
        /// Out-of-range indexes are ignored and leave the list unchanged.
        /// </summary>
        public void RemoveSystemGroupInformationAt(int index)
        {
            try
            {
                m_systemGroupIndexList.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        public void ClearSystemChannelGroupInformation()
        {
            m_systemGroupIndexList.Clear();
        }

        /// <summary>
        /// Inserts the source entry at desIndex. When the source lies after the destination, the
        /// insert shifts the original to srcIndex+1, which is then removed. Example: [A,B,C] with
        /// (2,0) becomes [C,A,B,C] and then [C,A,B].
        /// </summary>
        public void MoveUp(int srcIndex, int desIndex)
        {
            m_systemGroupIndexList.Insert(desIndex, m_systemGroupIndexList[srcIndex]);
            if (srcIndex > desIndex)
                m_systemGroupIndexList.RemoveAt(srcIndex + 1);
        }
       
    }
}
