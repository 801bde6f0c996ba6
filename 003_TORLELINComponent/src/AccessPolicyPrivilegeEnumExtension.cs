/*
 * Maps an AccessPolicyPrivilege value to its display text from the string resources.
 */
using System;

namespace TORLELINComponent
{
   public static class AccessPolicyPrivilegeEnumExtension
   {
      public static string GetString(this AccessPolicyPrivilege privilege)
      {
         // Any value not matched below, including undefined ones, returns String.Empty.
         string returnString = String.Empty;
         switch (privilege)
         {
            case AccessPolicyPrivilege.CreateAndEdit:
               returnString = StringsResource.res_CreateAndEdit;
               break;
            case AccessPolicyPrivilege.Edit:
               returnString = StringsResource.res_Edit;
               break;
            case AccessPolicyPrivilege.ReadOnly:
               returnString = StringsResource.res_ReadOnly;
               break;
         }
         return returnString;
      }
   }
}
