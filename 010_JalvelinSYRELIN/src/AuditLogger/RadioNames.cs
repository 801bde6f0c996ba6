/*
 * Holds one radio's identifier and display name as a mutable pair. SYRELINLogData builds one for
 * each Radio element of RadioTypes.xml and looks names up by identifier.
 */
namespace Jalvelin.SYRELIN.AuditLogger
{
    public class RadioNames
    {
        #region Properties
        private string __id;
        public string Id
        {
            get { return __id; }
            set { __id = value; }
        }
        private string __name;
        public string Name
        {
            get { return __name; }
            set { __name = value; }
        }
        #endregion Properties
        #region Constructors
        public RadioNames(string id, string name)
        {
            __id = id;
            __name = name;
        }
        #endregion
    }
}
