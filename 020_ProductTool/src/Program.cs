using System;
using System.Diagnostics;
using System.Security;
using System.Globalization;
using System.ComponentModel;

namespace ProductTool
{
    class Program
    {
        /// <summary>
        /// Main entry point for the applicaton. 
        /// Accepts a command-line argument that specifies the uninstall parameter <c>/ProductCode</c> in the form <c>/ProductCode=ProductCode</c>.
        /// </summary>
        /// <param name="args">The command line arguments.</param>
        /// <returns>The return value of the msiexec process.</returns>
        static int Main(string[] args)
        {
            int pos= 0;
            String productCode = null;
            String param = null;
            String value = null;
            int retval = 0;

            //parse for command line arguments
            //we accept just one argument at this time: the ProductCode we should uninstall
            //the form should be /ProductCode=productCode

            foreach( string arg in args )
            {
                //Command line args start with a forward-slash, then are followed
                //by a parameter and an optional value if the parameter requires it.
                //We don't require all forms to have a value though so check for that

                if( arg.StartsWith("/") )
                {
                    // Only the first '=' splits the argument, so a value may itself contain '='.
                    // "/=x" gives pos 0 and falls to the else branch, keeping the whole "=x" as
                    // the parameter name.
                    pos = arg.IndexOf( '=' );
                    if( pos > 0 )
                    {
                        // For "/ProductCode=ABC", pos is 12, so the name is the 11 characters
                        // after the slash and the value is "ABC".
                        param = arg.Substring( 1, pos-1 );
                        value = arg.Substring( pos+1 );
                    }
                    else
                    {
                        param = arg.Substring( 1 );
                        value = null;
                    }
                    //parse the parameters
                    switch( param )
                    {
                        //pick up the ProductCode if it's specified
                        case "ProductCode":
                            // Parameter names are matched case-sensitively. If the argument
                            // repeats, the last one wins, and "/ProductCode" with no '=' clears
                            // any earlier value.
                            productCode = value;
                            break;
                        default:
                            break;
                    }
                }
            }

            //check that we got an ProductCode to uninstall 
            if( String.IsNullOrEmpty(productCode) )
                return retval;

            //only a well-formed product code may be passed on to the installer
            Guid productGuid;
            // Guid.TryParse accepts braced, hyphenated and bare forms, so "{...}" and the plain
            // 32-digit form both pass; anything else never reaches msiexec.
            if( !Guid.TryParse(productCode, out productGuid) )
            {
                // Returns -1 rather than 0 so a malformed code is reported as a failure, unlike a
                // missing code, which returns 0.
                WriteEntry("Uninstall attempt failed. Invalid ProductCode.", EventLogEntryType.Error);
                return -1;
            }

            //we got an ProductCode so try to uninstall it
            try 
            {
                //setup the process call to silently uninstall
                ProcessStartInfo psi = new ProcessStartInfo(
                    "msiexec",                              //we need to use the Microsft installer exec to uninstall
                    "/x " + productGuid.ToString("B").ToUpperInvariant() + " /qn /norestart MSIRMSHUTDOWN=2"
                );

                //do the uninstall and wait for it to end
                Process p = Process.Start(psi);
                // The code is logged as typed, while msiexec gets the normalized braced,
                // upper-case form.
                WriteEntry("Uninstalling Product (" + productCode + ")...", EventLogEntryType.Information);

                // WaitForExit blocks with no timeout, so this tool exits only after msiexec does
                // and can hand back its real exit code.
                p.WaitForExit();
                WriteEntry(
                    "Uninstall of Product (" + productCode + ") returned code " + p.ExitCode + ".",
                    EventLogEntryType.Information
                );

                //return the ExitCode from MSIEXEC to the registered UninstallString
                retval = p.ExitCode;
            } 
            catch( Exception egads ) 
            {
                //looks like we failed some how so log the exception for debugging
                WriteEntry(
                    String.Format( CultureInfo.InvariantCulture, "Uninstall attempt failed.{0}{1}", Environment.NewLine, egads),
                    EventLogEntryType.Error
                );
                //failed so report that 
                return -1;
            }

            //all is well so return the original return value
            return retval;
        }

        /// <summary>
        /// Writes an entry to the eventlog if the calling user has permission
        /// </summary>
        /// <param name="message">The message to write</param>
        /// <param name="type">The EVentLogEntry.</param>
        static private void WriteEntry(string message, EventLogEntryType type)
        {
            // Logging must never throw, because Main calls this from inside its catch block as
            // well.
            try 
            {
                //We need application rights to write to the Application event log
                EventLog.WriteEntry("Device Manager Install Tool", message, type);
            }
            //if we don't have rights it's ok, we won't generate an event log entry
            catch(SecurityException) 
            {
            }
            catch(Win32Exception) 
            {
            }
            catch 
            {
            }
        }
    }
}
