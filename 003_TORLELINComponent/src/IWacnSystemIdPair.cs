using System;
namespace TORLELINComponent
{
    /// <summary>
    /// An object implementing this interface contains a WACN/System ID pair and the 
    /// methods to perform comparisons.
    /// </summary>
    public interface IWacnSystemIdPair : IComparable
    {
        /// <summary>
        /// Determines whether this instance contains wildcards.
        /// </summary>
        bool IsWildcard { get; }

        /// <summary>
        /// Gets the system id string.
        /// </summary>
        string SystemId { get; }

        /// <summary>
        /// Gets the system id numerical value.
        /// </summary>
        ushort SystemIdValue { get; }

        /// <summary>
        /// Gets the wacn string.
        /// </summary>
        string Wacn { get; }

        /// <summary>
        /// Gets the wacn numerical value.
        /// </summary>
        uint WacnValue { get; }
    }
}
