/*
 * Holds the network identity of a unit: a WACN and a system ID as strings and a numeric unit ID.
 * All three are set by the constructor and can be changed later through their properties.
 */
namespace Jalvelin.MDO
{
    public class Network
    {
        private string wacnId;
        private string sysId;
        /// <summary>
        /// Unsigned, so negative unit IDs cannot be stored; the range is 0 to 4,294,967,295.
        /// </summary>
        private uint uid;
        public Network(string wacn, string sys, uint unitId)
        {
            wacnId = wacn;
            sysId = sys;
            uid = unitId;
        }

        public string WacnID
        {
            get
            {
                return wacnId;
            }
            set
            {
                this.wacnId = value;
            }
        }

        public string SystemID
        {
            get
            {
                return this.sysId;
            }
            set
            {
                this.sysId = value;
            }
        }

        public uint UnitID
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }
    }
}
