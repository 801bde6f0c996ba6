/*
 * Holds two key-erasure flags, one for unit disable and one for zeroize. Each is a plain get/set
 * property that starts false when the object is created.
 */
namespace Jalvelin.MDO
{
    public class SecurityPolicyData
    {
        private bool erasureUnitDisable;
        private bool erasureZerioize;

        public SecurityPolicyData()
        {
        }

        public bool KeyErasureUnitDisable
        {
            get
            {
                return erasureUnitDisable;
            }
            set
            {
                erasureUnitDisable = value;
            }
        }

        public bool KeyErasureZerioize
        {
            get
            {
                return erasureZerioize;
            }
            set
            {
                erasureZerioize = value;
            }
        }
    }
}
