/*
 * Maps each license type to its localized display string from StringsResource. Values outside the
 * four listed cases fall through to the default and return an empty string.
 */
using System;
using TORLELINComponent;

namespace ZenmeLix.ViewModels
{
	public static class LicenseTypeEnumExtension
	{
		public static String GetString(this LicenseType type)
		{
			String ret = String.Empty;
			
			switch(type)
			{
				case LicenseType.None:
					ret = StringsResource.res_None;
					break;
				case LicenseType.PC:
					ret = StringsResource.res_PC;
					break;
				case LicenseType.Master:
					ret = StringsResource.res_Master;
					break;
				case LicenseType.Distribution:
					ret = StringsResource.res_Distribution;
					break;
				default:
					break;
			}
			return ret;
		}
	}
}
