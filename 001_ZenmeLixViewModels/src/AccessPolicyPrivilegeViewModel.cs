/*
 * Pairs an AccessPolicyPrivilege value with a display name, both fixed at construction and exposed
 * read-only; the internal constructor limits creation to code in this assembly.
 */
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
    public sealed class AccessPolicyPrivilegeViewModel
    {
        private AccessPolicyPrivilege privilege;
        private string name;

        #region Constructors

        internal AccessPolicyPrivilegeViewModel(AccessPolicyPrivilege privilege, string name)
        {
            this.privilege = privilege;
            this.name = name;
        }
        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
        }

        public AccessPolicyPrivilege Privilege
        {
            get { return privilege; }
        }
        #endregion
    }
}
