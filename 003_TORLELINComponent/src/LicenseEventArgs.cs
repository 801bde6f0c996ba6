/*
 * Carries a single license with an event; the reference given to the constructor is stored
 * unchecked and exposed read-only.
 */
using System;

namespace TORLELINComponent
{
    public sealed class LicenseEventArgs : EventArgs
    {
        #region Constructors
        public LicenseEventArgs( ILicense license )
        {
            this.license = license;
        }
        #endregion

        #region Properties
        public ILicense License
        {
            get { return this.license; }
        }
        #endregion /properties

        #region Fields
        private ILicense license;
        #endregion
    }
}
