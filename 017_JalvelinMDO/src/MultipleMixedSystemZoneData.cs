/*
 * Keeps an ordered list of zones alongside an XML document of platform data. Each zone has a short
 * and long name, an audio file reference and its own list of system and channel-group pairs. Zones
 * are added, inserted, read, removed and cleared through methods that wrap m_zonesList. Reads and
 * removals ignore out-of-range indexes, while insertion does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Jalvelin.MDO
{
    public class MultipleMixedSystemZoneData
    {
        public class ZonesData
        {
            public string zoneName;
            public string zoneLongName;
            public string audioFileName;
            public string audioFileIndex;
            public List<SystemChannelGroupData> m_systemGroupIndexList = new List<SystemChannelGroupData>();

            public SystemChannelGroupData GetSystemChannelGroupInformationAt(int index)
            {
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
        public List<ZonesData> m_zonesList = new List<ZonesData>();

        /// <summary>
        /// Set only by callers: the add, insert, remove and clear methods leave it unchanged, so it
        /// need not match m_zonesList.Count.
        /// </summary>
        public Int32 ZoneCount { get; set; }

        public bool AddZoneInformation(string lzoneName, string lzoneLongName, string laudioFileName, string laudioFileIndex)
        {
            ZonesData zonedata = new ZonesData();
            zonedata.zoneName = lzoneName;
            zonedata.zoneLongName = lzoneLongName;
            zonedata.audioFileName = laudioFileName;
            zonedata.audioFileIndex = laudioFileIndex;
            m_zonesList.Add(zonedata);
            // Returns true in every case, so the result never signals a failed add.
            return true;
        }
        public void InsertZoneInformation(int index, ZonesData zonedata)
        {
            // Unlike the other index methods, this throws ArgumentOutOfRangeException to the
            // caller for an index below zero or above the current count. An index equal to the
            // count appends the zone.
            m_zonesList.Insert(index, zonedata);
        }
        public ZonesData GetZoneInformationAt(int index)
        {
            ZonesData returnValue = new ZonesData();
            try
            {
                returnValue = m_zonesList.ElementAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            return returnValue;
        }
        public void RemoveZoneInformation(int index)
        {
            try
            {
                // An out-of-range index is swallowed, so the call removes nothing rather than
                // failing.
                m_zonesList.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }
        public void ClearZoneInformation()
        {
            m_zonesList.Clear();
        }

        public void AddSystemGroupInformation(string system, string channelGroup, int zoneindex)
        {
        }
        public XmlDocument PlatformData
        {
            get { return platformData; }
            set { platformData = value; }
        }
        /// <summary>
        /// Starts as an empty document, so PlatformData returns null only if a caller assigns null.
        /// </summary>
        XmlDocument platformData = new XmlDocument();
    }
}
