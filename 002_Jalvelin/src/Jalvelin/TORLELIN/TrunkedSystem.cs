/*
 * Holds one trunked system's identifying settings as plain read-write properties, each backed by a
 * private field with no validation, so callers may store any value, including null strings or zero
 * IDs.
 */
namespace Jalvelin.TORLELIN
{
    public class TrunkedSystem
    {

        #region private vars

        string systemName;
        string wacn;
        string systemID;
        uint unitID;
        /// <summary>
        /// Stored separately from unitID, and nothing here picks between the two, so any precedence
        /// between them is decided by callers.
        /// </summary>
        uint ovrUnitID;
        string p25TWacn;
        string p25TSystemID;

        #endregion

        #region public properties

        public string SystemName
        {
            get { return systemName;}
            set { systemName = value;}
        }

        public string WACN
        {
            get { return wacn; }
            set { wacn = value; }
        }

        public string SystemID
        {
            get { return systemID; }
            set { systemID = value; }
        }

        public uint UnitID
        {
            get { return unitID; }
            set { unitID = value; }
        }

        public uint OverrideUnitID
        {
            get { return ovrUnitID; }
            set { ovrUnitID = value; }
        }

        public string P25TWACN
        {
            get { return p25TWacn; }
            set { p25TWacn = value; }
        }

        public string P25TSystemID
        {
            get { return p25TSystemID; }
            set { p25TSystemID = value; }
        }
        #endregion
    }
}
