/*
 * Turns Win32 return codes into exceptions. A zero return counts as failure and throws a
 * Win32Exception with the last Win32 error, unless that error is in the expected list. Nonzero
 * returns pass silently. Callers' imports set SetLastError so the error read here belongs to their
 * call.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Jalvelin.SYRELIN.EventLog.ExceptionCheck
{
    class ApiCall
    {
        //
        //  Checks that a Win32 function did not return a failure.
        //  All Win32 exceptions are thrown using this method. 
        //
        public enum ErrorCodes
        {
            ERROR_SUCCESS = 0,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_IO_PENDING = 997
        }
        public static void CheckFailed(int nRC)
        {
            // A null list means no error is expected, so any zero return throws.
            CheckFailedNot(nRC, (ErrorCodes[])null);
        }

        public static void CheckFailedNot(int nRC, ErrorCodes expectedError)
        {
            CheckFailedNot(nRC, new ErrorCodes[] { expectedError });
        }

        public static void CheckFailedNot(int nRC, ErrorCodes[] expectedErrors)
        {
            // Read before anything else, so later calls cannot overwrite it. Example: the sizing
            // call to LookupAccountName returns 0 with error 122, which matches and does not
            // throw.
            ErrorCodes lastError = (ErrorCodes)Marshal.GetLastWin32Error();
            if (nRC == (int)ErrorCodes.ERROR_SUCCESS)
            {
                bool bThrow = true;

                if (expectedErrors != null)
                {
                    foreach (ErrorCodes expectedError in expectedErrors)
                    {
                        if (expectedError == lastError)
                        {
                            bThrow = false;
                            break;
                        }
                    }
                }

                if (bThrow)
                {
                    throw new Win32Exception((int)lastError);
                }
            }
        }
    }
}
