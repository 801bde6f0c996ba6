/*
 * Event data carrying a single license, set once at construction and read-only to subscribers.
 */
namespace ZenmeLix.ViewModels
{
    using System;

    public sealed class LicenseEventArgs : EventArgs
    {
        public LicenseEventArgs(TORLELINComponent.ILicense license)
        {
            this.License = license;
        }

        public TORLELINComponent.ILicense License { get; private set; }
    }
}
