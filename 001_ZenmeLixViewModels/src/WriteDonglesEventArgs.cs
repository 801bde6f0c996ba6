using System;
using System.Collections.Generic;

namespace ZenmeLix.ViewModels
{
    /// <summary>
    /// Event arguments used to notify that dongles are done writing (i.e. finished or failed).
    /// </summary>
    public sealed class WriteDonglesEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the caller's list instance without copying it.
        /// </summary>
        private readonly IList<LicenseViewModel> donglesToWrite;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="donglesToWrite">
        /// The dongles that just finished writing.
        /// </param>
        public WriteDonglesEventArgs(IList<LicenseViewModel> donglesToWrite)
        {
            this.donglesToWrite = donglesToWrite;
        }

        #region Properties

        /// <summary>
        /// Gets the dongles just written.
        /// </summary>
        public IList<LicenseViewModel> DonglesToWrite
        {
            get { return donglesToWrite; }
        }
        #endregion Properties
    }
}
