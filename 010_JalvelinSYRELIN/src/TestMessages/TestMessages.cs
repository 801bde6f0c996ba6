//
//  Values are 32 bit values layed out as follows:
//
//   3 3 2 2 2 2 2 2 2 2 2 2 1 1 1 1 1 1 1 1 1 1
//   1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0
//  +---+-+-+-----------------------+-------------------------------+
//  |Sev|C|R|     Facility          |               Code            |
//  +---+-+-+-----------------------+-------------------------------+
//
//  where
//
//      Sev - is the severity code
//
//          00 - Success
//          01 - Informational
//          10 - Warning
//          11 - Error
//
//      C - is the Customer code flag
//
//      R - is a reserved bit
//
//      Facility - is the facility code
//
//      Code - is the facility's status code
//


//
// MessageId: UI_CATEGORY
//
// MessageText:
//
// Category
//
namespace TestMessages
{
    /// <summary>
    /// The underlying type is ulong, but values are cast to uint when written, so they must fit in
    /// 32 bits. Event IDs follow the layout above; for example, ERROR 0xC0020100 has Sev 11,
    /// facility 0x002 and code 0x0100, and INFORMATION 0x40000102 has Sev 01, facility 0 and code
    /// 0x0102.
    /// </summary>
    public enum Category : ulong
    {
        /// <summary>
        /// No category.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// The category number passed with each entry, and the default for WriteSYRELINDataToEventLog.
        /// </summary>
        UI_CATEGORY = 0x1,
    }

    //
    // MessageId: ERROR
    //
    // MessageText:
    //
    // Error_Description
    //
    // MessageId: WARRNING
    //
    // MessageText:
    //
    // Warning_Description
    //
    // MessageId: INFORMATION
    //
    // MessageText:
    //
    // Message_Text
    public enum EventMessageIds : ulong
    {
        /*
         Values are 32 bit values laid out as follows:

          3 3 2 2 2 2 2 2 2 2 2 2 1 1 1 1 1 1 1 1 1 1
          1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0
         +---+-+-+-----------------------+-------------------------------+
         |Sev|C|R|     Facility          |               Code            |
         +---+-+-+-----------------------+-------------------------------+

         where

             Sev - is the severity code

                 01 - Informational

             C - is the Customer code flag
         */
        INFORMATION = 0x40000102,

        /// <summary>
        /// A code load (RDO) record; written with the INFORMATION message.
        /// </summary>
        RDOLoad = INFORMATION,

        /*
         Values are 32 bit values laid out as follows:

          3 3 2 2 2 2 2 2 2 2 2 2 1 1 1 1 1 1 1 1 1 1
          1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0
         +---+-+-+-----------------------+-------------------------------+
         |Sev|C|R|     Facility          |               Code            |
         +---+-+-+-----------------------+-------------------------------+

         where

             Sev - is the severity code

                 10 - Warning

             C - is the Customer code flag
         */
        WARRNING = 0x80000101,

        /*
         Values are 32 bit values laid out as follows:

          3 3 2 2 2 2 2 2 2 2 2 2 1 1 1 1 1 1 1 1 1 1
          1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0 9 8 7 6 5 4 3 2 1 0
         +---+-+-+-----------------------+-------------------------------+
         |Sev|C|R|     Facility          |               Code            |
         +---+-+-+-----------------------+-------------------------------+

         where

             Sev - is the severity code

                 11 - Error

             C - is the Customer code flag
         */
        ERROR = 0xC0020100
    }
}
