/*
 * Maps each LicenseType value to its display text from StringsResource. A value outside the four
 * cases falls through the switch and gets an empty string.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace TORLELINComponent
{
    public static class LicenseTypeEnumExtension
    {
        public static string GetString(this LicenseType type)
        {
            // Starts empty so that an unmatched value returns string.Empty rather than null.
            string retVal = string.Empty;
            switch (type)
            {
                case LicenseType.None:
                    retVal = StringsResource.res_None;
                    break;
                case LicenseType.PC:
                    retVal = StringsResource.res_PC;
                    break;
                case LicenseType.Master:
                    retVal = StringsResource.res_Master;
                    break;
                case LicenseType.Distribution:
                    retVal = StringsResource.res_Distribution;
                    break;
            }

            return retVal;
        }
    }
}
