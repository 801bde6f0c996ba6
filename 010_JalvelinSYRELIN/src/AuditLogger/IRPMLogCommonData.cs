using System;
namespace Jalvelin.SYRELIN.AuditLogger
{
    /// <summary>
    /// Logger common data to be logged for all SYRELIN Logging parameters.
    /// </summary>
    public interface IRPMLogCommonData
    {
        /// <summary>
        /// Getter for GMT time at which data is logged
        /// </summary>
        DateTime GmtTimeStamp { get; }

        /// <summary>
        /// Getter for local time at which data is logged
        /// </summary>
        DateTime LocalTimeStamp { get; }

        /// <summary>
        /// Getter for SYRELIN user who triggered event being logged
        /// </summary>
        string InitiatedBy { get; }

        /// <summary>
        /// Getter for local machin ename from which event is triggered
        /// </summary>
        string InitiatedFromMachine { get; }
    }
}
