/*
 * Holds voice announcement settings as plain stored values behind Key-prefixed properties, plus a
 * public list of audio file events. Nothing here validates ranges or ties the settings together.
 * GetEventsInformationAt is the only member with logic: it reads one event by position without
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Jalvelin.MDO
{
    //-------------------------------------//
    //
    //  Class   :   VoiceAnnunciationData   
    //
    //  Description :   This class is used to store Voice Annunciation data.
    //
    //-------------------------------------//
    public class VoiceAnnunciationData
    {
        /// <summary>
        /// Backing fields start as false, 0 or null; only MapFilePath starts as a string.
        /// </summary>
        private bool EnableDisableVA;
        private bool VerbosePlayback;
        private bool EnableBootUp;
        private String MapFilePath = "";
        private int MinVolume;
        private int MaxVolume;
        private Byte AudioPriority;
        private String CRCKey;
        private int Count;
        /// <summary>
        /// Public field, so callers can add or remove events directly, bypassing this class.
        /// </summary>
        public List<TogglingEventsData> m_eventsList = new List<TogglingEventsData>();
        #region Public methods
        public bool KeyEnableDisableVA
        {
            set
            {
                EnableDisableVA = value;
            }
            get
            {
                return EnableDisableVA;
            }
        }

        public bool KeyEnableBootUp
        {
            set
            {
                EnableBootUp = value;
            }
            get
            {
                return EnableBootUp;
            }
        }

        public bool KeyVerbosePlayback
        {
            set
            {
                VerbosePlayback = value;
            }
            get
            {
                return VerbosePlayback;
            }
        }

        public String KeyMapFilePath
        {
            set
            {
                MapFilePath = value;
            }
            get
            {
                return MapFilePath;
            }
        }

        /// <summary>
        /// Minimum and maximum volume are independent stored values; nothing compares one with the
        /// other.
        /// </summary>
        public int KeyMinVol
        {
            set
            {
                MinVolume = value;
            }
            get
            {
                return MinVolume;
            }
        }

        public int KeyMaxVol
        {
            set
            {
                MaxVolume = value;
            }
            get
            {
                return MaxVolume;
            }
        }

        public Byte AudioSrcPriority
        {
            set
            {
                AudioPriority = value;
            }
            get
            {
                return AudioPriority;
            }
        }

        public String CRCKeyValue
        {
            set
            {
                CRCKey = value;
            }
            get
            {
                return CRCKey;
            }
        }

        /// <summary>
        /// Stored separately from m_eventsList; nothing here updates it when the list changes.
        /// </summary>
        public int EventsCount
        {
            set
            {
                Count = value;
            }
            get
            {
                return Count;
            }
        }

        /// <summary>
        /// When the index is in range, returns the stored event object itself, so changes to it
        /// alter the list entry; otherwise returns a new event with null fields.
        /// </summary>
        public TogglingEventsData GetEventsInformationAt(int index)
        {
            TogglingEventsData temp = new TogglingEventsData();
            try
            {
                temp = m_eventsList.ElementAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            return temp;
        }
        #endregion
        /// <summary>
        /// Sets MapFilePath so that KeyMapFilePath reads as non-null before any assignment.
        /// </summary>
        public VoiceAnnunciationData()
        {
            MapFilePath = "";
        }

        /// <summary>
        /// Both fields are strings, including the index, and the constructor leaves them null.
        /// </summary>
        public class TogglingEventsData
        {
            public String audioFileName;
            public String audioFileIndex;
           public TogglingEventsData() { }
        }


    }
}
