/*
 * Holds one friendly-name string for a Bluetooth setting, which is null until FriendlyName is set.
 */
namespace Jalvelin.MDO
{
    public class BluetoothData
    {
        private string friendlyName;
        public BluetoothData()
        {

        }

        public string FriendlyName
        {
            get
            {
                return friendlyName;
            }
            set
            {
                friendlyName = value;
            }
        }
    }
}
