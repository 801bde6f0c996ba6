/*
 * Holds MDC and TSBK option settings plus a list of alias entries. Three trigger and tone settings
 * are kept as enums but exposed as bytes. Their setters map the codes 0 to 3 onto enum members and
 * their getters convert back, so callers work only in raw codes. The alias list is filled by
 * SetAliasInfo, read by position through GetAliasInfoByIndex and emptied by ClearAliasList.
 */
using System;
using System.Collections.Generic;

namespace Jalvelin.MDO
{
    public class MDCOptionsData
    {
        /// <summary>
        /// Starts as DISABLED, the enum's zero value, until Sidetone is given a known code.
        /// </summary>
        private SideToneType m_toneType;
        private EncodeTriggerType m_triggerType;

        /// <summary>
        /// Byte view of m_toneType; the getter returns the enum's numeric value, 0 to 3.
        /// </summary>
        public Byte Sidetone
        {
            get
            {
                return Convert.ToByte(m_toneType);
            }
            set
            {
                // Codes outside 0 to 3 take the default branch and leave the previous setting in
                // place: setting 2 and then 7 still reads back 2.
                switch (value)
                {
                    case 0x00:
                        m_toneType = SideToneType.DISABLED;
                        break;
                    case 0x01:
                        m_toneType = SideToneType.LONG;
                        break;
                    case 0x02:
                        m_toneType = SideToneType.SHORT;
                        break;
                    case 0x03:
                        m_toneType = SideToneType.BOTH;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Same byte-to-enum mapping as Sidetone, applied to EncodeTriggerType; unknown codes are
        /// ignored.
        /// </summary>
        public Byte EncodeTrigger
        {
            get
            {
                return Convert.ToByte(m_triggerType);
            }
            set
            {
                switch (value)
                {
                    case 0x00:
                        m_triggerType = EncodeTriggerType.PTT_NONE;
                        break;
                    case 0x01:
                        m_triggerType = EncodeTriggerType.PTT_PRESS;
                        break;
                    case 0x02:
                        m_triggerType = EncodeTriggerType.PTT_RELEASE;
                        break;
                    case 0x03:
                        m_triggerType = EncodeTriggerType.PTT_BOTH;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Plain stored integers; no range checks are applied when they are set.
        /// </summary>
        private int m_interpacketTime;
        private int m_systemPreTime;

        public int SystemPreTime
        {
            get
            {
                return m_systemPreTime;
            }
            set
            {
                m_systemPreTime = value;
            }
        }

        public int InterpacketTime
        {
            get
            {
                return m_interpacketTime;
            }
            set
            {
                m_interpacketTime = value;
            }
        }




        /// <summary>
        /// Auto-properties read as 0 or false until they are assigned.
        /// </summary>
        public int MDCHangTime
        {
            get;
            set;
        }

        public bool SendPreamble
        {
            get;
            set;
        }

        public bool EmergencyEnable
        {
            get;
            set;
        }

        public bool UseEmergencyAckTone
        {
            get;
            set;
        }


        /// <summary>
        /// TSBK fields mirror the MDC ones but are stored and set independently of them.
        /// </summary>
        private EncodeTriggerType m_tsbkTriggerType;
        private int m_tsbkSystemPreTime;
        private int m_tsbkHangtime;
        private int m_tsbkEmrgToneVol;


        /// <summary>
        /// Maps codes 0 to 3 onto m_tsbkTriggerType exactly as EncodeTrigger does for
        /// m_triggerType; any other code leaves it unchanged.
        /// </summary>
        public Byte tsbkEncodeTrigger
        {
            get
            {
                return Convert.ToByte(m_tsbkTriggerType);
            }
            set
            {
                switch (value)
                {
                    case 0x00:
                        m_tsbkTriggerType = EncodeTriggerType.PTT_NONE;
                        break;
                    case 0x01:
                        m_tsbkTriggerType = EncodeTriggerType.PTT_PRESS;
                        break;
                    case 0x02:
                        m_tsbkTriggerType = EncodeTriggerType.PTT_RELEASE;
                        break;
                    case 0x03:
                        m_tsbkTriggerType = EncodeTriggerType.PTT_BOTH;
                        break;
                    default:
                        break;
                }
            }
        }

        public int tsbkSystemPreTime
        {
            get
            {
                return m_tsbkSystemPreTime;
            }
            set
            {
                m_tsbkSystemPreTime = value;
            }
        }
        public int tsbkHangTime
        {
            get
            {
                return m_tsbkHangtime;
            }
            set
            {
                m_tsbkHangtime = value;
            }
        }
        public int tsbkEmrgToneVol
        {
            get
            {
                return m_tsbkEmrgToneVol;
            }
            set
            {
                m_tsbkEmrgToneVol = value;
            }
        }
        public bool tsbkEmrgMaxTxPwr
        {
            get;
            set;
        }
        public bool tsbkEmrgAckTone
        {
            get;
            set;
        }

        public bool tsbkAlternateAlertTone
        {
            get;
            set;
        }

        /// <summary>
        /// Created empty along with the object, so the count and add methods work without any
        /// setup.
        /// </summary>
        private List<AliasInformation> m_aiList = new List<AliasInformation>();

        /// <summary>
        /// The getter hands out the live list, so edits made through it change this object; the
        /// setter replaces the whole list.
        /// </summary>
        public List<AliasInformation> AliasInfoList
        {
            get
            {
                return m_aiList;
            }
            set
            {
                m_aiList = value;
            }
        }

        /// <summary>
        /// Reads the current list's length, including entries added directly through AliasInfoList.
        /// </summary>
        public int AliasInformationCount
        {
            get
            {
                return m_aiList.Count;
            }
        }

        /// <summary>
        /// Copies the three fields of one entry into the out parameters; an index outside 0 to
        /// Count-1 throws from the list indexer.
        /// </summary>
        public void GetAliasInfoByIndex(int index, out String name, out String displayType, out int aliasId)
        {
            name = m_aiList[index].callname;
            displayType = m_aiList[index].displayType;
            aliasId = m_aiList[index].aliasId;
        }

        /// <summary>
        /// Always appends a new entry and never replaces an existing one with the same name or ID,
        /// so duplicates can build up.
        /// </summary>
        public void SetAliasInfo(String name, String displayType, int aliasId)
        {
            AliasInformation ai = new AliasInformation();
            ai.callname = name;
            ai.displayType = displayType;
            ai.aliasId = aliasId;
            m_aiList.Add(ai);
        }

        /// <summary>
        /// Empties the list in place, so references obtained earlier from AliasInfoList see the
        /// change.
        /// </summary>
        public void ClearAliasList()
        {
            m_aiList.Clear();
        }
    }
}
