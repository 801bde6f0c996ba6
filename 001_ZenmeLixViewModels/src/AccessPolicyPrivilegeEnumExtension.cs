/*
 * Maps each AccessPolicyPrivilege value to its localized display text from StringsResource; a
 * value with no matching case returns an empty string.
 */
using TORLELINComponent;


namespace ZenmeLix.ViewModels
{
	public static class AccessPolicyPrivilegeEnumExtension
	{
		public static string GetString(this AccessPolicyPrivilege privilege)
		{
			string s = string.Empty;

			switch (privilege)
			{
				case AccessPolicyPrivilege.CreateAndEdit:
					s = StringsResource.res_CreateAndEdit;
					break;

				case AccessPolicyPrivilege.Edit:
					s = StringsResource.res_Edit;
					break;

				case AccessPolicyPrivilege.ReadOnly:
					s = StringsResource.res_ReadOnly;
					break;
			}

			return s; 
		}
	}
}
