/*
 * Keeps two sorted tables, one of status entries and one of message entries, along with several
 * scalar settings. Each entry is keyed by a prefix taken from its type plus its number. AddStatus
 * and AddMessage reject an entry whose ID already belongs to a different key in the same table,
 * and they overwrite an entry whose key already exists. Lookups and removals build the same key
 * through GetKey. The data-set methods return entries in key string order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvelin.MDO
{
    public class StatusAndMessageDataObject
    {

        public enum StatusMessageType
        {
            STATUS = 0,
            MESSAGE = 1,
        }

        /// <summary>
        /// Value type, so copies returned by the getters and data-set methods are independent of
        /// the stored entries.
        /// </summary>
        public struct StatusOrMessageData
        {
            public StatusMessageType type;
            public int statusOrMessageNum;
            public string alphaName;
            public int ID;
        }

        /// <summary>
        /// Keys sort as strings, not as numbers: STS1, STS10, STS2.
        /// </summary>
        private SortedDictionary<string, StatusOrMessageData> m_messageList = new SortedDictionary<string, StatusOrMessageData>();
        private SortedDictionary<string, StatusOrMessageData> m_statusList = new SortedDictionary<string, StatusOrMessageData>();
        private byte m_modeHangTime;
        private int m_selectTime;
        private byte m_transmitType;
        private bool m_resetOnSystemChange;
        private bool m_P25StandardStausFormat;
        
        /// <summary>
        /// The prefix comes from type alone, not from which table is used: (STATUS, 5) gives STS5
        /// and (MESSAGE, 5) gives MSG5.
        /// </summary>
        private string GetKey(StatusMessageType type, int number)
        {
            string key = string.Empty;
            if (type == StatusMessageType.STATUS)
            {
                key = "STS" + number.ToString();
            }
            else
            {
                key = "MSG" + number.ToString();
            }
            return key;
        }
        /// <summary>
        /// Returns false and stores nothing when another key in the status table already holds this
        /// ID; otherwise adds or replaces the entry and returns true.
        /// </summary>
        public bool AddStatus(StatusMessageType type, int number, string alphaName, int ID)
        {
            bool result = true;
            StatusOrMessageData data;
            data.type = type;
            string key = string.Empty;
            key = GetKey(type, number);
            data.statusOrMessageNum = number;
            data.alphaName = alphaName;
            data.ID = ID;

            try
            {
                // Example: with STS1 holding ID 7, adding (STATUS, 2, ID 7) fails here, but
                // re-adding (STATUS, 1, ID 7) passes because the key matches.
                foreach (StatusOrMessageData item in m_statusList.Values)
                {
                    if(item.ID == ID && key != GetKey(item.type, item.statusOrMessageNum))
                    {
                        result = false;
                    }
                }
                if(result)
                {
                    // Throws ArgumentException when the key already exists, which sends control to
                    // the replacement in the catch below.
                    m_statusList.Add(key, data);
                }
            }
            catch (ArgumentException error)
            {
                // A duplicate key is an update: the entry under that key is replaced.
                if (m_statusList.ContainsKey(key))
                {
                    if(data.ID == m_statusList[key].ID)
                    {
                        m_statusList.Remove(key);
                        m_statusList.Add(key, data);
                    }
                    else
                    {
                        m_statusList.Remove(key);
                        m_statusList.Add(key, data);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same rules as AddStatus, applied to the message table.
        /// </summary>
        public bool AddMessage(StatusMessageType type, int number, string alphaName, int ID)
        {
            bool result = true;
            StatusOrMessageData data;
            data.type = type;
            string key = string.Empty;
            key = GetKey(type, number);
            data.statusOrMessageNum = number;
            data.alphaName = alphaName;
            data.ID = ID;

            try
            {
                foreach (StatusOrMessageData item in m_messageList.Values)
                {
                    if (item.ID == ID && key != GetKey(item.type, item.statusOrMessageNum))
                    {
                        result = false;
                    }
                }
                if (result)
                {
                    m_messageList.Add(key, data);
                }
            }
            catch (ArgumentException error)
            {
                // Replaces the entry under an existing key; the ID check above has already passed,
                // so the result stays true.
                if (m_messageList.ContainsKey(key))
                {
                    m_messageList.Remove(key);
                    m_messageList.Add(key, data);
                }
            }

            return result;
        }

        /// <summary>
        /// A missing key yields a default entry: type STATUS, number 0, a null name and ID 0.
        /// </summary>
        public StatusOrMessageData GetStatusItem(StatusMessageType type, int number)
        {
            StatusOrMessageData statusOrMessageData = new StatusOrMessageData();
            string key = GetKey(type, number);
            if (key != string.Empty)
            {
                try
                {
                    statusOrMessageData = m_statusList[key];
                }
                catch(KeyNotFoundException)
                {
                }
            }
            return statusOrMessageData;
        }

        /// <summary>
        /// Reads only the message table; a missing key gives the same default entry as
        /// GetStatusItem.
        /// </summary>
        public StatusOrMessageData GetMessageItem(StatusMessageType type, int number)
        {
            StatusOrMessageData statusOrMessageData = new StatusOrMessageData();
            string key = GetKey(type, number);
            if (key != string.Empty)
            {
                try
                {
                    statusOrMessageData = m_messageList[key];
                }
                catch(KeyNotFoundException)
                {
                }
            }
            return statusOrMessageData;
        }

        /// <summary>
        /// Removing a key that is not present leaves the table unchanged, because
        /// SortedDictionary.Remove reports that case by returning false.
        /// </summary>
        public void RemoveStatus(StatusMessageType type, int number)
        {
            string key = GetKey(type, number);
            if (key != string.Empty)
            {
                try
                {
                    m_statusList.Remove(key);
                }
                catch(KeyNotFoundException)
                {
                }
            }
        }

        public void RemoveMessage(StatusMessageType type, int number)
        {
            string key = GetKey(type, number);
            if (key != string.Empty)
            {
                try
                {
                    m_messageList.Remove(key);
                }
                catch(KeyNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call, in the table's key order, so changing that list does not
        /// touch the stored entries.
        /// </summary>
        public List<StatusOrMessageData> GetStatusDataSet()
        {
            List<StatusOrMessageData> temp = new List<StatusOrMessageData>();
            foreach (StatusOrMessageData item in m_statusList.Values)
            {
                temp.Add(item);
            }
            return temp;
        }

        public List<StatusOrMessageData> GetMessageDataSet()
        {
            List<StatusOrMessageData> temp = new List<StatusOrMessageData>();
            foreach (StatusOrMessageData item in m_messageList.Values)
            {
                temp.Add(item);
            }
            return temp;
        }

        /// <summary>
        /// The scalar settings below are stored as given, with no range checks.
        /// </summary>
        public byte ModeHangTime
        {
            get { return m_modeHangTime; }
            set { m_modeHangTime = value; }
        }

        public int SelectTime
        {
            get { return m_selectTime; }
            set { m_selectTime = value; }
        }

        public byte TransmitType
        {
            get { return m_transmitType; }
            set { m_transmitType = value; }
        }

        public bool ResetOnSystemChange
        {
            get { return m_resetOnSystemChange; }
            set { m_resetOnSystemChange = value; }
        }

        public bool P25StandardStatusFormat
        {
            get { return m_P25StandardStausFormat; }
            set { m_P25StandardStausFormat = value; }
        }
    }
}
