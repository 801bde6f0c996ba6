// Stand-in for the USB licence dongle (hardware key) and its driver, which are not in the tree. It
// reports no dongle attached: it lists no dongle, every block read fails, every write returns false,
// and it never raises an attach or detach notice.
using System;

namespace Dongle
{
    /// <summary>
    /// The licence block of one dongle: its type and flags, the WACN/System ID pairs as
    /// "WACN:SYSTEMID" text, and the static and dynamic settings as XML bytes.
    /// </summary>
    public class DongleBlock
    {
        public string LicenseType { get; set; }
        public bool IsDemo { get; set; }
        public DateTime? DemoExpiration { get; set; }
        public DateTime? LastDongleDate { get; set; }
        public bool? IsLicensedForSyrelin { get; set; }
        public bool? IsLicensedForSyrelin2 { get; set; }
        public bool IsSecondaryDistribution { get; set; }
        public bool IsConventionalOnly { get; set; }
        public bool? IsBatteryDead { get; set; }
        public string[] WacnSystemIdPairs { get; set; }
        public string[] InteropWacnSystemIdPairs { get; set; }
        public byte[] Settings { get; set; }
        public byte[] DynamicSettings { get; set; }
    }

    public class DongleEventArgs : EventArgs
    {
        public DongleEventArgs(string dongleId)
        {
            this.DongleId = dongleId;
        }

        public string DongleId { get; private set; }
    }

    /// <summary>
    /// The dongle driver: attached dongles, their licence blocks and attach/detach notices.
    /// </summary>
    public class DongleDriver : IDisposable
    {
        public event EventHandler<DongleEventArgs> DongleAttached;
        public event EventHandler<DongleEventArgs> DongleDetached;

        public string[] GetAttachedDongleIds()
        {
            return new string[0];
        }

        public DongleBlock ReadBlock(string dongleId)
        {
            return null;
        }

        public bool WriteBlock(string dongleId, DongleBlock block)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }
}
