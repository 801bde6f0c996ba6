/*
 * Holds one named, checkable option tied to a PropertyIdentifier. Only IsChecked can change after
 * construction.
 */
using System;

namespace TorteMex.FillLoaderEngine
{
    public class ProgrammingOption
    {
        private PropertyIdentifier m_propID;
        private bool m_isChecked;
        private String m_displayName;

        public ProgrammingOption(String name, bool isChecked, PropertyIdentifier id)
        {
            m_displayName = name;
            m_isChecked = isChecked;
            m_propID = id;
        }

        public String DisplayName
        {
            get { return m_displayName; }
        }

        /// <summary>
        /// The one mutable member, so the display name and identifier stay fixed while the checked
        /// state is toggled.
        /// </summary>
        public bool IsChecked
        {
            get { return m_isChecked; }
            set { m_isChecked = value; }
        }

        public PropertyIdentifier PropertyIdentifier
        {
            get { return m_propID; }
        }
    }
}
