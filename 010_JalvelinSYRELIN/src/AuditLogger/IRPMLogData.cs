using System;
using System.Collections.Generic;

namespace Jalvelin.SYRELIN.AuditLogger
{
    /// <summary>
    /// Fields of one audit record about an action on a radio. PrepareSYRELINFormat turns them into the
    /// string that EventViewerLog.WriteSYRELINDataToEventLog writes as a single replacement string.
    /// Values stay set between writes until ClearFields runs, so a field not reset before the next
    /// action is logged again with it.
    /// </summary>
    public interface IRPMLogData : IRPMLogCommonData
    {
        /// <summary>
        /// Title of the SYRELIN Log. Vary as per the current displayed screen user is working on.
        /// ~~~For example: CPS, Multikey~~~
        /// </summary>
        String Title { get; set; }

        /// <summary>
        /// Associated TORLELIN license type currently used while performing action on the radio or SYRELIN screen logic.
        /// </summary>
        String TORLELINLicenseType { get; set; }

        /// <summary>
        /// Validation result of the TORLELIN License Type
        /// </summary>
        String TORLELINValidation { get; set; }

        /// <summary>
        /// Radio ESN, the associated radio, against which user is performing the operation
        /// </summary>
        String RadioESN { get; set; }

        /// <summary>
        /// Radio type associated with the radio
        /// </summary>
        String RadioType { get; set; }

        /// <summary>
        /// Connection type through which user is performing operation on the Radio
        /// </summary>
        String RadioConnection { get; set; }

        /// <summary>
        /// Radio connection status; beyond/pbdd; Optional field
        /// </summary>
        String RadioConnectionStatus { get; set; }

        /// <summary>
        /// Action performed by the user: Read radio, write radio, clear, etc.
        /// </summary>
        String Action { get; set; }

        /// <summary>
        /// Along with Action user can log action parameter if needed.
        /// </summary>
        List<string> ActionParameters { get; set; }

        /// <summary>
        /// Optional field of personality name, if any operation is carried for the personality activation
        /// </summary>
        String ActivatePersonality { get; set; }
        
        /// <summary>
        /// Result of the action performed by the user.
        /// </summary>
        String Result { get; set; }

        /// <summary>
        /// Clears all fields except for some common fields like: CommonInfo, LocalMachine, etc.
        /// </summary>
        void ClearFields();

        /// <summary>
        /// Converts all logged fields to SYRELIN Audit log formatted string. Which will be used to log message in the event viewer.
        /// </summary>
        /// <returns></returns>
        String PrepareSYRELINFormat();

        /// <summary>
        /// Returns the radio name for a given radioID. Checks in the file for radio names and IDs to do so.
        /// </summary>
        /// <param name="radioId"></param>
        /// <returns></returns>
        String GetRadioNameById(String radioId);

    }
}
