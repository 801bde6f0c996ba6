using System;
using System.Diagnostics.CodeAnalysis;
namespace TORLELINComponent
{
    /// <summary>
    /// TORLELIN Component License Type
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// No license is available.
        /// </summary>
        None, 

		/// <summary>
        /// License for use with PC (USB License).
        /// </summary>
		PC,

        /// <summary>
        /// License for use with a master device.
        /// </summary>
		Master,

        /// <summary>
        /// License for use in distribution by appropriately authorized third parties.
        /// </summary>
		Distribution
    }
}
